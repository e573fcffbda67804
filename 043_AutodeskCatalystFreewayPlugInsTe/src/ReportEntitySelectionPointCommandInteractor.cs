/*
 * Shows the world-space point where an entity was picked, then selects that entity again through a
 * converted occurrence path. One single-pick selection state accepts occurrence paths, component
 * instances, work planes, work axes, work points, faces, edges and bodies. On a selection change
 * the sink looks up the pick item for the picked path, shows its PointWorld coordinates and clears
 * the selection set. For a recognised entity type it then builds a new pathed object with the
 * matching FreewayOccurrencePath conversion and adds it to the set. mbSelfSelecting is raised
 * around those additions so the sink skips selection events they cause.
 */
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public class ReportEntitySelectionPointCommandInteractor : FreewayCmdInteractor
    {
        public ReportEntitySelectionPointCommandInteractor(
            Application app, 
            FreewayDocument doc, 
            Command cmd) 
            : base(app, doc, cmd) { }

        /// <summary>
        /// Scans mCommandStates for the first SelectionCommandState. The sink depends on it to find
        /// the PickItem, so it must run after CreateCommandStates has added the state; before that
        /// it returns null.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState() {
            foreach (FreewayCommandState cmdState in mCommandStates) {
                if (cmdState is SelectionCommandState) { 
                    return (cmdState as SelectionCommandState); 
                }
            }
            return null;
        }

        protected override void CreateCommandStates() {
            SelectionCommandState selectionCmdState = new SelectionCommandState(
                this.Application, 
                this, 
                "FaceSelSet", 
                true);
            // The eight filter values are combined with bitwise OR, so a pick of any one of these
            // kinds is accepted by the selection state.
            selectionCmdState.SetSelectionCmdStateFilter(
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_OCC_PATH |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_COMPONENT_INST |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_WORKPLANE |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_WORKAXIS |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_WORKPOINT |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_FACE |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_EDGE |
                SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_BODY);
            selectionCmdState.MultiSelection = false;
            AddCommandState(selectionCmdState);
        }

        /// <summary>
        /// Left empty: reporting and re-selection happen in CommandStateEventSink, and
        /// ValidateInputsForRequest always returns true.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat) {
            
        }

        protected override bool ValidateInputsForRequest(bool preview) {
            return true;
        }

        /// <summary>
        /// True only while the sink adds its own re-selection to the selection set. A
        /// SELECTION_CHANGED event that arrives in that window is skipped. If SelectionSet.Add
        /// raises such an event, this stops another nested round of conversion and message boxes.
        /// </summary>
        private bool mbSelfSelecting;

        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs) {
            SelectionCommandStateEventArgs selArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selArgs != null) {
                if (selArgs.mSelectionStateContext == SelectionCommandStateEventArgs.SelectionStateContext.COMMAND_ABORTED) {
                    base.Application.ActiveDocument.SelectionSet.Clear();
                }
                else if (selArgs.mSelectionStateContext == SelectionCommandStateEventArgs.SelectionStateContext.SELECTION_CHANGED &&
                    !mbSelfSelecting) {
                    Selection lastSelection = selArgs.mLastSelection;
                    PathedObject pathedObject = lastSelection.PathedObject;
                    // The pick item is found through the selection state using the picked path.
                    // When none is found, the coordinate message is skipped, but clearing and
                    // re-selection still run.
                    PickItem lastPickItem = GetSelectionCommandState().GetPickItem(pathedObject);
                    if (lastPickItem != null) {
                        Point3d pickItemPoint = lastPickItem.PointWorld;
                        // A pick at x = 1.5, y = 0, z = -2 shows "(1.5, 0, -2)", using the default
                        // string form of each coordinate.
                        System.Windows.Forms.MessageBox.Show("(" + pickItemPoint.x + ", " + pickItemPoint.y + ", " + pickItemPoint.z + ")");
                    }
                    // Clearing before the branches below means the set holds at most the single
                    // converted path once the sink returns.
                    base.Application.ActiveDocument.SelectionSet.Clear();
                    mbSelfSelecting = true; //re-entrancy guard
                    object scenePathObject = pathedObject.Object;
                    // The picked path is wrapped once here, and each branch converts it together
                    // with the picked entity into a new pathed object.
                    FreewayOccurrencePath fwScenePath = new FreewayOccurrencePath(pathedObject);
                    // Types are tested in order and only the first match runs, so a broader type
                    // placed earlier would hide the later branches. An object that matches no
                    // branch leaves the selection set empty.
                    if (scenePathObject is FreewayFace) {
                        PathedObject newSelFace = FreewayOccurrencePath.ConvertFaceToScenePath(
                            fwScenePath, 
                            scenePathObject as FreewayFace);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelFace);
                        System.Windows.Forms.MessageBox.Show("selected face again?");
                    } else if (scenePathObject is Edge) {
                        PathedObject newSelEdge = FreewayOccurrencePath.ConvertEdgeToScenePath(
                            fwScenePath,
                            scenePathObject as Edge);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelEdge);
                        System.Windows.Forms.MessageBox.Show("selected edge again?");
                    } else if (scenePathObject is Body) {
                        PathedObject newSelBody = FreewayOccurrencePath.ConvertBodyToScenePath(
                            fwScenePath,
                            scenePathObject as Body);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelBody);
                        System.Windows.Forms.MessageBox.Show("selected body again?");
                    } else if (scenePathObject is FreewayWorkPlane) {
                        PathedObject newSelWorkPlane = FreewayOccurrencePath.ConvertWorkPlaneToScenePath(
                            fwScenePath,
                            scenePathObject as FreewayWorkPlane);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelWorkPlane);
                        System.Windows.Forms.MessageBox.Show("selected work plane again?");
                    } else if (scenePathObject is FreewayWorkAxis) {
                        PathedObject newSelWorkAxis = FreewayOccurrencePath.ConvertWorkAxisToScenePath(
                            fwScenePath,
                            scenePathObject as FreewayWorkAxis);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelWorkAxis);
                        System.Windows.Forms.MessageBox.Show("selected work axis again?");
                    } else if (scenePathObject is FreewayWorkPoint) {
                        PathedObject newSelWorkPoint = FreewayOccurrencePath.ConvertWorkPointToScenePath(
                            fwScenePath,
                            scenePathObject as FreewayWorkPoint);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelWorkPoint);
                        System.Windows.Forms.MessageBox.Show("selected work point again?");
                    } else if (scenePathObject is FreewayComponentInstance) {
                        // Unlike the other branches, the instance is taken by popping it off
                        // fwScenePath rather than from scenePathObject. The conversion therefore
                        // receives the path without its last element, plus the instance
                        // separately.
                        ComponentInstance lastComponentInstance = fwScenePath.Pop() as FreewayComponentInstance;
                        PathedObject newSelComponentInstance = FreewayOccurrencePath.ConvertComponentInstanceToScenePath(
                            fwScenePath,
                            lastComponentInstance);
                        base.Application.ActiveDocument.SelectionSet.Add(newSelComponentInstance);
                        System.Windows.Forms.MessageBox.Show("selected comp inst again?");
                    }
                    // The flag is reset after whichever branch ran, including when none matched,
                    // so the next pick by the user is reported again.
                    mbSelfSelecting = false; //re-entrancy guard

                }
            }
        }

    }
}
