// The start: does the loader program's part (not the loader itself) and runs one command of the plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

/// <summary>
/// Runs one command of the plug-in from the command line and prints every object it leaves in the
/// drawing.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        IDrawMethod method = new DrawMethod_ZP.DrawMethod_ZP();
        var (names, run) = method.DrawMethod();
        if (!names.Contains(args[0])) { Console.WriteLine($"No handler for command {args[0]}"); return; }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Each argument after the command name is split at its first '=' only, so "name=a=b" gives
        // key "name" and value "a=b".
        foreach (var kv in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
        {
            // Values that parse as a number go to the number dictionary and all others to the text
            // dictionary, so "H=5" sets d["H"] = 5 and "color=#102030" sets s["color"].
            if (double.TryParse(kv[1], out var v)) d[kv[0]] = v; else s[kv[0]] = kv[1];
        }
        // A failing command prints only its message and exits with code 1, so nothing is printed.
        try { run(s, d, new List<ulong>()); }
        catch (Exception e) { Console.WriteLine(e.Message); Environment.Exit(1); }
        // Objects is a SortedDictionary, so objects print in ascending id order.
        foreach (var o in Drawing.Objects)
        {
            Console.WriteLine($"object {o.Key}");
            foreach (var p in o.Value.Profiles)
                Console.WriteLine($"  profile{(p.IsClosed ? " (closed)" : "")}: " + string.Join(" ", p.Vertices.Select(v => $"({v.X}, {v.Y}, {v.Z})")));
            Console.WriteLine("  xdata: " + string.Join(", ", o.Value.XData.Select(x => $"{x.Key}={x.Value}")));
            // Color is a tuple, so it prints as "(R, G, B)".
            Console.WriteLine($"  colour: RGB {o.Value.Color}");
        }
    }
}
