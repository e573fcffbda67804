/*
 * Edits one existing assembly constraint interactively. The constructor keeps the constraint under
 * edit plus a second constraint object built from its parts. OnBegin and
 * OnPostCommandStatesActivation then lock the constraint-type list to that constraint's type and
 * load its offset or angle and its Flush or Mate sense into the HUD and sense states. Selection
 * events rebuild three parallel lists of occurrence paths, tracked geometries and pick points,
 * while option, toggle and sense events update fields. ExecuteRequest turns this state into a new
 * assembly data object and sends one reused FIEditConstraintRequest to the document for preview or
 * commit.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
	using CommandFramework = Autodesk.Catalyst.Freeway.CommandFramework;

	/// <summary>
	/// Assembly edit constraint command Interactor.
	/// </summary>
	public class AssyEditConstraintCommandInteractor : CommandFramework.FreewayHUDCmdInteractor, CommandFramework.IContextPageDisplayer
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="application">The current application.</param>
		/// <param name="document">The document to contain all the operations.</param>
		/// <param name="command">The currently active command.</param>
		public AssyEditConstraintCommandInteractor(Catalyst.Components.Framework.Objects.Application application, PlugIns.Objects.FreewayDocument document, Catalyst.Components.Framework.Objects.Command command, FreewayAssyConstraint constraintToEdit)
			: base(application, document, command)
		{
			this.IncrementPreviewWithUndo = true;
			// The constraint passed in stays the target for the whole command. Its data seeds the
			// HUD and sense states and supplies fallback pick points, and it is handed to the
			// request through SetConstraintToEdit on every execution.
			mAssyConstraintToEdit = constraintToEdit;

            if (mOriginalConstraint == null)
            {
                // Builds a second constraint object from the edited constraint's track geometries,
                // assembly data and parent component, then copies its ID and UsePickPoints flag.
                // ExecuteRequest passes this object as the original constraint when it first
                // creates the edit request.
                mOriginalConstraint = new FreewayAssyConstraint(mAssyConstraintToEdit.FreewayTrackGeometry1, mAssyConstraintToEdit.FreewayTrackGeometry2, mAssyConstraintToEdit.FreewayAssyData, mAssyConstraintToEdit.ParentComponent);
                mOriginalConstraint.ID = mAssyConstraintToEdit.ID;
                mOriginalConstraint.UsePickPoints = mAssyConstraintToEdit.UsePickPoints;
            }
		}

		#endregion

		#region Private Member Variables

		/// <summary>
		/// Selection set from the latest selection event. ProcessSelectionChange rebuilds the
		/// geometry lists from it, and ProcessOptionChange may clear it when the current picks
		/// don't fit a newly chosen constraint type.
		/// </summary>
		private SelectionSet mSelSet;

        /// <summary>
        /// Created on the first ExecuteRequest and reused after that. Each later call only pushes
        /// new geometries, paths, data and the preview flag into it.
        /// </summary>
        private FIEditConstraintRequest mEditConstraintRequest;

        /// <summary>
        /// Second constraint object built in the constructor from the edited constraint's parts; it
        /// is read only when the request is first created.
        /// </summary>
        private FreewayAssyConstraint mOriginalConstraint = null;

		//Holds the enitites the user has selected.
		List<FreewayOccurrencePath> mActivePaths = new List<FreewayOccurrencePath>();
        /// <summary>
        /// Parallel to mActivePaths and mPickPoints. ProcessSelectionChange adds one entry to each
        /// of the three lists per usable selected entity, so index 0 and index 1 refer to the same
        /// pick in all three. Exactly two entries is what ValidateInputsForRequest requires.
        /// </summary>
        private List<IConstrainableEntity> mFreewayTrackGeometries = new List<IConstrainableEntity>();
        /// <summary>
        /// Pick points for the collected entities. GetGlyphPosition multiplies them by the matching
        /// path's NetTransformation to place the HUD. When the user re-picks the edited
        /// constraint's own geometries, the list is replaced with the constraint's stored pick
        /// points.
        /// </summary>
        private List<Point3d> mPickPoints = new List<Point3d>();
        /// <summary>
        /// Current Flush or Mate choice, held as the sense option's text. It starts at the Flush
        /// glyph text and is overwritten from the edited constraint's sense and by sense events.
        /// PopulateAssyData maps it to an AssySenseType.
        /// </summary>
        private string mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
        private Matrix3d mNetTransformation = Matrix3d.Identity;
        /// <summary>
        /// Rebuilt by PopulateAssyData before each request, so HUD or sense changes made between
        /// previews reach the next request.
        /// </summary>
        private FreewayAssyData mAssyData;
        /// <summary>
        /// Constraint under edit. The kind of its FreewayAssyData decides which constraint-type
        /// option stays enabled and how the HUD value is loaded.
        /// </summary>
        private FreewayAssyConstraint mAssyConstraintToEdit;

        /// <summary>
        /// Set true at the end of OnPostCommandStatesActivation. Until then ProcessOptionChange
        /// never clears mSelSet, so option changes fired while the states are first set up leave
        /// the selection alone.
        /// </summary>
        private bool mPostCommandStatesActivated = false;
        /// <summary>
        /// Pushpin glyphs on grounded component occurrences. CreatePushpinGroundedGlyphs builds
        /// them once and afterwards only shows or hides them.
        /// </summary>
        private List<UI.Controls.Glyph.Controls.FreewayGlyph> mGlyphs = new List<UI.Controls.Glyph.Controls.FreewayGlyph>();
        /// <summary>
        /// Mirrors the grounded-components toggle. It starts true, so the toggle is created checked
        /// and glyphs are shown on first sync.
        /// </summary>
        private bool mShowGroundedComponents = true;

		//Name Strings for the CommandStates
        private const string SENSE_FLIP_CMDSTATE_ID_EDIT = "Sense";
        /// <summary>
        /// GetCommandState matches these identifiers against UniqueIdentifier, so each must stay
        /// equal to the one assigned in CreateCommandStates; a mismatch makes the lookup return
        /// null.
        /// </summary>
        private const string CONSTRAINT_CMDSTATE_ID_EDIT = "Constrain";
        private const string GROUND_CMDSTATE_ID_EDIT = "Show Grounded Components";
        
		/// <summary>
		/// Identifies the HUD value box. The box carries the offset, or the angle, which
		/// PopulateAssyData converts with 180 / PI before storing it.
		/// </summary>
		private const string HUD_CMDSTATE_ID_EDIT = @"HUD state";

        #endregion

        #region Public Methods

        /// <summary>
		/// Processes actions at the start of the command processing.
		/// </summary>
		public override void OnBegin()
		{
			base.OnBegin();
            
            // Sets up the HUD from the edited constraint's data kind: angle data gets an
            // angle-unit box, and any other kind gets a linear offset box.
            EnableHUD(mAssyConstraintToEdit.FreewayAssyData);
        }

        /// <summary>
        /// Process actions at the close of the command processing.
        /// </summary>
        /// <param name="reason">Reason the interactor is ending.</param>
        public override void OnEnd(Catalyst.Components.Framework.Objects.Interactor.ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            
            // Deactivates and hides every pushpin glyph after the base end processing, so none
            // stay on screen once the command ends. The guard skips the loop when no glyphs were
            // ever built.
            if (mGlyphs.Count > 0)
            {
                foreach (UI.Controls.Glyph.Controls.FreewayGlyph glyph in mGlyphs)
                {
                    glyph.Active = false;
                    glyph.Hide();
                }
            }
        }

        /// <summary>
        /// Handles the resumption of the command and refreshes the selected options.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // Reapplies the constraint-type lock, the HUD value and the sense from the edited
            // constraint, plus grounded-glyph visibility from the current toggle, whenever the
            // command resumes.
            EnableDisableSelectedOption();
        }

		#endregion

		#region Protected Methods

		/// <summary>
		/// This method is the publicized way for the adding of command states to the command.  
        /// It is guaranteed that this method will occur during the construction process
        /// after OnBegin() has finished.
        /// </summary>
		protected override void CreateCommandStates()
		{
            //Create CommandState for Modifying Offset value.
            CommandFramework.SelectionCommandState selMod = new CommandFramework.SelectionCommandState(Application, this, @"AssyEditConstraintSelSet", true);
            // Starts with the Constraint filter, which matches the default Align option.
            // ProcessOptionChange swaps the filter when the user picks another type.
            selMod.SetSelectionCmdStateFilter(CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Constraint);
            selMod.ValidSelectionEssentialForCmdPreview = false;
            this.AddCommandState(selMod);

            //Command State for types of constraints - Align, Center, Angle and Tangent.
            CommandFramework.OptionsCommandState optionsCmdStateConstSel = new CommandFramework.OptionsCommandState(Application, this, true);
            // The ID lets GetCommandState find this list. The four options below are the strings
            // that PopulateAssyData and ProcessOptionChange compare against.
            optionsCmdStateConstSel.UniqueIdentifier = CONSTRAINT_CMDSTATE_ID_EDIT;
            optionsCmdStateConstSel.ControlText = Properties.Resources.IDS_CONSTRAINT_TYPES_CONTROL_TEXT;
            optionsCmdStateConstSel.AddCommandStateOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN);
            optionsCmdStateConstSel.AddCommandStateOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER);
            optionsCmdStateConstSel.AddCommandStateOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE);
            optionsCmdStateConstSel.AddCommandStateOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT);
            // Align is only the starting choice. EnableDisableSelectedOption later selects the
            // edited constraint's own type and disables the other three.
            optionsCmdStateConstSel.SelectedOption = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
            this.AddCommandState(optionsCmdStateConstSel);

            //Command State to display HUD box.
            CommandFramework.HUDRealValueStateRbC cmdStateHUDBoxEdit = new CommandFramework.HUDRealValueStateRbC(Application, this);
            // One value box serves both offset and angle. EnableHUD swaps its unit type and label
            // to suit the edited constraint's data.
            cmdStateHUDBoxEdit.ControlText = Properties.Resources.IDS_ASSY_OFFSET_CONTROL_TEXT;
            cmdStateHUDBoxEdit.ControlRibbonGroupName = Properties.Resources.IDS_INPUT_VALUE;
            cmdStateHUDBoxEdit.UniqueIdentifier = HUD_CMDSTATE_ID_EDIT;
            this.AddCommandState(cmdStateHUDBoxEdit);

            //Command State for the Sense
            CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior> cmdStateSenseEdit = new CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>(Application, this);
            // Sense toggle between Mate and Flush, each with its own flip image. The option text
            // chosen here comes back in sense events as mActiveOption and is stored in mSenseType.
            cmdStateSenseEdit.UniqueIdentifier = SENSE_FLIP_CMDSTATE_ID_EDIT;
            cmdStateSenseEdit.ControlRibbonGroupName = Properties.Resources.IDS_ASSY_SENSE;
            cmdStateSenseEdit.GlyphPositionEnum = UI.Controls.Glyph.Controls.GlyphPositionEnum.Under;
            cmdStateSenseEdit.AddOption(Properties.Resources.IDS_GLYPH_TEXT_MATE, FreewayResource.IconMate, Properties.Resources.IDS_GLYPH_TEXT_MATE, FreewayResource.FlipUp);
            cmdStateSenseEdit.AddOption(Properties.Resources.IDS_GLYPH_TEXT_FLUSH, FreewayResource.IconFlush, Properties.Resources.IDS_GLYPH_TEXT_FLUSH, FreewayResource.FlipDown);
            // This state does not depend on selection, and its ribbon control is removed whenever
            // the state is deactivated, as happens for curve-based picks outside Angle.
            cmdStateSenseEdit.SelectionDependent = false;
            cmdStateSenseEdit.RemoveRibbonRepresentationWhenDeactivated = true;
            this.AddCommandState(cmdStateSenseEdit);

            //Command State for grounded glyphs toggling
            CommandFramework.ToggleOptionCommandState cmdStateGroundGlyphEdit = new CommandFramework.ToggleOptionCommandState(Application, this);
            cmdStateGroundGlyphEdit.ControlText = Properties.Resources.IDS_COMPONENTS_GROUNDED;
            cmdStateGroundGlyphEdit.ControlRibbonGroupName = Properties.Resources.IDS_COMPONENTS_GROUNDED_GROUP_NAME;
            // The initial check state comes from mShowGroundedComponents, and the toggle events
            // keep the two in step afterwards.
            cmdStateGroundGlyphEdit.Checked = mShowGroundedComponents;
            cmdStateGroundGlyphEdit.UniqueIdentifier = GROUND_CMDSTATE_ID_EDIT;
            this.AddCommandState(cmdStateGroundGlyphEdit);
		}

        /// <summary>
        /// Prepares an AssyData for the constaint.
        /// </summary>
        public void PopulateAssyData()
        {
            Document doc = Application.ActiveDocument;
            // The storage provider for the new data object comes from the active component of the
            // active 3D sheet's creation context. A sheet that is not a FreewaySheet3D makes the
            // as-cast yield null and the member access throw.
            FreewayComponent activeComponent = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;

            // Reads the type currently chosen in the constraint-type list, which
            // EnableDisableSelectedOption sets to the edited constraint's type.
            string type = (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption;

            // An empty selection is treated as Align. Each branch builds a new data object of the
            // matching kind with Flush sense and a zero value, then sets the sense from
            // mSenseType. The Flush text or an empty string gives Flush, the Mate text gives Mate,
            // and any other text leaves the Flush from the constructor. If the type matches none
            // of the four strings, mAssyData keeps whatever it held before.
            if (type == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN || type == @"")
            {
                mAssyData = new FreewayAssyAlignData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.Flush, 0);

                if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH || mSenseType == @"")
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Flush;
                }
                else if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Mate;
                }

                (mAssyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value;
            }
            else if (type == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER)
            {
                // Center data follows the same pattern as Align, and the HUD value goes into
                // OffsetValue unchanged.
                mAssyData = new FreewayAssyCenterData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.Flush, 0);

                if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH || mSenseType == @"")
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Flush;
                }
                else if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Mate;
                }

                (mAssyData as FreewayAssyCenterData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value;
            }
            else if (type == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
            {
                // For Angle the HUD value is converted before it is stored, as Angle = value * 180
                // / PI. For example, a HUD value of 1.5708 (PI/2) becomes 90, and 0.7854 becomes
                // 45. EnableDisableSelectedOption applies the inverse when it loads the box.
                mAssyData = new FreewayAssyAngleData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.Flush, 0);

                if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH || mSenseType == @"")
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Flush;
                }
                else if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Mate;
                }

                (mAssyData as FreewayAssyAngleData).Angle = (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value * 180 / System.Math.PI;
            }
            else if (type == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT)
            {
                // Tangent data also takes the HUD value as OffsetValue with no conversion.
                mAssyData = new FreewayAssyTangentData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.Flush, 0);

                if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH || mSenseType == @"")
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Flush;
                }
                else if (mSenseType == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                    mAssyData.AssySense = FreewayAssyData.AssySenseType.Mate;
                }

                (mAssyData as FreewayAssyTangentData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value;
            }

            // Uses the first two collected pick points when there are at least two. With zero or
            // one, it falls back to both pick points stored on the edited constraint, so either
            // branch sets two points.
            if (mPickPoints.Count > 1)
            {
                mAssyData.SetPickPoints(mPickPoints[0], mPickPoints[1]);
            }
            else
            {
                mAssyData.SetPickPoints(mAssyConstraintToEdit.FreewayAssyData.GetPickPoint1(), mAssyConstraintToEdit.FreewayAssyData.GetPickPoint2());
            }
        }

		/// <summary>
		/// This method is used to execute the request.
		/// </summary>
		/// <param name="preview">Preview vs not.</param>
		protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
		{
			FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            FreewayComponent activeComponent = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            
            // Rebuilds mAssyData from the current type, sense and HUD value before every request,
            // whether preview or final.
            this.PopulateAssyData();

            // The request is created once, with the second constraint object from the constructor
            // as its original, and later calls reuse it. Creating it reads elements 0 and 1 of
            // mFreewayTrackGeometries, so two geometries must be collected first.
            if (mEditConstraintRequest == null)
            {
                mEditConstraintRequest = new FIEditConstraintRequest(
                    doc, 
                    activeComponent,
                    mOriginalConstraint,
                    mFreewayTrackGeometries[0], 
                    mFreewayTrackGeometries[1], 
                    mAssyData,
                    preview);
            }
            
            // Every call, including the one that created the request, refreshes the geometries,
            // full occurrence paths, target constraint and data. This way a reselection or a new
            // HUD value between previews reaches the reused request.
            mEditConstraintRequest.SetTrackGeometries(mFreewayTrackGeometries[0], mFreewayTrackGeometries[1]);
            // Indexes 0 and 1 of mActivePaths line up with the geometries because
            // ProcessSelectionChange fills both lists in the same loop step.
            mEditConstraintRequest.SetFullOccPaths(mActivePaths[0], mActivePaths[1]);
            mEditConstraintRequest.SetConstraintToEdit(mAssyConstraintToEdit);
            mEditConstraintRequest.SetAssyData(mAssyData);
            
            // The preview flag is reset on each call because the same request object serves both
            // preview and final runs.
            mEditConstraintRequest.SetPreviewFlag(preview);
            doc.ProcessChangeRequest(mEditConstraintRequest, ref stat);

			// When the document reports an error while the HUD box is active, the HUD state is
			// deactivated.
			if (stat.IsError() && (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Active)
            {
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).DeactivateCommandState(true);
			}

            // Redraws the document after every request, whether or not it failed.
            Document.Draw();
		}

		/// <summary>
		/// Returns the selection command state.
		/// </summary>
		/// <returns>SelectionCommandState.</returns>
		private CommandFramework.SelectionCommandState GetSelectionCommandState()
		{
			// Returns the first SelectionCommandState in mCommandStates, or null if there is none.
			// CreateCommandStates adds one, the AssyEditConstraintSelSet state.
			foreach (CommandFramework.FreewayCommandState state in mCommandStates)
			{
				if (state is CommandFramework.SelectionCommandState)
				{
					return state as CommandFramework.SelectionCommandState;
				}
			}

			return null;
		}
		#endregion

		#region FreewayCmdInteractor abstract methods

		/// <summary>
		/// This method is used to run through and validate that all the required input for the command request has been collected.
		/// </summary>
		/// <param name="preview">Was the run a preview.</param>
		/// <returns>True - If all input is valid.  False - Some of the input has not been validated.</returns>
		protected override bool ValidateInputsForRequest(bool preview)
		{
            // Input is valid only with exactly two collected geometries; zero, one, three or more
            // all fail. The preview flag plays no part in the check.
            if (mFreewayTrackGeometries.Count == 2)
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// Responds to command state events.
		/// </summary>
		/// <param name="sender">Since this is a Command Event Handler, this object, represents the sender of the event notification.</param>
		/// <param name="cmdEventArgs">Holds information about the event going off.</param>
		public override void CommandStateEventSink(object sender, CommandFramework.CommandStateEventArgs cmdEventArgs)
		{
			// Each event kind below is tested with an as-cast and handled in its own block.
			// Arguments matching none of the four kinds are ignored.
			CommandFramework.SelectionCommandStateEventArgs selectionEvent = cmdEventArgs as CommandFramework.SelectionCommandStateEventArgs;

			if (selectionEvent != null)
			{
				// Kept for ProcessSelectionChange and ProcessOptionChange, which both run against
				// this set.
				mSelSet = selectionEvent.mSelectionSet;

				switch (selectionEvent.mSelectionStateContext)
				{
					//Fires when a SELECTIOIN OPERATION IS IN PROGRESS
					case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectionEvent_Query:
						{

							//Get reference to the SelectionEventContext to be able to modify the cursor returned.
							Catalyst.Components.Framework.Events.SelectionEventQueryContext selEventContext = selectionEvent.mSelectionEventContext as Catalyst.Components.Framework.Events.SelectionEventQueryContext;

							Catalyst.Components.Core.Utility.PathedObject pickedObject = selectionEvent.mLastSelection.PathedObject;

                            // With nothing collected yet, a hovered pick clears the HUD prompt
                            // text.
                            if (mFreewayTrackGeometries.Count == 0 && pickedObject != null)
                            {
                                FreewayOccurrencePath fullOccPath = new FreewayOccurrencePath(pickedObject);
                                this.HUDController.PromptText = string.Empty;
                            }
                            
                            // With one entity already collected, an entity whose occurrence path
                            // IsSame as the collected one is refused through IsPermitted. This
                            // stops both picks from coming from that path. The return skips the
                            // option, toggle and sense checks for this event.
                            if (mFreewayTrackGeometries.Count == 1 && pickedObject != null)
                            {
                                FreewayOccurrencePath fullOccPath = new FreewayOccurrencePath(pickedObject);

                                if (mActivePaths.Count == 1 && mActivePaths[0].IsSame(fullOccPath))
                                {
                                    selEventContext.IsPermitted = false;
                                    return;
                                }
                            }
                            
							break;
						}

                    //Fires when selection is cleared.
                    case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectionEvent_Cancel:
                    // Cancel and Clear share the rebuild with End, so the three lists always
                    // follow the selection set carried by the event.
                    case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectionEvent_Clear:
						{
							ProcessSelectionChange();
							break;
						}
					case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectionEvent_End:
						{
                            ProcessSelectionChange();
							break;
						}
				}
			}

			CommandFramework.OptionCommandStateEventArgs optionEvent = cmdEventArgs as CommandFramework.OptionCommandStateEventArgs;

			if (optionEvent != null)
			{
				// The sender is taken as the constraint-type OptionsCommandState. Only an
				// Enum_Selection context is handled, and it passes the newly chosen type on.
				CommandFramework.OptionsCommandState optionState = sender as CommandFramework.OptionsCommandState;

                switch (optionEvent.mContextArg)
                {
                    case CommandFramework.OptionCommandStateEventArgs.ContextArgs.Enum_Selection:
                        {
                            ProcessOptionChange(optionState.SelectedOption);
                            break;
                        }
                }
			}

            CommandFramework.ToggleOptionCommandStateEventArgs toggleEvent = cmdEventArgs as CommandFramework.ToggleOptionCommandStateEventArgs;

            // The toggle's new state is copied into the field and then written back to the toggle
            // state, so both agree before the glyphs are shown or hidden.
            if (toggleEvent != null)
            {
                switch (toggleEvent.mContextArg)
                {
                    case CommandFramework.ToggleOptionCommandStateEventArgs.ContextArgs.Enum_Checked:
                        {
                            mShowGroundedComponents = true;
                            break;
                        }
                    case CommandFramework.ToggleOptionCommandStateEventArgs.ContextArgs.Enum_UnChecked:
                        {
                            mShowGroundedComponents = false;
                            break;
                        }
                }

                (GetCommandState(GROUND_CMDSTATE_ID_EDIT) as CommandFramework.ToggleOptionCommandState).Checked = mShowGroundedComponents;

                // Shows, hides or first builds the pushpin glyphs to match the toggle, then
                // refreshes the context page controls.
                this.CreatePushpinGroundedGlyphs();
                this.UpdateContextPageControls();
            }

            CommandFramework.GenericOptionCommandStateEventArgs senseEvent = cmdEventArgs as CommandFramework.GenericOptionCommandStateEventArgs;

            if (senseEvent != null)
            {
                // Only events from the sense state are taken. The chosen option text is kept in
                // mSenseType for the next PopulateAssyData call.
                if ((sender as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).UniqueIdentifier == SENSE_FLIP_CMDSTATE_ID_EDIT)
                {
                    mSenseType = senseEvent.mActiveOption;
                }
            }
		}

        /// <summary>
        /// Reacts to a new constraint type in three steps. It drops picks that cannot serve that
        /// type, sets the selection filter the type allows, and then re-seeds the document
        /// selection from the command's items.
        /// </summary>
        private void ProcessOptionChange(string selectedOption)
        {
            bool deleteSelSetOrNot = mPostCommandStatesActivated;

            // The set can be cleared here only after OnPostCommandStatesActivation has run, and
            // then only for option strings other than the Mate and Flush sense texts.
            if (deleteSelSetOrNot)
            {
                if (selectedOption != PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE && selectedOption != PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH)
                {
                    if (mSelSet != null)
                    {
                        mSelSet.Clear();
                    }
                }
            }

            // The filter calls below all go through the selection state found here.
            CommandFramework.SelectionCommandState selStateToSet = GetSelectionCommandState();

            // Align uses the general Constraint filter, with no check of the current picks.
            if (selectedOption == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN)
            {
                selStateToSet.SetSelectionCmdStateFilter(CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Constraint);
            }

            else if (selectedOption == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER)
            {
                // Center keeps an existing two-item selection only when both items are faces and
                // both are cylindrical. Two faces with one non-cylindrical, or any pair containing
                // a non-face, empties the set.
                if (mSelSet != null && mSelSet.Count == 2)
                {
                    if (mSelSet[0].Object is FreewayFace && mSelSet[1].Object is FreewayFace)
                    {
                        CommandFramework.SelectedFaceInformation faceInfo1 = selStateToSet.GetSelectedEntityInfo(mSelSet[0]) as CommandFramework.SelectedFaceInformation;
                        CommandFramework.SelectedFaceInformation faceInfo2 = selStateToSet.GetSelectedEntityInfo(mSelSet[1]) as CommandFramework.SelectedFaceInformation;

                        if (!Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo1.mFaceId) || !Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo2.mFaceId))
                        {
                            mSelSet.Clear();
                        }
                    }
                    else
                    {
                        mSelSet.Clear();
                    }
                }

                // From this point only picks that pass the circular-face filter are accepted.
                selStateToSet.SetSelectionCmdStateFilter(CommandFramework.SelectionCommandState.SelectionCmdStateFilter.ConstraintCircularFace);
            }

            else if (selectedOption == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
            {
                // Angle uses the widest filter and never clears existing picks.
                selStateToSet.SetSelectionCmdStateFilter(CommandFramework.SelectionCommandState.SelectionCmdStateFilter.ConstraintAll);
            }

            else if (selectedOption == UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT)
            {
                // Tangent keeps a two-item selection only for these pairings: two faces that are
                // cylinder-cylinder, plane-cylinder or cylinder-plane; two edges that are
                // circle-circle, line-circle or circle-line; or one face and one edge where the
                // face is cylindrical and the edge circular. Anything else empties the set, for
                // example two planar faces, two linear edges, or a planar face with a circular
                // edge.
                if (mSelSet != null && mSelSet.Count == 2)
                {
                    if (mSelSet[0].Object is FreewayFace && mSelSet[1].Object is FreewayFace)
                    {
                        CommandFramework.SelectedFaceInformation faceInfo1 = selStateToSet.GetSelectedEntityInfo(mSelSet[0]) as CommandFramework.SelectedFaceInformation;
                        CommandFramework.SelectedFaceInformation faceInfo2 = selStateToSet.GetSelectedEntityInfo(mSelSet[1]) as CommandFramework.SelectedFaceInformation;

                        // The set is cleared only when all three accepted pairings fail. For a
                        // plane as face 1 and a cylinder as face 2, the first term is true and the
                        // second false, so the whole test is false and the picks stay.
                        if ((!Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo1.mFaceId) || !Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo2.mFaceId)) &&
                            (!Components.FIBodyUtil.FIBodyUtility.IsFacePlanar(faceInfo1.mFaceId) || !Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo2.mFaceId)) &&
                            (!Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo1.mFaceId) || !Components.FIBodyUtil.FIBodyUtility.IsFacePlanar(faceInfo2.mFaceId)))
                        {
                            mSelSet.Clear();
                        }
                    }
                    else if (mSelSet[0].Object is Catalyst.Components.Body.Objects.Edge && mSelSet[1].Object is Catalyst.Components.Body.Objects.Edge)
                    {
                        CommandFramework.SelectedEdgeInformation edgeInfo1 = selStateToSet.GetSelectedEntityInfo(mSelSet[0]) as CommandFramework.SelectedEdgeInformation;
                        CommandFramework.SelectedEdgeInformation edgeInfo2 = selStateToSet.GetSelectedEntityInfo(mSelSet[1]) as CommandFramework.SelectedEdgeInformation;

                        // This is the same three-way test as for faces, using circular and linear
                        // edges. A line as edge 1 and a circle as edge 2 make the second term
                        // false and keep the picks; two lines make every term true and clear them.
                        if ((!Components.FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeInfo1.mEdgeId) || !Components.FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeInfo2.mEdgeId)) &&
                            (!Components.FIBodyUtil.FIBodyUtility.IsEdgeLinear(edgeInfo1.mEdgeId) || !Components.FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeInfo2.mEdgeId)) &&
                            (!Components.FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeInfo1.mEdgeId) || !Components.FIBodyUtil.FIBodyUtility.IsEdgeLinear(edgeInfo2.mEdgeId)))
                        {
                            mSelSet.Clear();
                        }
                    }
                    else if ((mSelSet[0].Object is FreewayFace && mSelSet[1].Object is Catalyst.Components.Body.Objects.Edge) || 
                        (mSelSet[0].Object is Catalyst.Components.Body.Objects.Edge && mSelSet[1].Object is FreewayFace))
                    {
                        CommandFramework.SelectedFaceInformation faceInfo;
                        CommandFramework.SelectedEdgeInformation edgeInfo;

                        // The face and the edge can arrive in either order. Each is looked up in
                        // slot 0 first and in slot 1 if slot 0 holds the other kind, and its
                        // entity info is taken from the same slot.
                        FreewayFace face = mSelSet[0].Object as FreewayFace;
                        if (face == null)
                        {
                            face = mSelSet[1].Object as FreewayFace;
                            faceInfo = selStateToSet.GetSelectedEntityInfo(mSelSet[1]) as CommandFramework.SelectedFaceInformation;
                        }
                        else
                        {
                            faceInfo = selStateToSet.GetSelectedEntityInfo(mSelSet[0]) as CommandFramework.SelectedFaceInformation;
                        }

                        Catalyst.Components.Body.Objects.Edge edge = mSelSet[0].Object as Catalyst.Components.Body.Objects.Edge;
                        if (edge == null)
                        {
                            edge = mSelSet[1].Object as Catalyst.Components.Body.Objects.Edge;
                            edgeInfo = selStateToSet.GetSelectedEntityInfo(mSelSet[1]) as CommandFramework.SelectedEdgeInformation;
                        }
                        else
                        {
                            edgeInfo = selStateToSet.GetSelectedEntityInfo(mSelSet[0]) as CommandFramework.SelectedEdgeInformation;
                        }

                        // Mixed face-edge pairs survive only as a cylindrical face with a circular
                        // edge.
                        if (!Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(faceInfo.mFaceId) || !Components.FIBodyUtil.FIBodyUtility.IsEdgeCircular(edgeInfo.mEdgeId))
                        {
                            mSelSet.Clear();
                        }
                    }
                    else
                    {
                        mSelSet.Clear();
                    }
                }

                // After its checks, Tangent uses the same Constraint filter as Align.
                selStateToSet.SetSelectionCmdStateFilter(CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Constraint);
            }

            // Replaces whatever the document has selected with the command's items at positions 1
            // and 2 of mItems, then refreshes the context page controls.
            Application.ActiveDocument.SelectionSet.Clear();
            Application.ActiveDocument.SelectionSet.Add((Command as AssyEditConstraintCommand).mItems[1] as Catalyst.Components.Core.Utility.PathedObject);
            Application.ActiveDocument.SelectionSet.Add((Command as AssyEditConstraintCommand).mItems[2] as Catalyst.Components.Core.Utility.PathedObject);

            UpdateContextPageControls();
        }
		#endregion

        #region ICommandFrameworkNotification Methods
        
		/// <summary>
		/// The OnPostCommandStatesActivation is a virtual method designed to allow a Command to do 
		/// additional operations AFTER the inital activation/deactivation and validation of 
		/// CommandStates has been performed.
		/// 
        /// This method is automatically invoked by the CommandFramework.
		/// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            // Makes sure the HUD value box is active before the sense and value setup below.
            if (!(GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Active)
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).ActivateStateWithoutModifier(true);

            if (mFreewayTrackGeometries.Count == 2)
            {
                bool senseDeactivated = false;

                // With two geometries where either is a curve and the type is not Angle, the sense
                // choice does not apply, so its glyph is hidden and its state deactivated.
                // Otherwise the sense glyph is shown with no modifier data.
                if (mFreewayTrackGeometries[0].IsCurveType() || mFreewayTrackGeometries[1].IsCurveType())
                {
                    if ((GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption != UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
                    {
                        (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).HideGlyph();
                        (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).DeactivateCommandState(true);

                        senseDeactivated = true;
                    }
                }

                if (!senseDeactivated)
                {
                    Point3d p2 = Point3d.kOrigin;
                    if (mPickPoints.Count == 2)
                    {
                        p2 = mActivePaths[1].NetTransformation * mPickPoints[1];
                    }

                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).SetDataForModifier(null);
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ShowGlyph();
                }
            }

            // Loads the edited constraint's sense into the sense state and mSenseType, so
            // PopulateAssyData reproduces it unless the user flips it. A sense other than Flush or
            // Mate changes neither.
            switch (mAssyConstraintToEdit.FreewayAssyData.AssySense)
            {
                case FreewayAssyData.AssySenseType.Flush:
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    break;
                
                case FreewayAssyData.AssySenseType.Mate:
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    break;
            }
            
            // Locks the type list and loads the HUD value from the edited constraint, then syncs
            // the grounded glyphs and the sense glyph's visibility.
            EnableDisableSelectedOption();

            // From this point on, ProcessOptionChange may clear mSelSet.
            mPostCommandStatesActivated = true;
        }
        
        /// <summary>
        /// This method is used to retrieve the relevent command state given it's identifier.
        /// </summary>
        /// <param name="identifier">The command state's identifier.</param>
        /// <returns>The command state.</returns>
        private CommandFramework.FreewayCommandState GetCommandState(string identifier)
        {
            // Linear search by UniqueIdentifier that returns the first match, or null when no
            // state carries the identifier. Callers cast the result with as and use it directly.
            foreach (CommandFramework.FreewayCommandState cs in mCommandStates)
            {
                if (cs.UniqueIdentifier == identifier)
                {
                    return cs;
                }
            }

            return null;
        }

        /// <summary>
        /// Enables HUD at Grapple points.
        /// </summary>
        /// <param name="data">Assemble Data.</param>
        private void EnableHUD(PlugIns.Objects.FreewayAssyData data)
        {
            (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).ActivateStateWithoutModifier(true);

            // GetGlyphPosition is read once for each coordinate. It gives the second pick point
            // when two are collected, the first when one is, and the origin when none are.
            Point3d hudPoint = new Catalyst.Components.Core.Math.Point3d(GetGlyphPosition.x, GetGlyphPosition.y, GetGlyphPosition.z);
            // Angle data switches the box to angle units with the Angle label, and every other
            // data kind uses linear units with the offset label. The HUD position is set the same
            // way in both cases.
            if (data is FreewayAssyAngleData)
            {
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).UnitType = Catalyst.Components.Framework.Objects.UnitType.Angle;
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).ControlText = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE;
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).HUDPosition = hudPoint;
            }
            else
            {
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).UnitType = Catalyst.Components.Framework.Objects.UnitType.Linear;
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).ControlText = Properties.Resources.IDS_ASSY_OFFSET_CONTROL_TEXT;
                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).HUDPosition = hudPoint;
            }

            // Refreshes the context page so it shows the new unit and label.
            UpdateContextPageControls();
        }

        /// <summary>
        /// Enables Sense and HUD box when required.
        /// </summary>
        private void EnableDisableSelectedOption()
        {
            // Everything here is driven by the edited constraint's stored data, not by the current
            // selections.
            FreewayAssyData data = mAssyConstraintToEdit.FreewayAssyData;

            // For each data kind, the matching type option is enabled and selected and the other
            // three are disabled, which keeps the edit from changing the constraint's type. The
            // stored offset goes into the HUD unchanged. The stored sense sets both the sense
            // state and mSenseType, and a sense other than Flush or Mate leaves both untouched.
            if (data is FreewayAssyAlignData)
            {
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, true);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, false);

                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value = (data as FreewayAssyAlignData).OffsetValue;

                if (data.AssySense == FreewayAssyData.AssySenseType.Flush)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                }

                else if (data.AssySense == FreewayAssyData.AssySenseType.Mate)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                }
            }

            else if (data is FreewayAssyCenterData)
            {
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, true);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER;
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, false);

                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value = (data as FreewayAssyCenterData).OffsetValue;

                if (data.AssySense == FreewayAssyData.AssySenseType.Flush)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                }

                else if (data.AssySense == FreewayAssyData.AssySenseType.Mate)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                }
            }

            else if (data is FreewayAssyAngleData)
            {
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, true);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE;
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, false);

                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value = (data as FreewayAssyAngleData).Angle * System.Math.PI / 180;

                // The HUD was just loaded with Angle * PI / 180, the inverse of PopulateAssyData.
                // A stored 90 shows as about 1.5708 and converts back to 90 on the next request.
                if (data.AssySense == FreewayAssyData.AssySenseType.Flush)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                }

                else if (data.AssySense == FreewayAssyData.AssySenseType.Mate)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                }
            }

            else if (data is FreewayAssyTangentData)
            {
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, true);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption = UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT;
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, false);
                (GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).EnableOption(UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, false);

                (GetCommandState(HUD_CMDSTATE_ID_EDIT) as CommandFramework.HUDRealValueStateRbC).Value = (data as FreewayAssyTangentData).OffsetValue;

                if (data.AssySense == FreewayAssyData.AssySenseType.Flush)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                }

                else if (data.AssySense == FreewayAssyData.AssySenseType.Mate)
                {
                    (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ActiveOption = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                    mSenseType = Properties.Resources.IDS_GLYPH_TEXT_MATE;
                }
            }

            (GetCommandState(GROUND_CMDSTATE_ID_EDIT) as CommandFramework.ToggleOptionCommandState).Checked = mShowGroundedComponents;

            // Brings the grounded toggle and the pushpin glyphs in line with
            // mShowGroundedComponents.
            CreatePushpinGroundedGlyphs();

            // The sense glyph follows the sense state's Active flag, so once a curve-based pick
            // has deactivated that state, the glyph stays hidden.
            if ((GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).Active)
            {
                (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ShowGlyph();
            }

            else
            {
                (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).HideGlyph();
            }
        }

        /// <summary>
        /// This method processes the change selection.
        /// </summary>
        private void ProcessSelectionChange()
        {
            // All three lists are emptied first and rebuilt only from the current set, so a
            // removed pick never lingers.
            mActivePaths.Clear();
            mFreewayTrackGeometries.Clear();
            mPickPoints.Clear();
            CommandFramework.SelectionCommandState cmdState = GetSelectionCommandState();
            bool first = false;

            // Walks the set in order. Entities other than faces, edges, work planes, work axes and
            // work points add nothing, so the list count can be below the selection count.
            foreach (Catalyst.Components.Core.Utility.PathedObject obj in mSelSet)
            {
                object o = obj.Object;

                //Skip if the selected entity is of type FreewayAssyConstraint.
                if (o is FreewayAssyConstraint)
                    continue;

                FreewaySelectionSet fSelSet = mSelSet as FreewaySelectionSet;
                Catalyst.Components.Display.Common.PickItem pickItem = fSelSet.GetPickItem(obj);

                // The pick point comes from the pick item the selection set recorded for this
                // object. When there is none, a pick item generated on the entity supplies one.
                if (pickItem == null)
                    pickItem = FreewaySelectionSet.GenerateRandomPickItemOnEntity(obj);

                Point3d pickPoint = pickItem.Point;

                FreewayOccurrencePath fullOccPath = new FreewayOccurrencePath(obj);
                mNetTransformation = fullOccPath.NetTransformation;

                if (!first)
                {
                    first = true;
                }

                // Faces become tracked surface data through TrackInstSurface, keyed by the face id
                // from the selection state. The path and pick point are added in the same step so
                // the three lists stay aligned.
                if (o is FreewayFace)
                {
                    CommandFramework.SelectedFaceInformation faceInfo = cmdState.GetSelectedEntityInfo(obj) as CommandFramework.SelectedFaceInformation;

                    FreewayOccurrencePath fOccPath = null;
                    FreewayTrackInstEnt trackData = null;

                    fOccPath = new FreewayOccurrencePath(obj);
                    mActivePaths.Add(fOccPath);
                    mPickPoints.Add(pickPoint);

                    Components.FIEntityTrackingUtil.FIEntityTrackingInterface.TrackInstSurface(
                        faceInfo.mFaceId,
                        Document as FreewayDocument,
                        fOccPath,
                        ref trackData);

                    mFreewayTrackGeometries.Add(trackData);
                }
                else if (o is Catalyst.Components.Body.Objects.Edge)
                {
                    // Edges go through TrackInstCurve with the edge id; the rest mirrors the face
                    // branch.
                    CommandFramework.SelectedEdgeInformation edgeInfo = cmdState.GetSelectedEntityInfo(obj) as CommandFramework.SelectedEdgeInformation;
                    
					FreewayOccurrencePath fOccPath = null;
					FreewayTrackInstEnt curveTrackData = null;

                    fOccPath = new FreewayOccurrencePath(obj);
                    mActivePaths.Add(fOccPath);
                    mPickPoints.Add(pickPoint);

                    Components.FIEntityTrackingUtil.FIEntityTrackingInterface.TrackInstCurve(
                        edgeInfo.mEdgeId,
                        Document as FreewayDocument,
                        fOccPath, 
                        ref curveTrackData);

                    mFreewayTrackGeometries.Add(curveTrackData);
                }
                else if (o is FreewayWorkPlane)
                {
                    // Work planes, axes and points need no tracking call. Each is wrapped in a
                    // FreewayTrackWorkGeometry together with its occurrence path.
                    FreewayWorkPlane plane = o as FreewayWorkPlane;
                    FreewayOccurrencePath fOccPath = new FreewayOccurrencePath(obj);
                    mActivePaths.Add(fOccPath);
                    mPickPoints.Add(pickPoint);
                    FreewayTrackWorkGeometry trackGeom = new FreewayTrackWorkGeometry(plane, fOccPath);
                    mFreewayTrackGeometries.Add(trackGeom);
                }
                else if (o is FreewayWorkAxis)
                {
                    FreewayWorkAxis axis = o as FreewayWorkAxis;
                    FreewayOccurrencePath fOccPath = new FreewayOccurrencePath(obj);
                    mActivePaths.Add(fOccPath);
                    mPickPoints.Add(pickPoint);
                    FreewayTrackWorkGeometry trackGeom = new FreewayTrackWorkGeometry(axis, fOccPath);
                    mFreewayTrackGeometries.Add(trackGeom);
                }
                else if (o is FreewayWorkPoint)
                {
                    FreewayWorkPoint point = o as FreewayWorkPoint;
                    FreewayOccurrencePath fOccPath = new FreewayOccurrencePath(obj);
                    mActivePaths.Add(fOccPath);
                    mPickPoints.Add(pickPoint);
                    FreewayTrackWorkGeometry trackGeom = new FreewayTrackWorkGeometry(point, fOccPath);
                    mFreewayTrackGeometries.Add(trackGeom);
                }
            }

            // If the two picks are the edited constraint's own geometries, in either order, the
            // collected pick points are replaced by the constraint's stored ones.
            if (mFreewayTrackGeometries.Count == 2)
            {
                if ((mAssyConstraintToEdit.FreewayTrackGeometry1.IsEntitySame(mFreewayTrackGeometries[0]) 
                    && mAssyConstraintToEdit.FreewayTrackGeometry2.IsEntitySame(mFreewayTrackGeometries[1]))
                    || (mAssyConstraintToEdit.FreewayTrackGeometry1.IsEntitySame(mFreewayTrackGeometries[1]) 
                    && mAssyConstraintToEdit.FreewayTrackGeometry2.IsEntitySame(mFreewayTrackGeometries[0])))
                {
                    // The stored points are swapped when the order is reversed. For example,
                    // picking the constraint's second geometry first makes reversed true and gives
                    // [stored point 2, stored point 1], so each point still pairs with its
                    // geometry's index.
                    bool reversed = !(mAssyConstraintToEdit.FreewayTrackGeometry1.IsEntitySame(mFreewayTrackGeometries[0])
                        && mAssyConstraintToEdit.FreewayTrackGeometry2.IsEntitySame(mFreewayTrackGeometries[1]));
                    mPickPoints.Clear();
                    mPickPoints.Add(reversed ? mAssyConstraintToEdit.FreewayAssyData.GetPickPoint2() : mAssyConstraintToEdit.FreewayAssyData.GetPickPoint1());
                    mPickPoints.Add(reversed ? mAssyConstraintToEdit.FreewayAssyData.GetPickPoint1() : mAssyConstraintToEdit.FreewayAssyData.GetPickPoint2());
                }
            }

            if (mFreewayTrackGeometries.Count == 2)
            {
                // A curve in either slot disables the sense choice unless the type is Angle, and
                // the early return skips showing the sense glyph.
                if (mFreewayTrackGeometries[0].IsCurveType() || mFreewayTrackGeometries[1].IsCurveType())
                {
                    if ((GetCommandState(CONSTRAINT_CMDSTATE_ID_EDIT) as CommandFramework.OptionsCommandState).SelectedOption != UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
                    {
                        (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).DeactivateCommandState(true);

                        return;
                    }
                }
                
                Point3d p2 = Point3d.kOrigin;
                if (mPickPoints.Count == 2)
                {
                    p2 = mActivePaths[1].NetTransformation * mPickPoints[1];
                }
                
                (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).SetDataForModifier(null);
                (GetCommandState(SENSE_FLIP_CMDSTATE_ID_EDIT) as CommandFramework.GenericOptionCommandState<CommandFramework.RibbonComboBoxBehavior, CommandFramework.OptionToggleTwoImageGlyphBehavior, CommandFramework.OptionNoModifierBehavior>).ShowGlyph();
            }
        }

        /// <summary>
        /// Shows or hides pushpin glyphs on grounded component occurrences, building them only the
        /// first time they are needed.
        /// </summary>
        private void CreatePushpinGroundedGlyphs()
        {
            // Turning the toggle off hides and deactivates every glyph but keeps them in the list
            // for later reuse.
            if (!mShowGroundedComponents)
            {
                foreach (UI.Controls.Glyph.Controls.FreewayGlyph glyph in mGlyphs)
                {
                    glyph.Active = false;
                    glyph.Hide();
                }
            }
            else
            {
                // Once built, the list is reused for the life of the interactor. Nothing here
                // empties a filled list, so glyphs are only re-shown, never rebuilt.
                if (mGlyphs.Count > 0)
                {
                    foreach (UI.Controls.Glyph.Controls.FreewayGlyph glyph in mGlyphs)
                    {
                        glyph.Active = true;
                        glyph.Show();
                    }

                    return;
                }

                mGlyphs.Clear();

                FreewayDocument doc = Document as FreewayDocument;

                // Get the sheet and model.
                Catalyst.Components.Model.Objects.ComponentInstance topLevelInstance = doc.Sheet3D.Model.ComponentInstance;

                // Collect all instances
                Catalyst.Components.Core.Utility.Set<Catalyst.Components.Model.Objects.ComponentInstance> instances = new Catalyst.Components.Core.Utility.Set<Catalyst.Components.Model.Objects.ComponentInstance>();
                // Gathers every component instance under the top-level instance of the 3D sheet's
                // model.
                Components.ComponentUtility.ComponentUtil.RecursivelyCollectAllComponentInstances(topLevelInstance, instances);

                foreach (Catalyst.Components.Model.Objects.ComponentInstance instance in instances)
                {
                    // Only grounded instances get glyphs. The cast requires every collected
                    // instance to be a FreewayComponentInstance.
                    if ((instance as FreewayComponentInstance).IsGrounded())
                    {
                        List<FreewayOccurrencePath> occpath = new List<FreewayOccurrencePath>();
                        FreewayOccurrencePath fOccPath = new FreewayOccurrencePath();

                        // An instance can occur at several places in the assembly, so every
                        // occurrence path to it is collected and each path gets its own glyph.
                        Components.ComponentUtility.ComponentUtil.RecursivelyFindInstance(instance, topLevelInstance, fOccPath, occpath);

                        foreach (FreewayOccurrencePath occ in occpath)
                        {
                            // The glyph sits at the instance centroid moved by that occurrence's
                            // net transformation, so each placement of the same instance has its
                            // own position.
                            Point3d glyphPos = occ.NetTransformation * Components.FIAssemblyUtil.FIAssemblyUtil.GetCentroid(instance);
                            UI.Controls.Glyph.Controls.FreewayGlyphStruct glyphStruct = new UI.Controls.Glyph.Controls.FreewayGlyphStruct(FreewayResource.PushpinGlyphSelectionDefault, FreewayResource.PushpinGlyphSelectionHighlight, glyphPos, Components.FreewayInterfaces.Names.GlyphNames.PushPinGroundedGlyph);
                            UI.Controls.Glyph.Controls.FreewayGlyph glyph = new UI.Controls.Glyph.Controls.FreewayGlyph(Application, glyphStruct);

                            glyph.GlyphVerticalLevel = 0;
                            glyph.Glyph3DPosition = glyphPos;
                            glyph.Active = true;

                            mGlyphs.Add(glyph);
                        }
                    }
                }
            }
        }

        private void CreatePushpinGlyph(Point3d pickPnt)
        {

        }
        #endregion

        #region Public Members

        /// <summary>
        /// Get Position of Glyph from the pickpoints which is passed to begin.
        /// </summary>
        public Point3d GetGlyphPosition
        {
            get
            {
                // The position is recomputed on each read. With two pick points, the second is
                // transformed by the second path's NetTransformation; with one, the first is
                // transformed by the first path's; otherwise the origin is returned. After the
                // constraint's own geometries are re-picked, these are the stored pick points set
                // in ProcessSelectionChange.
                if (mPickPoints.Count == 2)
                    return mActivePaths[1].NetTransformation * mPickPoints[1];
                else if (mPickPoints.Count == 1)
                    return mActivePaths[0].NetTransformation * mPickPoints[0];

                return new Point3d(0, 0, 0);
            }
        }

        /// <summary>
        /// The Plugin Name.
        /// </summary>
        public string PluginName
        {
            get
            {
                // Returned as a fixed string on every read.
                return "FreewayBodyModificationCommandsPlugIn";
            }
        }

        /// <summary>
        /// Name of the page that will be shown in the context area. (FlyOut menu.)
        /// </summary>
        public string ContextPageName
        {
            get
            {
                // The context page title is read from the resource strings on each access.
                return Properties.Resources.IDS_ASSY_EDIT_CONS_CONTEXTPAGE_NAME;
            }
        }
        #endregion
    }
}
