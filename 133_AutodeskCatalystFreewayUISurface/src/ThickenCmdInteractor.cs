/*
 * Runs an interactive command that thickens surface faces into solid geometry. It registers
 * command states for the thickness value, the one-side or symmetric choice, the quilt toggle and
 * the face selection, and its event sink turns their events into instance state. Selection events
 * go through HandleSelectionEvent and then ProcessFaceSelection, AddSingleFace, AddQuiltFaces and
 * AddFaceToList, which fill mConnectedFaceListArray with groups of face tags, mSurfBodyPObjList
 * with body paths, and the thickness modifier's position and direction.
 * CreateAndPopulateRequestWithToolCreationData copies the groups, thickness and side into a
 * thicken request, and on commit with quilting on, the collected bodies get a visibility toggle.
 * mbSelfSelecting is raised around the class's own selection-set edits so that the sink ignores
 * the events they cause.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther;
using FreewayResource = Autodesk.Catalyst.Freeway.Properties.FreewayResource;
using FeatureCommandsRes = Autodesk.Catalyst.Freeway.UI.FeatureCommands.Properties.FeatureCommandsRes;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Besides the base command behaviour, implements IContextPageDisplayer through PluginName and
    /// ContextPageName near the end of the class.
    /// </summary>
    public class ThickenCmdInteractor : ToolBodyFeatureCommonCmdInteractor, IContextPageDisplayer
    {
        #region Constructors

        public ThickenCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, Autodesk.Catalyst.Components.Framework.Objects.Command cmd)
            : base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = true;
        }

        #endregion Constructors

        #region Static Methods

        /// <summary>
        /// Builds the selection criteria for invoking the command from a context menu. It returns a
        /// single entry that accepts pick or window selection of surface bodies. Being static, it
        /// needs no interactor instance.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            var list = new List<SelectionStateInfo>();

            var filter = SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterPick | SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterWindow;
            var bodytype = SelectionCommandState.SelectionCmdStateBodyTypeFilter.kSelectionFilterBodyType_Surface;

            list.Add(new SelectionStateInfo(filter, bodytype, true));
            return list;
        }

        #endregion Static Methods

        #region Protected Methods

        /// <summary>
        /// Tells the base class to create its boolean option states; the sink below handles the one
        /// whose identifier is "Boolean Option".
        /// </summary>
        protected override bool NeedsBooleanOptionsStates()
        {
            return true;
        }

        /// <summary>
        /// Tells the base class not to create the surface new-component option.
        /// </summary>
        protected override bool NeedsSurfaceNewCompOptionState()
        {
            return false;
        }

        /// <summary>
        /// Inputs are valid only with at least one face group and a thickness whose magnitude
        /// exceeds the point tolerance; negative values pass, matching PositiveValuesOnly = false.
        /// For example, -0.5 passes, but 0 (the value after Cleanup) fails. The base check runs
        /// only when both local checks pass, because of short-circuit evaluation.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            return (mConnectedFaceListArray.Count > 0
               && System.Math.Abs(mThickenss) > Tol.defaultTol.equalPoint
               && base.ValidateInputsForRequest(preview));
        }

        protected override void CreateAndPopulateRequestWithToolCreationData(bool preview)
        {
            // Create the new request.
            if (null == mRequest)
            {
                // The request is created once and reused for later previews and the commit. It is
                // bound to the active document and to the component recorded by the last
                // AddSingleFace call.
                mRequest = new FIThickenRequest(
                   Application.ActiveDocument as FreewayDocument,
                   mToolBodyActiveComponent,
                   preview);
            }

            // mRequest is typed by the base class, so it is cast back to the thicken request that
            // was created above.
            var request = mRequest as FIThickenRequest;

            // Call this first. This will reset all the parameters that may have been set on a previous commit/request
            request.ResetAllParameters();

            // Each stored group is added as its own face list. For example, two separately picked
            // quilts become two AddFaceList calls.
            foreach (var faceIdList in mConnectedFaceListArray)
            {
                request.AddFaceList(faceIdList);
            }

            // In symmetric mode the entered value is doubled and the flag is set to true, so 2
            // becomes a thickness of 4. In one-side mode the value is passed unchanged with false.
            if (mThickenSide == ThickenSideType.Symmetric)
            {
                request.SetThickness(mThickenss * 2, true);
            }
            else
            {
                request.SetThickness(mThickenss, false);
            }

            // Flag it as Preview or not.
            request.Preview = preview;
        }

        /// <summary>
        /// Runs the base commit handling first, then hides the selected input bodies, but only when
        /// quilt selection was on.
        /// </summary>
        protected override void PostProcessOnCommit(ref FreewayStatus status)
        {
            base.PostProcessOnCommit(ref status);

            // After the thicken command, all the input bodies are quilted togetherand should therefore always be hidden!
            if (mbQuiltSelection)
            {
                // Filter the list first
                var tempBodyCIPathList = new List<PathedObject>();
                // Several faces of one body can each add the same body path, so repeats are
                // dropped before the visibility request is built.
                foreach (var pObj in mSurfBodyPObjList)
                {
                    if (!tempBodyCIPathList.Contains(pObj))
                    {
                        tempBodyCIPathList.Add(pObj);
                    }
                }

                var surfaceDef = Application.ActiveDocument as FreewayDocument;
                var request = new ToggleVisibilityRequest(surfaceDef, tempBodyCIPathList);

                // status is passed by reference, so the result of the visibility change reaches
                // the caller's status.
                surfaceDef.ProcessChangeRequest(request, ref status);
            }
        }

        /// <summary>
        /// Registers this command's four states before the base class adds its own. The unique
        /// identifiers set here are the keys that GetCommandState uses everywhere else in the
        /// class.
        /// </summary>
        protected override void CreateCommandStates()
        {
            var distanceOne = new LinearDistanceValueState(Application, this);
            // Negative thickness is allowed; ValidateInputsForRequest compares only its absolute
            // value.
            distanceOne.PositiveValuesOnly = false;
            distanceOne.ControlText = Properties.Resources.IDS_THICKNESS;
            distanceOne.ControlRibbonGroupName = Properties.Resources.IDS_THICKNESS;
            distanceOne.UniqueIdentifier = THICKNESS_VALUE_CMDSTATE_ID;

            AddCommandState(distanceOne);

            var sideOption = new GlyphableOptionCommandState(Application, this, true);
            sideOption.ControlText = Properties.Resources.IDS_THICKNESS_SIDE;
            sideOption.UniqueIdentifier = THICKNESS_SIDE_OPTION_CMDSTATE_ID;
            sideOption.GlyphPositionEnum = GlyphPositionEnum.eLeftInCapsule;
            // One side is added first and marked with true; OnPostCommandStatesActivation also
            // selects it explicitly.
            sideOption.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(Properties.Resources.IDS_ONE_SIDE, sideOption.GlyphPositionEnum), true);
            sideOption.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(Properties.Resources.IDS_SYMMETRIC, sideOption.GlyphPositionEnum));
            // The post-increment moves the shared U placement index forward, so the next glyph
            // state gets the following slot.
            sideOption.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
            sideOption.SetUIType(UIRepEnum.kContextPageAndFlyout);

            AddCommandState(sideOption);

            var quiltOption = new ToggleOptionCommandState(Application, this);
            quiltOption.ControlText = Properties.Resources.IDS_QUILT_TOGGLE_TEXT;
            quiltOption.ControlRibbonGroupName = Properties.Resources.IDS_QUILT_TOGGLE_TEXT;
            // The initial check mark mirrors mbQuiltSelection, which starts as true.
            quiltOption.Checked = mbQuiltSelection;
            quiltOption.ControlIcon = FreewayResource.Surface_Stitch;
            quiltOption.UniqueIdentifier = QUILT_TOGGLE_CMDSTATE_ID;

            AddCommandState(quiltOption);

            var selectionOption = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selectionOption.UniqueIdentifier = SELECTION_CMDSTATE_ID;

            // Allow a click to select via the pick and window flag
            selectionOption.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterPick |
                                                       SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterActiveSelectionSet |
                                                       SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterAllowView);
            // Window selection only gets the view flag, while click selection also accepts picks
            // and the active selection set.
            selectionOption.SetCmdWindowSelectionFilter(SelectionCommandState.SelectionCmdStateFilter.kSelectionFilterAllowView);
            // Restricts selection to entities of surface bodies.
            selectionOption.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.kSelectionFilterBodyType_Surface);
            selectionOption.Prompt = Properties.Resources.IDS_THICKEN_SURFACE_PROMPT;
            selectionOption.IconSatisfied = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Quilt_Selected, FreewayResource.Select_Quilt_Selected.Size);
            selectionOption.IconUnSatisfied = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Quilt_Unselected, FreewayResource.Select_Quilt_Unselected.Size);
            selectionOption.IconDisabled = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Quilt_Disabled, FreewayResource.Select_Quilt_Disabled.Size);

            AddCommandState(selectionOption);

            base.CreateCommandStates();
        }

        /// <summary>
        /// Dispatches state events by their argument type; anything unrecognised goes to the base
        /// sink.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Events raised by this class's own selection-set edits are ignored. Without this
            // check, its additions and removals would feed back into the face lists.
            if (mbSelfSelecting)
            {
                return;
            }

            if (cmdEventArgs is SelectionCommandStateEventArgs)
            {
                HandleSelectionEvent(cmdEventArgs as SelectionCommandStateEventArgs);
            }
            // Handle the status notifications only. Discard the other ones.
            else if (cmdEventArgs is DistanceCommandStateEventArgs)
            {
                var distanceEventArgs = cmdEventArgs as DistanceCommandStateEventArgs;

                switch (distanceEventArgs.mModificationState)
                {
                    // Live updates while the value is being dragged are ignored; the thickness
                    // changes only when the value is modified or committed.
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistanceUpdating:
                    {
                        break;
                    }
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistanceModified:
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistanceCommitted:
                    {
                        // The value is taken only when the sender really is the distance state.
                        var distanceState = sender as LinearDistanceValueState;
                        if (null != distanceState)
                        {
                            mThickenss = distanceEventArgs.mValue;
                        }
                        break;
                    }
                }
            }
            else if (cmdEventArgs is OptionCommandStateEventArgs)
            {
                var optionEventArgs = cmdEventArgs as OptionCommandStateEventArgs;
                var optionState = sender as OptionsCommandState;
                if (optionState.UniqueIdentifier == THICKNESS_SIDE_OPTION_CMDSTATE_ID)
                {
                    var context = optionEventArgs.mContextArg;
                    // Only an actual dropdown change updates the side; other contexts return
                    // without touching any state.
                    if (OptionCommandStateEventArgs.ContextArgs.kDropdownOptionChange != context)
                    {
                        return;
                    }
                    if (optionState.SelectedOption == Resources.IDS_ONE_SIDE)
                    {
                        mThickenSide = ThickenSideType.OneSide;
                    }
                    else if (optionState.SelectedOption == Resources.IDS_SYMMETRIC)
                    {
                        mThickenSide = ThickenSideType.Symmetric;
                    }
                }
                else if (optionState.UniqueIdentifier == "Boolean Option")
                {
                    var boolOption = optionState.SelectedOption;

                    // Once the user changes the boolean choice by hand, automatic boolean on
                    // intersection is switched off.
                    if (mUserChangingBooleanOption)
                    {
                        mPerformAutomaticBooleanOnIntersection = false;
                    }

                    if (boolOption == FeatureCommandsRes.IDS_BOOL_JOIN)
                    {
                        mBooleanOption = BooleanOptions.kBoolJoin;
                    }
                    else if (boolOption == FeatureCommandsRes.IDS_BOOL_CUT)
                    {
                        mBooleanOption = BooleanOptions.kBoolCut;
                    }
                    else if (boolOption == FeatureCommandsRes.IDS_BOOL_INTERSECT)
                    {
                        mBooleanOption = BooleanOptions.kBoolIntersect;
                    }
                    else if (boolOption == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
                    {
                        // The new body / new component choice maps to kBoolNewBody.
                        mBooleanOption = BooleanOptions.kBoolNewBody;
                    }
                }

            }
            else if (cmdEventArgs is ToggleOptionCommandStateEventArgs)
            {
                var toggleOptionEventArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
                switch (toggleOptionEventArgs.mContextArg)
                {
                    case ToggleOptionCommandStateEventArgs.ContextArgs.kToggleOptionSelected:
                        mbQuiltSelection = true;
                        break;
                    case ToggleOptionCommandStateEventArgs.ContextArgs.kToggleOptionDeselected:
                        mbQuiltSelection = false;
                        break;
                }


                // Keeps the toggle's check mark in line with the flag set just above.
                var optionState = GetCommandState(QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
                optionState.Checked = mbQuiltSelection;

                // Cleanup also resets the thickness to 0.
                Cleanup();

                // The document selection is cleared under the self-selecting guard, so the events
                // it raises are ignored by this sink.
                if (Document.SelectionSet.Count > 0)
                {
                    mbSelfSelecting = true;
                    Document.SelectionSet.Clear();
                    mbSelfSelecting = false;
                }

                UpdateContextPageControls();
            }
            else
            {
                base.CommandStateEventSink(sender, cmdEventArgs);
            }
        }

        /// <summary>
        /// After the states are activated, forces quilt on, one side and the join boolean.
        /// mbQuiltSelection is not changed here; it starts as true, so the check mark and the flag
        /// agree on first activation.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();

            var optionState = GetCommandState(QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
            if (null != optionState)
            {
                optionState.Checked = true;
            }

            var sideOptionState = GetCommandState(THICKNESS_SIDE_OPTION_CMDSTATE_ID) as GlyphableOptionCommandState;
            if (null != sideOptionState)
            {
                sideOptionState.SelectedOption = Resources.IDS_ONE_SIDE;
            }

            var boolOptionState = GetCommandState("Boolean Option") as GlyphableOptionCommandState;
            if (null != boolOptionState)
            {
                boolOptionState.SelectedOption = FeatureCommandsRes.IDS_BOOL_JOIN;
            }
        }

        #endregion Protected Methods

        #region private methods

        /// <summary>
        /// Handles each stage of a selection change. isLastSelection starts as true, so only the
        /// accepted stage can hold back the modifier update at the end.
        /// </summary>
        private void HandleSelectionEvent(SelectionCommandStateEventArgs selStateEventArgs)
        {
            bool isLastSelection = true;
            SelectionSet selectionSet = selStateEventArgs.mSelectionSet;
            SelectionCommandStateEventArgs.SelectionStateContext selectionStateContext =
                selStateEventArgs.mSelectionStateContext;
            switch (selectionStateContext)
            {
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationAboutToCommit:
                    {
                        #region kSelectionModificationAboutToCommit

                        // With an empty set, IsPermitted is left as the caller set it. Otherwise
                        // the new pick is allowed only when it lies under the same occurrence as
                        // the first entry in the set.
                        if (0 < selectionSet.Count)
                        {
                            var selEvtQueryContext = (selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext);
                            selEvtQueryContext.IsPermitted = false; // Assume that we cannot accept these entities.

                            var addedSelections = selectionSet as FreewaySelectionSet;
                            var addedCIPathedObject = addedSelections[0];
                            var thisSelectionEvent = selStateEventArgs.mLastSelection;
                            var currentSelectedPathedObject = thisSelectionEvent.PathedObject;
                            if (CreationalCommandUtil.DoPathedObjectBelongToSameCI(addedCIPathedObject, currentSelectedPathedObject))
                            {
                                // Push the context in. All things are good.
                                selEvtQueryContext.IsPermitted = true;
                            }
                        }
                        // Returning here skips the modifier update and the redraw below.
                        return;

                        #endregion kSelectionModificationAboutToCommit
                    }
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationCommitted:
                    {
                        #region kSelectionModificationCommitted

                        // Reads the side and quilt choices again from their states before
                        // rebuilding, so the rebuilt groups use the current options.
                        var optionState = GetCommandState(THICKNESS_SIDE_OPTION_CMDSTATE_ID) as OptionsCommandState;
                        if (optionState.SelectedOption == Resources.IDS_ONE_SIDE)
                        {
                            mThickenSide = ThickenSideType.OneSide;
                        }
                        else if (optionState.SelectedOption == Resources.IDS_SYMMETRIC)
                        {
                            mThickenSide = ThickenSideType.Symmetric;
                        }

                        var quiltOptionState = GetCommandState(QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
                        quiltOptionState.Checked = mbQuiltSelection;

                        // Rebuilds every face group from the full selection set; the return value
                        // is not used here.
                        AddFacesFromActiveSelectionSet();

                        break;

                        #endregion kSelectionModificationCommitted
                    }
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationAccepted:
                    {
                        #region kSelectionModificationAccepted

                        // Check if the last created selection is a face. Also, check if it was a seed or TBD
                        var thisSelection = selStateEventArgs.mLastSelection;
                        // False while more items of a multi-item selection are still to come; this
                        // holds back seed processing and the modifier update.
                        isLastSelection = thisSelection.SelectionContext.IsLastSelection;

                        // New selection was accepted. Check if its a face - If so we want to add into our list of faces.
                        if (thisSelection.PathedObject.Object is FreewayFace)
                        {
                            ProcessFaceSelection(selStateEventArgs, isLastSelection);
                        }
                        // Else it's a body
                        else if (thisSelection.PathedObject.Object is FreewayBody)
                        {
                            // Check if it's a child
                            var tmpPathedObject = new PathedObject(thisSelection.PathedObject);
                            // Walks up the path to the owning component. The loop relies on a
                            // component being somewhere in the path.
                            while (!(tmpPathedObject.Object is FreewayComponent))
                            {
                                tmpPathedObject.Pop();
                            }

                            var body = thisSelection.PathedObject.Object as FreewayBody;

                            var faceIdList = new List<TagIdType>();

                            foreach (FreewayFace face in body.Faces)
                            {
                                var currPObj = new PathedObject(thisSelection.PathedObject);
                                currPObj.Push(face);
                                // Passing false skips quilt expansion: all faces of the body form
                                // one group.
                                AddSingleFace(currPObj, tmpPathedObject.Object as FreewayComponent, ref faceIdList, false);
                            }

                            // A body whose faces are all rejected, for example sketch profiles,
                            // adds neither a group nor a body path.
                            if (faceIdList.Count > 0)
                            {
                                mConnectedFaceListArray.Add(faceIdList);
                                mSurfBodyPObjList.Add(thisSelection.PathedObject);
                            }
                        }
                            // Else a feature
                        else if (thisSelection.PathedObject.Object is FreewayFeature)
                        {
                            var feature = thisSelection.PathedObject.Object as FreewayFeature;
                            var faceIdList = new List<TagIdType>();
                            PathedObject currPObj = null;
                            foreach (var feaFaceTag in feature.Faces)
                            {
                                // Each feature face gets a path of component, its bodies, the
                                // face's body and then the face, built from the component up.
                                var freewayFace = feature.Component.GetFaceFromId(feaFaceTag);
                                currPObj = new PathedObject(thisSelection.PathedObject);
                                while (!(currPObj.Object is FreewayComponent))
                                {
                                    currPObj.Pop();
                                }

                                // Push up the object tree till we get to the body's CI and then just push in the body and face entities into path.
                                currPObj.Push(feature.Component.Bodies);
                                currPObj.Push(freewayFace.Body);
                                currPObj.Push(freewayFace);

                                AddSingleFace(currPObj, feature.Component, ref faceIdList, false);
                            }

                            // Add the faces to our arrays only if feature actually contains faces somehow (protection for syntheses)
                            if (faceIdList.Count > 0)
                            {
                                mConnectedFaceListArray.Add(faceIdList);

                                // Create a bogus pathed object 
                                var bogusPath = new PathedObject(currPObj);
                                bogusPath.Pop();
                                mSurfBodyPObjList.Add(new PathedObject(bogusPath));
                            }
                        }
                        break;

                        #endregion kSelectionModificationAccepted
                    }
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationPrevious:
                    {
                        #region kSelectionModificationPrevious

                        // An empty set after removal means nothing is left, so all state is reset.
                        if (0 == selectionSet.Count)
                        {
                            Cleanup();
                            break;
                        }

                        var removeSelection = selStateEventArgs.mLastSelection;
                        var removePObj = removeSelection.PathedObject;

                        // check what was removed type wise
                        if (removePObj.Object is FreewayFace) // it was a face we removed
                        {
                            // Drops the whole group that contains the face, not just this one tag,
                            // and deselects its other faces.
                            RemoveSingleFace(removePObj);

                            if (mFacePathObjects.Contains(removePObj))
                            {
                                mFacePathObjects.Remove(removePObj);
                            }
                            // Recomputes the modifier from the faces that remain picked.
                            ComputeModifierPosAndDir();

                            // it was actual geometry
                            if (removePObj.Object is Face)
                            {
                                // Pops twice, the same as ProcessFaceSelection and
                                // AddFacesFromActiveSelectionSet do when they add a body path, so
                                // the path removed here matches the path added there.
                                var pObj = new PathedObject(removePObj);
                                pObj.Pop();
                                pObj.Pop(); // Pop off the face from the path.
                                mSurfBodyPObjList.Remove(pObj);
                            }
                        }
                        else if (removePObj.Object is FreewayBody) // Else it was actually a body we removed
                        {
                            var body = removePObj.Object as FreewayBody;
                            var faceIdList = new List<TagIdType>();

                            // Collects the tags of all of the body's faces, then removes every
                            // group that shares any of them. For example, removing a body with
                            // faces 5 and 6 drops the groups [5,6] and [6,9].
                            foreach (FreewayFace face in body.Faces)
                            {
                                var currPObj = new PathedObject(removePObj);
                                currPObj.Push(face);
                                AddFaceToList(face, ref faceIdList);
                                mSeedFaces.Remove(removePObj);
                            }
                            mConnectedFaceListArray.RemoveAll(list => list.Exists(tag => faceIdList.Contains(tag)));
                            mSurfBodyPObjList.Remove(removePObj);
                        }
                        else if (removePObj.Object is FreewayFeature) // Else it was an entire feature we removed
                        {
                            var feature = removePObj.Object as FreewayFeature;
                            var faceIdList = new List<TagIdType>();
                            PathedObject currPObj = null;
                            // Rebuilds the same component, bodies, body, face paths as the
                            // accepted stage, so the body path removed at the end matches the one
                            // added there.
                            foreach (var feaFaceTag in feature.Faces)
                            {
                                var freewayFace = feature.Component.GetFaceFromId(feaFaceTag);
                                currPObj = new PathedObject(removePObj);
                                while (!(currPObj.Object is FreewayComponent))
                                {
                                    currPObj.Pop();
                                }

                                // Push up the object tree till we get to the body's CI and then just push in the body and face entities into path.
                                currPObj.Push(feature.Component.Bodies);
                                currPObj.Push(freewayFace.Body);
                                currPObj.Push(freewayFace);
                                AddFaceToList(freewayFace as FreewayFace, ref faceIdList);
                                mSeedFaces.Remove(removePObj);
                            }
                            mConnectedFaceListArray.RemoveAll(list => list.Exists(tag => faceIdList.Contains(tag)));

                            // Create a bogus pathed object 
                            if (null != currPObj)
                            {
                                var bogusPath = new PathedObject(currPObj);
                                bogusPath.Pop();
                                mSurfBodyPObjList.Remove(bogusPath);
                            }
                        }
                        break;

                        #endregion kSelectionModificationPrevious
                    }
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationSetCleared:
                    {
                        #region kSelectionModificationSetCleared

                        // Cleanup if the selection set was cleared.
                        Cleanup();

                        break;

                        #endregion kSelectionModificationSetCleared
                    }
                // Other stages return without updating the modifier or redrawing.
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationRejected:
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationAccepting:
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionModificationPreviewed:
                default:
                    {
                        return;
                    }
            }

            // The modifier and the view are refreshed only after the last item of a selection, and
            // never during the class's own edits.
            if (!mbSelfSelecting && isLastSelection)
            {
                UpdateModifier();
                Document.Draw();
            }
        }

        /// <summary>
        /// Queues seed faces until the last item of a selection arrives, then processes the whole
        /// queue in order. For example, three faces in one window: the first two are queued, and
        /// the third triggers all three. If face 2 is already in face 1's quilt, face 2 is skipped.
        /// </summary>
        private void ProcessFaceSelection(SelectionCommandStateEventArgs selStateEventArgs, bool bIsLastSelection)
        {
            var thisSelection = selStateEventArgs.mLastSelection;
            if (thisSelection.PathedObject.Object is FreewayFace)
            {
                if (bIsLastSelection)
                {
                    // Add this seed face and then go back into mSeedFaces, and add connected faces to quilt.
                    mSeedFaces.Add(thisSelection.PathedObject);

                    foreach (var pObj in mSeedFaces)
                    {
                        var faceSelState =
                            GetCommandState(SELECTION_CMDSTATE_ID) as
                                SelectionCommandState;

                        var faceSelInfo = faceSelState.GetSelectedEntityInfo(pObj) as
                                          SelectedFaceInformation;

                        // Check if we already have this face from a synthesis selected here.
                        // (We might have this face if syntheses are selected. Do not proceed in that case.)
                        if (-1 == FindFaceTagInActiveFaces(faceSelInfo.mFaceId))
                        {
                            var faceIdList = new List<TagIdType>();
                            // true enables quilt expansion for a single picked face.
                            AddSingleFace(pObj, faceSelInfo.mComponent, ref faceIdList, true);
                            mConnectedFaceListArray.Add(faceIdList);

                            // Pops the face and one more level to get the body path that the
                            // removal stage pops to in the same way.
                            if (pObj.Object is Face)
                            {
                                var tmpPPath = new PathedObject(pObj);
                                tmpPPath.Pop();
                                tmpPPath.Pop();
                                mSurfBodyPObjList.Add(tmpPPath);
                            }
                        }
                    }
                    // The queue is emptied so that the next selection starts fresh.
                    mSeedFaces.Clear();
                }
                else
                {
                    mSeedFaces.Add(thisSelection.PathedObject);
                }
            }
        }

        /// <summary>
        /// Rebuilds all face groups from the selection state's current set. Returns false for an
        /// empty set and otherwise true. Cleanup runs first, so earlier groups and the thickness
        /// are discarded.
        /// </summary>
        private bool AddFacesFromActiveSelectionSet()
        {
            var selectionSet = (GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState).GetSelectionSet();
            if (0 == selectionSet.Count)
            {
                return false;
            }

            bool setAdded = true;

            Cleanup();

            FreewayComponent firstComp = null;
            // Stays true only when the set holds nothing but faces. It is later passed as the
            // quilt-expansion flag, so a face-only set expands quilts, while any body or feature
            // in the set turns expansion off for every face.
            bool firstglobal = true;

            // First pass - look at syntheses, see any faces are included - they take priority over their own underlying faces.

            var allFaces = new List<PathedObject>();
            foreach (PathedObject pObj in selectionSet)
            {
                if (pObj.Object is FreewayFace)
                {
                    var faceSelInfo = (GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState).GetSelectedEntityInfo(pObj) as SelectedFaceInformation;
                    // firstComp is overwritten on each entry, so the component of the last
                    // processed entry is the one passed to every AddSingleFace call.
                    firstComp = faceSelInfo.mComponent;
                    allFaces.Add(pObj);
                }
                else if (pObj.Object is FreewayBody)
                {
                    var body = pObj.Object as FreewayBody;
                    foreach (FreewayFace face in body.Faces)
                    {
                        var currPObj = new PathedObject(pObj);
                        // The face is pushed under the body path to get a path for that face
                        // occurrence.
                        currPObj.Push(face); // create actual face occurrence pathedobject
                        allFaces.Add(currPObj);
                    }
                    mSurfBodyPObjList.Add(pObj);

                    var path = new PathedObject(pObj);
                    while (!(path.Object is FreewayComponent))
                    {
                        path.Pop();
                    }
                    firstComp = path.Object as FreewayComponent;
                    firstglobal = false;
                }
                else if (pObj.Object is FreewayFeature)
                {
                    // Just use the first face of the list for guidance initially - this is for
                    // the active component to figure out as well as ensure that component-level selections are checked properly.
                    var feature = pObj.Object as FreewayFeature;

                    PathedObject path = null;
                    foreach (var feaFaceTag in feature.Faces)
                    {
                        var freewayFace = feature.Component.GetFaceFromId(feaFaceTag);
                        path = new PathedObject(pObj);
                        while (!(path.Object is FreewayComponent))
                        {
                            path.Pop();
                        }

                        // Push up the object tree till we get to the body's CI and then just push in the body and face entities into path.
                        path.Push(feature.Component.Bodies);
                        path.Push(freewayFace.Body);
                        path.Push(freewayFace);
                        allFaces.Add(path);
                    }

                    // A feature with no faces leaves path null and adds no body path.
                    if (null != path)
                    {
                        // Removing the face from the last path gives the path of the last face's
                        // body.
                        var bogusPath = new PathedObject(path);
                        bogusPath.Pop();
                        mSurfBodyPObjList.Add(bogusPath);
                    }

                    var pathComp = new PathedObject(pObj);
                    while (!(pathComp.Object is FreewayComponent))
                    {
                        pathComp.Pop();
                    }

                    firstComp = pathComp.Object as FreewayComponent;
                    firstglobal = false;
                }
            }

            // second pass - faces, no syntheses are present but overlapping faces are still possible.
            for (int j = allFaces.Count, i = 0; i < j; i++)
            {
                PathedObject face = allFaces[i];
                var faceIdList = new List<TagIdType>();
                AddSingleFace(face, firstComp, ref faceIdList, firstglobal);
                mConnectedFaceListArray.Add(faceIdList);

                // Pops the face and one more level for the body path, as in ProcessFaceSelection.
                if (face.Object is Face)
                {
                    var tmpPPath = new PathedObject(face);
                    tmpPPath.Pop();
                    tmpPPath.Pop();
                    mSurfBodyPObjList.Add(tmpPPath);
                }
            }

            return setAdded;
        }

        /// <summary>
        /// Puts one face path into connectedFaceList and records it as the latest picked face.
        /// Returns false for a non-face or a rejected face. The occurrence path and the active
        /// component are overwritten on every call, so the last accepted face wins.
        /// </summary>
        private bool AddSingleFace(PathedObject pObj, FreewayComponent comp, ref List<TagIdType> connectedFaceList, bool bAddConnectedFaces)
        {
            if (!(pObj.Object is FreewayFace))
            {
                return false;
            }

            GetCommandState(SELECTION_CMDSTATE_ID);

            mToolBodyOccurencePath = new FreewayOccurrencePath(pObj);

            var face = pObj.Object as FreewayFace;

            // Checks to see if this face belongs to a sketch
            bool hasProfile = AddFaceToList(face, ref connectedFaceList);

            // Means this is a sketch profile - reject it out right and don't highlight it
            if (!hasProfile)
            {
                mbSelfSelecting = true;
                // Removes the rejected face from the document selection under the self-selecting
                // guard, so the sink ignores the event this causes.
                if (Document.SelectionSet.Contains(pObj)) // just in case this is during query mode
                {
                    Document.SelectionSet.Remove(pObj);
                }
                mbSelfSelecting = false;
                return false;
            }

            // Each face path is kept once; ComputeModifierPosAndDir reads the last entry.
            if (!mFacePathObjects.Contains(pObj))
            {
                mFacePathObjects.Add(pObj);
            }
            ComputeModifierPosAndDir();

            mToolBodyActiveComponent = comp;

            // Quilt faces are appended to the same list, so a face and its quilt form a single
            // group.
            if (bAddConnectedFaces)
            {
                AddQuiltFaces(pObj, ref connectedFaceList);
            }

            base.SetCalDefaultUnionTargetFlag();

            return true;
        }

        /// <summary>
        /// When quilt selection is on, extends connectedFaceList with the quilt faces of each face
        /// it held on entry. Each face found is also selected in the document, as a sibling under
        /// the parent path of pObj. For example, [7] with a quilt of 7, 8 and 9 becomes [7,8,9].
        /// Tags found in an existing group are skipped, and tags already in the list are not added
        /// twice.
        /// </summary>
        private void AddQuiltFaces(PathedObject pObj, ref List<TagIdType> connectedFaceList)
        {
            if (mbQuiltSelection)
            {
                var selectionCommandState = (GetCommandState(SELECTION_CMDSTATE_ID)) as SelectionCommandState;

                // Get all the quilt faces of the newly added face and add them to the connected faces list.
                for (int i = connectedFaceList.Count, j = 0; j < i; j++)
                {
                    TagIdType newFaceTag = connectedFaceList[j];
                    var quiltFaces = new List<TagIdType>();
                    FIBodyUtility.GetFaceQuilt(newFaceTag, ref quiltFaces);

                    new TagIdTypeComparer();
                    for (int k = quiltFaces.Count, l = 0; l < k; l++)
                    {
                        TagIdType newQuiltTag = quiltFaces[l];
                        // Check if quilt was not previously added. Process if not.
                        int result = FindFaceTagInActiveFaces(newQuiltTag);
                        if (-1 == result)
                        {
                            // Set up connected to be highlighted.
                            // Need to de-select this face upon removal. We only remove it from mConnectedFaceArray. Having this
                            // added here is quite unclean.
                            var face = (Document as FreewayDocument).GetEntityFromTag(newQuiltTag) as FreewayFace;
                            // Replaces the face at the end of the path with the quilt face, so it
                            // shares the body path of the seed.
                            var newPObj = new PathedObject(pObj);
                            newPObj.Pop();
                            newPObj.Push(face);

                            mbSelfSelecting = true;

                            // Add a selection if it's not already present
                            if (!Document.SelectionSet.Contains(newPObj))
                            {
                                // The selection is added under the self-selecting guard; the sink
                                // returns early, so the face is not processed twice.
                                var selection = new Selection(new DefaultSelectionContext(false), newPObj);
                                Document.SelectionSet.Add(selection);
                            }

                            mbSelfSelecting = false;

                            // Add the newly found quilt face to the connected faces of the source parent.
                            AddFaceToList(face, ref connectedFaceList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the face's tag and returns true only when the tag is new to the list. It returns
        /// false for null, for sketch-profile faces and for duplicates.
        /// </summary>
        private bool AddFaceToList(FreewayFace face, ref List<TagIdType> connectedFaceList)
        {
            if (null == face)
            {
                return false;
            }

            // Check for Sketch Profile Faces
            if (CreationalCommandUtil.IsEntitySketchProfile(face))
            {
                return false;
            }

            TagIdType faceTagId;
            FreewayProviderInformationForFace providerInfo = face.ProviderInformation as FreewayProviderInformationForFace;
            // The tag stored in the groups comes from the face's provider information, not from
            // the face object itself.
            faceTagId = providerInfo.mFaceID;

            if (!connectedFaceList.Contains(faceTagId))
            {
                connectedFaceList.Add(faceTagId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the first group holding the removed face's tag, builds a new group array without
        /// that group (compared by reference), then deselects every face of that group. It does
        /// nothing when the selection state has no face information for the path.
        /// </summary>
        private void RemoveSingleFace(PathedObject pObj)
        {
            // First locate the array of connected faces that this deselected face belonged to :
            var state = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
            var removedFaceInfo = state.GetSelectedEntityInfo(pObj) as SelectedFaceInformation; // should always be selected unless its a sketch profile
            if (null != removedFaceInfo)
            {
                List<TagIdType> associatedFaceIdList = null;
                foreach (var faceIdList in mConnectedFaceListArray)
                {
                    if (faceIdList.Contains(removedFaceInfo.mFaceId))
                    {
                        associatedFaceIdList = faceIdList;
                        break;
                    }
                }

                if (null != associatedFaceIdList)
                {
                    // Found the face id list to which the removed face belonged. Now remove the faces belonging to this list from the 
                    // global list of active faces
                    var tempActiveFaceArray = new List<List<TagIdType>>();
                    foreach (var faceIdList in mConnectedFaceListArray)
                    {
                        if (faceIdList != associatedFaceIdList)
                        {
                            tempActiveFaceArray.Add(faceIdList);
                        }
                    }

                    // Replace 
                    mConnectedFaceListArray.Clear();
                    mConnectedFaceListArray = tempActiveFaceArray;

                    mbSelfSelecting = true;

                    // Now remove visual cues of these faces getting removed.
                    foreach (var faceTag in associatedFaceIdList)
                    {
                        var face = ((Document as FreewayDocument).GetEntityFromTag(faceTag)) as Face;
                        // Each face is deselected through the parent path of pObj with that face
                        // pushed on, matching how AddQuiltFaces added it.
                        var newPObj = new PathedObject(pObj);
                        newPObj.Pop();
                        newPObj.Push(face);
                        // deselect it just in case?
                        if (Document.SelectionSet.Contains(newPObj)) // just in case this is during query mode
                        {
                            Document.SelectionSet.Remove(newPObj);
                        }
                    }
                }

                mbSelfSelecting = false;
            }
        }

        /// <summary>
        /// Returns 1 when any group holds the tag and -1 otherwise; callers only compare with -1,
        /// and no index is returned.
        /// </summary>
        private int FindFaceTagInActiveFaces(TagIdType tag)
        {
            new TagIdTypeComparer();
            foreach (var faceIdList in mConnectedFaceListArray)
            {
                if (faceIdList.Contains(tag))
                {
                    return 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Clears the groups, the body paths and the thickness. mFacePathObjects and mSeedFaces
        /// keep their entries.
        /// </summary>
        private void Cleanup()
        {
            mConnectedFaceListArray.Clear();
            mSurfBodyPObjList.Clear();
            mThickenss = 0;
        }

        /// <summary>
        /// Sends the modifier position, direction and current thickness to the distance state; it
        /// does nothing while no groups exist.
        /// </summary>
        private void UpdateModifier()
        {
            if (0 == mConnectedFaceListArray.Count)
            {
                return;
            }

            var dataForModifier = new DataForModifier(mModifierPosition, mModifierDirection);

            dataForModifier.mDistance = mThickenss;
            dataForModifier.mEnableDimensions = true;

            (GetCommandState(THICKNESS_VALUE_CMDSTATE_ID) as LinearDistanceValueState).SetDataForModifier(dataForModifier);
        }

        /// <summary>
        /// Places the modifier at the last picked face. It uses the recorded pick point when the
        /// selection state has one, or else the face's own point moved by the occurrence's net
        /// matrix. The face normal at that point is transformed into the same space. With no picked
        /// faces it falls back to the origin and the X axis.
        /// </summary>
        private void ComputeModifierPosAndDir()
        {
            if (mFacePathObjects.Count > 0)
            {
                var lastFacePObj = mFacePathObjects[mFacePathObjects.Count - 1];
                var tFace = lastFacePObj.Object as FreewayFace;

                var providerInfo = tFace.ProviderInformation as FreewayProviderInformationForFace;

                // Get the path from the last picked obj
                var path = new FreewayOccurrencePath(lastFacePObj);

                // find the net matrix for the path (peer -> path -> path -> root)
                Matrix3d netMatrix = path.NetTransformation;

                // Find the ptClicked and normal
                var selectionState = (GetCommandState(SELECTION_CMDSTATE_ID)) as SelectionCommandState;
                PickItem pickItem = selectionState.GetPickItem(lastFacePObj);
                if (null != pickItem)
                {
                    mModifierPosition = pickItem.PointWorld;
                    mModifierDirection = netMatrix * (FIBodyUtility.GetFaceNormalVector(providerInfo.mFaceID, mModifierPosition));
                }
                else
                {
                    // Default back to the first point of the face.
                    mModifierPosition = netMatrix * FIBodyUtility.GetFacePoint(providerInfo.mFaceID);
                    mModifierDirection = netMatrix * FIBodyUtility.GetFaceNormalVector(providerInfo.mFaceID, mModifierPosition);
                }
            }
            else
            {
                mModifierPosition = Point3d.kOrigin;
                mModifierDirection = Vector3d.kAxisX;
            }
        }

        #endregion private methods

        #region IContextPageDisplay

        /// <summary>
        /// Identifies the plugin that owns this command's context page.
        /// </summary>
        public string PluginName
        {
            get
            {
                return "SurfaceCommandsPlugIn";
            }
        }

        /// <summary>
        /// Gives the localized thicken title as the context page name.
        /// </summary>
        public string ContextPageName
        {
            get
            {
                return Resources.IDS_THICKEN;
            }
        }

        #endregion IContextPageDisplay

        #region Instance Data

        /// <summary>
        /// Each inner list is one group of face tags; each group becomes one AddFaceList call on
        /// the request, and removal always drops a whole group.
        /// </summary>
        private List<List<TagIdType>> mConnectedFaceListArray = new List<List<TagIdType>>();
        /// <summary>
        /// Body paths whose bodies get the visibility toggle after commit; it can hold repeats.
        /// </summary>
        private List<PathedObject> mSurfBodyPObjList = new List<PathedObject>();
        /// <summary>
        /// Face paths queued until the last item of a multi-item selection arrives.
        /// </summary>
        private List<PathedObject> mSeedFaces = new List<PathedObject>();
        /// <summary>
        /// Picked face paths, kept without repeats; the last one sets the modifier position and
        /// direction.
        /// </summary>
        private List<PathedObject> mFacePathObjects = new List<PathedObject>();
        private ThickenSideType mThickenSide = ThickenSideType.OneSide;
        /// <summary>
        /// Raised while this class edits the document selection itself, so the sink and the
        /// selection handler skip the events this causes.
        /// </summary>
        private bool mbSelfSelecting = false;
        /// <summary>
        /// The thickness as entered, possibly negative; it is doubled for the request in symmetric
        /// mode.
        /// </summary>
        private double mThickenss = 0;
        private Vector3d mModifierDirection = Vector3d.kZeroVec;
        private Point3d mModifierPosition = Point3d.kOrigin;
        /// <summary>
        /// Quilt expansion starts on, matching the check mark forced in
        /// OnPostCommandStatesActivation.
        /// </summary>
        private bool mbQuiltSelection = true;

        #endregion Instance Data

        #region Design Time Constants

        private enum ThickenSideType
        {
            OneSide,
            Symmetric
        }

        /// <summary>
        /// Identifiers used both to register the command states and to look them up with
        /// GetCommandState.
        /// </summary>
        private const string THICKNESS_VALUE_CMDSTATE_ID = "Thickness Value";
        private const string THICKNESS_SIDE_OPTION_CMDSTATE_ID = "Thickness Side";
        private const string QUILT_TOGGLE_CMDSTATE_ID = "Toggle Quilt Option";
        private const string SELECTION_CMDSTATE_ID = "Selection State";

        #endregion Design Time Constants
    }
}
