/*
 * Records feature changes on one component so they can be undone, redone or discarded. Callers
 * report additions, removals and edits, and set the two feature counts. Edits are kept as cloned
 * snapshots keyed by FeatureId, where the first before-state and the last after-state win.
 * Features created within the transaction are never snapshotted, and removing one just cancels its
 * addition. Undo and Redo restore the count, replay additions and removals on the component's
 * feature list, copy snapshots onto the live features and refresh the browser tree.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common.Transactions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
///<summary>
///处理产品数据操作
///</summary>
public class FIFreewayFeatureTransaction : FIFreewayTransaction
{
	private FreewayComponent mgcFreewayComponent;
	private int mFeatureCountBefore;
	private int mFeatureCountAfter;
	private Dictionary<int, FreewayFeature> mgcFeaturesAdded;
	private Dictionary<int, FreewayFeature> mgcFeaturesRemoved;
	private Dictionary<int, FreewayFeature> mgcFeaturesModifiedBefore;
	private Dictionary<int, FreewayFeature> mgcFeaturesModifiedAfter;

	public FIFreewayFeatureTransaction(FreewayDocument gcFreewayDocument, FreewayComponent gcFreewayComponent, bool bPreview) : base(gcFreewayDocument, bPreview)
	{
		try
		{
			this.mgcFreewayComponent = gcFreewayComponent;

			this.mgcFeaturesAdded = new Dictionary<int, FreewayFeature>();
			this.mgcFeaturesRemoved = new Dictionary<int, FreewayFeature>();
			this.mgcFeaturesModifiedBefore = new Dictionary<int, FreewayFeature>();
			this.mgcFeaturesModifiedAfter = new Dictionary<int, FreewayFeature>();
		}
		catch
		{
			((IDisposable) this).Dispose();
			throw;
		}
	}

	public void SetFeatureAdded(FreewayFeature gcFeature)
	{
		// Reporting the same feature as added twice is ignored.
		if (!this.mgcFeaturesAdded.ContainsKey(gcFeature.FeatureId))
		{
			this.mgcFeaturesAdded.Add(gcFeature.FeatureId, gcFeature);
		}

	}

	public void SetFeatureRemoved(FreewayFeature gcFeature)
	{
		if (!this.mgcFeaturesAdded.ContainsKey(gcFeature.FeatureId))
		{
			// If the feature was edited earlier in this transaction, its original state is copied
			// back onto it and both snapshots are dropped, so the removed record holds the
			// pre-edit feature. Example: feature 7 edited from A to B with both snapshots taken,
			// then deleted, becomes A again, and Undo re-adds it as A. A second removal of the
			// same ID throws from Dictionary.Add.
			if (this.mgcFeaturesModifiedBefore.ContainsKey(gcFeature.FeatureId) && this.mgcFeaturesModifiedAfter.ContainsKey(gcFeature.FeatureId))
			{
				this.mgcFeaturesModifiedBefore[gcFeature.FeatureId].CopyTo(gcFeature);
				this.mgcFeaturesModifiedBefore.Remove(gcFeature.FeatureId);
				this.mgcFeaturesModifiedAfter.Remove(gcFeature.FeatureId);
			}

			this.mgcFeaturesRemoved.Add(gcFeature.FeatureId, gcFeature);
		}
		else
		{
			this.mgcFeaturesAdded.Remove(gcFeature.FeatureId);
		}
	}

	public void SetFeatureModifiedBefore(FreewayFeature gcFeature)
	{
		// Only the first before-snapshot per feature is kept, so for edits A to B to C, Undo
		// returns to A.
		if (!this.mgcFeaturesAdded.ContainsKey(gcFeature.FeatureId) && !this.mgcFeaturesModifiedBefore.ContainsKey(gcFeature.FeatureId))
		{
			FreewayFeature gcFeatureTemp = gcFeature.Clone();
			this.mgcFeaturesModifiedBefore.Add(gcFeature.FeatureId, gcFeatureTemp);
		}
	}

	public void SetFeatureModifiedAfter(FreewayFeature gcFeature)
	{
		if (!this.mgcFeaturesAdded.ContainsKey(gcFeature.FeatureId))
		{
			FreewayFeature gcFeatureTemp = gcFeature.Clone();
			// Unlike the before record, a later after-snapshot replaces the earlier one, so for
			// edits A to B to C, Redo applies C.
			if (!this.mgcFeaturesModifiedAfter.ContainsKey(gcFeature.FeatureId))
			{
				this.mgcFeaturesModifiedAfter.Add(gcFeature.FeatureId, gcFeatureTemp);
			}
			else
			{
				this.mgcFeaturesModifiedAfter[gcFeature.FeatureId] = gcFeatureTemp;
			}
		}
	}

	public void SetFeatureCountBefore(int featureCountBefore)
	{
		this.mFeatureCountBefore = featureCountBefore;
	}

	public void SetFeatureCountAfter(int featureCountAfter)
	{
		this.mFeatureCountAfter = featureCountAfter;
	}

	public bool IsFeatureChanged()
	{
		// Checks only whether any record is non-empty, not whether the contents differ, and
		// ignores the two counts.
		return this.mgcFeaturesAdded.Count > 0 || this.mgcFeaturesRemoved.Count > 0 || this.mgcFeaturesModifiedAfter.Count > 0 || this.mgcFeaturesModifiedBefore.Count > 0;
	}

	public override void Undo()
	{
		//将数量还原
		this.mgcFreewayComponent.FeatureCount = this.mFeatureCountBefore;

		//将添加的特征移除
		foreach (FreewayFeature gcFeature in this.mgcFeaturesAdded.Values)
		{
			this.mgcFreewayComponent.Features.Remove(gcFeature);
		}

		//将移除的特征添加
		foreach (FreewayFeature gcFeature in this.mgcFeaturesRemoved.Values)
		{
			this.mgcFreewayComponent.Features.Add(gcFeature);
		}

		//将改变的特征还原
		foreach (FreewayFeature gcFeature in this.mgcFeaturesModifiedBefore.Values)
		{
			// Snapshots are copied onto the feature found by FeatureId, which keeps the live
			// object, and SetModified is then called on it; IDs not found are skipped.
			FreewayFeature gcFreewayFeature = this.mgcFreewayComponent.Features.GetFeatureFromId(gcFeature.FeatureId);
			if (gcFreewayFeature != null)
			{
				gcFeature.CopyTo(gcFreewayFeature);
				this.mgcFreewayComponent.Features.SetModified(gcFreewayFeature);
			}
		}

		//更新结构树
		this.mgcFreewayComponent.Features.UpdateBrowser(false);

	}

	public override void UndoForDiscard()
	{
		// After undoing, all four records are cleared. A later Redo then only sets the after count
		// and refreshes the browser, and IsFeatureChanged returns false.
		this.Undo();
		this.mgcFeaturesRemoved.Clear();
		this.mgcFeaturesAdded.Clear();
		this.mgcFeaturesModifiedBefore.Clear();
		this.mgcFeaturesModifiedAfter.Clear();
	}


	public override void Redo()
	{
		//设置修改后的数量
		this.mgcFreewayComponent.FeatureCount = this.mFeatureCountAfter;

		//将移除的特征再次移除
		foreach (FreewayFeature gcFeature in this.mgcFeaturesRemoved.Values)
		{
			this.mgcFreewayComponent.Features.Remove(gcFeature);
		}

		//将添加的特征再次添加
		foreach (FreewayFeature gcFeature in this.mgcFeaturesAdded.Values)
		{
			this.mgcFreewayComponent.Features.Add(gcFeature);
		}

		//应用改变后的特征
		foreach (FreewayFeature gcFeature in this.mgcFeaturesModifiedAfter.Values)
		{
			FreewayFeature gcFreewayFeature = this.mgcFreewayComponent.Features.GetFeatureFromId(gcFeature.FeatureId);
			if (gcFreewayFeature != null)
			{
				gcFeature.CopyTo(gcFreewayFeature);
				this.mgcFreewayComponent.Features.SetModified(gcFreewayFeature);
			}
		}

		//更新结构树
		this.mgcFreewayComponent.Features.UpdateBrowser(false);
	}
}
}
