// Stand-ins for the host MainFormWithIterface's plug-in contract and the CAD system's Mrx.Plugin API, which keeps the drawing in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class CadObject
    {
        public Point[] Points;
        public int[] Color;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        private static ulong lastId;

        private static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            T[] items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        private static ulong Add(Point[] points)
        {
            Objects[++lastId] = new CadObject { Points = points };
            return lastId;
        }

        private static void Map(ulong id, Func<Point, Point> f)
        {
            Objects[id].Points = Objects[id].Points.Select(f).ToArray();
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Read(ref first, count).SelectMany(id => Objects[id].Points).ToArray());
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Map(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = new int[] { r, g, b };
        }
    }
}
