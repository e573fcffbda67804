// Stand-in for the modeller's kernel: the ACIS feature attribute ATTRIB_CBORE_HOLE_FEAT_TAG, opaque (callers hold it by
// pointer and read it through FIBodyUtility).
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIBodyUtil
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct ATTRIB_CBORE_HOLE_FEAT_TAG
    {
    }
}
