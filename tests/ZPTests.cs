/*
 * Runs the ZP command through the same interface the program uses, against the static in-memory
 * drawing. One test checks that a full input set gives exactly one solid with two closed profiles,
 * the input copied into its XData and the parsed colour. The other checks that empty input draws
 * nothing, and that a missing key or unknown colour throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class ZPTests
{
    /// <summary>
    /// Builds four corners and a primed set with suffix "p", plus offsets and heights; for i = 2
    /// this gives X2 = 2, Y2 = 4, X2p = -2 and Y2p = 5.
    /// </summary>
    static Dictionary<string, double> Input()
    {
        var d = new Dictionary<string, double> { ["H"] = 5, ["Hp"] = 8, ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 30, ["右偏角"] = 45 };
        for (int i = 1; i <= 4; i++) { d["X" + i] = i; d["Y" + i] = i * i; d["X" + i + "p"] = -i; d["Y" + i + "p"] = i * i + 1; }
        return d;
    }

    [Fact]
    public void ZPLoftsTheMovedOutlinesIntoAColouredSolid()
    {
        IDrawMethod method = new DrawMethod_ZP.DrawMethod_ZP();
        var (names, run) = method.DrawMethod();
        Assert.Equal(new[] { "ZP" }, names);
        // Objects is static and shared by all tests, so it is cleared first; ids still keep
        // counting because the stub's counter is not reset.
        Drawing.Objects.Clear();
        var s = new Dictionary<string, string> { ["color"] = "#102030", ["name"] = "zp" };
        var d = Input();
        run(s, d, new List<ulong>());
        var solid = Assert.Single(Drawing.Objects).Value;
        Assert.Equal(2, solid.Profiles.Count);
        // Zip pairs suffix "" with the first profile and "p" with the second, so they use H and Hp
        // respectively.
        foreach (var (p, profile) in new[] { "", "p" }.Zip(solid.Profiles, (p, e) => (p, e)))
        {
            Assert.True(profile.IsClosed);
            // Corners run 4, 3, 2, 1, shifted by x and y at height z minus H; the first profile
            // starts at (14, 36, 25), the second at (6, 37, 22).
            Assert.Equal(new[] { 4, 3, 2, 1 }.Select(i => new Point(d["X" + i + p] + d["x"], d["Y" + i + p] + d["y"], d["z"] - d["H" + p])), profile.Vertices);
        }
        // Text entries come first, then numbers as ToString text, in dictionary order.
        Assert.Equal(s.Concat(d.Select(e => new KeyValuePair<string, string>(e.Key, e.Value.ToString()))), solid.XData);
        // "#102030" must give R = 16, G = 32, B = 48.
        Assert.Equal((0x10, 0x20, 0x30), solid.Color);
    }

    [Fact]
    public void ZPDrawsNothingOnEmptyInputAndThrowsOnMissingKeyOrUnknownColour()
    {
        var run = new DrawMethod_ZP.DrawMethod_ZP().DrawMethod().Item2;
        var red = new Dictionary<string, string> { ["color"] = "red" };
        Drawing.Objects.Clear();
        // With no numbers, even the colour "red" draws nothing and does not throw.
        run(red, new Dictionary<string, double>(), new List<ulong>());
        Assert.Empty(Drawing.Objects);
        var d = Input();
        d.Remove("右偏角");
        Assert.Throws<KeyNotFoundException>(() => run(red, d, new List<ulong>()));
        // ThrowsAny accepts any exception type for the unknown colour.
        Assert.ThrowsAny<Exception>(() => run(new Dictionary<string, string> { ["color"] = "nocolour" }, Input(), new List<ulong>()));
    }
}
