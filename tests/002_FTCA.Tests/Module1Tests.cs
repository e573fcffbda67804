using System;
using System.Reflection;
using Xunit;

// Module1 is internal: its slot helpers are called through reflection, on slots the test allocates.
public unsafe class Module1Tests
{
    static readonly Type Module1 = typeof(TrackChangesAccessor).Assembly.GetType("Module1", true);

    static object Call(string name, params object[] args)
    {
        MethodInfo m = Module1.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        return m.Invoke(null, args);
    }

    static long Addr(object boxed) => boxed is IntPtr p ? (long)p : (long)Pointer.Unbox(boxed);

    [Fact]
    public void Slots_TakeHandsOverAndEmpties_IndexUsesElementStride()
    {
        long* slot = stackalloc long[1];
        *slot = 0x5000;
        Assert.Equal(0x5000, Addr(Call("TakeSketchPoint", (IntPtr)slot)));
        Assert.Equal(0, *slot);
        Assert.False((bool)Call("HasDimensionConstraint", (IntPtr)slot));

        *slot = 0x1000;
        Assert.Equal(0x1000 + 3 * 16, Addr(Call("IndexAhrBuffer", (IntPtr)slot, 3ul)));
        Assert.Equal(0x1000 + 3 * 8, Addr(Call("IndexAnhBuffer", (IntPtr)slot, 3ul)));
    }

    [Fact]
    public void CheckedGet_EmptySlot_RaisesThroughNativeHalf()
    {
        long* slot = stackalloc long[1];
        *slot = 0;
        // The error is raised by the native half (_com_issue_error), which is not here.
        var e = Assert.Throws<TargetInvocationException>(() => Call("GetDimensionConstraintChecked", (IntPtr)slot));
        Assert.IsType<DllNotFoundException>(e.InnerException);
    }
}
