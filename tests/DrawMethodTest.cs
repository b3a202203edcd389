/*
 * Runs the plug-in's draw action against the in-memory object table and checks the single solid's
 * name, vertices, colour and extended data, then redraws with other angles.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    public class DrawMethodTest
    {
        [Fact]
        public void DrawsTurnedMovedColouredSolid()
        {
            IDrawMethod plugin = new DrawMethod_QT_Z_NDK_N_S.DrawMethod_QT_Z_NDK_N_S();
            (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> draw) = plugin.DrawMethod();
            Dictionary<string, string> s = new Dictionary<string, string> { { "color", "#00FF00" } };
            Dictionary<string, double> d = new Dictionary<string, double>
            {
                { "DKH", 2 }, { "DKL", 3 }, { "DKW1", 1 }, { "DKW2", 1 }, { "DKW3", 1 }, { "a", 90 },
                { "P", 0 }, { "W", 0 }, { "x", 10 }, { "y", 20 }, { "z", 30 }, { "北偏角", Math.PI }
            };
            draw(s, d, new List<ulong>());
            // Objects is static and shared, so Assert.Single also requires that nothing else has
            // drawn into it before this test.
            CadObject solid = Assert.Single(CCreateObject.Objects).Value;
            Assert.Equal(new string[] { "QT_Z_NDK_N_S" }, names);
            // The values are rounded to nine places so that floating-point residue still compares
            // equal. The two groups of four points differ only in Y, 23 against 20, a gap of 3
            // like DKL.
            Assert.Equal(new double[] { 12, 23, 32, 13, 23, 30, 11, 23, 30, 11, 23, 32, 12, 20, 32, 13, 20, 30, 11, 20, 30, 11, 20, 32 },
                solid.Points.SelectMany(p => new double[] { p.X, p.Y, p.Z }).Select(v => Math.Round(v, 9)));
            Assert.Equal(new int[] { 0, 255, 0 }, solid.Color);
            // Thirteen entries match the twelve numeric parameters plus the one colour string, and
            // the numbers are stored as text.
            Assert.Equal(13, solid.XData.Count);
            Assert.Equal("3", solid.XData["DKL"]);
            d["P"] = 45;
            d["北偏角"] = 0;
            // The table is cleared before the second draw, so Single below sees only the new
            // solid.
            CCreateObject.Objects.Clear();
            draw(s, d, new List<ulong>());
            Point[] points = CCreateObject.Objects.Single().Value.Points;
            // The assertion requires the step from the second to the third point to change X and Z
            // by the same amount, to nine places.
            Assert.Equal(points[2].X - points[1].X, points[2].Z - points[1].Z, 9);
        }
    }
}
