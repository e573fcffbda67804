/*
 * Collects the faces a user picks for an offset, either one by one or by expanding a picked body
 * or feature into all of its faces. It stores them per body as groups of connected face IDs, and
 * the offset request is built from those groups plus a signed distance. Command-state events
 * arrive at CommandStateEventSink, which sends selection events to HandleSelectionEvent and stores
 * distance values. Faces are added through GetList, AddSingleFace, AddFaceToList and, for plain
 * face picks, AddQuiltFaces, and taken out through RemoveSingleFace. While the interactor edits
 * the document selection set itself it raises mbSelfSelecting, so the events this causes are
 * ignored. The three command states are later looked up by the identifiers they get in
 * CreateCommandStates.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using FIWrapper = Autodesk.Catalyst.Freeway.Components.FITag;


namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using CommandFramework = Autodesk.Catalyst.Freeway.CommandFramework;

    /// <summary>
    /// Adds face grouping and quilt/tangent expansion to the base tool-body interactor, and names a
    /// context page through PluginName and ContextPageName. All the state it builds lives in the
    /// instance fields below. The event handlers change those fields, and
    /// CreateAndPopulateRequestWithToolCreationData reads them to fill the request.
    /// </summary>
    public class SurfaceOffsetCmdInteractor :   Autodesk.Catalyst.Freeway.UI.FeatureCommands.ToolBodyFeatureCommonCmdInteractor,  Autodesk.Catalyst.Freeway.CommandFramework.IContextPageDisplayer, Autodesk.Catalyst.Freeway.CommandFramework.IDisplaysTemporaryGraphics
    {
        #region Constants

        /// <summary>
        /// Each identifier below is set as UniqueIdentifier on a state in CreateCommandStates and
        /// passed to GetCommandState everywhere else. The string used at registration must match
        /// the one used for lookup, or those lookups no longer find the state.
        /// </summary>
        private const string OFFSET_VALUE_CMDSTATE_ID = "Offset Value";
        private const string TOGGLE_CMDSTATE_ID = "Toggle Option"; //quilt toggle or tangent toggle for surface or solid respectively
        private const string SELECTION_CMDSTATE_ID = "Selection State";

        #endregion Constants

        #region Data Members
        //flag to indicate if a selection is caused by this command...
        private bool mbSelfSelecting = false;

        //mOffsetValue is used for the preview and the final run
        private double mOffsetValue = 0.0;
        //mOffsetType is used to determine if the quilt function or the tangent function must be used when preparing the request.

        enum OffsetType
        {
            /// <summary>
            /// In GetConnectedFaceList, SolidFaceOffset gathers the tangent-connected faces
            /// including the seed, and SurfaceFace gathers the face quilt.
            /// </summary>
            SolidFaceOffset,
            SurfaceFace
        }

        /// <summary>
        /// Starts as SurfaceFace. Each AddSingleFace call for a face path overwrites it from that
        /// face's body, so when faces come from both a surface body and a solid body, the most
        /// recently added face decides which connection rule GetList, AddQuiltFaces and
        /// RemoveSingleFace use.
        /// </summary>
        private OffsetType mOffsetType = OffsetType.SurfaceFace;


        /// <summary>
        /// Direction of the distance handle. ComputeModifierPosAndDir sets it from the newest
        /// stored face path, and UpdateModifier hands it to the distance state. With no stored
        /// paths it becomes the X axis, not the zero vector given here.
        /// </summary>
        private Vector3d mModifierDirection = Vector3d.kZeroVec;

        /// <summary>
        /// Handle position. It is taken from the world pick point when one exists, or else from a
        /// point on the face multiplied by the occurrence's net transformation; with no stored
        /// paths it goes back to the origin.
        /// </summary>
        private Point3d mModifierPosition = Point3d.kOrigin;

        /// <summary>
        /// When true (quilt/tangent mode), plain face picks pull in their connected faces, a
        /// lone-face group next to a new pick is merged into its group, and removing a face also
        /// removes its connected group members. When false, each face stands alone. Changing it
        /// through the toggle empties all groups.
        /// </summary>
        private bool mbQuiltORTangentSelection = true;

        //the outer list holds all the faces that have been added to this command. These faces will be part of the offset
        //the inner list contains the Face IDs of faces within the body that are connected to one another. At present,
        //the feature can only handle connected face GROUPS, not standalone faces.
        private Dictionary<FIWrapper.TagIdType, List<List<FIWrapper.TagIdType>>> mFaceListMap = new Dictionary<FIWrapper.TagIdType, List<List<FIWrapper.TagIdType>>>(2);

        //These store the faces after they are clicked. The mSeedFace structure serves the same purpose as the mFace
        //list member variable mentioned above. Since slection modification can occur post-selection, the de-selection
        //and re-selection of faces require this cascaded storage. For e.g., if mSeedFaces contains 3 entries, the user
        //selects color, selects surface, deselects surface, and reselects surface, the mSeedFaces list would be empty
        //and mFaces would have the color as a single element list and the surface faces in another list.
        private List<PathedObject> mSeedFaces = new List<PathedObject>();
        //This serves to highlight the active faces in the current list.
        private List<PathedObject> mFacePathObjects = new List<PathedObject>();
        #endregion Data Members

        #region Ctor/Dtor
        /// <summary>
        /// Overrides three base-class settings (IncrementPreviewWithUndo, mBooleanOption and
        /// mbIsSurface) before any command state is created. Their effect lies in the base
        /// interactor; this class's own fields keep their initialisers.
        /// </summary>
        public SurfaceOffsetCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, Autodesk.Catalyst.Components.Framework.Objects.Command cmd) :
            base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = true;
            mBooleanOption = BooleanOptions.NewBodyWithNewComponent;
            mbIsSurface = true;
        }
        #endregion Ctor/Dtor

        #region Methods


        /// <summary>
        /// Builds the selection criteria used when the command is invoked from a context: a single
        /// state that accepts silhouette picks, with no body-type restriction and self-selection
        /// on. Because it is static, it reads no instance state.
        /// </summary>
        internal static List<CommandFramework.SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> selectionStates = new List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo>();
            var filter = CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Silhouette;
            var bodyTypefilter = CommandFramework.SelectionCommandState.SelectionCmdStateBodyTypeFilter.None;
            selectionStates.Add(new CommandFramework.SelectionStateInfo(filter, bodyTypefilter, doSelfSelect: true));
            return selectionStates;
        }

        /// <summary>
        /// Base-class hook: the boolean-option states are not requested, while the next hook asks
        /// for the surface new-component option state.
        /// </summary>
        protected override bool NeedsBooleanOptionsStates()
        {
            return false;
        }

        protected override bool NeedsSurfaceNewCompOptionState()
        {
            return true;
        }

        /// <summary>
        /// Fails early when no body key exists in mFaceListMap, so an empty selection reaches
        /// neither the base checks nor request creation. Only the number of body keys is tested,
        /// not how many faces the groups hold.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (mFaceListMap.Count <= 0)
            {
                return false;
            }
            return base.ValidateInputsForRequest(preview);
        }

        protected override void CreateAndPopulateRequestWithToolCreationData(bool preview)
        {
            if (mRequest == null)
            {
                // Created on the first call with that call's preview flag and then reused. Its
                // component is mToolBodyActiveComponent, which AddSingleFace sets to the component
                // of the most recently added face.
                mRequest = new FISurfaceOffsetRequest(Application.ActiveDocument as FreewayDocument, mToolBodyActiveComponent, preview);
            }

            FISurfaceOffsetRequest offsetRequest = mRequest as FISurfaceOffsetRequest;
            // The reused request is reset before the groups are re-added, so each call rebuilds it
            // from the current groups and offset.
            offsetRequest.ResetAllParameters();

            // One AddFaceList call per group of every body. For example, a body with groups
            // [f1,f2] and [f7] and another body with [f3] produce three calls.
            foreach (List<List<FIWrapper.TagIdType>> currFaceListOfLists in mFaceListMap.Values)
            {
                foreach (List<FIWrapper.TagIdType> currFaceList in currFaceListOfLists)
                {
                    offsetRequest.AddFaceList(currFaceList);
                }
            }

            // The distance is signed, because the value state accepts negatives, and it is 0 after
            // any Cleanup.
            offsetRequest.SetOffset(mOffsetValue);
            // Set on each call, because the request object keeps the preview flag of the call that
            // created it.
            offsetRequest.Preview = preview;
        } 

        /// <summary>
        /// This function creates all of the command states that the feature uses.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // Add value command state.
            CommandFramework.LinearDistanceValueState dimensionValueCmdState = new Autodesk.Catalyst.Freeway.CommandFramework.LinearDistanceValueState(Application, this);
            // Negative distances are accepted. The value reaches the request unchanged through
            // mOffsetValue.
            dimensionValueCmdState.PositiveValuesOnly = false;
            // The control text and the ribbon group name use the same resource string.
            dimensionValueCmdState.ControlText = Properties.Resources.IDS_OFFSET_VALUE;
            // Set the ControlRibbonGroupName to offset value.
            dimensionValueCmdState.ControlRibbonGroupName = Properties.Resources.IDS_OFFSET_VALUE;
            // Registered under OFFSET_VALUE_CMDSTATE_ID; UpdateModifier finds this state by that
            // key.
            dimensionValueCmdState.UniqueIdentifier = OFFSET_VALUE_CMDSTATE_ID;
            AddCommandState(dimensionValueCmdState);

            // Add a toggle for quilt selections
            CommandFramework.ToggleOptionCommandState cmdStateQuiltToggle = new Autodesk.Catalyst.Freeway.CommandFramework.ToggleOptionCommandState(this.Application, this);
            // The toggle's text and ribbon group name also share one resource string.
            cmdStateQuiltToggle.ControlText = Properties.Resources.IDS_QUILT_TOGGLE_TEXT;
            //Set the ContorlRibbonGroupName to QuiltToggle.
            cmdStateQuiltToggle.ControlRibbonGroupName = Properties.Resources.IDS_QUILT_TOGGLE_TEXT;
            // The toggle starts from the field's current value; OnPostCommandStatesActivation
            // later forces it to checked.
            cmdStateQuiltToggle.Checked = this.mbQuiltORTangentSelection;
            cmdStateQuiltToggle.ControlIcon = Freeway.Properties.FreewayResource.Surface_Stitch;
            cmdStateQuiltToggle.UniqueIdentifier = TOGGLE_CMDSTATE_ID;
            AddCommandState(cmdStateQuiltToggle);

            // Create single/multi face selection state.
            CommandFramework.SelectionCommandState cmdStateSelect =
                       new CommandFramework.SelectionCommandState(this.Application, this, "FaceSelSet", true);

            // HandleSelectionEvent, AddSingleFace, RemoveSingleFace and ComputeModifierPosAndDir
            // all look this state up by SELECTION_CMDSTATE_ID.
            cmdStateSelect.UniqueIdentifier = SELECTION_CMDSTATE_ID;
            // Clicks may pick faces, silhouettes, bodies or features. HandleSelectionEvent and
            // AddFacesFromActiveSelectionSet expand bodies and features into their faces.
            cmdStateSelect.SetSelectionCmdStateFilter(
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Face |
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Silhouette |
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Body |
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Feature);

            // Window selection is limited to faces and silhouettes, a subset of the click filter
            // above.
            cmdStateSelect.SetCmdWindowSelectionFilter(
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Face |
                CommandFramework.SelectionCommandState.SelectionCmdStateFilter.Silhouette);

            // No body-type restriction here. Whole solid bodies are refused later during
            // preselection, but faces of solids stay pickable.
            cmdStateSelect.SetSelectionCmdStateBodyTypeFilter(CommandFramework.SelectionCommandState.SelectionCmdStateBodyTypeFilter.None);

            cmdStateSelect.Prompt = Properties.Resources.IDS_OFFSET_SURFACE_PROMPT;
            // The three states are added in the order value, toggle, selection, and the base
            // states are added after them.
            AddCommandState(cmdStateSelect);

            mGlyphPositionEnum = Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.GlyphPositionEnum.Middle;

            //Create base command states.
            base.CreateCommandStates();
        }

        /// <summary>
        /// This function listens to events from the commandstates
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="cmdEventArgs">The event args.</param>
        public override void CommandStateEventSink(object sender, CommandFramework.CommandStateEventArgs cmdEventArgs)
        {
            // Any event raised while this interactor edits the document selection set itself is
            // dropped here. Its own Add, Remove and Clear calls therefore do not come back as user
            // selections and change the groups.
            if (mbSelfSelecting)
            {
                return;
            }


            if (cmdEventArgs is CommandFramework.SelectionCommandStateEventArgs)
            {
                HandleSelectionEvent(cmdEventArgs as Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandStateEventArgs);
            }
            else if (cmdEventArgs is CommandFramework.DistanceCommandStateEventArgs)
            {
                Autodesk.Catalyst.Freeway.CommandFramework.DistanceCommandStateEventArgs distanceEventArgs = cmdEventArgs as Autodesk.Catalyst.Freeway.CommandFramework.DistanceCommandStateEventArgs;
                // Only settled values are kept. Dragging leaves mOffsetValue as it is, while a
                // preview change or a committed value overwrites it.
                switch (distanceEventArgs.mModificationState)
                {
                    case Autodesk.Catalyst.Freeway.CommandFramework.DistanceCommandStateEventArgs.DistanceModificationState.Dragging:
                        //do nothing
                        break;
                    case Autodesk.Catalyst.Freeway.CommandFramework.DistanceCommandStateEventArgs.DistanceModificationState.PreviewModified:
                    case Autodesk.Catalyst.Freeway.CommandFramework.DistanceCommandStateEventArgs.DistanceModificationState.StateValueChanged:
                        CommandFramework.LinearDistanceValueState linearDistanceState = sender as CommandFramework.LinearDistanceValueState;
                        // The value is taken only when the sender is the distance state, so a
                        // distance event from any other state changes nothing.
                        if (linearDistanceState != null)
                        {
                            mOffsetValue = distanceEventArgs.mValue;
                        }
                        break;
                }
            }
            else if (cmdEventArgs is CommandFramework.ToggleOptionCommandStateEventArgs)
            {
                CommandFramework.ToggleOptionCommandStateEventArgs toggleEvent = cmdEventArgs as Autodesk.Catalyst.Freeway.CommandFramework.ToggleOptionCommandStateEventArgs;
                // A context other than QuiltSelect or TangentSelect leaves the flag as it is, but
                // the reset below still runs.
                switch (toggleEvent.mContextArg)
                {
                    case CommandFramework.ToggleOptionCommandStateEventArgs.ContextArgs.QuiltSelect:
                        mbQuiltORTangentSelection = true;
                        break;
                    case CommandFramework.ToggleOptionCommandStateEventArgs.ContextArgs.TangentSelect:
                        mbQuiltORTangentSelection = false;
                        break;
                }
                CommandFramework.ToggleOptionCommandState toggleOptionCmdState = GetCommandState(TOGGLE_CMDSTATE_ID) as CommandFramework.ToggleOptionCommandState;
                // The control is synced to the flag before the reset.
                toggleOptionCmdState.Checked = mbQuiltORTangentSelection;
                // All groups and the offset are discarded and the document selection is emptied,
                // so no group built under the previous mode survives the switch.
                Cleanup();
                if (Document.SelectionSet.Count > 0)
                {
                    // The guard makes CommandStateEventSink ignore the events caused by this
                    // Clear; it is lowered right after.
                    mbSelfSelecting = true;
                    Document.SelectionSet.Clear();
                    mbSelfSelecting = false;
                }
                UpdateContextPageControls();
            }
            else
            {
                // Events of any other kind go to the base interactor unchanged.
                base.CommandStateEventSink(sender, cmdEventArgs);
            }
        }

        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();

            // Only the control is set to checked here. mbQuiltORTangentSelection is not touched,
            // so the two agree only while the field still holds true.
            CommandFramework.ToggleOptionCommandState toggleOptionCmdState = GetCommandState(TOGGLE_CMDSTATE_ID) as CommandFramework.ToggleOptionCommandState;
            if (toggleOptionCmdState != null)
            {
                toggleOptionCmdState.Checked = true;
            }
        }

        /// <summary>
        /// This method is called when a selection event occurs in the selection command states.
        /// </summary>
        /// <param name="selStateEventArgs">The event args.</param>
        private void HandleSelectionEvent(CommandFramework.SelectionCommandStateEventArgs selStateEventArgs)
        {
            // Stays true in every context except CompleteSelectionAccepted. There it is false for
            // all but the last pick of a batch, which puts off the handle update and redraw until
            // the last pick.
            bool performModification = true;
            Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selSet = selStateEventArgs.mSelectionSet;
            switch (selStateEventArgs.mSelectionStateContext)
            {
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.Preselect:
                    Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext selQueryCtx = selStateEventArgs.mSelectionEventContext as Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext;
                    Autodesk.Catalyst.Components.Framework.Selections.Selection lastSelection = selStateEventArgs.mLastSelection;
                    // Preselection only decides whether the hovered object may be picked, then
                    // returns before the handle update. Order matters: the component check can
                    // grant permission, but the solid-body and sketch-profile checks after it can
                    // still take it away.
                    Autodesk.Catalyst.Components.Core.Utility.PathedObject preselectedPathedObject = lastSelection.PathedObject;

                    //if the selection set already contains one item (FW_FACE or FW_BODY), then the preselected object
                    // should be from the same component/CI as the first selection in the list.
                    if (selSet.Count > 0)
                    {
                        // Once something is selected, permission is first withdrawn and given back
                        // only when DoPathedObjectBelongToSameCI holds for the hovered object and
                        // the first selected object. Only element 0 of the set is compared.
                        selQueryCtx.IsPermitted = false;
                        FreewaySelectionSet castSelSet = selSet as FreewaySelectionSet;
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject firstSelectedPathedObject = ((Autodesk.Catalyst.Components.Core.Utility.PathedObjectSet)castSelSet)[0];
                        if (Freeway.CommandFramework.CreationalCommandUtil.DoPathedObjectBelongToSameCI(firstSelectedPathedObject, preselectedPathedObject))
                        {
                            selQueryCtx.IsPermitted = true;
                        }
                    }

                    // Whole solid bodies are refused and surface bodies are allowed. Faces are not
                    // checked for solidity, so a face of a solid stays pickable and later switches
                    // AddSingleFace to tangent mode.
                    if (preselectedPathedObject.Object is FreewayBody)
                    {
                        FreewayBody preselBody = preselectedPathedObject.Object as FreewayBody;
                        if (preselBody.IsSolid())
                        {
                            selQueryCtx.IsPermitted = false;
                        }
                    }
                    // Sketch-profile faces are refused here. AddFaceToList refuses them again for
                    // faces that come in without preselection.
                    if (preselectedPathedObject.Object is FreewayFace)
                    {
                        FreewayFace preselFace = preselectedPathedObject.Object as FreewayFace;
                        if (CommandFramework.CreationalCommandUtil.IsEntitySketchProfile(preselFace))
                        {
                            selQueryCtx.IsPermitted = false;
                        }
                    }
                    return;
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.AddMultiples:
                    CommandFramework.ToggleOptionCommandState toggleOptionCmdState = GetCommandState(TOGGLE_CMDSTATE_ID) as CommandFramework.ToggleOptionCommandState;
                    // The control is synced to the flag, then the groups are rebuilt from the
                    // selection state's whole set.
                    toggleOptionCmdState.Checked = mbQuiltORTangentSelection;
                    //Add all the faces from the frapi selection set coming from multiple face selection.
                    AddFacesFromActiveSelectionSet();
                    break;
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.CompleteSelectionAccepted:
                    Autodesk.Catalyst.Components.Framework.Selections.Selection lastAcceptedSelection = selStateEventArgs.mLastSelection;
                    // IsLastSelection is false for each earlier pick in a batch.
                    // ProcessFaceSelection only buffers those, and the update after the switch is
                    // skipped for them.
                    performModification = lastAcceptedSelection.SelectionContext.IsLastSelection;
                    if (lastAcceptedSelection.PathedObject.Object is FreewayFace)
                    {
                        ProcessFaceSelection(selStateEventArgs, performModification);
                    }
                    else if (lastAcceptedSelection.PathedObject.Object is FreewayBody)
                    {
                        // The do-while pops at least once, because the path ends at the body, not
                        // at a component. It stops at the nearest enclosing component.
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject componentPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(lastAcceptedSelection.PathedObject);
                        //pop the body from the path
                        do
                        {
                            componentPathedObject.Pop();
                        }
                        while (!(componentPathedObject.Object is FreewayComponent));
                        FreewayBody selBody = lastAcceptedSelection.PathedObject.Object as FreewayBody;
                        List<FIWrapper.TagIdType> bodySurfaceQuilt = null;
                        foreach (FreewayFace eachFace in selBody.Faces)
                        {
                            // Each face path is the body path with the face pushed on top, the
                            // layout AddSingleFace pops back through to find the body.
                            Autodesk.Catalyst.Components.Core.Utility.PathedObject bodyPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(lastAcceptedSelection.PathedObject);
                            //add the face to this path
                            bodyPathedObject.Push(eachFace);
                            // The group is fetched once, from the body's first face, and then
                            // shared by reference for all of the body's faces. A picked body
                            // therefore lands in one group whether or not its faces are connected.
                            if (bodySurfaceQuilt == null)
                            {
                                FreewayProviderInformationForFace pvdrFace = eachFace.ProviderInformation as FreewayProviderInformationForFace;
                                bodySurfaceQuilt = GetList(pvdrFace.mFaceID, selBody.Tag);
                            }
                            // Expansion is off because every face of the body is added explicitly.
                            AddSingleFace(bodyPathedObject, componentPathedObject.Object as FreewayComponent, ref bodySurfaceQuilt, false);
                        }
                    }
                    else if (lastAcceptedSelection.PathedObject.Object is FreewayFeature)
                    {
                        FreewayFeature selInputFeature = lastAcceptedSelection.PathedObject.Object as FreewayFeature;
                        List<FIWrapper.TagIdType> inputfeatQuilt = null;
                        foreach (FIWrapper.TagIdType faceTag in selInputFeature.Faces)
                        {
                            // Feature faces arrive as tags. Each tag is resolved in the feature's
                            // component and given a path of component, component bodies, body and
                            // face, built by first popping the picked path down to its component.
                            FreewayFace eachInputFace = selInputFeature.Component.GetFaceFromId(faceTag);
                            Autodesk.Catalyst.Components.Core.Utility.PathedObject featureFacePathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(lastAcceptedSelection.PathedObject);
                            //pop until the component
                            while (!(featureFacePathedObject.Object is FreewayComponent))
                            {
                                featureFacePathedObject.Pop();
                            }
                            //Create a path till the face.
                            featureFacePathedObject.Push(selInputFeature.Component.Bodies);
                            featureFacePathedObject.Push(eachInputFace.Body);
                            featureFacePathedObject.Push(eachInputFace);
                            // As with bodies, one group is fetched from the first face and shared
                            // for all of the feature's faces. That group is filed under the first
                            // face's body key.
                            if (inputfeatQuilt == null)
                            {
                                FreewayProviderInformationForFace pvdrIfFace = eachInputFace.ProviderInformation as FreewayProviderInformationForFace;
                                inputfeatQuilt = GetList(pvdrIfFace.mFaceID, (eachInputFace.Body as FreewayBody).Tag);
                            }
                            AddSingleFace(featureFacePathedObject, selInputFeature.Component, ref inputfeatQuilt, false);
                        }
                    }
                    break;

                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.Removing:
                    // An emptied selection clears all groups. Otherwise only the object in the
                    // last selection is taken out.
                    if (selSet.Count == 0)
                    {
                        Cleanup();
                    }
                    else
                    {
                        Autodesk.Catalyst.Components.Framework.Selections.Selection lastSelRemoved = selStateEventArgs.mLastSelection;
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject faceToRemove = lastSelRemoved.PathedObject;
                        if (faceToRemove.Object is FreewayFace)
                        {
                            // RemoveSingleFace may also take the face's quilt or tangent
                            // neighbours out of the group and the document selection. Only the
                            // face's own path is then dropped from mFacePathObjects, and the
                            // handle moves to the newest remaining path.
                            RemoveSingleFace(faceToRemove);
                            if (mFacePathObjects.Contains(faceToRemove))
                            {
                                mFacePathObjects.Remove(faceToRemove);
                            }
                            ComputeModifierPosAndDir();
                        }
                        else if (faceToRemove.Object is FreewayBody)
                        {
                            FreewayBody removedBody = faceToRemove.Object as FreewayBody;
                            List<FIWrapper.TagIdType> bodySurfaceQuilt = new List<FIWrapper.TagIdType>();
                            foreach (FreewayFace eachFace in removedBody.Faces)
                            {
                                // Each face of the body is removed through the body path plus that
                                // face, the same path shape used when the body was added.
                                Autodesk.Catalyst.Components.Core.Utility.PathedObject bodyPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(faceToRemove);
                                bodyPathedObject.Push(eachFace);
                                RemoveSingleFace(bodyPathedObject);
                                mSeedFaces.Remove(faceToRemove);
                            }
                        }
                        else if (faceToRemove.Object is FreewayFeature)
                        {
                            FreewayFeature selInputFeature = faceToRemove.Object as FreewayFeature;
                            List<FIWrapper.TagIdType> inputfeatQuilt = new List<FIWrapper.TagIdType>();
                            Autodesk.Catalyst.Components.Core.Utility.PathedObject featureFacePathedObject = null;
                            foreach (FIWrapper.TagIdType faceTag in selInputFeature.Faces)
                            {
                                FreewayFace eachInputFace = selInputFeature.Component.GetFaceFromId(faceTag);
                                // The path is rebuilt the same way as when the feature was added,
                                // so RemoveSingleFace gets a path of component, bodies, body and
                                // face.
                                featureFacePathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(faceToRemove);
                                //pop until the component
                                while (!(featureFacePathedObject.Object is FreewayComponent))
                                {
                                    featureFacePathedObject.Pop();
                                }
                                //Create a path till the face.
                                featureFacePathedObject.Push(selInputFeature.Component.Bodies);
                                featureFacePathedObject.Push(eachInputFace.Body);
                                featureFacePathedObject.Push(eachInputFace);
                                RemoveSingleFace(featureFacePathedObject);
                                mSeedFaces.Remove(faceToRemove);
                            }
                        }
                        else if (faceToRemove.Object is Freeway.PlugIns.Objects.FreewayComponent)
                        {
                            //Don't remove any faces on any action with the component.
                        }
                    }
                    break;
                // Leaving the UI while keeping the preview discards the groups and the offset.
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.ExitUIKeepPreviewState:
                    Cleanup();
                    break;

                // These contexts change nothing and skip the handle update.
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.CompleteSelectionIgnored:
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SelectLocateTimedOut:
                case CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.UncertainSelectionRejected:
                    return;
                default:
                    return;
            }

            // The handle is refreshed and the document redrawn only outside self-selection and,
            // for accepted picks, only on the last pick of a batch.
            if (!mbSelfSelecting)
            {
                if (performModification )
                {
                    UpdateModifier();
                    Document.Draw();
                }
            }
        }

        private void ProcessFaceSelection(CommandFramework.SelectionCommandStateEventArgs selStateEventArgs, bool bIsLastSelection)
        {
            Autodesk.Catalyst.Components.Framework.Selections.Selection lastFaceSelection = selStateEventArgs.mLastSelection;
            if (lastFaceSelection.PathedObject.Object is FreewayFace)
            {
                // Picks in a batch are buffered in mSeedFaces until the last one arrives. The
                // buffer is then processed in order and cleared. For example, with picks A, B and
                // C where only C is last, A and B are stored, then A, B and C are handled
                // together. If A's expansion already pulled in B, B is skipped.
                if (bIsLastSelection == false)
                {
                    mSeedFaces.Add(lastFaceSelection.PathedObject);
                    return;
                }
                else
                {
                    mSeedFaces.Add(lastFaceSelection.PathedObject);
                    foreach (Autodesk.Catalyst.Components.Core.Utility.PathedObject seedFacePathedObj in mSeedFaces)
                    { 
                        CommandFramework.SelectionCommandState cmdStateSelect = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
                        // The face, body and component IDs come from the selection state's entity
                        // info for each buffered path.
                        CommandFramework.SelectedFaceInformation faceInfo = cmdStateSelect.GetSelectedEntityInfo(seedFacePathedObj) as CommandFramework.SelectedFaceInformation;
                        if (!FindFaceTagInActiveFaces(faceInfo.mFaceId))
                        {
                            // GetList picks or merges the right group, and AddSingleFace adds the
                            // face with quilt/tangent expansion.
                            List<FIWrapper.TagIdType> offsetFaceList = GetList(faceInfo.mFaceId, faceInfo.mBodyId);
                            AddSingleFace(seedFacePathedObj, faceInfo.mComponent, ref offsetFaceList, true);
                        }
                    }
                    mSeedFaces.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the group a new face should join, merging the groups it would connect. Only the
        /// body key equal to bodyID under TagIdTypeComparer is examined. A group qualifies if any
        /// face in it is connected to faceID or, in quilt/tangent mode, if it is a single face
        /// inside faceID's quilt or tangent set. The returned list does not yet hold faceID;
        /// callers add it.
        /// </summary>
        private List<FIWrapper.TagIdType> GetList(FIWrapper.TagIdType faceID, FIWrapper.TagIdType bodyID)
        {
            FIWrapper.TagIdTypeComparer tagCompare = new FIWrapper.TagIdTypeComparer();
            foreach (FIWrapper.TagIdType bodyTag in mFaceListMap.Keys)
            {
                if (tagCompare.Equals(bodyTag, bodyID))
                {
                    List<List<FIWrapper.TagIdType>> listOfConnectedFaceLists;
                    if (mFaceListMap.TryGetValue(bodyTag, out listOfConnectedFaceLists))
                    {
                        List<List<FIWrapper.TagIdType>> connectedFaceListsToMergeLater = new List<List<FIWrapper.TagIdType>>();
                        foreach (List<FIWrapper.TagIdType> currFaceList in listOfConnectedFaceLists)
                        {
                            if (IsFaceConnected(faceID, currFaceList))
                            {
                                connectedFaceListsToMergeLater.Add(currFaceList);
                            }
                            else if (currFaceList.Count == 1 && mbQuiltORTangentSelection)
                            {
                                //we have a single face left that isn't connected to the current selected face. We need to take care that if the tangent toggle is on
                                //this face is tangent to the face being tested for. Also, in such a case the current selected face has to be the swingerman.
                                FIWrapper.TagIdType existingTag = currFaceList[0];
                                // A lone face that is not directly connected can still join when
                                // it lies in the new face's quilt or tangent set.
                                List<FIWrapper.TagIdType> tangentFacesToTest = new List<FIWrapper.TagIdType>();
                                GetConnectedFaceList(faceID, ref tangentFacesToTest);
                                if (tangentFacesToTest.Contains(existingTag))
                                {
                                    connectedFaceListsToMergeLater.Add(currFaceList);
                                }
                            }
                        }
                        // No match: a new empty group is appended to the body's list and returned.
                        // One match: that group is returned as it is.
                        if (connectedFaceListsToMergeLater.Count == 0)
                        {
                            List<FIWrapper.TagIdType> newFaceList = new List<FIWrapper.TagIdType>();
                            listOfConnectedFaceLists.Add(newFaceList);
                            return newFaceList;
                        }
                        else if (connectedFaceListsToMergeLater.Count == 1)
                        {
                            return connectedFaceListsToMergeLater[0];
                        }
                        else if (connectedFaceListsToMergeLater.Count > 1)
                        {
                            // Several matches merge into a new list. For example, with groups
                            // [f1,f2], [f5] and [f9], and a new face connected to f2 and f5, both
                            // matches are removed and [f1,f2,f5] is appended, leaving [f9] and
                            // [f1,f2,f5]. The merged list is a new object, so references to the
                            // old lists no longer follow the groups.
                            List<FIWrapper.TagIdType> mergedFaceList = new List<FIWrapper.TagIdType>();
                            foreach (List<FIWrapper.TagIdType> faceListMapToMerge in connectedFaceListsToMergeLater)
                            {
                                listOfConnectedFaceLists.Remove(faceListMapToMerge);
                                mergedFaceList.AddRange(faceListMapToMerge);
                            }
                            listOfConnectedFaceLists.Add(mergedFaceList);
                            return mergedFaceList;
                        }
                    }
                }
            }
            // Reached when no key matches bodyID. The body gets a fresh entry holding one empty
            // group, and that group is returned.
            List<List<FIWrapper.TagIdType>> listOfFaceLists = new List<List<FIWrapper.TagIdType>>(1);
            List<FIWrapper.TagIdType> newFaceList1 = new List<FIWrapper.TagIdType>(1);
            listOfFaceLists.Add(newFaceList1);
            mFaceListMap.Add(bodyID, listOfFaceLists);
            return newFaceList1;
        }

        private bool IsFaceConnected(FIWrapper.TagIdType faceToCheck, List<FIWrapper.TagIdType> faceList)
        {
            bool retVal = false;
            foreach (FIWrapper.TagIdType currFaceTag in faceList)
            {
                // True as soon as faceToCheck is connected to any face in the list according to
                // IsFacesConnected. An empty list gives false.
                retVal = Freeway.Components.FIBodyUtil.FIBodyUtility.IsFacesConnected(currFaceTag, faceToCheck);
                if (retVal == true)
                {
                    break;
                }
            }
            return retVal;
        }


        /// <summary>
        /// This function adds the selected faces from the frapi selection set.
        /// </summary>
        private bool AddFacesFromActiveSelectionSet()
        {
            CommandFramework.SelectionCommandState cmdStateSelect = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
            Autodesk.Catalyst.Components.Framework.Objects.SelectionSet faceSelectionSet = cmdStateSelect.GetSelectionSet();
            // An empty selection set returns false before Cleanup, so the existing groups survive.
            // Otherwise the groups are rebuilt from the whole set and true is returned.
            if (faceSelectionSet.Count == 0)
            {
                return false;
            }

            bool retVal = true;

            // Only mFaceListMap and mOffsetValue are reset, so the offset restarts at 0 after a
            // multi-pick while mFacePathObjects keeps its older paths.
            Cleanup();
            FreewayComponent comp = null;
            // comp ends up as the component of the last entry processed and is used for all faces
            // below. bAddConnectedFaces turns false as soon as any body or feature is in the set,
            // which turns off quilt expansion for plain face picks too.
            bool bAddConnectedFaces = true;
            List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> selectedFaces = new List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
            //Get the faces from the selection set..
            foreach (Autodesk.Catalyst.Components.Core.Utility.PathedObject eachPathedObj in faceSelectionSet)
            {
                if (eachPathedObj.Object is FreewayFace)
                {
                    CommandFramework.SelectedFaceInformation faceInfo = cmdStateSelect.GetSelectedEntityInfo(eachPathedObj) as CommandFramework.SelectedFaceInformation;
                    // For a face, the component comes from the selection state's stored entity
                    // info rather than from the path.
                    comp = faceInfo.mComponent;
                    selectedFaces.Add(eachPathedObj);
                }
                else if (eachPathedObj.Object is FreewayBody)
                {
                    FreewayBody body = eachPathedObj.Object as FreewayBody;
                    foreach (FreewayFace face in body.Faces)
                    {
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject newFacePathedObj = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(eachPathedObj);
                        newFacePathedObj.Push(face);
                        selectedFaces.Add(newFacePathedObj);
                    }
                    Autodesk.Catalyst.Components.Core.Utility.PathedObject componentPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(eachPathedObj);
                    //pop the components
                    while (!(componentPathedObject.Object is FreewayComponent))
                    {
                        componentPathedObject.Pop();
                    }
                    // For a body or a feature, the component is found by popping a copy of its
                    // path down to the nearest component.
                    comp = componentPathedObject.Object as FreewayComponent;
                    bAddConnectedFaces = false;
                }
                else if (eachPathedObj.Object is FreewayFeature)
                {
                    FreewayFeature currFeature = eachPathedObj.Object as FreewayFeature;
                    Autodesk.Catalyst.Components.Core.Utility.PathedObject facePathedObject = null;
                    foreach (FIWrapper.TagIdType faceTag in currFeature.Faces)
                    {
                        FreewayFace currFace = currFeature.Component.GetFaceFromId(faceTag);
                        facePathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(eachPathedObj);
                        //pop until the component
                        while (!(facePathedObject.Object is FreewayComponent))
                        {
                            facePathedObject.Pop();
                        }
                        //Create a path till the face.
                        facePathedObject.Push(currFeature.Component.Bodies);
                        facePathedObject.Push(currFace.Body);
                        facePathedObject.Push(currFace);
                        selectedFaces.Add(facePathedObject);
                    }
                    Autodesk.Catalyst.Components.Core.Utility.PathedObject componentPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(eachPathedObj);
                    //pop the components
                    while (!(componentPathedObject.Object is FreewayComponent))
                    {
                        componentPathedObject.Pop();
                    }
                    comp = componentPathedObject.Object as FreewayComponent;
                    bAddConnectedFaces = false;
                }
            }


            int iNumOfFaces = selectedFaces.Count;
            for (int i = 0; i < iNumOfFaces; i++)
            {
                Autodesk.Catalyst.Components.Core.Utility.PathedObject facePathedObj = selectedFaces[i];
                FreewayProviderInformationForFace faceProvider = (facePathedObj.Object as FreewayFace).ProviderInformation as FreewayProviderInformationForFace;
                Autodesk.Catalyst.Components.Core.Utility.PathedObject bodyPathedObj = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(facePathedObj);
                while (!(bodyPathedObj.Object is FreewayBody))
                {
                    bodyPathedObj.Pop();
                }
                FreewayBody body = bodyPathedObj.Object as FreewayBody;
                FreewayProviderInformationForBody bodyProvider = body.ProviderInformation as FreewayProviderInformationForBody;
                // Each face's body is found by popping its path. Its group comes from GetList, and
                // the face is added only if that group does not already hold it.
                List<FIWrapper.TagIdType> connectedList = GetList(faceProvider.mFaceID, bodyProvider.mBodyID);
                if (!connectedList.Contains(faceProvider.mFaceID))
                {
                    //If the face ID is already in the connected list of IDs within the body, then it can be safely skipped.
                    AddSingleFace(facePathedObj, comp, ref connectedList, bAddConnectedFaces);
                }
            }
            return retVal;
        }

        /// <summary>
        /// This function adds the provided face to the list of faces gathered.
        /// it's responsible for adding connected faces via quilt or tangent pipeline
        /// </summary>
        /// <param name="pObj">The face to be added.</param>
        private bool AddSingleFace(Autodesk.Catalyst.Components.Core.Utility.PathedObject pObj, FreewayComponent comp, ref List<FIWrapper.TagIdType> connectedFaceList, bool bAddConnectedFaces)
        {
            // Non-face paths are refused.
            if (!(pObj.Object is FreewayFace))
            {
                return false;
            }

            CommandFramework.SelectionCommandState cmdStateSelect = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
            FreewayFace currFace = pObj.Object as FreewayFace;
            Autodesk.Catalyst.Components.Core.Utility.PathedObject currBodyPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pObj);
            while (!(currBodyPathedObject.Object is FreewayBody))
            {
                currBodyPathedObject.Pop();
            }
            FreewayBody currBody = currBodyPathedObject.Object as FreewayBody;
            // The enclosing body decides mOffsetType, and the path becomes mToolBodyOccurencePath,
            // before the face is stored. Both therefore change even when AddFaceToList then
            // refuses the face.
            if (currBody.IsSurface())
            {
                mOffsetType = OffsetType.SurfaceFace;
            }
            else
            {
                mOffsetType = OffsetType.SolidFaceOffset;
            }

            mToolBodyOccurencePath = new FreewayOccurrencePath(pObj);

            // A refused face (null, a sketch profile, or already in this group) is taken out of
            // the document selection under the guard, and false is returned.
            if (!AddFaceToList(currFace, ref connectedFaceList))
            {
                mbSelfSelecting = true;
                if (Document.SelectionSet.Contains(pObj))
                {
                    Document.SelectionSet.Remove(pObj);
                }
                mbSelfSelecting = false;
                return false;
            }


            // The path is stored once, the handle is placed from the newest path, and the active
            // component follows the latest face.
            if (!mFacePathObjects.Contains(pObj))
            {
                mFacePathObjects.Add(pObj);
            }
            ComputeModifierPosAndDir();
            mToolBodyActiveComponent = comp;
            //Perform quilt computation on the face
            if (bAddConnectedFaces)
            {
                // Expansion adds the seed's quilt or tangent faces to the same group and to the
                // document selection.
                AddQuiltFaces(pObj, ref connectedFaceList);
            }
            return true;
        }

        private void AddQuiltFaces(Autodesk.Catalyst.Components.Core.Utility.PathedObject pObj, ref List<FIWrapper.TagIdType> connectedFaceList)
        {
            // Does nothing when the toggle is off. The seed is connectedFaceList[0]: for a fresh
            // group that is pObj's face, and for a grown group its oldest face.
            if (mbQuiltORTangentSelection)
            {
                CommandFramework.SelectionCommandState cmdStateSelect = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
                FIWrapper.TagIdType faceIdToQuilt = connectedFaceList[0];

                //The current face might belong to many quilts. In Solid mode, we need to use tangent selector. In Surface mode, we need to use quilt selector.
                List<FIWrapper.TagIdType> currConnectedFaces = new List<FIWrapper.TagIdType>();
                GetConnectedFaceList(faceIdToQuilt, ref currConnectedFaces);
                // The count is read once before the loop. Faces already in any group, or already
                // in this group, are skipped.
                for (int i = 0, iNumTags = currConnectedFaces.Count; i < iNumTags; i++)
                {
                    FIWrapper.TagIdType currConnectedFaceTag = currConnectedFaces[i];
                    //Get a pathed object and a selection set for all added faces.
                    if (!(FindFaceTagInActiveFaces(currConnectedFaceTag) || connectedFaceList.Contains(currConnectedFaceTag)))
                    {
                        FreewayFace selectedFace = (Document as FreewayDocument).GetEntityFromTag(currConnectedFaceTag) as FreewayFace;
                        // The new path is pObj's path with its last element swapped for the
                        // connected face, so that face is placed under the same body path as pObj.
                        Autodesk.Catalyst.Components.Core.Utility.PathedObject connectedPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pObj);
                        connectedPathedObject.Pop();
                        connectedPathedObject.Push(selectedFace);
                        // The guard keeps the Add below from being handled as a user pick. The
                        // face is added to the selection only if it is not already there.
                        mbSelfSelecting = true;
                        if (!(Document.SelectionSet.Contains(connectedPathedObject)))
                        {
                            var selection = new Autodesk.Catalyst.Components.Framework.Selections.Selection(new Autodesk.Catalyst.Components.Framework.Selections.DefaultSelectionContext(false), connectedPathedObject);
                            Document.SelectionSet.Add(selection);
                        }
                        mbSelfSelecting = false;
                        AddFaceToList(selectedFace, ref connectedFaceList);
                    }
                }
            }
        }

        private void GetConnectedFaceList(FIWrapper.TagIdType seedFaceId, ref List<FIWrapper.TagIdType> connectedFaceList)
        {
            // Surface mode uses the face quilt. Solid mode uses the tangent-connected faces with
            // includeMe set, so the seed face is part of the result.
            if (mOffsetType == OffsetType.SurfaceFace)
            {
                Freeway.Components.FIBodyUtil.FIBodyUtility.GetFaceQuilt(seedFaceId, ref connectedFaceList);
            }
            else
            {
                Freeway.Components.FIBodyUtil.FIBodyUtility.GetTangentFaces(seedFaceId, ref connectedFaceList, true /*includeMe*/);
            }
        }

        /// <summary>
        /// This function adds the face to the active list.
        /// </summary>
        /// <param name="face">The face to be added.</param>
        private bool AddFaceToList(FreewayFace face, ref List<FIWrapper.TagIdType> connectedFaceList)
        {
            // Returns true only when the face is new to this group. Null faces, sketch profiles
            // and duplicates give false and leave the list unchanged. Duplicates are checked
            // within this group only, not across groups.
            if (face == null)
            {
                return false;
            }

            //if the face is a sketch plane, do not operate on it.
            if (Freeway.CommandFramework.CreationalCommandUtil.IsEntitySketchProfile(face))
            {
                return false;
            }

            var faceProvider = face.ProviderInformation as FreewayProviderInformationForFace;
            if (!(connectedFaceList.Contains(faceProvider.mFaceID)))
            {
                connectedFaceList.Add(faceProvider.mFaceID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function removes the given face from the face list.
        /// </summary>
        /// <param name="pObj">The selection to be removed.</param>
        private void RemoveSingleFace(Autodesk.Catalyst.Components.Core.Utility.PathedObject pObj)
        {
            CommandFramework.SelectionCommandState cmdStateSelect = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
            CommandFramework.SelectedFaceInformation faceInfo = cmdStateSelect.GetSelectedEntityInfo(pObj) as CommandFramework.SelectedFaceInformation;
            // Without stored entity info for the path, nothing happens. Otherwise the body's
            // groups are searched for the first one holding the face. Only that group changes, and
            // the method returns right after.
            if (faceInfo != null)
            {
                FIWrapper.TagIdTypeComparer tagCompare = new FIWrapper.TagIdTypeComparer();
                foreach (FIWrapper.TagIdType bodyTag in mFaceListMap.Keys)
                {
                    if (tagCompare.Equals(bodyTag, faceInfo.mBodyId))
                    {
                        List<List<FIWrapper.TagIdType>> listOfFaceLists;
                        if (mFaceListMap.TryGetValue(bodyTag, out listOfFaceLists))
                        {
                            foreach (List<FIWrapper.TagIdType> currFaceList in listOfFaceLists)
                            {
                                if (currFaceList.Contains(faceInfo.mFaceId))
                                {
                                    //The current face might belong to many quilts. In Solid mode, we need to use tangent selector. In Surface mode, we need to use quilt selector.
                                    List<FIWrapper.TagIdType> facesToRemove = new List<FIWrapper.TagIdType>();
                                    // In quilt/tangent mode, the face takes along each member of
                                    // its group that lies in its quilt or tangent set. For
                                    // example, in group [f1,f2,f3] with f2 removed and a quilt of
                                    // {f1,f2}, f1 and f2 go and f3 stays.
                                    if (mbQuiltORTangentSelection)
                                    {
                                        List<FIWrapper.TagIdType> connectedFaceList = new List<FIWrapper.TagIdType>();
                                        GetConnectedFaceList(faceInfo.mFaceId, ref connectedFaceList);
                                        foreach (FIWrapper.TagIdType currTag in currFaceList)
                                        {
                                            if (currTag == faceInfo.mFaceId || connectedFaceList.Contains(currTag))
                                            {
                                                facesToRemove.Add(currTag);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        facesToRemove.Add(faceInfo.mFaceId);
                                    }
                                    // Each removed face leaves the document selection under the
                                    // guard. Its path is made by swapping the last element of pObj
                                    // for that face.
                                    mbSelfSelecting = true;
                                    foreach (FIWrapper.TagIdType currConnectedFaceTag in facesToRemove)
                                    {
                                        FreewayFace selectedFace = (Document as FreewayDocument).GetEntityFromTag(currConnectedFaceTag) as FreewayFace;
                                        Autodesk.Catalyst.Components.Core.Utility.PathedObject connectedPathedObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pObj);
                                        connectedPathedObject.Pop();
                                        connectedPathedObject.Push(selectedFace);

                                        if (Document.SelectionSet.Contains(connectedPathedObject))
                                        {
                                            Document.SelectionSet.Remove(connectedPathedObject);
                                        }
                                        currFaceList.Remove(currConnectedFaceTag);
                                    }
                                    mbSelfSelecting = false;
                                    // An emptied group is dropped, but the body's key stays in
                                    // mFaceListMap.
                                    if (currFaceList.Count == 0)
                                    {
                                        listOfFaceLists.Remove(currFaceList);
                                    }
                                    else if (currFaceList.Count > 1)
                                    {
                                        List<FIWrapper.TagIdType> disconnectedFacesTag = new List<FIWrapper.TagIdType>();
                                        List<FIWrapper.TagIdType> newListToGatherFaces = null;
                                        // The remaining group is split wherever two neighbours in
                                        // list order are not connected. Faces before the first
                                        // break stay, and each later run becomes a new group. For
                                        // example, [a,b,c,d] with a–b and c–d connected but b–c
                                        // not gives [a,b] and [c,d]. Only adjacent pairs are
                                        // tested, so the result depends on list order.
                                        for (int i = 1; i < currFaceList.Count; i++)
                                        {
                                            Boolean retValue = Freeway.Components.FIBodyUtil.FIBodyUtility.IsFacesConnected(currFaceList[i - 1], currFaceList[i]);
                                            if (!retValue)
                                            {
                                                if (newListToGatherFaces != null)
                                                {
                                                    listOfFaceLists.Add(newListToGatherFaces);
                                                }
                                                newListToGatherFaces = new List<FIWrapper.TagIdType>();
                                            }
                                            if (newListToGatherFaces != null)
                                            {
                                                newListToGatherFaces.Add(currFaceList[i]);
                                                disconnectedFacesTag.Add(currFaceList[i]);
                                            }
                                        }
                                        if (newListToGatherFaces != null)
                                        {
                                            listOfFaceLists.Add(newListToGatherFaces);
                                        }
                                        //remove the faces gathered alone in newListToGatherFaces from this sublist
                                        foreach (FIWrapper.TagIdType faceIdToRemove in disconnectedFacesTag)
                                        {
                                            currFaceList.Remove(faceIdToRemove);
                                        }
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool FindFaceTagInActiveFaces(FIWrapper.TagIdType tag)
        {
            // Linear search over all groups of all bodies using TagIdTypeComparer; returns true on
            // the first match.
            FIWrapper.TagIdTypeComparer compare = new FIWrapper.TagIdTypeComparer();
            foreach (List<List<FIWrapper.TagIdType>> currFaceListOfLists in mFaceListMap.Values)
            {
                foreach (List<FIWrapper.TagIdType> currFaceList in currFaceListOfLists)
                {
                    foreach (FIWrapper.TagIdType currTag in currFaceList)
                    {
                        if (compare.Equals(currTag, tag))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// This function resets the list of seeded and selected faces.
        /// </summary>
        private void Cleanup()
        {
            // Only the groups and the offset are reset. mFacePathObjects, mSeedFaces, mOffsetType
            // and the handle position keep their values.
            mFaceListMap.Clear();
            mOffsetValue = 0.0;
        }

        /// <summary>
        /// This function updates the modifier interactively.
        /// </summary>
        private void UpdateModifier()
        {
            // No handle is shown without body keys in the map.
            if (mFaceListMap.Count == 0)
            {
                return;
            }

            // The stored position, direction and offset go to the distance state with dimensions
            // turned on.
            CommandFramework.Modifiers.DataForModifier modifierData = new CommandFramework.Modifiers.DataForModifier(mModifierPosition, mModifierDirection);
            modifierData.mDistance = mOffsetValue;
            modifierData.mEnableDimensions = true;

            CommandFramework.LinearDistanceValueState linearDistanceState =
                    (CommandFramework.LinearDistanceValueState)(GetCommandState(OFFSET_VALUE_CMDSTATE_ID) as CommandFramework.LinearDistanceValueState);
            linearDistanceState.SetDataForModifier(modifierData);
        }

        private void ComputeModifierPosAndDir()
        {
            // The newest path in mFacePathObjects places the handle, so removing that face moves
            // the handle to the previous path.
            if (mFacePathObjects.Count > 0)
            {
                Autodesk.Catalyst.Components.Core.Utility.PathedObject lastFacePathedObj = mFacePathObjects[mFacePathObjects.Count - 1];
                FreewayFace lastFace = lastFacePathedObj.Object as FreewayFace;
                FreewayProviderInformationForFace providerInfo = lastFace.ProviderInformation as FreewayProviderInformationForFace;
                FreewayOccurrencePath freewayOccurPath = new FreewayOccurrencePath(lastFacePathedObj);
                // The occurrence's net transformation carries face geometry into the assembly's
                // space.
                Matrix3d toolBodyTransform = freewayOccurPath.NetTransformation;

                CommandFramework.SelectionCommandState frwySelStateCmd = GetCommandState(SELECTION_CMDSTATE_ID) as CommandFramework.SelectionCommandState;
                // A pick record exists when the selection state recorded where this face was
                // clicked. Faces added through expansion or body picks may have none.
                Autodesk.Catalyst.Components.Display.Common.PickItem pickRecord = frwySelStateCmd.GetPickItem(lastFacePathedObj);

                if (pickRecord != null)
                {
                    mModifierPosition = pickRecord.PointWorld;
                    // With a pick, the world pick point is used as the position, and the face
                    // normal there is moved by the net transformation.
                    mModifierDirection = toolBodyTransform * Freeway.Components.FIBodyUtil.FIBodyUtility.GetFaceNormalVector(providerInfo.mFaceID, mModifierPosition);
                }
                else
                {
                    // Without a pick, a point on the face is moved by the net transformation, and
                    // the normal is taken at that moved position and transformed too.
                    mModifierPosition = toolBodyTransform * Freeway.Components.FIBodyUtil.FIBodyUtility.GetFacePoint(providerInfo.mFaceID);
                    mModifierDirection = toolBodyTransform * Freeway.Components.FIBodyUtil.FIBodyUtility.GetFaceNormalVector(providerInfo.mFaceID, mModifierPosition);
                }
            }
            else
            {
                // With no stored paths, the handle resets to the origin, pointing along X.
                mModifierPosition = Point3d.kOrigin;
                mModifierDirection = Vector3d.kAxisX;
            }
        }

        #region IContextPageDisplayer members
        public string PluginName
        {
            // Fixed plug-in name for the context page. ContextPageName below comes from the
            // resource table.
            get { return "SurfaceCommandsPlugIn"; }
        }

        public string ContextPageName
        {
            get { return Properties.Resources.IDS_SURFACE_OFFSET; }
        } 
        #endregion IContextPageDisplayer members

        #endregion Methods
    }
}
