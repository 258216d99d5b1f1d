/*
 * Runs the FBT_Y_FB_0 plug-in on the in-memory drawing with one fixed set of sizes. One test
 * checks the single resulting object's points, extra data and Red colour. The other expects an
 * unknown colour name to throw with that name in its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    static Dictionary<string, double> Sizes() => new Dictionary<string, double>
    {
        ["GLH"] = 1, ["FBH1"] = 2, ["FBH2"] = 0.5, ["FBL1"] = 1, ["FBL2"] = 3, ["FBL3"] = 2,
        ["FBW1"] = 1, ["FBW2"] = 0.4, ["W"] = 0.75, ["P"] = 45, ["a"] = 30,
        ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 5 * Math.PI / 6,
    };

    static Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Draw()
    {
        IDrawMethod method = new DrawMethod_FBT_Y_FB_0.DrawMethod_FBT_Y_FB_0();
        var (names, draw) = method.DrawMethod();
        Assert.Equal(new[] { "FBT_Y_FB_0" }, names);
        return draw;
    }

    [Fact]
    public void DrawsTurnedMovedColouredSolidWithEveryParameterAsXData()
    {
        // Objects is static and shared, so it is emptied first for Assert.Single to count only
        // this draw.
        CCreateObject.Objects.Clear();
        var s = new Dictionary<string, string> { ["color"] = "Red" };
        var d = Sizes();

        Draw()(s, d, new List<ulong>());

        var solid = Assert.Single(CCreateObject.Objects).Value;
        // Point i should have X xs[i % 5] and Z zs[i % 5], and Y 21.8 for i < 5, else 22.2,
        // compared to 9 decimal places.
        double[] xs = { 14, 13, 13, 11, 11 }, zs = { 28.5, 27, 26.5, 26.5, 28.5 };
        Assert.Equal(10, solid.Points.Length);
        for (var i = 0; i < 10; i++)
        {
            Assert.Equal(xs[i % 5], solid.Points[i].X, 9);
            Assert.Equal(i < 5 ? 21.8 : 22.2, solid.Points[i].Y, 9);
            Assert.Equal(zs[i % 5], solid.Points[i].Z, 9);
        }
        // XData must hold the text parameters, then every number as its ToString text, in that
        // order.
        Assert.Equal(s.Concat(d.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()))), solid.XData);
        Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Color);
    }

    [Fact]
    public void ColorThatNamesNoColourThrows()
    {
        var e = Assert.ThrowsAny<Exception>(() => Draw()(new Dictionary<string, string> { ["color"] = "NoSuchColour" }, Sizes(), new List<ulong>()));
        Assert.Contains("NoSuchColour", e.Message);
    }
}
