/*
 * Lists the plug-in's names when no argument or an unknown first name is given; otherwise it sorts
 * the remaining key=value arguments into number and text parameters, runs the draw action once and
 * prints each drawn object with its colour, points and extra data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        IDrawMethod method = new DrawMethod_FBT_Y_FB_0.DrawMethod_FBT_Y_FB_0();
        var (names, draw) = method.DrawMethod();
        if (args.Length == 0 || !names.Contains(args[0]))
        {
            Console.WriteLine(string.Join(Environment.NewLine, names));
            return;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var pair in args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)))
        {
            // Under the invariant culture "a=0.5" becomes a number, but "a=0,5" stays text; a
            // repeated key keeps its last value.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                d[pair[0]] = number;
            else
                s[pair[0]] = pair[1];
        }
        draw(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"{o.Key}: color {o.Value.Color}");
            foreach (var p in o.Value.Points)
                Console.WriteLine($"  {p.X} {p.Y} {p.Z}");
            foreach (var x in o.Value.XData)
                Console.WriteLine($"  {x.Key}={x.Value}");
        }
    }
}
