using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Resources;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
	/// <summary>
	/// This state utilizes the Freeway Filter Window Component to capture
	/// the inputs for the interference tool's initial filter command.
	/// </summary>
	internal class InterferenceDetectionCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IDisplaysTemporaryGraphics, IInterferenceResultDisplayer, IInterferenceRequester
	{
		#region Member Variables
		private static string SELECTION_STATE_ID = "InterferenceSelectionState";
		private static string RESULT_STATE_ID = "InterferenceResultState";
		private static string ICF_STATE_ID = "IncludeCoincidentFaces";

		/// <summary>
		/// Style and selection to use before entering and return to while the interference tool is running
		/// </summary>
		private ModelSheet3D.DisplayOptions mSavedStyle;
		/// <summary>
		/// Full result list from the last computation, set in Finished. ShowAllPreviews walks it
		/// and the dismiss path clears it on closing; when it is null or empty,
		/// DismissInterferenceResults returns at once and leaves the dialog and the selection hooks
		/// untouched.
		/// </summary>
		private List<InterferenceResult> mInterferenceResults;
		private SelectionSet mOriginalselectionSet;

		/// <summary>
		/// Special selection set to store & restore selection state while highlighting individual selection
		/// </summary>
		private FreewaySelectionSet mInterferenceResultSelectionSet = null;

		/// <summary>
		/// Modeless dialog to list the results and provide the workflow interface
		/// </summary>
		private InterferenceResultsDialog mDialog;

		/// <summary>
		/// Keep a ist of the InterferenceResult object that the selection set contains, so that we know which body's
		/// preview graphics we need to display during visual feedback
		/// </summary>
		private List<InterferenceResult> mSelectedInterferenceResults = null;

		/// <summary>
		/// Flag between suspend and resume events to redraw the visual feyedback after the result selection is computed
		/// </summary>
		private bool mInvokeSelectionOnResume = false;

		/// <summary>
		/// When apply or cancel is called, set this flag to ignore other events that tey to tear down the dialog
		/// </summary>
		private bool mbIsDismissing = false;
		private bool mbShowingAllPreviews = true;
		private bool mDialogClosing = false;

		private List<FreewayComponentInstance> mSelected = new List<FreewayComponentInstance>();
		private List<InterferenceResult> mKeptInterferenceResults = new List<InterferenceResult>();

		// The list of results that the modeless dialog has asked to export into new geometry
		private List<InterferenceResult> mResultsToExport = null;
		/// <summary>
		/// Static, so the numbering of exported components carries on across every run of this
		/// interactor in the process rather than starting again at zero each time. After three
		/// parts are exported, the next one gets the suffix 3.
		/// </summary>
		private static int mKeptBodiesIndex = 0;
		private Cursor mOldCursor;

		/// <summary>
		/// The modal dialog that reports the progress of the interference calculation.
		/// </summary>
		private InterferenceProgressDialog mProgressDialog;
		#endregion

		/// <summary>
		/// standard constructor
		/// </summary>
		/// <param name="app"></param>
		/// <param name="doc"></param>
		public InterferenceDetectionCmdInteractor(Application app, FreewayDocument doc, Command cmd) : base(app, doc, cmd)
		{
			
		}

		/// <summary>
		/// Creates the states for this interactor - selection, command page controls, and parameters page controls
		/// Each state has its own Page objects associated to it.
		/// </summary>
        protected override void CreateCommandStates()
        {
			// Create a filtered selection state for bodies
			SelectionCommandStateRbC bodyCmdState = new SelectionCommandStateRbC(Application, this, SELECTION_STATE_ID, true);

			// Filter only on component Instance's
			bodyCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.ComponentInstance);

			// Set States unique IDentifier
			bodyCmdState.UniqueIdentifier = SELECTION_STATE_ID;
			bodyCmdState.Prompt = Properties.Resources.IDS_INTERFERENCE_SELECTION_PROMPT;
			bodyCmdState.MultiSelection = true;

            // Set the ControlText and RibbonGroup information
            bodyCmdState.ControlText = Properties.Resources.IDS_INTERFERENCE_SELECTION;//Localization
			bodyCmdState.ControlRibbonGroupName = Properties.Resources.IDS_INTERFERENCE_SELECTION;//Localization

			// Add this state to the interactors list
            AddCommandState(bodyCmdState);

			CheckboxGroupCommandState icfState = new CheckboxGroupCommandState(Application, this);
			icfState.AddCheckboxItem(Properties.Resources.IDS_INTERFERENCE_COINCIDENT, Properties.Resources.IDS_INTERFERENCE_OPTIONS, 0);//Localization->
			icfState.UniqueIdentifier = ICF_STATE_ID;
			icfState.ControlRibbonGroupName = Properties.Resources.IDS_INTERFERENCE_OPTIONS;//Localization
			AddCommandState(icfState);

			// This command is really a toggle, so use a state like Browse which can be self toggellable while remaining active
			InterferenceResultsCommandState resultsState = new InterferenceResultsCommandState(Application, this);
			resultsState.UniqueIdentifier = RESULT_STATE_ID;
			resultsState.ControlText = Properties.Resources.IDS_INTERFERENCE_COMPUTE;
			resultsState.ControlRibbonGroupName = Properties.Resources.IDS_INTERFERENCE_COMPUTE;
			resultsState.SelectionDependent = false;
			AddCommandState(resultsState);
        }

        /// <summary>
        /// The IWorkflowCmdInteractor will call-back into this event for "Execute" for preview events 
		/// as well as the OnApply event.
        /// </summary>
        /// <param name="preview">Running the code snippet with preview = TRUE or FALSE</param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
            //This code will not be used by the interactor.
        }

        /// <summary>
        /// Called when the user has hit Enter or otherwise accepted the selections
        /// and wants to create the new components(export to model space)
        /// </summary>
        protected override void OnApply()
        {
			// First, put away the dialog
			DismissInterferenceResults();

			// If there were kept results, export results into new components residing in the source tree
			if (mResultsToExport != null && mResultsToExport.Count > 0)
			{
				Cursor save = ActiveCursor;
				ActiveCursor = Cursors.WaitCursor;

				FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
				ModelSheet3D modelSheet = doc.ActiveModelSheet as ModelSheet3D;

				// Get the active components instance to use as the new ones parent
				ComponentInstance parent = modelSheet.Model.ComponentInstance;

				// Create status & new component request
				FreewayStatus status = new FreewayStatus();

				// Each kept result becomes one new component under the active model's component
				// instance. The status object is shared by every request in the loop and is never
				// checked here, so a failed step does not stop the later ones.
				foreach (InterferenceResult result in mResultsToExport)
				{
					// If a duplicated edge situation, the interference volume will be zero, don't export
					if (result.InterferenceVolume != 0.0)
					{
						// Create a new component at the same level as the base source body
						NewComponentRequest ncrq = new NewComponentRequest(doc, parent, result.Actor1.Transform);
						// The name is the localized label plus the running index, so a label of
						// "Interference" and an index of 4 give "Interference 4". The index is
						// advanced only for results that are really exported, so zero-volume
						// results use up no number.
						string name = Properties.Resources.IDS_INTERFERENCE + " " + mKeptBodiesIndex;
						++mKeptBodiesIndex;

						ncrq.ComponentName = name;
						doc.ProcessChangeRequest(ncrq, ref status);

						ComponentInstance newComponentInstance = ncrq.CreatedComponentInstance;
						FreewayComponent newComponent = newComponentInstance.Child as FreewayComponent;
						FreewayBody targetBody = null;

						// Now copy in the colliding solid to use as the target and form the intersection
						TagIdType colliderTag = result.Actor1.Tag;

						// Copy the actor 1 body into the new component for INTERSECT modification below
						FICopyBodyRequest copyBodyRequest = new FICopyBodyRequest(doc, newComponent, colliderTag, result.Actor1.Body, false);
						doc.ProcessChangeRequest(copyBodyRequest, ref status);

						// Get the copied body to use as the INTERSECT target below
						TagIdType toolBodyTag = copyBodyRequest.GetCopiedBodyId();
						// A null tag leaves targetBody null, and that null is still passed to
						// SetTargetBody below.
						if (toolBodyTag != null)
						{
							targetBody = newComponent.GetBodyFromTag(toolBodyTag) as FreewayBody;
						}

						// The new part is the intersection of two bodies. The copy of Actor1 is
						// the target and Actor2 is the tool, and each is given its own actor
						// transform so that both are placed in the same space.
						FIBooleanModificationRequest request = new FIBooleanModificationRequest(doc, newComponent, false);
						request.ResetAllParameters();

						// need to transform tool body given that component's transform is the collider's actor1
						request.AddToolBody(result.Actor2.Tag, result.Actor2.Body, result.Actor2.Transform);
						request.SetTargetBody(targetBody, result.Actor1.Transform);
						request.SetBooleanOption(BooleanOptionsType.INTERSECT);
						doc.ProcessChangeRequest(request, ref status);
					}
				}

				// The cursor is put back before the multi-transaction ends. It is restored only on
				// this path, because the enclosing block runs only when there are results to
				// export.
				ActiveCursor = save;

				// End the multi-transaction.
				Application.TransactionManager.EndMultiTransaction(null);
			}
        }

		/// <summary>
		/// Called when the user canceles the command through the dialog or the command bar
		/// </summary>
		protected override void OnCancel()
		{
			// First, put away the dialog
			DismissInterferenceResults();
		}

		/// <summary>
		/// This method verifies that the user has provided valid information.
		/// This method returns true if valid and false if not valid.  The base OnCancel, OnApply, 
		/// and Execute events can be overridden as well but most implementations put their code here.
		/// </summary>
		/// <param name="preview">The value of preview is TRUE if code is verifying input for preview, 
		/// FALSE if verifying input for acceptance of information in the OnApply event.</param>
		/// <returns>Returns a boolean to determine if the validation was true or false</returns>
		protected override bool ValidateInputsForRequest(bool preview)
		{
			// No input is ever rejected. Selection is checked in CommandStateEventSink, where an
			// empty set brings up a message and starts selection again.
			return true;
		}

		/// <summary>
		/// Deactivate the command result computational state right away.  It needs to be active so that the first
		/// time the user interacts with the dialog the state is already active and the command interactor then just
		/// transitions its active state.
		/// </summary>
		protected override void OnPostCommandStatesActivation()
		{
			// The base activation runs first. The result state is then switched off at once, so
			// its first real activation comes from CommandStateEventSink after a selection has
			// been made.
			base.OnPostCommandStatesActivation();

			// Deactivate the Result State so that the OnPostCommandStatesActivation won't invoke it, and 
			// the first activation of it will be when the user sends the state from Selection to the Execute Page
			DeactivateCommandStateExplicitly(GetCommandState(RESULT_STATE_ID), false);
		}

		/// <summary>
		/// The command has been started...
		/// </summary>
		public override void OnBegin()
		{
			base.OnBegin();

			// Reset flags & such in case this interactor has dealt with any running workflow already
			mbShowingAllPreviews = true;
			// These flags are reset because the same interactor object can run the workflow more
			// than once. A dismissing flag left at true from an earlier run would make
			// DismissInterferenceResults do nothing.
			mbIsDismissing = false;
			mInvokeSelectionOnResume = false;
			mResultsToExport = null;
			mDialogClosing = false;

			// enable the ribbon control state controls
			EnableCommands(true);
		}

		/// <summary>
		/// Redefine OnSuspend to disable selection in the modeless dialog while suspended
		/// </summary>
		public override void OnSuspend()
		{
			if (mDialog != null)
				mDialog.EnableSelection(false);
			// Selection in the dialog is turned off before the base suspends, and OnResume turns
			// it back on only after the base has resumed, so the dialog never takes picks while
			// the interactor is suspended.
			base.OnSuspend();
		}

		/// <summary>
		/// Allow for keeping the state active in the wait of doing a selection and then calling OnResume
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();
			if (mDialog != null)
				mDialog.EnableSelection(true);

			// If the flag is set then the selection has triggered an Interruption & Suspension
			// so restart the selection
			if (mInvokeSelectionOnResume)
			{
				// The flag is cleared before InvokeSelection runs. Otherwise, if that call saw
				// IsSuspended still true, the selection could loop or be invoked a second time.
				mInvokeSelectionOnResume = false;
				InvokeSelection();
			}
		}

		/// <summary>
		/// User has Apply-ed or cancelled the interaction.
		/// Deal with the dlg
		/// </summary>
		/// <param name="reason"></param>
		public override void OnEnd(Interactor.ReasonsForEnding reason)
		{
			// Force the dialog away
			if (mDialog != null)
				DismissInterferenceResults();

			base.OnEnd(reason);
		}

		/// <summary>
		/// Sink events raised from the Command State
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cmdEvent"></param>
		public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEvent)
		{
			SelectionCommandStateEventArgs selectionEvent = cmdEvent as SelectionCommandStateEventArgs;
			// The checks here are on the event argument types and not on the sender. A selection
			// event counts only when its set is a FreewaySelectionSet.
			if (selectionEvent != null && selectionEvent.mSelectionSet is FreewaySelectionSet)
			{
				switch (selectionEvent.mSelectionStateContext)
				{
					// If the selection state exits or its items are deselected while results are
					// showing, the results dialog and its previews are removed, because they no
					// longer match the selection.
					case SelectionCommandStateEventArgs.SelectionStateContext.Exit:
					case SelectionCommandStateEventArgs.SelectionStateContext.Deselected:
						if (mDialog != null)
						{
							DismissInterferenceResults();
						}
						break;
				}
			}
			else if(cmdEvent is InterferenceResultCommandStateEventArgs)
			{
				CheckboxGroupCommandState icfState = GetCommandState(ICF_STATE_ID) as CheckboxGroupCommandState;
				// The checkbox means "include coincident faces", so the flag passed on is its
				// inverse: face intersections are applied only when the box is not ticked.
				bool bapply_face_intersections = !icfState.IsItemChecked(Properties.Resources.IDS_INTERFERENCE_COINCIDENT, Properties.Resources.IDS_INTERFERENCE_OPTIONS);

				FreewayDocument activeDocument = Application.ActiveDocument as FreewayDocument;

				// Create a temp graphics object to use while computing interference bodies
				// The InterferenceResult computation code does not know the context of how to handle the temporary body graphics, so
				// it says that it wants to render graphics as Temporary, and then leaves it to the caller to create the required TempBody Object.
				// StorageObjectHandle is what the scenetree requires to keep a reference to a star managed object - this allows the Scenetree's
				// Update method to "do the right thing" and remove the tempgraphics data when its done with it.
				this.mTempGraphicsBodies = new FreewayPreviewBodies(activeDocument.ActiveComponent.Bodies);

				// The cast fails with an exception if the state's set is not a
				// FreewaySelectionSet, and Count would throw on a null set.
				FreewaySelectionSet selectionSet = (FreewaySelectionSet)(GetCommandState(SELECTION_STATE_ID) as SelectionCommandState).GetSelectionSet();

				// valid selection set?
				if (selectionSet.Count > 0)
				{
					// Do the computation with a modal dialog - most validation is done
					mOldCursor = ActiveCursor;
					// The wait cursor stays in place until Finished or Cancelled puts back
					// mOldCursor.
					ActiveCursor = Cursors.WaitCursor;
					// Start the computation engine but put up a dialog box showing progress, and 
					// providing a cancel button
					DeactivateCommandStateExplicitly(GetCommandState(SELECTION_STATE_ID), false);
					// The selection state is switched off and the result state switched on before
					// ShowDialog, because the modal call blocks until the progress dialog calls
					// Finished or Cancelled.
					ActivateCommandStateExplicitly(GetCommandState(RESULT_STATE_ID), false);

					// The progress dialog sends the requested Interference computation object to new threads and moniturs progress			
					mProgressDialog = new InterferenceProgressDialog(this, activeDocument, selectionSet, bapply_face_intersections, mTempGraphicsBodies);  
					// This is a modal call. Finished and Cancelled close and dispose
					// mProgressDialog, so the field is null again after this returns.
					mProgressDialog.ShowDialog(this.Application.MDIParent.Window);
				}
				else
				{
					// Inform user
					MessageBox.Show(Properties.Resources.IDS_INTERFERENCE_NORESULT, Properties.Resources.IDS_INTERFERENCE, MessageBoxButtons.OK);
					// Just start over
					InvokeSelection();
				}
			}
		}

		#region IContextPageDisplayer Members
		/// <summary>
		/// Retrieve the Plugin and Page associated with this Commmand so tht Framework
		/// can construct a Pane for this command
		/// </summary>
		public string PluginName
		{
			get
			{
				// This string has to match the name under which the plug-in is registered, because
				// the framework uses it to find the pane for this command.
				return "FreewayBodyModificationCommandsPlugIn";
			}
		}

		public string ContextPageName
		{
			get
			{
				return Properties.Resources.IDS_INTERFERENCE_CONTEXTPAGE_NAME;
			}
		}
		#endregion

		#region IInterferenceResultDisplayer Members
		public void KeepInterference(List<InterferenceResult> results, bool bKeep)
		{
			foreach (InterferenceResult result in results)
			{
				if (bKeep)
				{
					// The Contains check keeps the kept list free of duplicates when the same
					// result is reported as kept more than once.
					if (!mKeptInterferenceResults.Contains(result))
						mKeptInterferenceResults.Add(result);

					// If not showing all, then this body isn't in tempgraphics yet
					if(!mbShowingAllPreviews)
						mTempGraphicsBodies.Target.Add(result.PreviewBody);
				}
				else
				{
					if (mKeptInterferenceResults.Contains(result))
						mKeptInterferenceResults.Remove(result);

					if (!mbShowingAllPreviews)
						mTempGraphicsBodies.Target.Remove(result.PreviewBody);
				}
			}
			Document.Draw();
		}

		public void DisplayResults(List<InterferenceResult> results)
		{
			// Cache this for later
			mSelectedInterferenceResults = results;

			// This is the process to show the selected result graphics
			// -------------------------------------
			// The scene's tree traversal has been modified per the instructions of the InterferenceResultGraphics implementer
			// here, to see the preview body only when this particular InterferenceResult pair has been selected in the user
			// interface.
			foreach (InterferenceResult result in results)
			{
				// Get the preview body to show selection like regular filtered selection results - for visual clue
				// And if it is a kept results then it is already there for this pass
				if (!this.mbShowingAllPreviews && !mKeptInterferenceResults.Contains(result))
				{
					// In show-all mode every preview is already displayed, and kept results are
					// always displayed, so only the other results need adding here.
					mTempGraphicsBodies.Target.Add(result.PreviewBody);
				}

				// Put the path objects into the special selection set
				mInterferenceResultSelectionSet.Add(result.Actor1.SelectionPath);
				mInterferenceResultSelectionSet.Add(result.Actor2.SelectionPath);
			}

			Document.Draw();
		}

		public void ClearResults(bool bClosing = false)
		{
			// A null set means no results are displayed, either because Finished has not run yet
			// or because the dismiss has already finished. In that case there is nothing to clear.
			if (mInterferenceResultSelectionSet == null)
				return;

			FreewayDocument activeDocument = Application.ActiveDocument as FreewayDocument;

			// Clear the cached results
			if (mSelectedInterferenceResults != null)
				mSelectedInterferenceResults.Clear();

			// Clear the selections
			mInterferenceResultSelectionSet.Clear();

			// Only in all visible mode is anything in TemporaryBodies that did not come from Interaction - get rid of
			// all such bodies - we'll put back the Kept results below
			if (!mbShowingAllPreviews || bClosing)
			{
				// When closing, the previews are removed even in show-all mode, so no temporary
				// bodies remain after the tool ends.
				this.ClearAllPreviewBodies();
			}

			// Put back the kept result bodies - Unless the dialog is shutting down
			if (!bClosing)
			{
				foreach (InterferenceResult result in mKeptInterferenceResults)
				{
					mTempGraphicsBodies.Target.Add(result.PreviewBody);
				}
			}
			else
			{
				// Completely forget the base on closing
				this.mInterferenceResults.Clear();
				mKeptInterferenceResults.Clear();
			}

			activeDocument.Draw();
		}

		public void Close()
		{
			// This is set before ending the command, so that the dismiss that follows does not
			// call Close again on a dialog that is already closing.
			mDialogClosing = true;

			// Toss out the base results in the same way that the Apply and Cancel buttons on the parameter page do
			// -- adding in the Kept graphic as resulting components IF the new export feature is turned on with results in
			if (mResultsToExport != null && mResultsToExport.Count > 0)
				ApplyAndEndCommand();
			else
				CancelAndEndCommand();
		}

		/// <summary>
		/// Called by dialog to change previews to show all bodies or only those single ones the
		/// user is interested in
		/// </summary>
		/// <param name="bShow"></param>
		public void ShowAllPreviews(bool bShow)
		{
			mbShowingAllPreviews = bShow;
			if (bShow)
			{
				foreach (InterferenceResult result in this.mInterferenceResults)
				{
					// The Contains check stops a body from being added twice, because kept and
					// selected previews may already be showing.
					if (!mTempGraphicsBodies.Target.Contains(result.PreviewBody))
					{
						mTempGraphicsBodies.Target.Add(result.PreviewBody);
					}
				}
			}
			else
			{
				// In show-only-chosen mode the display is built again from nothing: first the kept
				// results, then the currently selected ones. A body that is both kept and selected
				// is added twice.
				ClearAllPreviewBodies();
				// still show the kept results even when hiding the others
				foreach (InterferenceResult result in mKeptInterferenceResults)
				{
					mTempGraphicsBodies.Target.Add(result.PreviewBody);
				}
				if (mSelectedInterferenceResults != null)
					foreach (InterferenceResult result in mSelectedInterferenceResults)
				{
					mTempGraphicsBodies.Target.Add(result.PreviewBody);
				}
			}
			this.Document.Draw();
		}
		#endregion

		#region IInterferenceRequester Members
		public void ExportResults(List<InterferenceResult> resultsToExport)
		{
			// This only stores the list. The export itself happens in OnApply, after the dialog
			// has been dismissed.
			this.mResultsToExport = resultsToExport;
		}
		#endregion

		#region Internal Methods
		private void ClearSelections()
		{
			SelectionSet selectionSet = (GetCommandState(SELECTION_STATE_ID) as SelectionCommandState).GetSelectionSet();
			if (selectionSet != null)
				selectionSet.Clear();
		}

		/// <summary>
		/// Restore original settings and terminate all visual feedback and modeless interactions
		/// </summary>
		private void DismissInterferenceResults()
		{
			// This guards against re-entry. Closing the dialog or restoring the selection below
			// can raise events that call back into this method.
			if (this.mbIsDismissing)
				return;

			// This function can be called a second time even if the first time was successful, being called during
			// the OnApply/OnCancel-initiated OnSuspend, since we get here both through that function and directly from
			// the dialog.
			if (mInterferenceResults == null || mInterferenceResults.Count == 0)
				return;

			// This flag is set only after both early returns, so a call that returns early never
			// leaves it set.
			this.mbIsDismissing = true;

			// Remove Event handlers for the sub-selections used in the dialog
			Application.EventManager.SelectionEvents.OnSelectionEventPreSelectFilteringQuery -= 
                new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventPreSelectFilteringQuery);
			Application.EventManager.SelectionEvents.OnSelectionEventSelectPermitted -= 
                new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
			Application.EventManager.SelectionEvents.OnSelectionEventQuerySelectionAdorner -= 
                new SelectionEventQueryAdornerHandler(SelectionEvents_OnSelectionEventQuerySelectionAdorner);

			FreewayDocument activeDocument = Application.ActiveDocument as FreewayDocument;
			// Drawing is suspended so that the dialog teardown, the preview clearing and the style
			// restore can happen without a redraw after each step. DrawResume at the end draws
			// only once.
			activeDocument.DrawSuspend();

			// Close the dialog - but not if bClosing - we got here either directly through an OnSuspend/OnEnd from an
			// Apply or Cancel button, or through the dialog's Close button - so only self-cleanup when indirectly dismissed
			if (mDialog != null)
			{
				// When the dismiss was started by the dialog's own Close, the dialog is only
				// disposed here. Calling Close again would re-enter its closing path.
				if (!mDialogClosing)
					mDialog.Close();
				mDialog.Dispose();
				mDialog = null;
			}

			// Clear this first because ClearResult uses it
			// Restore settings and selection
			ClearResults(true);

			// The selection is restored before the dedicated set is dropped. ClearResults above
			// still needed mInterferenceResultSelectionSet, so its null check passes.
			((Autodesk.Catalyst.Components.Framework.Objects.Document)activeDocument).SelectionSet = mOriginalselectionSet;
			mInterferenceResultSelectionSet = null;

			// Restore as much of the original settings as possible
			ModelSheet3D model = activeDocument.ActiveSheet as ModelSheet3D;
			if (model != null)
			{
				// mSavedStyle is captured only in Finished, and only when the sheet was a
				// ModelSheet3D, so both paths use the same condition.
				model.Display = mSavedStyle;
			}

			// now we are no longer in a dialog/interference tool state
			this.mbIsDismissing = false;

			// Lastly, show the real graphics
			activeDocument.DrawResume(true);
		}

		/// <summary>
		/// Activate the selection command on this interactor
		/// </summary>
		private void InvokeSelection()
		{
			// if a suspend is in progress then set flag to invoke this in the subsequent OnResume
			if (IsSuspended)
			{
				// Command states cannot be switched while suspended, so the request is put off
				// until OnResume, which checks this flag.
				mInvokeSelectionOnResume = true;
				return;
			}

			// Deal with multiple wanderings back and forth between the states
			if (GetCommandState(RESULT_STATE_ID).Active)
			{
				DeactivateCommandStateExplicitly(GetCommandState(RESULT_STATE_ID), false);
			}
			// Invoke and reactivate the command - this simply Starts the selection prompt rolling
			if (!GetCommandState(SELECTION_STATE_ID).Active)
				ActivateCommandStateExplicitly(GetCommandState(SELECTION_STATE_ID), true);
		}


		/// <summary>
		/// Enable or Disable interactions on commands within the user interface
		/// </summary>
		/// <param name="enable"></param>
		private void EnableCommands(bool enable)
		{
			// Disable the command states until the Dialog is taken away
			SelectionCommandStateRbC bodyCmdState = (GetCommandState(SELECTION_STATE_ID) as SelectionCommandStateRbC);
			// Neither cast is checked. If a state is missing or has a different type, this throws
			// a NullReferenceException.
			bodyCmdState.Enable = enable;

			InterferenceResultsCommandState resultsState = GetCommandState(RESULT_STATE_ID) as InterferenceResultsCommandState;
			resultsState.Enable = enable;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Supplies the highlight adorner used for selections while the results are shown
		/// </summary>
		/// <param name="context"></param>
        private void SelectionEvents_OnSelectionEventQuerySelectionAdorner(SelectionEventQueryAdornerContext context)
        {
            FreewayDocument activeDocument = Application.ActiveDocument as FreewayDocument;
            // The value read here is never used. The adorner is always BlackOnWhite.
            string sceneObjectId = activeDocument.ActiveModelSheet.Scene.UniqueInstantiableObjectId.ToString();

            // for now, assume that the black and white look is what you want
            HighlightAdornerStyles styleToUse = HighlightAdornerStyles.BlackOnWhite;

            // Each adorned object gets a new highlight adorner every time the query is raised.
            context.Adorner = new HighlightAdorner(context.AdornedObject, styleToUse);
        }

		/// <summary>
		/// This method is called before the "proposed" item is added to the selection.  At this point in time
		/// it is permissible to do a query of the current selected item, and to then handle accepting,
		/// denying, replacing, combining or doing other evaluations of context to determine what the
		/// framework should do.  If 'context.IsPermitted = false' is returned, then will avoid the currently proposed selection object from begin inserted into the selection.  This is useful if you don't
		/// want to allow certain types of objects to be selected.
		/// </summary>
		/// <param name="context">The object that contains the context to query.</param>
		void SelectionEvents_OnSelectionEventPreSelectFilteringQuery(SelectionEventQueryContext context)
		{
			// Until we have certainly met our filtration goal, both previeously and now, inhibit selecting in this state
				context.IsPermitted = false;
		}

		/// <summary>
		/// This method is called to query if something has been added to the
		/// selection or not.  It is a way to "look into" the selection process
		/// to see if something that was not expected was selected.
		/// </summary>
		/// <param name="context">The object that contains the context to query.</param>
		void SelectionEvents_OnSelectionEventSelectPermitted(SelectionEventQueryContext context)
		{
			// Until we have certainly met our filtration goal, both previeously and now, inhibit selecting in this state
				context.IsPermitted = false;
		}
        #endregion
        #region IDisplaysTemporaryGraphics Members

        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
        }

        #endregion

		#region IInterferenceProgressDisplayer Members

		public void Cancelled()
		{
			// Called by the progress dialog when the user cancels. The field is set to null so
			// that the dialog is not reused, and selection starts again with the original cursor.
			mProgressDialog.Close();
			mProgressDialog.Dispose();
			mProgressDialog = null;

			// Restore the cursor to the original
			ActiveCursor = mOldCursor;

			// Remove the animation
			ClearSelections();

			// Restore the selection state
			InvokeSelection();
		}

		public void Finished(List<InterferenceResult> results)
		{
			mProgressDialog.Close();
			mProgressDialog.Dispose();
			mProgressDialog = null;

			// Restore the cursor to the original
			ActiveCursor = mOldCursor;

			// Remove the animation
			ClearSelections();

			// The results are stored whether or not there are any. An empty or null list leads to
			// the no-result message and a fresh selection.
			mInterferenceResults = results;

			// Show the next stage of the interaction in modeless dialog
			if (mInterferenceResults != null && mInterferenceResults.Count > 0)
			{
				FreewayDocument activeDocument = Application.ActiveDocument as FreewayDocument;

				activeDocument.DrawSuspend();
				// The ribbon states are turned off while the modeless dialog is open, and OnBegin
				// turns them back on for the next run.
				EnableCommands(false);

				// ModelSheet specific code - change display option as we aren't any more in orthographic land
				ModelSheet3D model = activeDocument.ActiveSheet as ModelSheet3D;
				if (model != null)
				{
					mSavedStyle = model.Display;
					// The current style is saved so that DismissInterferenceResults can restore
					// it.
					model.Display = ModelSheet3D.DisplayOptions.ReferenceEntities;
				}

				// Nothing to restart on the next resume
				this.mInvokeSelectionOnResume = false;

				// A private selection set replaces the document's set for as long as the dialog is
				// open. The original set is kept so it can be put back when the dialog is
				// dismissed.
				mInterferenceResultSelectionSet = new FreewaySelectionSet(Application, activeDocument, "default");
				mOriginalselectionSet = activeDocument.SelectionSet;
				activeDocument.SelectionSet = mInterferenceResultSelectionSet;

				// Adorn & filter!!!!!
				// Add Event handlers for the sub-selections used in the dialog - to quiet the Adorner & Selection filters
				Application.EventManager.SelectionEvents.OnSelectionEventPreSelectFilteringQuery += 
                    new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventPreSelectFilteringQuery);
				Application.EventManager.SelectionEvents.OnSelectionEventSelectPermitted += 
                    new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
				Application.EventManager.SelectionEvents.OnSelectionEventQuerySelectionAdorner += 
                    new SelectionEventQueryAdornerHandler(SelectionEvents_OnSelectionEventQuerySelectionAdorner);

				// Position the previews appropriately for selections made by calls to the dialog
				ShowAllPreviews(this.mbShowingAllPreviews);

				mDialog = new InterferenceResultsDialog(activeDocument, this, mInterferenceResults, mbShowingAllPreviews);
				// Show is modeless, so control returns here at once. The rest of the workflow
				// arrives through the IInterferenceResultDisplayer callbacks.
				mDialog.Show(Application.MDIParent.Window);

				// update screen
				activeDocument.DrawResume(true);
			}
			else
			{
				// Inform user
				MessageBox.Show(Properties.Resources.IDS_INTERFERENCE_NORESULT, Properties.Resources.IDS_INTERFERENCE, MessageBoxButtons.OK);

				// Restore the selection state
				InvokeSelection();
			}
		}
		#endregion
	}
}
