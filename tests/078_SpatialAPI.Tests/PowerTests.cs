using System;
using System.Reflection;
using Xunit;

// Module1 is internal and the assembly has no public type: PowerInteger is called through reflection.
public class PowerTests
{
    static double Power(double x, int y)
    {
        Type module1 = Assembly.Load("PriveRo.Syvotro.Core.SpatialAPI").GetType("Module1", true);
        return (double)module1.GetMethod("PowerInteger", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { x, y });
    }

    [Fact]
    public void PowerInteger_SquaresAndReciprocates()
    {
        Assert.Equal(243.0, Power(3.0, 5));
        Assert.Equal(0.25, Power(2.0, -2));
        Assert.Equal(1.0, Power(0.0, 0));
        Assert.Equal(double.PositiveInfinity, Power(0.0, -1));
        Assert.Equal(1.0, Power(1.0, int.MinValue));
    }
}
