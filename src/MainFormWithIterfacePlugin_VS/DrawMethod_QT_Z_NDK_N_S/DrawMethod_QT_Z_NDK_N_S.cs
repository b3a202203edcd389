/*
 * Registers a drawing routine under the single name "QT_Z_NDK_N_S", whose callback turns named
 * dimensions into a placed solid. The callback derives lengths from the widths and angles in d and
 * builds two closed four-point profiles, one in the plane y = -DKL and one in y = 0. It lofts
 * between them and deletes the profiles. The solid is then rotated about Z, moved to (x, y, z),
 * tagged with every entry of s and d, and coloured from s["color"].
 */
using Mrx.Plugin;
using MainFormWithIterface;
using System;
using System.Collections.Generic;

namespace DrawMethod_QT_Z_NDK_N_S
{
    public class DrawMethod_QT_Z_NDK_N_S : IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[1] { "QT_Z_NDK_N_S" }, delegate (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
            {
                double DKH = d["DKH"];
                double DKL = d["DKL"];
                double DKW1 = d["DKW1"];
                double DKW2 = d["DKW2"];
                double DKW3 = d["DKW3"];
                // Angle "a" is given in degrees. Dividing a width by its sine gives that width's
                // length along the skewed axis, so a = 90° leaves DKW1 unchanged.
                double Angle_TL_C1 = d["a"] * Math.PI / 180.0;
                double Length_Q2 = DKW1 / Math.Sin(Angle_TL_C1);
                double Length_Q3 = DKW2 / Math.Sin(Angle_TL_C1);
                double Length_Q4 = DKW3 / Math.Sin(Angle_TL_C1);
                double Length_Q3_Q4 = Length_Q3 + Length_Q4;
                // Slope "P" is given in degrees. Heights below are DKH / cos(P), each lowered by
                // tan(P) times that point's offset along x.
                double Hudu_P_P1 = d["P"] * Math.PI / 180.0;
                double Z1_Z3 = d["W"];
                double Length_Q1 = Z1_Z3 / Math.Sin(Angle_TL_C1);
                double Length_Q = 4.0;
                double Length_Q1_0 = Length_Q / Math.Sin(Angle_TL_C1);
                double Length_Q2_0 = (Length_Q - Z1_Z3) / Math.Sin(Angle_TL_C1);
                // Tan(π/2 - a) is the cotangent, the x shift across the DKL depth. At a = 90° it
                // is 0, so Z7 = 4 and Z_Q_9 = DKW1 + 4, which puts profile1's right edge at x =
                // -DKW1, level with profile2.
                double Z7 = Length_Q1_0 + DKL * Math.Tan(Math.PI / 2.0 - Angle_TL_C1);
                double Z_Q_9 = Length_Q2 + DKL * Math.Tan(Math.PI / 2.0 - Angle_TL_C1) + Length_Q;
                double a_x = d["x"];
                double a_y = d["y"];
                double a_z = d["z"];
                double a_b = d["北偏角"] + Angle_TL_C1 - Math.PI / 2.0;
                // Points run top, bottom, bottom, top. The top edge spans the skewed DKW2 and the
                // bottom edge the skewed DKW2 + DKW3, both ending at the same right-hand x.
                Point[] profile1 = new Point[4]
                {
                  new Point(Length_Q - Z_Q_9 - Length_Q3, - DKL, DKH / Math.Cos(Hudu_P_P1) - (Z_Q_9 - Z7 + Length_Q2_0 - Length_Q + Length_Q3) * Math.Tan(Hudu_P_P1)),
                  new Point(Length_Q - Z_Q_9 - Length_Q3_Q4, - DKL, - (Z_Q_9 - Z7 + Length_Q2_0 - Length_Q + Length_Q3_Q4) * Math.Tan(Hudu_P_P1)),
                  new Point(Length_Q - Z_Q_9, - DKL, - (Z_Q_9 - Z7 + Length_Q2_0 - Length_Q) * Math.Tan(Hudu_P_P1)),
                  new Point(Length_Q - Z_Q_9, - DKL, DKH / Math.Cos(Hudu_P_P1) - (Z_Q_9 - Z7 + Length_Q2_0 - Length_Q) * Math.Tan(Hudu_P_P1))
                };
                // Same corner order as profile1, so the loft joins matching corners.
                Point[] profile2 = new Point[4]
                {
                  new Point(- Length_Q2 - Length_Q3, 0.0, DKH / Math.Cos(Hudu_P_P1) - (Length_Q2 - Length_Q1 + Length_Q3) * Math.Tan(Hudu_P_P1)),
                  new Point(- Length_Q2 - Length_Q3_Q4, 0.0, - (Length_Q2 - Length_Q1 + Length_Q3_Q4) * Math.Tan(Hudu_P_P1)),
                  new Point(- Length_Q2, 0.0, - (Length_Q2 - Length_Q1) * Math.Tan(Hudu_P_P1)),
                  new Point(- Length_Q2, 0.0, DKH / Math.Cos(Hudu_P_P1) - (Length_Q2 - Length_Q1) * Math.Tan(Hudu_P_P1))
                };
                ulong pline1 = Mrx.Plugin.CCreateObject.CreatePline(ref profile1[0], profile1.Length, true);
                ulong pline2 = Mrx.Plugin.CCreateObject.CreatePline(ref profile2[0], profile2.Length, true);
                ulong[] ids = new ulong[2] { pline1, pline2 };
                // The loft takes both profile ids; deleting the polylines afterwards leaves only
                // the solid.
                ulong solid = Mrx.Plugin.CCreateObject.LoftSolid(ref ids[0], ids.Length);
                Mrx.Plugin.CCreateObject.ObjectDelete(pline1);
                Mrx.Plugin.CCreateObject.ObjectDelete(pline2);
                // The angle is "北偏角" plus a minus 90°, applied before the move to (x, y, z).
                Mrx.Plugin.CCreateObject.ObjectTransform_Z(solid, a_b);
                Mrx.Plugin.CCreateObject.ObjectMove(solid, default(Point), new Point(a_x, a_y, a_z));
                foreach (KeyValuePair<string, string> pair in s)
                {
                    Mrx.Plugin.Tools.AddXData(solid, pair.Key, pair.Value);
                }
                // Numbers are stored as text through double.ToString, so their format follows the
                // current culture.
                foreach (KeyValuePair<string, double> pair2 in d)
                {
                    Mrx.Plugin.Tools.AddXData(solid, pair2.Key, pair2.Value.ToString());
                }
                // This throws if s has no "color" key. The value is parsed by WebColorConverter,
                // for example a colour name or "#RRGGBB".
                System.Drawing.Color color = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Mrx.Plugin.Tools.SetObjectColor(solid, color.R, color.G, color.B);
            });
        }
    }
}
