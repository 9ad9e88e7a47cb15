/*
 * Registers a drawing action under the key "ZP" that lofts a solid between two closed four-point
 * outlines, one at depth H and one at depth Hp. For each outline it builds a B-spline through
 * points 4, 3 and 2 and turns it into a polyline. It then appends point 1, closes the outline and
 * moves it by (x, y, z). After the loft it deletes the temporary spline and outline objects,
 * stores every input entry on the solid as extended data, and colours the solid.
 */
using System;
using Mrx.Plugin;
using System.Collections.Generic;
using MainFormWithIterface;
using System.Drawing;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_ZP
{
    public class DrawMethod_ZP : IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod() 
            => (new string[] { "ZP" }, (s, d, tempIds) => 
            {
                // Empty numeric input draws nothing; any other missing key makes the indexer
                // throw.
                if (d.Count == 0) { return; }
                // b is added to each plan coordinate and subtracted again in every Point, so it
                // cancels: X1 = 5 becomes 105, and the vertex uses 105-100 = 5.
                var b = 100;
                // The points use 3-H, so a depth of 10 gives H = 13 and z = -10.
                var H = d["H"] + 3;
                var Hp = d["Hp"] + 3;
                var X1 = d["X1"] + b;
                var X1p = d["X1p"] + b;
                var X2 = d["X2"] + b;
                var X2p = d["X2p"] + b;
                var X3 = d["X3"] + b;
                var X3p = d["X3p"] + b;
                var X4 = d["X4"] + b;
                var X4p = d["X4p"] + b;
                var Y1 = d["Y1"] + b;
                var Y1p = d["Y1p"] + b;
                var Y2 = d["Y2"] + b;
                var Y2p = d["Y2p"] + b;
                var Y3 = d["Y3"] + b;
                var Y3p = d["Y3p"] + b;
                var Y4 = d["Y4"] + b;
                var Y4p = d["Y4p"] + b;
                var x = d["x"];
                var y = d["y"];
                var z = d["z"];
                var N偏角Radian = d["北偏角"];
                var arf = d["右偏角"] * Math.PI / 180;
                // Point 1 is left out here and appended after the spline becomes a polyline.
                Point[] pointX = new Point[]
                {
                    new Point(X4-b, Y4-b, 3-H),
                    new Point(X3-b, Y3-b, 3-H),
                    new Point(X2-b, Y2-b, 3-H)
                };
                // Uses the p-suffixed values at depth Hp, in the same 4, 3, 2 order as the first
                // outline.
                Point[] pointX1 = new Point[]
                {
                    new Point(X4p-b, Y4p-b, 3-Hp),
                    new Point(X3p-b, Y3p-b, 3-Hp),
                    new Point(X2p-b, Y2p-b, 3-Hp)
                };
                ulong XB = CCreateObject.CreateBspline(ref pointX[0], pointX.Length, 3, false);
                ulong X1B = CCreateObject.CreateBspline(ref pointX1[0], pointX1.Length, 3, false);
                Polyline XP = new Polyline();
                Polyline X1P = new Polyline();
                Tools.GetPolylineFromId(XP, XB);
                Tools.GetPolylineFromId(X1P, X1B);
                XP.AddVertex(new Point(X1-b, Y1-b, 3-H));
                X1P.AddVertex(new Point(X1p-b, Y1p-b, 3-Hp));
                // Closing joins the appended point 1 back to point 4, giving a four-sided ring.
                XP.SetIsClosed(true);
                X1P.SetIsClosed(true);
                ulong XPL = XP.AddPline();
                ulong X1PL = X1P.AddPline();
                // The splines were only needed to build the polylines.
                CCreateObject.ObjectDelete(XB);
                CCreateObject.ObjectDelete(X1B);
                // Both outlines get the same offset, so they stay aligned for the loft.
                CCreateObject.ObjectMove(XPL, default(Point), new Point(x,y,z));
                CCreateObject.ObjectMove(X1PL, default(Point),new Point(x, y, z));
                ulong[] pl = new ulong[] { XPL, X1PL };
                ulong sl = CCreateObject.LoftSolid(ref pl[0], pl.Length);
                // Only the lofted solid remains.
                foreach (var id in pl)
                {
                    CCreateObject.ObjectDelete(id);
                }
                foreach (var info in s)
                {
                    Tools.AddXData(sl, info.Key, info.Value);
                }
                // Numeric entries are stored as text after the string entries.
                foreach (var info in d)
                {
                    Tools.AddXData(sl, info.Key, info.Value.ToString());
                }
                // s must hold a "color" that WebColorConverter can parse, such as a colour name or
                // #RRGGBB; otherwise this throws after the solid already exists.
                var col = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(sl, col.R, col.G, col.B);
            });
    }
}
