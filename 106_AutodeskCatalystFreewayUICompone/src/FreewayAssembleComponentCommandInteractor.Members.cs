using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Members of the assemble command's interactor that its other parts call and that are in
    /// none of them: the glyph row placement, the step bookkeeping and the selection processing.
    /// </summary>
    public partial class FreewayAssembleComponentCommandInteractor
    {
        // The slot (column U, row V) of the next glyph in the row of option glyphs, and the row's
        // offset in pixels from the anchor; each glyph state takes the next column.
        private int mGlyphPlacementIndexU;
        private int mGlyphPlacementIndexV;
        private int mGlyphInitOffsetU;
        private int mGlyphInitOffsetV;

        /// <summary>
        /// A selection state's event goes to the command's pick handling; the constraint type
        /// chosen on the sense glyph is kept as the one to make, and counts as the user's (the
        /// command's own code clears the flag after the defaults it sets for a first pick and for
        /// two planes, where the flag is read).
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selectionStateArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selectionStateArgs != null)
            {
                HandleSelectionChangeEvent(selectionStateArgs, sender as FreewayCommandState);
            }
            if (cmdEventArgs is OptionCommandStateEventArgs && sender == GetCommandState(SENSE_CMDSTATE_ID))
            {
                mSelConstraintType = (sender as OptionsCommandState).SelectedOption;
                mUserChanged = true;
            }
        }

        /// <summary>
        /// Starts the triad again on the instance picked first, after the system was solved and
        /// the instance may have moved.
        /// </summary>
        private void RestartModifier()
        {
            SelectionCommandState instanceState = GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            if (instanceState == null || instanceState.GetSelectionSet() == null || instanceState.GetSelectionSet().Count == 0)
            {
                return;
            }
            foreach (PathedObject selection in instanceState.GetSelectionSet())
            {
                StartModifier(selection, false);
                break;
            }
        }

        /// <summary>
        /// The mate or flush chosen on the glyph becomes the default operation of a drag.
        /// </summary>
        private void SetDefaultOperations()
        {
            SetDescriptiveTextAccordingToUserChoice(HUDController.DescriptorFields);
        }

        /// <summary>
        /// Shows the value field once both geometries are picked, at the glyph, for an angle or an
        /// offset as the constraint chosen asks.
        /// </summary>
        private void EnableHUD()
        {
            if (mPickPoints.Count < 2)
            {
                return;
            }
            HUDRealValueStateRbC hudState = GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC;
            if (!hudState.Active)
            {
                hudState.ActivateStateWithoutModifier(true);
            }
            hudState.HUDPosition = GetGlyphPosition;
            if (mSelConstraintType == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
            {
                hudState.UnitType = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Angle;
                hudState.ControlText = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE;
            }
            else
            {
                hudState.UnitType = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Distance;
                hudState.ControlText = Properties.Resources.IDS_ASSY_OFFSET_CONTROL_TEXT;
            }
        }

        /// <summary>
        /// Ends a step: the constraints it made are kept (no longer temporary). With clearPicks
        /// the geometry picked for it is let go, so the next pick starts a new step.
        /// </summary>
        private void CommitStepChanges(bool clearPicks)
        {
            MarkConstraintsTemporary(false);
            mLastContraintsCreated = new List<FreewayAssyConstraint>(mContraintsCreated);
            mContraintsCreated.Clear();
            if (clearPicks)
            {
                mFreewayTrackGeometries.Clear();
                mActivePaths.Clear();
                mActiveOccPaths.Clear();
                mActivePathedObjects.Clear();
                mActivePickItems.Clear();
                mPickPoints.Clear();
            }
        }

        /// <summary>
        /// A target picked on another component than the one being placed ends the step made so
        /// far (its constraints are kept), keeping the instance's own pick.
        /// </summary>
        private void CommitChangesIfSelOnDifferentComp(FreewayCommandState state)
        {
            SelectionCommandState selectionState = state as SelectionCommandState;
            if (selectionState == null || selectionState.GetSelectionSet() == null || mActiveOccPaths.Count < 2)
            {
                return;
            }
            foreach (PathedObject selection in selectionState.GetSelectionSet())
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath(selection, true);
                if (!path.IsSame(new FreewayOccurrencePath(mActiveOccPaths[1], true)))
                {
                    CommitStepChanges(false);
                }
            }
        }

        /// <summary>
        /// Takes the geometry picked in the selection state: a face or an edge is tracked through
        /// its occurrence, a work plane or work axis is held as it is; with it go its occurrence
        /// path and pick point. The instance state's pick starts the list; the target's follows it.
        /// </summary>
        private void ProcessSelectionChange(FreewayCommandState state)
        {
            SelectionCommandState selectionState = state as SelectionCommandState;
            FreewaySelectionSet selectionSet = selectionState == null ? null : selectionState.GetSelectionSet() as FreewaySelectionSet;
            if (selectionSet == null || selectionSet.Count == 0)
            {
                return;
            }
            if (state.UniqueIdentifier == INSTANCE_SEL_STATE_ID)
            {
                CommitStepChanges(true);
            }
            foreach (PathedObject selection in selectionSet)
            {
                PickItem pickItem = selectionSet.GetPickItem(selection) ?? FreewaySelectionSet.GenerateRandomPickItemOnEntity(selection);
                FreewayOccurrencePath occPath = new FreewayOccurrencePath(selection);
                IConstrainableEntity trackGeometry = null;
                if (selection.Object is Face)
                {
                    FreewayTrackInstEnt tracker = null;
                    FIEntityTrackingInterface.TrackInstSurface(GetFaceId(selection), Document, occPath, ref tracker);
                    trackGeometry = tracker;
                }
                else if (selection.Object is Edge)
                {
                    FreewayTrackInstEnt tracker = null;
                    FIEntityTrackingInterface.TrackInstCurve(GetEdgeId(selection), Document, occPath, ref tracker);
                    trackGeometry = tracker;
                }
                else if (selection.Object is FreewayWorkPlane)
                {
                    trackGeometry = new FreewayTrackWorkGeometry(selection.Object as FreewayWorkPlane, occPath);
                }
                else if (selection.Object is FreewayWorkAxis)
                {
                    trackGeometry = new FreewayTrackWorkGeometry(selection.Object as FreewayWorkAxis, occPath);
                }
                if (trackGeometry == null)
                {
                    continue;
                }
                mFreewayTrackGeometries.Add(trackGeometry);
                mActivePaths.Add(occPath);
                mActiveOccPaths.Add(occPath);
                mActivePathedObjects.Add(selection);
                mActivePickItems.Add(pickItem);
                mPickPoints.Add(pickItem.Point);
            }
        }

        /// <summary>
        /// With the picked pair constrained, the other faces of the two instances that now lie
        /// on each other are constrained too.
        /// </summary>
        private void AutoComputeOtherConstraints(bool preview, ref FreewayStatus status)
        {
            ComputeNearByConstraints(preview, false);
        }
    }
}
