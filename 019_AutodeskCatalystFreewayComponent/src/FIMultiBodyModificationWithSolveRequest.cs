/*
 * Runs body modifications through a constraint solver and relays solver notices back to it.
 * FIMultiBodyModificationWithSolveRequest owns an FIConstrainedTweaker built for the component.
 * Its Execute asks the tweaker to solve and apply with the request's preview flag, and its Dispose
 * disposes the tweaker before the base request. FITweakerReactor ties a tweaker to one solver face
 * and turns erase and unerase messages into rigid-state calls on the tweaker. It owns a native
 * reactor pointer that Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	///  This request is for modification requests that are Constraint aware, so we need to perform the extra solving on the
	///  bodies we are modifying to move this change forward into the rest of the part.</summary>
	public class FIMultiBodyModificationWithSolveRequest : FIMultiBodyModificationRequest
	{
		protected FIConstrainedTweaker mTweaker;

		private Int32 mExecuteCount = 0;

		#region constructors
		public FIMultiBodyModificationWithSolveRequest(PlugIns.Objects.FreewayDocument gcDocument, PlugIns.Objects.FreewayComponent gcComponent, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			try
			{
				mTweaker = new FIConstrainedTweaker(this, gcComponent);
				mExecuteCount = 0;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// This constructor creates no tweaker, so mTweaker stays null and Cleanup skips it.
		/// </summary>
		public FIMultiBodyModificationWithSolveRequest(PlugIns.Objects.FreewayDocument gcDocument, PlugIns.Objects.FreewayComponent gcComponent, List<FITag.TagIdType> gcBodyIds, List<FreewayBody> gcFreewayBodies, bool bForPreview)
			: base(gcDocument, gcComponent, gcBodyIds, gcFreewayBodies, bForPreview)
		{
		}
		#endregion


		protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
		{
			if (disposing)
			{
				// The finally block makes the base disposal run even if disposing the tweaker
				// throws.
				try
				{
					Cleanup();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		private void Cleanup()
		{
			if (mTweaker != null) mTweaker.Dispose();
		}

		public override void Execute(ref FreewayStatus status)
		{
			mTweaker.SolveAndApply(GetPreviewFlag(), ref status);
			// Counts completed executions; the count is not incremented if SolveAndApply throws.
			mExecuteCount = mExecuteCount + 1;
		}

		#region accessors
		public FIConstrainedTweaker Tweaker { get { return mTweaker; } }
		/// <summary>
		/// Reads and writes the tweaker's field directly.
		/// </summary>
		public FIConstrainedTweaker.DwimState DwimState { get { return mTweaker.mDwimState; } set { mTweaker.mDwimState = value; } }
		#endregion

	} //.end class FIMultiBodyModificationWithSolveRequest  


	public class FITweakerReactor : IDisposable
	{
		private FIConstrainedTweaker mTweaker;
		private FIConstrainedTweaker.FISolverFace mFace;
		public unsafe UCTweakerReactor *mInternalReactor;

		/// <summary>A reactor relaying the solver's messages about the face to the tweaker.</summary>
		public FITweakerReactor(FIConstrainedTweaker tweaker, FIConstrainedTweaker.FISolverFace face)
		{
			mTweaker = tweaker;
			mFace = face;
		}

		private unsafe void dispose()
		{
			Module1.delete((void*)mInternalReactor);
		}

		public int notify(VCSMessage x)
		{
			// Erased reports the face as not rigid and UnErased as rigid. Other messages are
			// ignored, and 0 is returned in every case.
			if (x == VCSMessage.Erased) mTweaker.OnVcsFaceIsRigid(mFace, false);
			else if (x == VCSMessage.UnErased) mTweaker.OnVcsFaceIsRigid(mFace, true);
			return 0;
		}

		#region reflective accessors
		public FIConstrainedTweaker Tweaker { get { return mTweaker; } }
		#endregion

		#region IDispose implementation
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing == true && mInternalReactor != null)
			{
				Module1.delete((void*)mInternalReactor);
				// Nulling the pointer makes a second Dispose call do nothing.
				mInternalReactor = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	} // end class FITweakerReactor

}
