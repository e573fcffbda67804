/*
 * Runs one rename. It takes the old text, caption location and target object from the command's
 * execute context and hands them to a RenameObjectCmdState that drives the editing UI. It then
 * waits for that state's event. A committed text is escaped and applied as a RenameObjectRequest
 * on the active document, followed by an object-modified event; anything else cancels. The state's
 * UI is hidden whenever the interactor ends.
 */
using System ;
using System . Collections . Generic ;
using System . Timers ;
using Autodesk . Catalyst . Freeway . CommandFramework ;
using Autodesk . Catalyst . Freeway . PlugIns . Events ;
using Autodesk . Catalyst . Freeway . PlugIns . Objects ;
using Autodesk . Catalyst . Freeway . Components . Requests ;
using Autodesk . Catalyst . Freeway . Components . ComponentRequests ;
using Autodesk . Catalyst . Components . Framework ;
using Framework = Autodesk . Catalyst . Components . Framework ;
using Autodesk . Catalyst . Components . Model ;
using Autodesk . Catalyst . Freeway . UI . CommandFramework . UserTagCmdStates ;
using Autodesk . Catalyst . Components . Display . Common ;
using Autodesk. Catalyst.Components.Display.Common.PathedObjects;
using Autodesk . Catalyst . Components . Display . Common . Blocks ;
using Autodesk . Catalyst . Components . Display . Geometry ;
using Autodesk. Catalyst.Components.Core.Geometry;
using Autodesk. Catalyst.Components.UI.Controls.Common;
using Autodesk. Catalyst.Components.Core.Utility;
using Autodesk. Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk. Catalyst.Components.Controls.TreeView;
using Autodesk. Catalyst.Freeway.PlugIns.Entities.PartsListLabel.Requests;

namespace Autodesk. Catalyst.Freeway.UI.ComponentsCommands
{
	public class RenameObjectCommandInteractor : FreewayCmdInteractor
	{
		/// <summary>
		/// These three fields are set in OnBegin from the execute context and passed on to the
		/// command state; the target also goes to the rename request.
		/// </summary>
		private PathedObject mTargetObject;
		private IBindLocation mTargetCaption;
		private Text mOldText;
		/// <summary>
		/// Holds the escaped new name. It stays null until a committed event arrives, so
		/// ValidateInputsForRequest rejects any earlier request.
		/// </summary>
		private string mText;

		public RenameObjectCommandInteractor(Framework.Objects.Application application, PlugIns.Objects.FreewayDocument document,
			Framework.Objects.Command command)
			: base(application, document, command)
		{
			IgnoreForRepeatCmd();
		}

		public override void OnBegin()
		{
			// The execute context must be an object array of at least three entries: 0 the old
			// Text, 1 the caption IBindLocation, 2 the target PathedObject. A null context or a
			// shorter array throws, and an entry of the wrong type becomes null.
			object[] executeContext = Command.ExecuteContext as object[];
			mOldText = executeContext[0] as Text;
			mTargetObject = executeContext[2] as PathedObject;
			mTargetCaption = executeContext[1] as IBindLocation;
			// The fields are set before base.OnBegin, and an existing rename state is refreshed
			// with them; CreateCommandStates also builds its state from these same fields.
			RenameObjectCmdState RenameCmdState = GetRenameObjCmdState();
			if (RenameCmdState != null)
			{
				RenameCmdState.OldText = mOldText;
				RenameCmdState.TargetObject = mTargetObject;
				RenameCmdState.LocationBinder = mTargetCaption;
			}
			base.OnBegin();
		}

		/// <summary>
		/// Returns the first RenameObjectCmdState, or null when the list is null, empty or holds
		/// none; the last failed cast leaves the variable null.
		/// </summary>
		private RenameObjectCmdState GetRenameObjCmdState()
		{
			RenameObjectCmdState RenameObjCmdState = null;
			if (mCommandStates != null && mCommandStates.Count > 0)
			{
				foreach (FreewayCommandState cmdState in mCommandStates)
				{
					RenameObjCmdState = cmdState as RenameObjectCmdState;
					if (RenameObjCmdState != null)
					{
						break;
					}
				}
			}
			return RenameObjCmdState;
		}

		public override void OnEnd(Framework.Objects.Interactor.ReasonsForEnding reason)
		{
			base.OnEnd(reason);
			var RenameCmdState = GetRenameObjCmdState();
			if (RenameCmdState != null)
			{
				// Hides the rename UI after base cleanup, whatever the reason for ending.
				RenameCmdState.HideUI();
			}
		}

		public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEvent)
		{
			if (sender is RenameObjectCmdState && cmdEvent is RenameObjectCmdStateEventArgs)
			{
				RenameObjectCmdStateEventArgs eventArgs = cmdEvent as RenameObjectCmdStateEventArgs;
				if (eventArgs.IsCommitted && eventArgs.Text != null)
				{
					// Each backslash is doubled before use; for example, a typed name A\B becomes
					// A\\B in the request. A committed empty string is still stored, but
					// validation then rejects it.
					mText = eventArgs.Text.Replace("\\", "\\\\");
					ApplyAndEndCommand();
				}
				else
                { 
                    CancelAndEndCommand();
                }
			}
			else
            { 
                // Events from any other sender or argument type also cancel the command.
                CancelAndEndCommand();
            }
		}

		#region Private Methods
		protected override void CreateCommandStates()
		{
			// Builds one state per run, with a fixed identifier and the values read in OnBegin.
			var cmdState = new RenameObjectCmdState(mTargetObject, mOldText, Application, this, mTargetCaption);
			cmdState.UniqueIdentifier = "Rename Object Command State";
			AddCommandState(cmdState);
		}

		protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
		{
			FreewayDocument document = Application.ActiveDocument as FreewayDocument;
			RenameObjectRequest RenameObjRequest = new RenameObjectRequest(document, mTargetObject, mText);            
			document.ProcessChangeRequest(RenameObjRequest, ref stat);

			// The modified event is fired after the request whatever status it leaves in stat.
			ObjectEvents.FireObjectModifiedEvent(document, mTargetObject.Object, null);
		}

		protected override bool ValidateInputsForRequest(bool preview)
		{
			// Preview always fails validation, so the rename happens only on a real apply; a
			// missing or empty name is rejected too.
			if (preview)
			{
				return false;
			}
			if (mText == null || mText == string.Empty)
            {
                return false;
            }
			return true;
		}

		/// <summary>
		/// Both keyboard overrides have empty bodies, so this interactor takes no action on key
		/// presses itself.
		/// </summary>
		protected override void keyboardEvents_OnKeyboardEventKeyDown(Framework . Events . KeyboardEventContext context)
		{ 
		}

        protected override void KeyboardEvents_OnKeyboardEventKeyUp(Framework . Events . KeyboardEventContext context)
		{
		}
		#endregion
	}
}
