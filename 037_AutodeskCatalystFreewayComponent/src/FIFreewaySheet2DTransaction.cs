/*
 * Records drawing sheets added to and removed from the document, keyed by the sheet's
 * FreewayModel2D.IncrementID, along with the active sheet index before and after the change. Undo
 * removes added sheets, restores removed ones and switches to the before index. Redo reverses that
 * and switches to the after index. Each switch then sets 3D for index 0 and 2D otherwise, and
 * fires an environment-change event.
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
public class FIFreewaySheet2DTransaction : FIFreewayTransaction
{
	private int mActiveIndexBefore;
	private int mActiveIndexAfter;
	private Dictionary<int, FreewaySheet2D> mgcSheet2DsAdded;
	private Dictionary<int, FreewaySheet2D> mgcSheet2DsRemoved;

	public FIFreewaySheet2DTransaction(FreewayDocument gcDocument, bool bPreview) : base(gcDocument, bPreview)
	{
		try
		{
			this.mgcSheet2DsAdded = new Dictionary<int, FreewaySheet2D>();
			this.mgcSheet2DsRemoved = new Dictionary<int, FreewaySheet2D>();
			this.mActiveIndexBefore = 0;
			this.mActiveIndexAfter = 0;
		}
		catch
		{
			((IDisposable) this).Dispose();
			throw;
		}
	}


	public void SetActiveIndexBefore(int index)
	{
		this.mActiveIndexBefore = index;
	}

	public void SetActiveIndexAfter(int index)
	{
		this.mActiveIndexAfter = index;
	}


	public void SetSheet2DAdded(FreewaySheet2D gcSheet2D)
	{
		// Dictionary.Add throws if a sheet with the same IncrementID is reported as added twice.
		this.mgcSheet2DsAdded.Add(gcSheet2D.FreewayModel2D.IncrementID, gcSheet2D);
	}

	public void SetSheet2DRemoved(FreewaySheet2D gcSheet2D)
	{
		// Removing a sheet added in this same transaction cancels the addition, so neither Undo
		// nor Redo touches it.
		if (!this.mgcSheet2DsAdded.ContainsKey(gcSheet2D.FreewayModel2D.IncrementID))
		{
			this.mgcSheet2DsRemoved.Add(gcSheet2D.FreewayModel2D.IncrementID, gcSheet2D);
		}
		else
		{
			this.mgcSheet2DsAdded.Remove(gcSheet2D.FreewayModel2D.IncrementID);
		}
	}

	public override void Undo()
	{
		FreewayDocument gcDocument = (FreewayDocument) this.Document;

		//移除被添加的图纸
		foreach (FreewaySheet2D gcSheet2D in this.mgcSheet2DsAdded.Values)
		{
			gcDocument.RemoveSheet2D(gcSheet2D);
		}

		//添加被移除的图纸
		foreach (FreewaySheet2D gcSheet2D in this.mgcSheet2DsRemoved.Values)
		{
			gcDocument.AddSheet2D(gcSheet2D);
		}

		//切换视图
		gcDocument.SwitchSheet(this.mActiveIndexBefore);
		this.FireEnvironmentChange(this.mActiveIndexBefore);
	}


	public override void Redo()
	{
		FreewayDocument gcDocument = (FreewayDocument) this.Document;

		//添加图纸
		foreach (FreewaySheet2D gcSheet2D in this.mgcSheet2DsAdded.Values)
		{
			gcDocument.AddSheet2D(gcSheet2D);
		}

		//移除图纸
		foreach (FreewaySheet2D gcSheet2D in this.mgcSheet2DsRemoved.Values)
		{
			gcDocument.RemoveSheet2D(gcSheet2D);
		}

		//切换视图
		gcDocument.SwitchSheet(this.mActiveIndexAfter);
		this.FireEnvironmentChange(this.mActiveIndexAfter);
	}

	private void FireEnvironmentChange(int sheetId)
	{

		Autodesk.Catalyst.Freeway.Components.Application.Objects.Application app = (Autodesk.Catalyst.Freeway.Components.Application.Objects.Application) this.Application;
		// Index 0 gives the 3D environment, and any other index gives 2D.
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
