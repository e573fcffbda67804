// Opaque native types of the native half that the gap filler uses and no file declares.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPI { }
}
