using System.Runtime.InteropServices;

// The native half of this mixed assembly is lost: its module name, for the native calls, and the
// ACIS struct they take (opaque; 036 declares the same size, internal to it).
internal static class NativeModule
{
    internal const string Name = "Autodesk.Catalyst.Freeway.Components.FIRequests.dll";
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct ENTITY
{
    private long m_data;
}
