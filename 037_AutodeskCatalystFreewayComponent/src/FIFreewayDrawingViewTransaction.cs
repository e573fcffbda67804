/*
 * Records drawing-view changes on one drawing layout so they can be undone and redone. Callers
 * report each added, removed or edited view, and the setters key those views by ID. Edits are
 * stored as cloned before and after snapshots, and views created in this same transaction are left
 * out of the edit and removal records. Undo and Redo replay the records against the layout. Both
 * then switch to the single stored sheet index and publish an environment change, which picks 3D
 * for index 0 and 2D otherwise.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Application;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common.Transactions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
///<summary>
///图纸视图的操作
///</summary>
public class FIFreewayDrawingViewTransaction : FIFreewayTransaction
{
	private FreewayDrawingLayout mgcDrawingLayout;
	private int mActiveSheetIndex;
	private Dictionary<int, FreewayDrawingView> mgcDrawingViewsAdded;
	private Dictionary<int, FreewayDrawingView> mgcDrawingViewsRemoved;
	private Dictionary<int, FreewayDrawingView> mgcDrawingViewsModifiedBefore;
	private Dictionary<int, FreewayDrawingView> mgcDrawingViewsModifiedAfter;

	public FIFreewayDrawingViewTransaction(FreewayDocument gcDocument, FreewayDrawingLayout gcDrawingLayout, bool bPreview) : base(gcDocument, bPreview)
	{
		try
		{
			this.mgcDrawingLayout = gcDrawingLayout;
			this.mActiveSheetIndex = 0;
			this.mgcDrawingViewsAdded = new Dictionary<int, FreewayDrawingView>();
			this.mgcDrawingViewsRemoved = new Dictionary<int, FreewayDrawingView>();
			this.mgcDrawingViewsModifiedBefore = new Dictionary<int, FreewayDrawingView>();
			this.mgcDrawingViewsModifiedAfter = new Dictionary<int, FreewayDrawingView>();
		}
		catch
		{
			((IDisposable) this).Dispose();
			throw;
		}
	}

	public void SetDrawingViewAdded(FreewayDrawingView gcDrawingView)
	{
		// Dictionary.Add throws ArgumentException if the same view ID is reported as added twice.
		this.mgcDrawingViewsAdded.Add(gcDrawingView.ID, gcDrawingView);
	}

	public void SetDrawingViewRemoved(FreewayDrawingView gcDrawingView)
	{
		// A view both added and removed within this transaction cancels out: it is dropped from
		// the added set and never recorded as removed, so Undo and Redo leave it absent.
		if (!this.mgcDrawingViewsAdded.ContainsKey(gcDrawingView.ID))
		{
			this.mgcDrawingViewsRemoved.Add(gcDrawingView.ID, gcDrawingView);
		}
		else
		{
			this.mgcDrawingViewsAdded.Remove(gcDrawingView.ID);
		}
	}

	public void SetDrawingViewModifiedBefore(FreewayDrawingView gcDrawingView)
	{
		// Views created in this transaction need no snapshot because Undo removes them outright.
		// For other views a clone is stored rather than the live object, and a second call for the
		// same ID throws from Dictionary.Add.
		if (!this.mgcDrawingViewsAdded.ContainsKey(gcDrawingView.ID))
		{
			FreewayDrawingView gcClone = gcDrawingView.Clone();
			this.mgcDrawingViewsModifiedBefore.Add(gcClone.ID, gcClone);
		}
	}

	public void SetDrawingViewModifiedAfter(FreewayDrawingView gcDrawingView)
	{
		// Same rule as the before snapshot; this clone is what Redo copies back onto the live
		// view.
		if (!this.mgcDrawingViewsAdded.ContainsKey(gcDrawingView.ID))
		{
			FreewayDrawingView gcClone = gcDrawingView.Clone();
			this.mgcDrawingViewsModifiedAfter.Add(gcClone.ID, gcClone);
		}
	}

	public void SetActiveSheetIndex(int index)
	{
		// Undo and Redo both switch to this one index; if never set it stays 0.
		this.mActiveSheetIndex = index;
	}

	public bool IsReallyChanged()
	{
		// Compares each before snapshot with the view now in the layout and returns true at the
		// first difference. Views no longer in the layout are skipped, and added or removed views
		// are not considered, so a transaction with only additions returns false.
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsModifiedBefore.Values)
		{
			FreewayDrawingView gcCurrentView = this.mgcDrawingLayout.GetViewByID(gcView.ID);
			if (gcCurrentView != null)
			{
				if (!gcCurrentView.IsEqualTo(gcView))
				{
					return true;
				}
			}
		}
		return false;
	}

	public override void Undo()
	{
		//移除视图
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsAdded.Values)
		{
			this.mgcDrawingLayout.RemoveView(gcView);
		}

		//添加移出的视图
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsRemoved.Values)
		{
			this.mgcDrawingLayout.AddView(gcView);
		}

		//将改变的视图还原
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsModifiedBefore.Values)
		{
			// The snapshot is copied onto the live view found by ID instead of replacing the
			// object, so the layout keeps the same view instance; the view is then refreshed and
			// its visual style updated.
			FreewayDrawingView gcDrawingView = this.mgcDrawingLayout.GetViewByID(gcView.ID);
			if (gcDrawingView != null)
			{
				gcView.CopyTo(gcDrawingView);
				gcDrawingView.Refresh();
				gcDrawingView.UpdateVisualStyle();
			}
		}

		//切换视图
		FreewayDocument gcDocument = (FreewayDocument) this.Document;
		gcDocument.SwitchSheet(this.mActiveSheetIndex);
		//发布切换视图事件
		this.FireEnvironmentChange(this.mActiveSheetIndex);
	}

	public override void Redo()
	{
		//添加视图
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsAdded.Values)
		{
			this.mgcDrawingLayout.AddView(gcView);
		}

		//移除视图
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsRemoved.Values)
		{
			this.mgcDrawingLayout.RemoveView(gcView);
		}

		//更改的视图
		foreach (FreewayDrawingView gcView in this.mgcDrawingViewsModifiedAfter.Values)
		{
			FreewayDrawingView gcDrawingView = this.mgcDrawingLayout.GetViewByID(gcView.ID);
			if (gcDrawingView != null)
			{
				gcView.CopyTo(gcDrawingView);
				gcDrawingView.Refresh();
				gcDrawingView.UpdateVisualStyle();
			}
		}

		//切换视图
		FreewayDocument gcDocument = (FreewayDocument) this.Document;
		gcDocument.SwitchSheet(this.mActiveSheetIndex);
		//发布切换视图事件
		this.FireEnvironmentChange(this.mActiveSheetIndex);
	}

	private void FireEnvironmentChange(int sheetId)
	{

		Autodesk.Catalyst.Freeway.Components.Application.Objects.Application app = (Autodesk.Catalyst.Freeway.Components.Application.Objects.Application) this.Application;
		// Sheet index 0 selects the 3D environment and any other index selects 2D. The event is
		// fired only after the environment is set, with After timing.
		if (sheetId == 0)
		{
			app.EnvironmentManager.ActiveEnvironment = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_3D;
		}
		else
		{
			app.EnvironmentManager.ActiveEnvironment = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_2D;
		}
		this.Application.ApplicationEvents.FireEnvironmentChange(new ApplicationEventContext(this.Application, this, EventContextTiming.After));
	}
}
}
