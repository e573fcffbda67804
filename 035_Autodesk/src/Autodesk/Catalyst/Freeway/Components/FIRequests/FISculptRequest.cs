/*
 * Collects the inputs of a sculpt operation (tools, selected cells, boolean option, target
 * component path, empty body tag) and tracks the native resources it holds: tool copy bodies, work
 * plane sheet bodies and a boolean SMI id. ResetSMI frees all of these and clears the prepared
 * flag. PostExecute calls it before tagging feature faces and before the base post-execution step.
 * PopulateFeatureData turns each affected component into a sculpt feature when faces are found for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    public partial class FISculptRequest : FIMultiBodyModificationRequest
	{
		private Dictionary<PathedObject, FIBody> mToolCopies;

		/// <summary>
		/// Cell indices recorded per tool, read by IsCellInsideTool.
		/// </summary>
		private Dictionary<PathedObject, List<int>> mToolCells;

		private Dictionary<FreewayPreviewBody, FIBody> mPreviewBodies;

		private List<PathedObject> mTools;

		private Dictionary<PathedObject, FIBody> mWorkplaneSheets;

		private List<int> mCellsSelected;

		private bool mbPrepared;

		private int mBooleanSMIID;

		private TagIdType mNewEmptyBody;

		private FISculptBooleanOption mBooleanOption;

		private FreewayOccurrencePath mTargetComponent;

		public FISculptRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			this.mPreviewBodies = new Dictionary<FreewayPreviewBody, FIBody>();
			this.mTools = new List<PathedObject>();
			this.mWorkplaneSheets = new Dictionary<PathedObject, FIBody>();
			this.mToolCopies = new Dictionary<PathedObject, FIBody>();
			this.mToolCells = new Dictionary<PathedObject, List<int>>();
			this.mbPrepared = false;
			this.mBooleanSMIID = -1;
			this.mNewEmptyBody = null;
			this.mBooleanOption = FISculptBooleanOption.eNone;
			this.mCellsSelected = null;
			this.mTargetComponent = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}

		public void AddTool(PathedObject id)
		{
			// Duplicates are allowed; RemoveTool then takes out only the first match, since
			// List.Remove removes a single occurrence.
			this.mTools.Add(id);
		}

		public unsafe void RemoveTool(PathedObject id)
		{
			this.mTools.Remove(id);
			// A cached sheet is deleted natively and dropped only when the tool's object is a
			// FreewayWorkPlane and a sheet exists for it; other tools only leave the list.
			if (((TypedPathedObject<object, object>)id).Object is FreewayWorkPlane && this.mWorkplaneSheets.ContainsKey(id))
			{
				Module1.DeleteBody((BODY*)this.mWorkplaneSheets[id].GetBody());
				this.mWorkplaneSheets.Remove(id);
			}
		}

		public FIBody GetInnerSolid(FreewayPreviewBody gcBody)
        {
			// Returns null for a preview body with no recorded inner solid, where the indexer
			// alone would throw.
			if (this.mPreviewBodies.ContainsKey(gcBody))
			{
				return this.mPreviewBodies[gcBody];
			}
			return null;
		}

		public void SetCellsSelected(List<int> cells)
		{
			this.mCellsSelected = cells;
		}

		/// <summary>
		/// An SMI id of -1 means none is held. Tool copy bodies and work plane sheets are deleted
		/// natively before their maps are cleared.
		/// </summary>
		public unsafe void ResetSMI()
		{
			int smiId = this.mBooleanSMIID;
			if (smiId != -1)
			{
				Module1.ReleaseSMI(smiId);
			}
			// Set unconditionally, so the id and the prepared flag are reset even when nothing was
			// held.
			this.mBooleanSMIID = -1;
			this.mbPrepared = false;
			foreach (PathedObject current in this.mToolCopies.Keys)
			{
				Module1.DeleteBody((BODY*)this.mToolCopies[current].GetBody());
			}
			// Clearing after the loop, not inside it, avoids changing the dictionary while its
			// Keys are being enumerated, which would throw.
			this.mToolCopies.Clear();
			foreach (PathedObject current in this.mWorkplaneSheets.Keys)
			{
				Module1.DeleteBody((BODY*)this.mWorkplaneSheets[current].GetBody());
			}
			this.mWorkplaneSheets.Clear();
		}

		public void SetBooleanOption(FISculptBooleanOption option)
		{
			this.mBooleanOption = option;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsCellInsideTool(PathedObject pObj, int cellIndex)
		{
			bool result;
			if (this.mToolCells.ContainsKey(pObj))
			{
				result = this.mToolCells[pObj].Contains(cellIndex);
			}
			else
			{
				// Unknown tools count as containing no cells.
				result = false;
			}
			return result;
		}

		public override void PopulateFeatureData()
		{
			foreach (FreewayComponent current in this.mgcAffectedComponentBodyIds.Keys)
			{
				FIFreewayFeatureTransaction featureTransaction = null;
				// Components with no feature transaction are skipped before any feature is
				// created.
				if (!this.mgcFreewayFeatureTransactions.TryGetValue(current, out featureTransaction))
				{
					continue;
				}
				FreewaySculptFeature freewaySculptFeature = new FreewaySculptFeature(current);
				((FreewayFeature)freewaySculptFeature).FeatureId = current.CurFeatureId;
				List<TagIdType> featureFaceIds = null;
				List<TagIdType> bodyIds = null;
				if (this.mgcAffectedComponentBodyIds.TryGetValue(current, out bodyIds))
				{
					FIFeatureUtil.PopulateFeatureFaces(bodyIds, freewaySculptFeature, ref featureFaceIds);
				}
				// A feature with no faces, for example when the component has no body ids and
				// featureFaceIds stays null, is dropped instead of added.
				if (featureFaceIds == null || featureFaceIds.Count <= 0)
				{
					continue;
				}
				current.AddFeature(freewaySculptFeature);
				// The transaction records the feature only after the component has it.
				featureTransaction.SetFeatureAdded(freewaySculptFeature);
			}
		}

		public override void PostExecute(ref FreewayStatus status)
		{
			this.ResetSMI();
			this.TagFeatureFaces();
			base.PostExecute(ref status);
		}

		public void SetTargetComponentPath(FreewayOccurrencePath obj)
		{
			this.mTargetComponent = obj;
		}

		public void SetEmptyBody(TagIdType emptyBodyId)
		{
			this.mNewEmptyBody = emptyBodyId;
		}
	}
}
