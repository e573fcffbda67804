/*
 * Holds the source and target sides of a replace-face operation: face tag lists, the owning body
 * tag and object, and an occurrence path, plus work planes and a surface body on the target side.
 * The constructor starts with empty lists and null references, each setter overwrites one side,
 * and ResetAllParameters drops only the two Body references.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    public class FIReplaceFaceRequest : FIMultiBodyModificationRequest
	{
		private List<TagIdType> mSourceFaceIds;

		private TagIdType mSourceBodyId;

		private Body mSourceBody;

		private FreewayOccurrencePath mSourceOccPath;

		private List<TagIdType> mTargetFaceIds;

		private List<WorkPlane> mTargetWorkPlanes;

		private TagIdType mTargetBodyId;

		private Body mTargetBody;

		private FreewayOccurrencePath mTargetOccPath;

		private FreewayBody mTargetSurfaceBody;

		public FIReplaceFaceRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			this.mSourceFaceIds = new List<TagIdType>();
			this.mSourceBodyId = null;
			this.mSourceBody = null;
			this.mTargetFaceIds = new List<TagIdType>();
			this.mTargetBodyId = null;
			this.mTargetWorkPlanes = new List<WorkPlane>();
			this.mTargetBody = null;
			this.mTargetSurfaceBody = null;
			this.mSourceOccPath = null;
			this.mTargetOccPath = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}

		public virtual void ResetAllParameters()
		{
			// Face ids, body ids, work planes, the surface body and the occurrence paths keep
			// their values.
			this.mTargetBody = null;
			this.mSourceBody = null;
		}

		public void SetSourceFaces(List<TagIdType> sourceFaceIds, TagIdType sourceBodyId, Body body, FreewayOccurrencePath sourceOccPath)
		{
			// Stores the caller's list reference, not a copy, so later changes the caller makes to
			// sourceFaceIds show up here.
			this.mSourceFaceIds = sourceFaceIds;
			this.mSourceBodyId = sourceBodyId;
			this.mSourceBody = body;
			this.mSourceOccPath = sourceOccPath;
		}

		public void SetTargetFaces(List<TagIdType> targetFaceIds, TagIdType targetBodyId, Body targetBody, List<WorkPlane> targetWorkPlanes, FreewayBody targetSurfaceBody, FreewayOccurrencePath targetOccPath)
		{
			// As in SetSourceFaces, the face and work plane lists are shared with the caller, and
			// every target field is overwritten, even with null.
			this.mTargetFaceIds = targetFaceIds;
			this.mTargetBodyId = targetBodyId;
			this.mTargetWorkPlanes = targetWorkPlanes;
			this.mTargetBody = targetBody;
			this.mTargetSurfaceBody = targetSurfaceBody;
			this.mTargetOccPath = targetOccPath;
		}
	}
}
