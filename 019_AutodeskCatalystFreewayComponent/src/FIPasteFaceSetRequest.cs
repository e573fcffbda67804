using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Pastes a copied face set onto the target body (050's paste-face-set interactor drives it; no part
    /// holds it). The paste itself is the kernel's, lost with the native half: like the other body
    /// modification requests here it inherits the empty Execute, and keeps the paste data it is given.
    /// </summary>
    public class FIPasteFaceSetRequest : FIMultiBodyModificationRequest
    {
        private FIFaceSetCache mFaceSet;
        private Matrix3d mTransform = Matrix3d.Identity;
        private bool mbCopy;

        public FIPasteFaceSetRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
        }

        /// <summary>Forgets the target body, the face set and the transform of the previous pass.</summary>
        public void ResetAllParameters()
        {
            Clear();
            mFaceSet = null;
            mTransform = Matrix3d.Identity;
            mbCopy = false;
        }

        public void SetDstBody(TagIdType bodyId, FreewayBody body)
        {
            AddBody(bodyId, body);
        }

        public void SetPasteData(FIFaceSetCache faceSet)
        {
            mFaceSet = faceSet;
        }

        /// <summary>From the face set's source body into the target body's space.</summary>
        public void SetTransform(Matrix3d transform)
        {
            mTransform = transform;
        }

        /// <summary>Whether the faces are pasted as a copy (else they are moved).</summary>
        public void SetMoveOption([MarshalAs(UnmanagedType.U1)] bool isCopy)
        {
            mbCopy = isCopy;
        }

        /// <summary>Drops the kernel's pending object state of the last preview; none is held here.</summary>
        public void CancelObjectState(ref FreewayStatus status)
        {
        }
    }
}
