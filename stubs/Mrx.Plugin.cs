// A stand-in for the CAD program's plug-in API: it keeps the drawing in memory so that a run can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class CadObject
    {
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static unsafe class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(Point[] points)
        {
            Objects[++lastId] = new CadObject { Points = points };
            return lastId;
        }

        static T[] Row<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (var i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Row(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) =>
            Add(Row(ref first, count).SelectMany(id => Objects[id].Points).ToArray());

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z)).ToArray();
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToArray();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Objects[id].Color = (r, g, b);
    }
}
