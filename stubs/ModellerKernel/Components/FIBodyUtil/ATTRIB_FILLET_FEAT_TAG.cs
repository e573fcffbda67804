// Stand-in for the modeller's kernel: the ACIS fillet feature attribute, opaque (callers hold it by
// pointer and read its operation through FIBodyUtility).
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIBodyUtil
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct ATTRIB_FILLET_FEAT_TAG
    {
        public enum OperationEnum
        {
            CONSTANT_EDGE
        }
    }
}
