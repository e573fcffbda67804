// Native types and functions of this mixed assembly's lost native half (its profile builder over
// the modelling kernel) that FIProfileBuilder uses (stand-in: stubs/FISketchUtil).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)]
internal struct ProfileBuilder
{
    private long alignment;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)]
internal struct BODY
{
    private long alignment;
}

internal static unsafe class NativeInterop
{
    internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FISketchUtil.dll";

    [DllImport(NativeModule)] internal static extern void DestructProfileBuilder(ProfileBuilder* builder);
    [DllImport(NativeModule)] internal static extern void Delete(void* p);
    [DllImport(NativeModule)] internal static extern void DeleteEntity(BODY* body);
    // Making the builder for a sketch plane (point, normal) and rebuilding the profiles (ImmersiveRequests, 137).
    [DllImport(NativeModule)] internal static extern ProfileBuilder* ConstructProfileBuilder(double px, double py, double pz, double nx, double ny, double nz);
    [DllImport(NativeModule)] internal static extern void UpdateProfileBodies(ProfileBuilder* builder);
}
