/*
 * Handles the selection side of an assemble command that has two selection command states: one for
 * the instance being positioned and one for its target. Picks in those states feed shared fields,
 * such as mFreewayTrackGeometries, mActivePaths, mPickPoints and mTempGlyphConstraints, that the
 * rest of the interactor reads. HandleSelectionChangeEvent is the entry point: path queries adjust
 * the prompt and filter which edges may be picked, escape-key events route the latest pick into
 * the right state and, once two geometries exist, swap temporary glyphs for the sense glyph, and
 * undo events tear state down when a selection set empties. ActivateSelectionState and its helpers
 * move the newest pick between the two selection sets when it lands in the wrong one.
 * CreateMateFlushAssyData turns two tracked geometries into align data with a mate or flush sense,
 * and ValidateInputsForRequest decides whether a request may be built.
 */
namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests;
    using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
    using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
    using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.FreewayResources;
    using Autodesk.Catalyst.Freeway.FreewayResources.Extensions;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
    using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common;
    using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Utility;
    using Autodesk.Catalyst.Freeway.UI.Controls.Glyph;
    using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
    using Autodesk.Catalyst.UI.Controls;

    using ToggleOptionCommandState = Autodesk.Catalyst.Freeway.CommandFramework.GenericOptionCommandState<
        Autodesk.Catalyst.Freeway.CommandFramework.OptionNoRibbonBehavior,
        Autodesk.Catalyst.Freeway.CommandFramework.OptionToggleTwoImageGlyphBehavior,
        Autodesk.Catalyst.Freeway.CommandFramework.OptionNoModifierBehavior>;

    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {
        /// <summary>
        /// Create FreewayAssyData
        /// </summary>
        /// <returns>Return assyData</returns>
        private FreewayAssyData CreateMateFlushAssyData(
            FreewayTrackInstEnt trackGeometry1,
            FreewayTrackInstEnt trackGeometry2)
        {
            // The active component comes from the active sheet cast to a 3D sheet, and its storage
            // provider backs every align data object built below.
            FreewayComponent activeComp =
                (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            // This stays null if no branch below picks a sense, for example when the option text
            // matches neither resource string and the two geometries are not both planes; callers
            // then receive null.
            FreewayAssyData assyData = null;
            /*
             * if we have used the drag or quick keys, we have to use the values calculated by what action the user
             * performed.
             */
            if (mDefaultConstraintType != DefaultConstraintType.E_UNKNOWN)
            {
                // flush
                if (mDefaultConstraintType == DefaultConstraintType.E_FLUSH)
                {
                    // When drag or quick keys set a default constraint type, the object is built
                    // as flush, but AssySense is then replaced by mSenseType, so the stored sense
                    // follows the user's action rather than the constructor argument.
                    assyData = new FreewayAssyAlignData(
                        activeComp._StorageProvider, FreewayAssyData.AssySenseType.FLUSH, 0.0d);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                }
                // mate
                else
                {
                    // Any default type other than E_FLUSH (and not E_UNKNOWN) lands here; it is
                    // built as mate, and AssySense is again taken from mSenseType.
                    assyData = new FreewayAssyAlignData(
                        activeComp._StorageProvider, FreewayAssyData.AssySenseType.MATE, 0.0d);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                }
            }
            else
            {
                // With no default type, the sense comes from the displayed text of the sense
                // option state, compared against the localized flush and mate resource strings.
                string senseSelectionName =
                    (this.GetCommandState(SENSE_CMDSTATE_ID) as OptionsCommandState).SelectedOption;
                if (senseSelectionName == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH)
                {
                    assyData = new FreewayAssyAlignData(
                        activeComp._StorageProvider, FreewayAssyData.AssySenseType.FLUSH, 0.0d);
                    assyData.AssySense = FreewayAssyData.AssySenseType.FLUSH;
                    (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                }
                else if (senseSelectionName == PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                    assyData = new FreewayAssyAlignData(
                        activeComp._StorageProvider, FreewayAssyData.AssySenseType.MATE, 0.0d);
                    assyData.AssySense = FreewayAssyData.AssySenseType.MATE;
                    (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                }
            }

            // The constrainable geometry of each tracked entity is fetched here; when both are
            // planes, the sense chosen above is discarded and rebuilt from their orientation.
            Geometry3d trackGeom1 = trackGeometry1.GetConstrainableGeometry();
            Geometry3d trackGeom2 = trackGeometry2.GetConstrainableGeometry();

            if (trackGeom1 != null && trackGeom2 != null)
            {
                Plane plane1 = trackGeom1.GeomEntity as Plane;
                Plane plane2 = trackGeom2.GeomEntity as Plane;

                if (plane1 != null && plane2 != null)
                {
                    // Only the sign of this value is used below.
                    double dotProduct = this.GetDotProduct(plane1, plane2);

                    // cases where model points to different direction; WODEN-3197
                    if (dotProduct < 0)
                    {
                        // A negative value selects mate, and zero or a positive value selects
                        // flush. For example, -0.5 gives MATE and 0 gives FLUSH, so for two planes
                        // the sense picked from keys or the option never survives.
                        assyData = new FreewayAssyAlignData(
                            activeComp._StorageProvider, FreewayAssyData.AssySenseType.MATE, 0.0d);
                        assyData.AssySense = FreewayAssyData.AssySenseType.MATE;
                        (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                    }
                    else
                    {
                        assyData = new FreewayAssyAlignData(
                            activeComp._StorageProvider, FreewayAssyData.AssySenseType.FLUSH, 0.0d);
                        assyData.AssySense = FreewayAssyData.AssySenseType.FLUSH;
                        (assyData as FreewayAssyAlignData).OffsetValue = 0.0;
                    }
                }
            }

            // Pick points are copied only when at least two were recorded, and only the first two
            // are used. The drag and snap flags travel with the data so the consumer knows how the
            // constraint was formed.
            if (assyData != null)
            {
                if (mPickPoints.Count > 1)
                {
                    assyData.SetPickPoints(mPickPoints[0], mPickPoints[1]);
                }

                assyData.Dragging = mDragging;
                assyData.SnapSelection = mSnapSelection;
            }

            return assyData;
        }

        /// <summary>
        /// Validates the inputs for request.
        /// </summary>
        /// <param name="preview">if set to <c>true</c> [preview].</param>
        /// <returns> Validation result. </returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Once the step is committed, no request is built, whether for preview or not.
            if (mCommitted)
            {
                return false;
            }

            // With one tracked geometry, an active drag is enough to allow a request.
            if (mFreewayTrackGeometries.Count == 1 &&
                (GetTransformationCommandState() as TransformationCommandState).Dragging)
            {
                return true;
            }

            // if relative movement
            if (mFreewayTrackGeometries.Count == 1)
            {
                // Otherwise, a single geometry still qualifies when the relative movement differs
                // from identity beyond isNearIdentity's tolerance, meaning the instance has
                // actually been moved.
                if (!(GetTransformationCommandState() as TransformationCommandState).RelativeMovementTransformation.isNearIdentity())
                {
                    return true;
                }
            }

            // Two geometries also need mOperationValid. The later branches accept a pending
            // mConstraintToSolve, or an update-only pass over constraints already created when
            // nothing is currently picked.
            if (mFreewayTrackGeometries.Count == 2 && mOperationValid)
            {
                return true;
            }
            else if (mConstraintToSolve != null)
            {
                return true;
            }
            else if (mFreewayTrackGeometries.Count == 0 && mContraintsCreated.Count > 0 && mOnlyUpdate)
            {
                return true;
            }
            // Everything else is rejected, including two geometries with mOperationValid false and
            // no pending constraint.
            return false;
        }

        /// <summary>
        /// Sets the text in Prompt Bar Area depending on the situation at that time.
        /// </summary>
        private void SetPromptText()
        {
            // An active but not dragging transformation state gets the drag-or-select prompt.
            // mCurrentPromptText mirrors whatever was last written to the HUD.
            if (mFreewayTrackGeometries.Count > 0 && (GetTransformationCommandState() as
                TransformationCommandState).Active && !(GetTransformationCommandState() as
                TransformationCommandState).Dragging)
            {
                HUDController.PromptText = Properties.Resources.IDS_DRAG_SEL_TARGET_GEOM;
                mCurrentPromptText = HUDController.PromptText;
            }
            else if (mFreewayTrackGeometries.Count > 0 && !(GetTransformationCommandState() as
                TransformationCommandState).Active)
            {
                // An inactive transformation state gets the plain select-target prompt. With no
                // tracked geometries, neither branch runs and the prompt is left unchanged.
                HUDController.PromptText = Properties.Resources.IDS_SEL_TARGET_GEOM;
                mCurrentPromptText = HUDController.PromptText;
            }
        }

        /// <summary>
        /// Gets the active selection state.
        /// </summary>
        /// <returns>returns selection command state type.</returns>
        private SelectionCommandState GetActiveSelectionState()
        {
            // The instance state is checked first, so it wins if both states are active. Null
            // means neither is active, and callers test for that.
            if ((GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).Active)
            {
                return GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            }
            else if ((GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).Active)
            {
                return GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState;
            }
            return null;
        }

        /// <summary>
        /// Handles the selection change event of the command.
        /// </summary>
        /// <param name="selStateEventArgs">The selection state event args.</param>
        /// <param name="freewayCmdState">The command state raising the event.</param>
        public void HandleSelectionChangeEvent(
            SelectionCommandStateEventArgs selStateEventArgs, FreewayCommandState freewayCmdState)
        {
            // The prompt is refreshed before the switch so the branches below can overwrite it, as
            // the same-instance check does.
            SetPromptText();

            switch (selStateEventArgs.mSelectionStateContext)
            {
                // Setting IsPermitted to false on the query context refuses the candidate before
                // it is added to a selection set.
                case SelectionCommandStateEventArgs.SelectionStateContext.PathQuery:
                    SelectionEventQueryContext selQueryContext = selStateEventArgs.
                        mSelectionEventContext as SelectionEventQueryContext;
                    PathedObject pathedObject = selStateEventArgs.mLastSelection.PathedObject;
                    if (mFreewayTrackGeometries.Count > 0 && GetActiveSelectionState() != null)
                    {
                        SelectionSet selSet = GetActiveSelectionState().GetSelectionSet();
                        if (pathedObject != null)
                        {
                            // The candidate's occurrence path is compared with the first active
                            // path. A match means the pointer is over the instance picked first,
                            // so the prompt switches to a different message, which is also stored
                            // in mCurrentPromptText.
                            FreewayOccurrencePath freewayPath = new FreewayOccurrencePath
                                (pathedObject as PathedObject);

                            // If we try to pick geometry on the same instance we picked first
                            if (mActivePaths[0].IsSame(freewayPath))
                            {
                                HUDController.PromptText = Properties.Resources.IDS_SEL_GEOM_OF_INST_TO_POS;
                                mCurrentPromptText = HUDController.PromptText;
                            }
                        }
                    }

                    // WODEN-1743 only allow linear and circular edges to be selected
                    if (pathedObject != null && pathedObject.Object is Edge)
                    {
                        // Only edges are filtered. An edge whose provider information is the
                        // Freeway edge type and whose id is neither linear nor circular is
                        // refused. Faces, other objects, and edges with other or null provider
                        // information pass.
                        FreewayProviderInformationForEdge edgeProviderInfo =
                            ((pathedObject.Object as Edge).ProviderInformation as FreewayProviderInformationForEdge);

                        if (edgeProviderInfo != null && !FIBodyUtility.IsEdgeLinear(edgeProviderInfo.mEdgeID) &&
                            !FIBodyUtility.IsEdgeCircular(edgeProviderInfo.mEdgeID))
                        {
                            selQueryContext.IsPermitted = false;
                        }
                    }

                    break;
                // The escape key event and its query share the same handling. Clearing mCommitted
                // lets ValidateInputsForRequest pass again.
                case SelectionCommandStateEventArgs.SelectionStateContext.EscapeKeyPressed:
                case SelectionCommandStateEventArgs.SelectionStateContext.EscapeKeyPressedQuery:
                    mCommitted = false;
                    // ActivateSelectionState may move the newest pick into the other state and
                    // updates mCurrentSelState, which the checks below compare with the raising
                    // state's id.
                    ActivateSelectionState(selStateEventArgs, freewayCmdState);
                    // The instance branch runs only when both the current and the raising state
                    // are the instance state. It trims that set to its newest pick, empties the
                    // target set if it exists, marks the operation valid, commits step changes and
                    // reprocesses the selection.
                    if (mCurrentSelState == INSTANCE_SEL_STATE_ID && freewayCmdState.UniqueIdentifier ==
                        INSTANCE_SEL_STATE_ID)
                    {
                        KeepOnlyLatestSel(mCurrentSelState);
                        if ((GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet() != null)
                        {
                            (GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().Clear();
                        }
                        mOperationValid = true;
                        CommitStepChanges(true);
                        ProcessSelectionChange(freewayCmdState);

                        // WODEN-2245 on reselection of first instance
                        if (mFreewayTrackGeometries.Count == 1)
                        {
                            // With exactly one geometry after reprocessing, the first-selection
                            // sense glyph is shown with the sense option state as its owner, and
                            // the HUD value and sense flip states are switched off.
                            CreateConstaintTypeOptionsGlyphForFirstSelection();
                            GlyphOwner = GetCommandState(SENSE_CMDSTATE_ID) as IGlyphable;
                            ResumeGlyph();
                            if ((GetCommandState(HUD_CMDSTATE_ID) as
                                HUDRealValueStateRbC).Active)
                            {
                                (GetCommandState(HUD_CMDSTATE_ID) as
                                    HUDRealValueStateRbC).DeactivateCommandState(true);
                            }
                            (GetCommandState(SENSE_FLIP_ID) as
                                ToggleOptionCommandState).DeactivateCommandState(true);
                        }
                    }
                    else if (mCurrentSelState == TARGET_SEL_STATE_ID && freewayCmdState.UniqueIdentifier ==
                        TARGET_SEL_STATE_ID)
                    {
                        // Target branch: CommitChangesIfSelOnDifferentComp runs before the set is
                        // trimmed, so it still sees every pick in the target set.
                        CommitChangesIfSelOnDifferentComp(freewayCmdState);

                        KeepOnlyLatestSel(mCurrentSelState);
                        ProcessSelectionChange(freewayCmdState);

                        // proceed to create temporary mate flush
                        if (mFreewayTrackGeometries.Count == 2)
                        {
                            // Temporary glyphs are deactivated and then removed from the
                            // multiple-glyphs state, and the list is cleared so no stale
                            // constraint stays registered.
                            foreach (FreewayAssyConstraint cTemp in mTempGlyphConstraints)
                            {
                                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).DeactivateGlyph(cTemp);
                                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).RemoveGlyph(cTemp);
                            }
                            mTempGlyphConstraints.Clear();

                            // Unless mAllowModifier is set, the transformation state is
                            // deactivated once both geometries are chosen.
                            if ((GetTransformationCommandState() as TransformationCommandState).Active &&
                                !mAllowModifier)
                            {
                                GetTransformationCommandState().DeactivateCommandState(true);
                            }

                            // The second-selection sense glyph replaces the temporary ones, again
                            // owned by the sense option state.
                            CreateConstaintTypeOptionsGlyphForSecondSelection(true);
                            GlyphOwner = GetCommandState(SENSE_CMDSTATE_ID) as IGlyphable;
                            ResumeGlyph();

                            mOperationValid = true;
                            // mDragging mirrors mAllowModifier; CreateMateFlushAssyData later
                            // copies it into the align data.
                            if (mAllowModifier)
                            {
                                mDragging = true;
                            }
                            else
                            {
                                mDragging = false;
                            }
                            HUDController.PromptText = Properties.Resources.IDS_SEL_TARGET_GEOM;
                            mCurrentPromptText = HUDController.PromptText;
                        }
                    }
                    // This runs on every escape event, even when neither branch matched, so the
                    // glyph position follows the sense flip state.
                    UpdateGlyphEnum();
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.UndoStepExecuted:
                    // An undo that empties the instance set resets everything: transformation off,
                    // glyph suspended, shared state cleared, and the HUD value and sense flip
                    // states off.
                    if ((GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().Count ==
                        0)
                    {
                        GetTransformationCommandState().DeactivateCommandState(true);
                        SuspendGlyph();

                        ClearAll();

                        if ((GetCommandState(HUD_CMDSTATE_ID) as
                            HUDRealValueStateRbC).Active)
                        {
                            (GetCommandState(HUD_CMDSTATE_ID) as
                                HUDRealValueStateRbC).DeactivateCommandState(true);
                        }
                        (GetCommandState(SENSE_FLIP_ID) as
                            ToggleOptionCommandState).DeactivateCommandState(true);
                    }

                    // An empty but non-null target set invalidates the operation. Further cleanup
                    // happens only when the raising state is the target state.
                    if ((GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet() != null &&
                        (GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().Count == 0)
                    {
                        mOperationValid = false;
                        if (freewayCmdState.UniqueIdentifier == TARGET_SEL_STATE_ID)
                        {
                            Reset(freewayCmdState);

                            //case where we hover over model (temp glyph created) and press escape in target sel state.
                            foreach (FreewayAssyConstraint cTemp in mTempGlyphConstraints)
                            {
                                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).DeactivateGlyph(cTemp);
                                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).RemoveGlyph(cTemp);
                            }
                            mTempGlyphConstraints.Clear();

                            if ((GetCommandState(HUD_CMDSTATE_ID) as
                                HUDRealValueStateRbC).Active)
                            {
                                (GetCommandState(HUD_CMDSTATE_ID) as
                                    HUDRealValueStateRbC).DeactivateCommandState(true);
                            }
                            (GetCommandState(SENSE_FLIP_ID) as
                                ToggleOptionCommandState).DeactivateCommandState(true);
                            SuspendGlyph();
                        }
                    }

                    UpdateGlyphEnum();
                    break;
            }
        }

        /// <summary>
        /// Updates the glyph enum.
        /// </summary>
        private void UpdateGlyphEnum()
        {
            // The sense glyph sits at BottomPos1 while the sense flip state is active and at
            // TopPos2 otherwise.
            if (GetCommandState(SENSE_FLIP_ID).Active)
            {
                (GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState).GlyphPositionEnum =
                            GlyphPositionEnum.BottomPos1;
            }
            else
            {
                (GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState).GlyphPositionEnum =
                GlyphPositionEnum.TopPos2;
            }
        }

        /// <summary>
        /// Keeps the only latest sel.
        /// </summary>
        /// <param name="selState">State of the sel.</param>
        private void KeepOnlyLatestSel(string selState)
        {
            // Removes from the second-to-last index down to zero, so only the newest pick remains;
            // walking backward keeps unvisited indices valid. For example, with count 3, index 1
            // and then index 0 are removed, leaving the original item at index 2. With a count of
            // 0 or 1, the loop does not run.
            for (int i = (GetCommandState(selState) as SelectionCommandState).GetSelectionSet().Count - 2; i >= 0; i--)
            {
                PathedObject pathedObject = (GetCommandState(selState) as SelectionCommandState).GetSelectionSet()[i];
                (GetCommandState(selState) as SelectionCommandState).GetSelectionSet().Remove(pathedObject);
            }
        }

        /// <summary>
        /// Activates the selection state.
        /// </summary>
        /// <param name="selStateEventArgs">The sel state event args.</param>
        /// <param name="freewayCmdState">State of the freeway command.</param>
        private void ActivateSelectionState(SelectionCommandStateEventArgs selStateEventArgs, FreewayCommandState
            freewayCmdState)
        {
            // Any raising state other than the instance state is treated as the target state, and
            // the choice is recorded in mCurrentSelState.
            SelectionCommandState selCmdState = null;
            if (freewayCmdState.UniqueIdentifier == INSTANCE_SEL_STATE_ID)
            {
                selCmdState = GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
                mCurrentSelState = INSTANCE_SEL_STATE_ID;
            }
            else
            {
                selCmdState = GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState;
                mCurrentSelState = TARGET_SEL_STATE_ID;
            }

            // The newest item of the chosen set is examined; if it is null, the event's last
            // selection is used instead.
            PathedObject pathedObject = selCmdState.GetSelectionSet()[selCmdState.GetSelectionSet().Count - 1];

            if (pathedObject == null)
            {
                pathedObject = selStateEventArgs.mLastSelection.PathedObject;
            }

            if (pathedObject != null)
            {
                FreewayOccurrencePath freewayPath = new FreewayOccurrencePath(pathedObject as PathedObject);

                // With an active path, a pick on the first instance made while the target state is
                // active goes back to the instance state. A pick on another instance made while
                // the instance state is active goes to the target state. Any other combination
                // moves nothing.
                if (mActivePaths.Count > 0)
                {
                    if (mActivePaths[0].IsSame(freewayPath))
                    {
                        if (selCmdState.Active && selCmdState == GetCommandState(TARGET_SEL_STATE_ID) as
                            SelectionCommandState)
                        {
                            ActivateInstanceState(selCmdState);
                            return;
                        }
                    }
                    else if (selCmdState.Active && selCmdState == GetCommandState(INSTANCE_SEL_STATE_ID) as
                        SelectionCommandState)
                    {
                        ActivateTargetState(selCmdState);
                        return;
                    }
                }
                else
                {
                    // With no active path yet, a pick in the target state is moved to the instance
                    // state, and a pick in the instance state is rebuilt from the preselection.
                    if (selCmdState == GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState)
                    {
                        ActivateInstanceState(selCmdState);
                        return;
                    }
                    ActivateInstanceStateFromPreselect(selCmdState, selStateEventArgs);
                }
            }
        }

        /// <summary>
        /// Activates State from preselect state.
        /// </summary>
        /// <param name="selCmdState">The state of select command.</param>
        /// <param name="selStateEventArgs">The state event args.</param>
        private void ActivateInstanceStateFromPreselect(
            SelectionCommandState selCmdState, SelectionCommandStateEventArgs selStateEventArgs)
        {
            // Acts only on a non-empty ModelSelection. A new PathedObject is made from its path,
            // the event's selection set is cleared first, and then the instance set receives the
            // path together with its pick item.
            if (selStateEventArgs.mLastSelection as ModelSelection != null && !(selStateEventArgs.mLastSelection
                as ModelSelection).Empty)
            {
                ModelSelection pickedSel = selStateEventArgs.mLastSelection as ModelSelection;
                PathedObject modelSelPath = new PathedObject(
                    (selStateEventArgs.mLastSelection as ModelSelection).PathedObject as PathedObject);

                selStateEventArgs.mSelectionSet.Clear();
                ((GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet()
                    as PlugIns.Objects.FreewaySelectionSet).Add(modelSelPath, pickedSel.PickItem);
            }
        }

        /// <summary>
        /// Activates instance state.
        /// </summary>
        /// <param name="selCmdState">State of the select command.</param>
        private void ActivateInstanceState(SelectionCommandState selCmdState)
        {
            // Moves the newest target pick into the instance set. The pick item is read while the
            // object is still in the target set, before it is removed.
            PlugIns.Objects.FreewaySelectionSet targetSelSet = (GetCommandState(TARGET_SEL_STATE_ID) as
                SelectionCommandState).GetSelectionSet() as PlugIns.Objects.FreewaySelectionSet;
            PathedObject pickedTargetObject = targetSelSet[targetSelSet.Count - 1];
            PickItem pickItem = targetSelSet.GetPickItem(pickedTargetObject);

            if (pickedTargetObject != null)
            {
                (GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().
                    Remove(pickedTargetObject);
            }
            // The selection state switches between the removal and the add, so the object appears
            // only in the instance set after the switch. A null newest pick still triggers the
            // switch but moves nothing.
            selCmdState.ActivateNextSelectionState();
            if (pickedTargetObject != null)
            {
                ((GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet()
                    as PlugIns.Objects.FreewaySelectionSet).Add(pickedTargetObject, pickItem);
            }
        }

        /// <summary>
        /// Activates target state.
        /// </summary>
        /// <param name="selCmdState">State of the select command.</param>
        private void ActivateTargetState(SelectionCommandState selCmdState)
        {
            // Mirror of ActivateInstanceState: the newest instance pick and its pick item move
            // into the target set around the state switch.
            PlugIns.Objects.FreewaySelectionSet sourceSelSet = (GetCommandState(INSTANCE_SEL_STATE_ID)
                as SelectionCommandState).GetSelectionSet() as PlugIns.Objects.FreewaySelectionSet;
            PathedObject pickedInstanceObject = sourceSelSet[sourceSelSet.Count - 1];
            PickItem pickItem = sourceSelSet.GetPickItem(pickedInstanceObject);

            if (pickedInstanceObject != null)
            {
                (GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().
                    Remove(pickedInstanceObject);
            }
            selCmdState.ActivateNextSelectionState();
            if (pickedInstanceObject != null)
            {
                ((GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet()
                    as PlugIns.Objects.FreewaySelectionSet).Add(pickedInstanceObject, pickItem);
            }
        }
    }
}
