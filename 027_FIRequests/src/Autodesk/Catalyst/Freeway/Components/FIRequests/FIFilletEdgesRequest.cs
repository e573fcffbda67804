/*
 * Gathers the inputs for filleting edges across one or more bodies: groups of connected edge IDs,
 * a radius and a corner option, plus a native tagging manager held by raw pointer. The constructor
 * allocates the manager, and Dispose(true) destroys and frees it through ReleaseTaggingManager.
 * AddConnectedEdgeList keeps each edge group as given and also builds a per-component set of all
 * selected edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCTaggingInterface;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FIFilletEdgesRequest : FIMultiBodyModificationRequest
	{
		private List<List<TagIdType>> mgcConnectedEdgeIDs;
		private List<TagIdType> mPatternOccurenceEdges;
		private double mRadius;
		private bool mFilletCornerRollingBall;	// different options to control treatment of "fillet corner" (seam)

		//Dictionary to hold all selected edges per component
		private Dictionary<FreewayComponent, List<TagIdType>> mgcCompAllSelectedEdgesMap;
		private unsafe MultiComponentBlendTaggingSupportManager* mpMCompTaggingManager;

		unsafe public FIFilletEdgesRequest(FreewayDocument gcDocument, FreewayComponent gcComponent) : base(gcDocument, gcComponent, true)
		{
			InitializeMembers();
		}

		private unsafe void InitializeMembers()
		{
			mgcConnectedEdgeIDs = new List<List<TagIdType>>();
			mPatternOccurenceEdges = new List<TagIdType>();
			// The radius starts at -1.0 and keeps that value until SetRadius is called.
			mRadius = -1.0;
			mFilletCornerRollingBall = true;
			SetSMIManagedHistory(false);
			mgcCompAllSelectedEdgesMap = new Dictionary<FreewayComponent, List<TagIdType>>();
			// The native block is allocated first and then constructed in place. If allocation
			// yields null, the pointer field stays null and ReleaseTaggingManager does nothing.
			MultiComponentBlendTaggingSupportManager* manager = (MultiComponentBlendTaggingSupportManager*)Module1.@new(24ul);
			mpMCompTaggingManager = manager != null ? Module1.ConstructTaggingManager(manager) : null;
		}

		private unsafe void ReleaseTaggingManager()
		{
			// Destructs the manager before deleting its memory, then nulls the field so that a
			// repeated call is a no-op.
			MultiComponentBlendTaggingSupportManager* manager = mpMCompTaggingManager;
			if (manager != null)
			{
				Module1.DestructTaggingManager(manager);
				Module1.delete((void*)manager);
				mpMCompTaggingManager = null;
			}
		}

		public void ClearEdgeList()
		{
			mPatternOccurenceEdges.Clear();
			mgcCompAllSelectedEdgesMap.Clear();
			mgcConnectedEdgeIDs.Clear();
		}

		public unsafe void AddConnectedEdgeList(List<TagIdType> edgeIDList, TagIdType gcBodyId, FreewayBody gcBody)
		{
			List<TagIdType> fIList = null;

			mgcConnectedEdgeIDs.Add(edgeIDList);
			AddBody(gcBodyId, gcBody);

			// The lookup uses the indexer, so gcBodyId must have a component in
			// mgcBodyIdComponents by this point or KeyNotFoundException is thrown.
			FreewayComponent gcComponent = mgcBodyIdComponents[gcBodyId];
			if (mgcCompAllSelectedEdgesMap.TryGetValue(gcComponent, out fIList) == false)
			{
				fIList = new List<TagIdType>();
				mgcCompAllSelectedEdgesMap.Add(gcComponent, fIList);
			}

			// Each group is stored as given in mgcConnectedEdgeIDs, but the per-component list
			// gets each edge ID once. Adding groups [e1, e2] and [e2, e3] on one component leaves
			// [e1, e2, e3].
			foreach (TagIdType id in edgeIDList)
			{
				if (!fIList.Contains(id))
				{
					fIList.Add(id);
				}
			}
		}

		public void SetRadius(double radius)
		{
			mRadius = radius;
		}

		public void SetEdgeFilletCornerOption(bool filletCornerRollingBall)
		{
			mFilletCornerRollingBall = filletCornerRollingBall;
		}

		protected override void Dispose(bool b)
		{
			if (b == true)
			{
				try
				{
					{
						ReleaseTaggingManager();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
