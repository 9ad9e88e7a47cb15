// Stand-in for the CAD system's plug-in API (namespace Mrx.Plugin): a plain in-memory drawing, not the CAD system.
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class Entity
    {
        public List<Point> Vertices = new List<Point>();
        public bool IsClosed;
        public List<Entity> Profiles = new List<Entity>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B) Color;
    }

    public static class Drawing
    {
        public static SortedDictionary<ulong, Entity> Objects = new SortedDictionary<ulong, Entity>();
        static ulong last;
        internal static ulong Add(Entity e) { Objects[++last] = e; return last; }
        internal static unsafe List<T> Read<T>(ref T first, int count) where T : unmanaged
        {
            var list = new List<T>();
            fixed (T* p = &first) for (int i = 0; i < count; i++) list.Add(p[i]);
            return list;
        }
    }

    public class Polyline : Entity
    {
        public void AddVertex(Point p) => Vertices.Add(p);
        public void SetIsClosed(bool closed) => IsClosed = closed;
        public ulong AddPline() => Drawing.Add(this);
    }

    public static class CCreateObject
    {
        public static ulong CreateBspline(ref Point first, int count, int degree, bool closed)
            => Drawing.Add(new Entity { Vertices = Drawing.Read(ref first, count), IsClosed = closed });
        public static ulong LoftSolid(ref ulong first, int count)
            => Drawing.Add(new Entity { Profiles = Drawing.Read(ref first, count).Select(id => new Entity { Vertices = Drawing.Objects[id].Vertices.ToList(), IsClosed = Drawing.Objects[id].IsClosed }).ToList() });
        public static void ObjectDelete(ulong id) => Drawing.Objects.Remove(id);
        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var o = Drawing.Objects[id];
            foreach (var e in o.Profiles.Append(o))
                e.Vertices = e.Vertices.ConvertAll(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }
    }

    public static class Tools
    {
        public static void GetPolylineFromId(Polyline pl, ulong id) => pl.Vertices.AddRange(Drawing.Objects[id].Vertices);
        public static void AddXData(ulong id, string key, string value) => Drawing.Objects[id].XData[key] = value;
        public static void SetObjectColor(ulong id, int r, int g, int b) => Drawing.Objects[id].Color = (r, g, b);
    }
}
