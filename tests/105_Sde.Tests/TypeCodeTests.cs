using System;
using System.Reflection;
using Xunit;

// Module1 is internal and the assembly has no public type: the type-code helpers are called through reflection.
public unsafe class TypeCodeTests
{
    static readonly Type Module1 = Assembly.Load("PriveRo.Syvotro.Core.Sde").GetType("Module1", true);

    static bool Split(int type, out int type1, out int type2)
    {
        var split = (delegate*<int, int*, int*, bool>)Module1.GetMethod("SplitType", BindingFlags.Static | BindingFlags.NonPublic).MethodHandle.GetFunctionPointer();
        int a, b;
        bool r = split(type, &a, &b);
        type1 = a; type2 = b;
        return r;
    }

    static int Combine(int type1, int type2) =>
        (int)Module1.GetMethod("CombineType", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { type1, type2 });

    [Fact]
    public void SplitAndCombine_AreInverse()
    {
        for (int code = 0; code <= 20; code++)
        {
            Assert.True(Split(code, out int t1, out int t2));
            Assert.Equal(code, Combine(t1, t2));
        }
        Assert.False(Split(21, out int u1, out int u2));
        Assert.Equal(-1, u1);
        Assert.Equal(-1, u2);
        // (12,8) is a pair SplitType never produces.
        Assert.Equal(-1, Combine(12, 8));
    }
}
