/*
 * Base for requests that create work geometry, supplying them with the net transformation of the
 * active occurrence path of the document's 3D sheet. It calls the two-argument base constructor
 * without a preview flag, unlike the move requests, and it adds no state of its own. Subclasses
 * such as the face work-axis request invert this matrix to carry geometry into the active
 * component.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIWorkGeometryRequest : FIModificationRequest
    {
        #region members
        #endregion members

        #region constructors and destructors
        public FIWorkGeometryRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent)
        {
        }
	#endregion constructors and destructors

        #region base class members
        #endregion base class members

        #region properties
        #endregion properties

        #region methods
        /// <summary>
        /// Falls back to a default-constructed Matrix3d when the sheet is not a FreewaySheet3D, or
        /// when it has no creation context or active occurrence path.
        /// </summary>
        protected Matrix3d GetActiveComponentTransform()
        {
            // The as cast yields null when Sheet3D is not a FreewaySheet3D, and the check below
            // handles that case.
            FreewaySheet3D gcSheet = GetFreewayDocument().Sheet3D as FreewaySheet3D;
            Matrix3d txfCombinedTransform = new Matrix3d();

            // Each link in the chain is checked in turn, so a missing context or path gives the
            // fallback matrix instead of throwing.
            if (gcSheet != null && gcSheet.Freeway3DCreationContext != null && gcSheet.Freeway3DCreationContext.ActiveOccurrencePath != null)
            {
                txfCombinedTransform = gcSheet.Freeway3DCreationContext.ActiveOccurrencePath.NetTransformation;
            }

            return txfCombinedTransform;
        }

        /// <summary>
        /// Forwards the disposing flag to the base class; this class holds nothing of its own to
        /// release.
        /// </summary>
        protected override void Dispose(bool p)
        {
            if (p)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion methods
    }
}
