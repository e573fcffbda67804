using Autodesk.Catalyst.Components.ExpressionParser;
using Xunit;

public class ParserTests
{
    static bool Parse(string expr, string outFormat, out double value)
    {
        value = 0;
        return new Parser().ParseString(expr, "in", "deg", "mm", "rad", outFormat, ref value);
    }

    [Fact]
    public void Lengths_InMixedUnits_ComeOutInInternalUnit()
    {
        double v;
        Assert.True(Parse("2ft + 6 in", "Len", out v));
        Assert.Equal(762.0, v, 6); // 30 in displayed, stored in mm
        Assert.True(Parse("-(1m - 50cm) * 2", "Len", out v));
        Assert.Equal(-1000.0, v, 6);
        Assert.True(Parse("3", "Len", out v)); // unitless: the display unit
        Assert.Equal(76.2, v, 6);
    }

    [Fact]
    public void Functions_AndPrecedence()
    {
        double v;
        Assert.True(Parse("sin(30deg)", "Sca", out v));
        Assert.Equal(0.5, v, 9);
        Assert.True(Parse("sqrt(16) + 2^3 * 2", "Sca", out v));
        Assert.Equal(20.0, v, 9);
        Assert.True(Parse("90", "Ang", out v)); // degrees shown, radians stored
        Assert.Equal(System.Math.PI / 2, v, 9);
    }

    [Fact]
    public void Malformed_IsReported()
    {
        double v;
        Assert.False(Parse("(2 + 3", "Len", out v));
        Assert.False(Parse("2 + abc", "Len", out v));
        Assert.False(Parse("5 in", "Ang", out v)); // a length where an angle is asked
    }

    [Fact]
    public void Minus_BetweenGroups_Subtracts_AndALoneMinusFails()
    {
        double v;
        Assert.True(Parse("(2 + 3) - (1 + 1)", "Sca", out v));
        Assert.Equal(3.0, v, 9);
        Assert.False(Parse("-", "Sca", out v));
        Assert.False(Parse("2 -", "Sca", out v));
    }

    [Fact]
    public void NullUnitsAndFormat_KeepTheStoredOnes()
    {
        double v = 0;
        var parser = new Parser();
        Assert.True(parser.ParseString("1 + 1", "in", "deg", "mm", "rad", "Len", ref v));
        Assert.True(parser.ParseString("2 + 1", null, null, null, null, "Len", ref v));
        Assert.Equal(76.2, v, 6); // 3 in, stored in mm
        Assert.True(parser.ParseString("2 + 1", "in", "deg", "mm", "rad", null, ref v));
    }
}
