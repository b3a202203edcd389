/*
 * Loads one draw-method plug-in, prints the names it reports, then splits each command-line
 * argument of the form key=value into a numeric or a text parameter and runs the draw action once.
 * Afterwards it dumps every object the run left in the shared static object table.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            IDrawMethod plugin = new DrawMethod_QT_Z_NDK_N_S.DrawMethod_QT_Z_NDK_N_S();
            (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> draw) = plugin.DrawMethod();
            Console.WriteLine("Draw methods: " + string.Join(", ", names));
            Dictionary<string, string> s = new Dictionary<string, string>();
            Dictionary<string, double> d = new Dictionary<string, double>();
            foreach (string arg in args)
            {
                // The split limit of 2 keeps further '=' signs in the value, so "k=a=b" gives key
                // "k" and value "a=b".
                string[] pair = arg.Split(new char[] { '=' }, 2);
                // "DKL=3" lands in the numeric dictionary as 3, while "color=#00FF00" stays text.
                // A repeated key keeps its last value.
                if (double.TryParse(pair[1], out double number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            draw(s, d, new List<ulong>());
            foreach (KeyValuePair<ulong, CadObject> pair in CCreateObject.Objects)
            {
                Console.WriteLine($"Object {pair.Key}: points {string.Join(" ", pair.Value.Points.Select(p => $"({p.X}, {p.Y}, {p.Z})"))}; colour {string.Join(", ", pair.Value.Color)}; XData {string.Join(", ", pair.Value.XData)}");
            }
        }
    }
}
