/*
 * Keeps a list of body tags and, on Execute, checks them one by one through Module1.IsBodyValid.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    public class FIReverseNormalRequest : FIMultiBodyModificationRequest
	{
		/// <summary>
		/// Assigned only by SetBodies, so SetBodies must run before Execute reads Count.
		/// </summary>
		private List<TagIdType> mBodyList;

		public FIReverseNormalRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}

		public override unsafe void Execute(ref FreewayStatus status)
		{
			bool bSuccess = true;
			// The loop stops at the first body reported invalid; with three bodies and the second
			// invalid, the third is never checked.
			for (int i = 0; bSuccess && i < this.mBodyList.Count; i++)
			{
				bSuccess = Module1.IsBodyValid((BODY*)FITagUtil.FIGetBodyFromTag(this.mBodyList[i]));
			}
		}

		public void SetBodies(List<TagIdType> bodyList)
		{
			this.mBodyList = bodyList;
		}
	}
}
