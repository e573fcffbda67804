using System;
using System.Reflection;
using Xunit;

// Module1 is internal: its coder helpers are called through reflection. Neither needs the lost native
// half, so the wavelet-compressor pointers they take are passed as null.
public unsafe class Module1Tests
{
    static readonly Type Module1 = Assembly.Load("Syvotro - Wavelet Compression Module").GetType("Module1", true);

    static object Call(string name, int parameters, params object[] args)
    {
        foreach (MethodInfo m in Module1.GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
            if (m.Name == name && m.GetParameters().Length == parameters)
                return m.Invoke(null, args);
        throw new MissingMethodException(name);
    }

    [Fact]
    public void NextPowerOfTwo_RoundsUp_AndReportsTheExponent()
    {
        Assert.Equal(1u, Call("NextPowerOfTwo", 2, IntPtr.Zero, 0u));
        Assert.Equal(8u, Call("NextPowerOfTwo", 2, IntPtr.Zero, 5u));
        Assert.Equal(8u, Call("NextPowerOfTwo", 2, IntPtr.Zero, 8u));
        int pow = -1;
        Assert.Equal(1024u, Call("NextPowerOfTwo", 3, IntPtr.Zero, 1000u, (IntPtr)(&pow)));
        Assert.Equal(10, pow);
    }

    [Fact]
    public void AlignTileCounts_PadsBothCountsToTheTransformDepth()
    {
        uint rows, columns;
        int scales;
        Call("AlignTileCounts", 6, IntPtr.Zero, 200u, 100u, (IntPtr)(&rows), (IntPtr)(&columns), (IntPtr)(&scales));
        Assert.Equal(5, scales);
        Assert.Equal(224u, rows);
        Assert.Equal(128u, columns);
        // Counts with more trailing zeros than 5 set the depth and stay as they are.
        Call("AlignTileCounts", 6, IntPtr.Zero, 128u, 192u, (IntPtr)(&rows), (IntPtr)(&columns), (IntPtr)(&scales));
        Assert.Equal(6, scales);
        Assert.Equal(128u, rows);
        Assert.Equal(192u, columns);
    }
    [Fact]
    public void WaveletTransform_SeparatesDetailAndIsUndone()
    {
        // The native WaveLet2D of the stand-in: width, height, scales. An 8 x 8 ramp in x, two scales.
        int* wavelet = stackalloc int[3];
        wavelet[0] = 8; wavelet[1] = 8; wavelet[2] = 2;
        double[] values = new double[64], input = new double[64];
        for (int i = 0; i < 64; i++)
            input[i] = values[i] = 3.0 + (i % 8);
        fixed (double* p = values)
        {
            Call("ForwardTransform", 3, (IntPtr)wavelet, (IntPtr)p, false);
            // A ramp along the rows has no detail down the columns: the lower half of the first scale is zero.
            for (int i = 32; i < 64; i++)
                Assert.Equal(0.0, values[i], 6);
            Assert.NotEqual(input[0], values[0]);
            Call("InverseTransform", 2, (IntPtr)wavelet, (IntPtr)p);
        }
        for (int i = 0; i < 64; i++)
            Assert.Equal(input[i], values[i], 9);
    }
}
