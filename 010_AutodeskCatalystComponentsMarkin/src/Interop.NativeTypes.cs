// Opaque native types of the lost native marking-menu half that CompiledLayer uses and no file declares.
// Each is only handled through pointers: one 8-byte slot, except the options block, which its caller
// allocates at 24 bytes (MarkingMenuOptionsMgd). The native enums are only cast to and from.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace MarkingMenus
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Controller { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Item { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MarkingMenu { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Menu { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, MiscellaneousBits(64)] public struct Options { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RefCounted { private long alignment; }
    internal enum Layout { }
    internal enum Position { }
    internal enum Theme { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WideString { private long alignment; }
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MarkingMenuObserver { private long alignment; }
