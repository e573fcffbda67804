using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

// Module1 is internal: TrimTrailingZeros is called through reflection on a native string (as in ATL, one pointer to
// its characters), which the native stand-in changes in place.
public class TrimTrailingZerosTests
{
    static string Trim(string number)
    {
        MethodInfo trim = Type.GetType("Module1, ExportESRIAscii", true).GetMethod("TrimTrailingZeros", BindingFlags.Static | BindingFlags.NonPublic);
        IntPtr characters = Marshal.StringToHGlobalAnsi(number);
        IntPtr text = Marshal.AllocHGlobal(IntPtr.Size);
        try
        {
            Marshal.WriteIntPtr(text, characters);
            trim.Invoke(null, new object[] { text });
            return Marshal.PtrToStringAnsi(characters);
        }
        finally
        {
            Marshal.FreeHGlobal(text);
            Marshal.FreeHGlobal(characters);
        }
    }

    [Fact]
    public void TrimsToOneDigitAfterThePoint()
    {
        Assert.Equal("12.5", Trim(" 12.500 "));
        Assert.Equal("3.0", Trim("3.000"));
        Assert.Equal("-0.125", Trim("-0.125"));
    }

    [Fact]
    public void KeepsTheZerosOfAWholeNumber()
    {
        Assert.Equal("100", Trim("100"));
    }
}

