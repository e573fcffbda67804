using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
	/// <summary>
	/// This is the command to set the units of the active document.
	/// </summary>
	public class SetDocumentUnitsCommand : FreewayCommand
	{

		/// <summary>
		/// Default constructor for this class.
		/// </summary>
		/// <param name="application">Freeway application</param>
		public SetDocumentUnitsCommand(Application application)
			: base(application)
		{
			// Change the UserName to that of our resources
			UserName = Resources.UnitsToolTip;
			// The units are applied in one step from the execute context, without an interactor.
			IsInteractorBased = false;
		}

		/// <summary>
		/// Returns the unique identifier for this command.
		/// </summary>
		public override string UniqueIdentifier
		{
			get
			{
				return Names.Commands.SetDocumentUnitsCommand;
			}
		}

		/// <summary>
		/// Returns if this object is exclusive
		/// </summary>
		/// <returns>If true, this command should only perform one action at a time</returns>
		public override bool IsExclusive()
		{
			return false;
		}

		/// <summary>
		/// Returns if this object is Interrupting
		/// </summary>
		/// <returns>If true, this is an interrupting command that does not need to abort other commands when executed</returns>
		public override bool IsInterrupting()
		{
			return false;
		}

		/// <summary>
		/// The actual command execution. Applies the units given in the execute context
		/// to the active document and ends the command, or aborts it if that fails.
		/// </summary>
		/// <param name="status"></param>
		protected override void ExecuteCommand(ref FreewayStatus status)
		{
			// Is there anything to do?
			if (null == ExecuteContext)
			{
				// With no context there are no units to apply, so the command is aborted rather
				// than left running.
				AbortCommand();
				return;
			}

			// ExecuteContext must hold a Units object; any other type gives null here, and the
			// request is still built with that null.
			Units U = ExecuteContext as Units;
			// The active document is cast without a check, so this command assumes an open
			// FreewayDocument exists when it runs.
			FreewayDocument pDoc = Application.ActiveDocument as FreewayDocument;

			FreewayComponent pComp = pDoc.ActiveComponent as FreewayComponent;


			FIModifyDocumentUnitsRequest pDocRequest = new FIModifyDocumentUnitsRequest(pDoc, pComp, U);

			// Apply the change
			pDoc.ProcessChangeRequest(pDocRequest, ref status);

			// The status filled in by ProcessChangeRequest decides the outcome, so every path ends
			// in exactly one EndCommand or AbortCommand call.
			if (status.IsOK())
			{
				EndCommand();
				return;
			}
			AbortCommand();
		}


		/// <summary>
		/// Our method to set our command type.
		/// </summary>
		/// 
		protected override void SetCommandType()
		{
			// Marks this as a configuration command for the framework's dispatching.
			mCommandType = CommandType.eConfiguration;
		}

	}
}
