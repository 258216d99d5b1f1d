/*
 * Registers a drawing routine named FBT_Y_FB_0 that builds one solid from numeric and string
 * parameter dictionaries. It derives a base height from the angles and widths, then draws two
 * matching closed outlines offset along X. It lofts the outlines into a solid and deletes them.
 * The solid is rotated, moved to the x, y, z entries, tagged with every input entry and coloured.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;

namespace DrawMethod_FBT_Y_FB_0
{
    public class DrawMethod_FBT_Y_FB_0 : IDrawMethod
    {
        public (string[] ,Action<Dictionary<string, string>,Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            // Every d lookup below throws KeyNotFoundException if its key is absent.
            return (new []{"FBT_Y_FB_0"},(s,d,tempIds) =>
            {
                var GLH = d["GLH"];
                var FBH1 = d["FBH1"];
                var FBH2 = d["FBH2"];
                var FBL1 = d["FBL1"];
                var FBL2 = d["FBL2"];
                var FBL3 = d["FBL3"];
                var FBW1 = d["FBW1"];
                var FBW2 = d["FBW2"];
                var W = d["W"];
                var P=d["P"]*Math.PI/180;
                var a=d["a"]*Math.PI/180;
                
                var firstX = FBW1 / Math.Sin(a);
                var secondX = W / Math.Sin(a);
                // For example, a = 90°, FBW1 = 2, W = 1, P = 45° and GLH = 3 give height 3 + (2 −
                // 1)·1 = 4.
                var height=GLH+(firstX - secondX) * Math.Tan(P);

                var x_wei = d["x"];
                var y_wei =d["y"];
                var z_wei =d["z"];
                // Rotation about Z is the 北偏角 entry plus a, less π/2, so a of 90° leaves just that
                // entry.
                var angle = d["北偏角"]+a-Math.PI/2;
                
               
                // Both outlines share Y and Z values and differ only in X by FBW2, so the loft is
                // a prism FBW2 wide.
                var p1 = new Point[] 
                { 
                    new Point(firstX-FBW2*0.5, -(FBL1+FBL2), -height),
                    new Point(firstX-FBW2*0.5, -(FBL1+FBL3), -(height+FBH1-FBH2)) ,
                    new Point(firstX-FBW2*0.5, -(FBL1+FBL3), -(height+FBH1)),
                    new Point(firstX-FBW2*0.5, -FBL1, -(height+FBH1)),
                    new Point(firstX-FBW2*0.5, -FBL1, -height)
                };
                var p2 = new Point[] 
                { 
                    new Point(firstX+FBW2*0.5, -(FBL1+FBL2), -height),
                    new Point(firstX+FBW2*0.5, -(FBL1+FBL3), -(height+FBH1-FBH2)) ,
                    new Point(firstX+FBW2*0.5, -(FBL1+FBL3), -(height+FBH1)),
                    new Point(firstX+FBW2*0.5, -FBL1, -(height+FBH1)),
                    new Point(firstX+FBW2*0.5, -FBL1, -height)
                };
                
                var p1Id=CCreateObject.CreatePline(ref p1[0],p1.Length, true);
                var p2Id=CCreateObject.CreatePline(ref p2[0],p2.Length, true);
                
                var p1p2Id = new[] { p1Id, p2Id };
                var id = CCreateObject.LoftSolid(ref p1p2Id[0], p1p2Id.Length);
                // Only the lofted solid is kept; the outlines exist just to feed LoftSolid.
                CCreateObject.ObjectDelete(p1Id);
                CCreateObject.ObjectDelete(p2Id); 
                // The rotation comes before the move to the x, y, z entries.
                CCreateObject.ObjectTransform_Z(id,angle);
                CCreateObject.ObjectMove(id,new Point(0,0,0),new Point(x_wei,y_wei,z_wei));
                
                foreach (KeyValuePair<string, string> pair in s)
                    Tools.AddXData(id, pair.Key, pair.Value);
                // Numbers are stored as their ToString text.
                foreach (KeyValuePair<string, double> pair in d)
                    Tools.AddXData(id, pair.Key, pair.Value.ToString());
                // The color string must be one WebColorConverter can parse, and the key must
                // exist.
                var color = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id, color.R, color.G, color.B);

            });
            
        }
    }
}
