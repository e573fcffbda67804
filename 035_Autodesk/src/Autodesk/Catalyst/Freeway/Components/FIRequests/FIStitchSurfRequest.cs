/*
 * Gathers the inputs of a surface stitch: body tags with one transform per body, a stitching
 * tolerance, a boolean mode, and a component and transform for the result. It exposes result state
 * through getters: the unstitched edge list and four flags for boolean enablement, boolean
 * possibility, boolean success and a single-body stitch that changed nothing. ResetAllParameters
 * returns the gathered inputs, except the boolean option, to their constructor defaults.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    public class FIStitchSurfRequest : FIMultiBodyModificationRequest
	{
		private List<TagIdType> mBodyList;

		/// <summary>
		/// Kept parallel to mBodyList: SetBody adds to both, so index i holds the transform of body
		/// i.
		/// </summary>
		private List<Matrix3d> mBodyTransfs;

		private Matrix3d mResultCompTransform;

		private List<TagIdType> mUnstitchedEdgeList;

		private unsafe UCStitchSurfFeature* mStitchSurfFeature;

		private double mStitchingTolerance;

		private BooleanEnum m_BooleanOption;

		private bool mBooleanSuccess;

		private bool mbEnableBooleanOption;

		private bool mbBooleanPossible;

		private bool mIsSingleBodyStitchDidNothing;

		private FreewayComponent mNewComponent;

		public FIStitchSurfRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			this.mBodyList = new List<TagIdType>();
			this.mUnstitchedEdgeList = new List<TagIdType>();
			this.mBodyTransfs = new List<Matrix3d>();
			// Default tolerance, restored by ResetAllParameters.
			this.mStitchingTolerance = 1E-06;
			this.m_BooleanOption = BooleanEnum.eNONE;
			this.mNewComponent = null;
			this.mResultCompTransform = Matrix3d.Identity;
		}

		/// <summary>
		/// The boolean option and the four result flags are not touched here.
		/// </summary>
		public virtual void ResetAllParameters()
		{
			this.mBodyList.Clear();
			this.mUnstitchedEdgeList.Clear();
			this.mBodyTransfs.Clear();
			this.mStitchingTolerance = 1E-06;
			this.mNewComponent = null;
			this.mResultCompTransform = Matrix3d.Identity;
		}

		public void SetBody(TagIdType sourceBodyId, Matrix3d bodyTransform)
		{
			this.mBodyList.Add(sourceBodyId);
			this.mBodyTransfs.Add(bodyTransform);
		}

		public void SetStitchingTolerance(double tol)
		{
			this.mStitchingTolerance = tol;
		}

		public void SetBooleanOption(int option)
		{
			// Maps 0..5 to BooleanEnum in order; 3 gives eSUBTRACT_BODY2, while 6 or -1 leaves the
			// current option unchanged.
			if (option == 0)
			{
				this.m_BooleanOption = BooleanEnum.eNONE;
				return;
			}
			if (option == 1)
			{
				this.m_BooleanOption = BooleanEnum.eUNITE;
				return;
			}
			if (option == 2)
			{
				this.m_BooleanOption = BooleanEnum.eSUBTRACT_BODY1;
				return;
			}
			if (option == 3)
			{
				this.m_BooleanOption = BooleanEnum.eSUBTRACT_BODY2;
				return;
			}
			if (option == 4)
			{
				this.m_BooleanOption = BooleanEnum.eINTERSECT;
				return;
			}
			if (option == 5)
			{
				this.m_BooleanOption = BooleanEnum.eSUBTRACT_SHORTER;
			}
		}

		public List<TagIdType> GetUnStitchedEdges()
		{
			// Returns the live list, so a later ResetAllParameters empties the list the caller
			// holds.
			return this.mUnstitchedEdgeList;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool EnableBooleanOption()
		{
			return this.mbEnableBooleanOption;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsBooleanPossible()
		{
			return this.mbBooleanPossible;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsBooleanSuccessful()
		{
			return this.mBooleanSuccess;
		}

		public void SetNewComponentForBoolean(FreewayComponent newComponent)
		{
			this.mNewComponent = newComponent;
		}

		public void SetResultComponentTransform(Matrix3d transform)
		{
			this.mResultCompTransform = transform;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSingleBodyStitchDidNothing()
		{
			return this.mIsSingleBodyStitchDidNothing;
		}

		/// <summary>
		/// Reverse lookup: returns the first key whose mapped value == tagOfCopiedBody, so {A→B}
		/// with B yields A, and null when nothing matches. The scan is linear in the map size.
		/// </summary>
		private TagIdType GetRelatedTagFromOriginalBody(TagIdType tagOfCopiedBody, Dictionary<TagIdType, TagIdType> oldToNewTagsMap)
		{
			TagIdType newTag = null;
			foreach (TagIdType current in oldToNewTagsMap.Keys)
			{
				// TryGetValue always succeeds here because current comes from Keys; it only
				// fetches the value.
				if (oldToNewTagsMap.TryGetValue(current, out newTag) && newTag == tagOfCopiedBody)
				{
					return current;
				}
			}
			return null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
