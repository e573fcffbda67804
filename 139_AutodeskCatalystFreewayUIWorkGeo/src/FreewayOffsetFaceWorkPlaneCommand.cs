using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
	/// <summary>
	/// Command that creates a work plane offset from a face; the selection logic lives in
	/// OffsetFaceWorkPlaneCmdInteractor.
	/// </summary>
	public class FreewayOffsetFaceWorkPlaneCommand : FreewayWorkPlaneCommand
	{
		/// <summary>
		/// Construct a new instance
		/// </summary>
		/// <param name="application">The Application which the new instance
		/// will be managed by</param>
		public FreewayOffsetFaceWorkPlaneCommand(Application application)
			: base(application)
		{
		}

		/// <summary>
		/// Must create and populate this method with a new instance of your command interactor derivative.
		/// </summary>
		protected override FreewayCmdInteractor CreateCommandInteractor()
		{
			// The interactor is bound to whatever document is active at the moment it is created.
			return new OffsetFaceWorkPlaneCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
		}

		/// <summary>
		/// Gets the unique identifier which can be used to identify
		/// this command from execution scripts or context menus
		/// </summary>
		public override string UniqueIdentifier
		{
			get { return Names.Commands.OffsetFaceWorkPlaneCommand; }
		}

		/// <summary>
		/// Sets and returns the SelectionState information required to build a selection menu context for this command.
		/// </summary>
		protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
		{
			// The context menu uses the same selection rules as the interactor, so both stay in
			// step.
			return OffsetFaceWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
		}
	}
}
