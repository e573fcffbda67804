/*
 * When the request executes, it moves a body from one surface group to another; the body and both
 * groups are fixed at construction.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
	#region Using Directives

	using System.Collections.Generic;

    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
	using Autodesk.Catalyst.Freeway.PlugIns.Utils;

	using Autodesk.Catalyst.Freeway.Components.FIModeling;

	#endregion

    public class FIChangeGroupRequest : FIModificationRequest {
        private FreewayBody mBody;
        private FreewaySurfaceGroup mFrom;
        private FreewaySurfaceGroup mTo;

        public FIChangeGroupRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayBody gcBody, FreewaySurfaceGroup gcFrom, FreewaySurfaceGroup gcTo) : base(gcDocument, gcComponent) {
            this.mBody = gcBody;
            this.mFrom = gcFrom;
            this.mTo = gcTo;
        }

        /// <summary>
        /// Removal comes before the add, so if Add throws, the body is left in neither group. The
        /// body is placed inside the target group with FPP_IN and a null second argument, and
        /// status is not changed.
        /// </summary>
        public override void Execute(ref FreewayStatus status) {
            this.mFrom.Remove(this.mBody);
            this.mTo.Add(this.mBody, null, BrowserUtil.DropPointPosition.FPP_IN);
        }

        protected override void Dispose(bool b) {
            if (b) {
                try {
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
