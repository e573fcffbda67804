// Native types of the lost native half (the rigid-body constraint solver and the modelling
// kernel's topology) that the assembly utilities use and no file declares. Each is opaque: callers
// hold and pass them by pointer. VCSStatus lists the members the code names.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0169

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)] public struct VCSSystem { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)] public struct VCSRigidBody { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)] internal struct FACE { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)] internal struct EDGE { private long alignment; }

    /// <summary>The constraint solver's result of a solve.</summary>
    public enum VCSStatus
    {
        VCS_CONVERGED,
        VCS_MIN_EPS_REACHED
    }
}
