using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.DebugRequests
{
    // The native half of TagDebugRequest (a C++ debug print of an ACIS entity's attributes) was lost
    // with the assembly's native code; the call does not run here.
    public unsafe partial class TagDebugRequest
    {
        [DllImport(NativeModule.Name)]
        private static extern void JalranixDbgPrintAttribute(ENTITY* ent);
    }
}
