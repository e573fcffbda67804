using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The constructor and the release of the kernel's extend-surface feature, which the recovered file
    // calls and lacks. The feature object is native (the lost half).
    public partial class FIExtendSurfRequest
    {
        public FIExtendSurfRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
        }

        /// <summary>Frees the kernel's extend-surface feature, if one is held.</summary>
        public unsafe void DeleteUCExtend()
        {
            if (this.mExtendSurf != null)
            {
                Module1.DeleteUCExtendSurf(this.mExtendSurf);
                this.mExtendSurf = null;
            }
        }
    }
}
