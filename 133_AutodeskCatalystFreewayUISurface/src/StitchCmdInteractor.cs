/*
 * Runs an interactive stitch command for surface bodies. A selection state collects bodies, a
 * tolerance state sets the stitching tolerance and an option state picks a boolean mode;
 * CommandStateEventSink writes each of these into fields. Selected bodies are kept in four
 * index-aligned lists (tags, bodies, paths, transforms), which AddBody, RemoveBody and Cleanup
 * keep in step. ExecuteRequest passes those lists to an FIStitchSurfRequest: a preview reads back
 * the boolean flags, toggles the option state and marks free edges with adorners, and a commit
 * prepares a target body or component, runs the stitch and then deletes the source bodies. The
 * bSelfSelecting flag makes the sink ignore selection events that the command raises itself while
 * editing the selection set.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using FIRequests = Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands.PlugIn;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.PlugIn;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Stitch Command
    /// </summary>
    public class StitchCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {

        #region private command state IDs
        /// <summary>
        /// These identifiers are assigned as UniqueIdentifier in CreateCommandStates and used later
        /// to find the states again through GetCommandState, so each pair must match exactly.
        /// </summary>
        private const string SELECTION_CMDSTATE_ID = "Selection State";
        private const string TOLERANCE_CMDSTATE_ID = "Tolerance State";
        private const string BOOLEAN_OPTION_CMDSTATE_ID = "Boolean Option";
        #endregion

        #region Constructor
        public StitchCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = true;
            // Selection changes of every kind are allowed while the command runs, so the selection
            // state keeps raising the events that CommandStateEventSink turns into the body lists.
            CommandSelectionChangeMode = FreewayCmdInteractor.SelectionChangeAllowMode.ALLOW_ALL;
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Gets the selection criteria for context invocation.
        /// </summary>
        /// <returns></returns>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Returns a single criterion that accepts surfaces or model bodies and narrows the
            // body type to surface bodies.
            var SelList = new List<SelectionStateInfo>();
            SelectionCommandState.SelectionCmdStateFilter SelCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.FISURFACE | SelectionCommandState.SelectionCmdStateFilter.MODEL_BODY;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter SelCmdStateBodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.FISURFACE;
            SelList.Add(new SelectionStateInfo(SelCmdStateFilter, SelCmdStateBodyTypeFilter, true));
            return SelList;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="preview">if set to <c>true</c> [preview].</param>
        /// <param name="status">The status.</param>
        protected override void ExecuteRequest(bool preview,
                                        ref FreewayStatus status)
        {
            //Remove any left over adorners, although this should never happen
            RemoveEdgeAdorner();
            // The active component is read again on every call, so the request and any bodies it
            // creates follow whichever component is active at that moment.
            var frwDocument = this.Application.ActiveDocument as FreewayDocument;
            mActiveComponent = frwDocument.ActiveComponent as FreewayComponent;
            // The request is built once and then reused by later previews and by the commit. The
            // selection handlers clear it and set it to null, so each new selection gets a fresh
            // request, built with the preview flag of the call that first needs it.
            if (mRequest == null)
            {
                //creates the request
                mRequest = new FIRequests.FIStitchSurfRequest(frwDocument, mActiveComponent, preview);
            }
            //reset the request to prepare for regeneration
            mRequest.ResetAllParameters();

            // Commit path: prepare where the result will live before the stitch request runs.
            if (preview == false)
            {
                // If the last run reported that a single-body stitch changed nothing, the commit
                // returns here. No empty body is created, the request is not processed and the
                // source bodies are not deleted.
                if (mbSingleBodyStitchDidNothing == true)
                {
                    return;
                }
                // The net transformation of the active occurrence path is the default placement
                // for the result. It is replaced below only when a new component is created and
                // found in the scene.
                var model = this.Application.ActiveDocument as ModelDocument;
                var model3DSheet = model.ActiveModelSheet as ModelSheet3D;
                Matrix3d activeCompOccTransform =
                    (model3DSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveOccurrencePath.NetTransformation;

                // With booleans off, the result goes into a surface group, so a default group is
                // created first if the component has none.
                if (bEnableBooleanOption == false)
                {
                    FreewaySurfaceGroups frwSurfaceGrps = mActiveComponent.FreewaySurfaceGroups;
                    FreewaySurfaceGroup frwGrp = frwSurfaceGrps.GetDefaultGroup();
                    if (frwGrp == null)
                    {
                        PathedObject frwPath = new PathedObject(frwSurfaceGrps);
                        NewGroupRequest newSurfGrp = new NewGroupRequest(frwDocument, frwPath);
                        frwDocument.ProcessChangeRequest(newSurfGrp, ref status);
                    }
                }
                //If the boolean options were selected but cannot be performed because of the state of the selection
                //OR no boolean option was selected, then create a body in the same place.
                if ((bEnableBooleanOption == true && bBooleanPossible == false) ||
                     bEnableBooleanOption == false)
                {

                    // Every option except new-body-in-new-component creates an empty body in the
                    // active component. That option instead builds a whole new component to hold
                    // the result.
                    if (mBooleanOption != ToolBodyFeatureCommonCmdInteractor.BooleanOptions.NEWBODY_NEWCOMPONENT)
                    {
                        FreewaySurfaceGroup grp = null;
                        if (bEnableBooleanOption == false)
                        {
                            // The group is taken from the first selected body whose tag still
                            // resolves in the active component. Indexing mBodyList with i works
                            // only because it stays aligned with mBodyTagList. When booleans are
                            // enabled but not possible, grp stays null.
                            for (int i = 0; i < mBodyTagList.Count; i++)
                            {
                                TagIdType id = mBodyTagList[i];
                                var surfaceBody = mActiveComponent.GetBodyFromTag(id);
                                if (surfaceBody != null)
                                {
                                    grp = mBodyList[i].Group;
                                    break;
                                }
                            }
                        }
                        // bCreateNew is true only when a group was found, and it is passed to
                        // CreateSurface to tell the empty-body request how to build the surface.
                        bool bCreateNew = false;
                        //Create a new body at the same location as existing body.
                        FIEmptyBodyRequest emptyBodyCreationRequest =
                            new FIEmptyBodyRequest(frwDocument, mActiveComponent, preview);
                        if (grp != null)
                        {
                            emptyBodyCreationRequest.SetGroup(grp);
                            bCreateNew = true;
                        }
                        emptyBodyCreationRequest.SetCreateFromEmpty(true);
                        emptyBodyCreationRequest.CreateSurface(bCreateNew);
                        frwDocument.ProcessChangeRequest(emptyBodyCreationRequest, ref status);
                        // If the empty body cannot be created, the stitch request is never
                        // processed and the selected bodies are kept.
                        if (!status.IsOK())
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Returns null on failure. In that case the request gets no new component
                        // and the result transform stays at the active occurrence.
                        FreewayComponent newComponent = CreateNewBodyInNewComponent(ref status);
                        if (newComponent != null)
                        {
                            mRequest.SetNewComponentForBoolean(newComponent);
                            ComponentInstance activeFreewayCI = model3DSheet.Model.ComponentInstance;
                            FreewayOccurrencePath newCompFrwOccPath = new FreewayOccurrencePath();
                            List<FreewayOccurrencePath> freewayOccurrencePathList = new List<FreewayOccurrencePath>();
                            // Searches for the new component's occurrences under the model's top
                            // component instance. The first match's net transformation places the
                            // result so it lines up in the scene.
                            ComponentUtil.RecursivelyFindComponent(newComponent, activeFreewayCI, newCompFrwOccPath, freewayOccurrencePathList);
                            if (freewayOccurrencePathList.Count > 0)
                            {
                                activeCompOccTransform = freewayOccurrencePathList[0].NetTransformation;
                            }
                        }

                    }

                }
                // The result transform is set only on commit; previews leave it unset.
                mRequest.SetResultComponentTransform(activeCompOccTransform);
            }

            // Each body tag is paired with the transform at the same index. For example, the third
            // selected body is sent with mBodyTransforms[2].
            for (int i = 0; i < mBodyTagList.Count; i++)
            {
                mRequest.SetBody(mBodyTagList[i], mBodyTransforms[i]);
            }

            mRequest.SetFreewayComponent(mActiveComponent);

            // Because ResetAllParameters cleared everything above, the tolerance, boolean mode and
            // preview flag have to be set again on every run.
            mRequest.SetStitchingTolerance(mStitchingTolerance);
            mRequest.SetBooleanOption((int)mBooleanOption);
            mRequest.Preview = preview;

            (this.Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(mRequest, ref status);
            // These flags are read back after processing. They drive the boolean option UI below,
            // the guard at the top of the next commit, and the edge adorner choice.
            bBooleanPossible = mRequest.IsBooleanPossible();
            bEnableBooleanOption = mRequest.EnableBooleanOption();
            mbSingleBodyStitchDidNothing = mRequest.IsSingleBodyStitchDidNothing();

            if (preview == true)
            {
                //Check if the Boolean option needs to be enabled/disabled
                var booleanCmd = GetCommandState(BOOLEAN_OPTION_CMDSTATE_ID) as GlyphableOptionCommandState;
                // The option state is switched only when its active state disagrees with the
                // request. Cut and Intersect are enabled only when a boolean is possible; Join and
                // new-body-in-new-component are not touched here.
                if (booleanCmd.Active == false && bEnableBooleanOption == true)
                {
                    booleanCmd.ActivateThis();
                    booleanCmd.EnableOption(FeatureCommandsRes.IDS_BOOL_CUT, bBooleanPossible);
                    booleanCmd.EnableOption(FeatureCommandsRes.IDS_BOOL_INTERSECT, bBooleanPossible);
                }
                else if (booleanCmd.Active == true && bEnableBooleanOption == false)
                {
                    booleanCmd.DeactivateCommandState(false, true);
                }
            }
            if (preview == true)
            {
                //When the command is waiting for input, find all edges in body that
                //are free edges and annotate them.  Use different symbols/colors to indicate
                //if they will be zipped together or joined along with the result of the body.
                mUnstitchedEdgeTagList = mRequest.GetUnStitchedEdges();
                AddEdgeAdorner(status);
                Document.Draw();
            }
            // After a successful commit the source bodies are deleted, since the stitched result
            // replaces them.
            if (preview == false)
            {
                if (status.IsOK())
                {
                    // Bodies are deduplicated by SolidHandle so that each underlying solid is
                    // deleted only once. For example, if selected A and C share a handle and B has
                    // its own, stitchedBodies becomes [A, B] and two delete requests are
                    // processed.
                    List<FreewayBody> stitchedBodies = new List<FreewayBody>();
                    for (int i = 0; i < mBodyList.Count; i++)
                    {
                        FreewayProviderInformationForBody bodyProvider = mBodyList[i].ProviderInformation as FreewayProviderInformationForBody;
                        bool bFound = false;
                        for (int j = 0; j < stitchedBodies.Count; j++)
                        {
                            FreewayProviderInformationForBody bodyProvider2 = stitchedBodies[j].ProviderInformation as FreewayProviderInformationForBody;
                            if (bodyProvider2.SolidHandle == bodyProvider.SolidHandle)
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (false == bFound)
                        {
                            stitchedBodies.Add(mBodyList[i]);
                        }
                    }

                    for (int i = 0; i < stitchedBodies.Count; i++)
                    {
                        if (stitchedBodies[i] != null)
                        {
                            FreewayProviderInformationForBody bodyProvider = stitchedBodies[i].ProviderInformation as FreewayProviderInformationForBody;
                            FreewayBody frwBody = stitchedBodies[i];
                            // Each delete goes to the body's own owning component, which is not
                            // necessarily the active component.
                            FreewayComponent activeComp = frwBody.Owner as FreewayComponent;

                            FIDeleteBodyRequest deleteBodyReq = new FIDeleteBodyRequest(frwDocument, activeComp);
                            deleteBodyReq.AddBody(bodyProvider.mBodyID, frwBody);

                            // Each delete overwrites status, so after the loop status reflects the
                            // last delete processed.
                            frwDocument.ProcessChangeRequest(deleteBodyReq, ref status);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Creates a new body in new component (in case Boolean is Create New Body in New Component).
        /// </summary>
        /// <returns></returns>
        private FreewayComponent CreateNewBodyInNewComponent(ref FreewayStatus
 status)
        {
            // Precondition: at least one body path is recorded, which ValidateInputsForRequest
            // checks through the aligned tag list.
            FreewayDocument freewayDoc = this.Application.ActiveDocument as FreewayDocument;
            ModelSheet3D model3DSheet = freewayDoc.ActiveModelSheet as ModelSheet3D;
            ComponentInstance activeFreewayCI = model3DSheet.Model.ComponentInstance;
            //Need parent path
            PathedObject parentPathObj = new PathedObject(mBodyPObjList[0]);
            parentPathObj.Pop();
            parentPathObj.Pop();
            FreewayOccurrencePath parentFrwOccPath = new FreewayOccurrencePath(parentPathObj);
            NewComponentRequest newCompReq = new NewComponentRequest(freewayDoc, parentFrwOccPath);
            freewayDoc.ProcessChangeRequest(newCompReq, ref status);
            // If the component cannot be created, the method returns null and status carries the
            // failure back to ExecuteRequest.
            if (!status.IsOK())
            {
                return null;
            }
            PathedObject parentCompScenePathObj = null;
            ComponentInstance newCI = newCompReq.CreatedComponentInstance;
            // The new component is the child of the component instance that the request just
            // created.
            FreewayComponent newComponent = newCI.Child as FreewayComponent;
            //GetOccurrence of this new CI in 3D Scene.
            FreewayOccurrencePath newCompFrwOccPath = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> freewayOccurrencePathList = new List<FreewayOccurrencePath>();
            ComponentUtil.RecursivelyFindInstance(newCI, activeFreewayCI, newCompFrwOccPath, freewayOccurrencePathList);
            if (freewayOccurrencePathList.Count > 0)
            {
                parentCompScenePathObj = FreewayOccurrencePath.ConvertFreewayOccurrenceToComponentScenePath(freewayOccurrencePathList[0]);
                parentCompScenePathObj.Pop();
            }
            // An empty non-preview body is created inside the new component so the stitch has a
            // body to write into; CreateSurface gets false here.
            FIEmptyBodyRequest emptyBodyCreationRequest =
                       new FIEmptyBodyRequest(freewayDoc, newComponent, false);
            emptyBodyCreationRequest.SetCreateFromEmpty(true);
            emptyBodyCreationRequest.CreateSurface(false);

            freewayDoc.ProcessChangeRequest(emptyBodyCreationRequest, ref status);
            if (!status.IsOK())
            {
                return null;
            }
            // The component is returned only when both the component request and the empty-body
            // request succeed; otherwise the result is null.
            return newComponent;
        }

        /// <summary>
        /// Validates the inputs for new body creation request.
        /// </summary>
        /// <param name="preview">if set to <c>true</c> [preview].</param>
        /// <returns></returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            //If there is at least one body, it is enough for us to go ahead.
            if (mBodyTagList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the command state.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // Builds the three states in order: body selection, tolerance, boolean option. Each
            // gets a UniqueIdentifier matching the constants above.
            var selCmdGeometryState = new SelectionCommandState(Application, this,
                "FaceSelSet", true);
            selCmdGeometryState.UniqueIdentifier = SELECTION_CMDSTATE_ID;

            //SelectPreview + ModelBody + FIBody
            selCmdGeometryState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SELECT_PREVIEW
                                                   | SelectionCommandState.SelectionCmdStateFilter.MODEL_BODY |
                                                   SelectionCommandState.SelectionCmdStateFilter.FISURFACE);
            //WindowSelect + ModelBody + FIBody
            selCmdGeometryState.SetCmdWindowSelectionFilter(
                SelectionCommandState.SelectionCmdStateFilter.MODEL_BODY | SelectionCommandState.SelectionCmdStateFilter.FISURFACE);
            // Restricts accepted bodies to surface bodies, so solid model bodies are filtered out
            // even though MODEL_BODY is in the filters above.
            selCmdGeometryState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.FISURFACE);

            selCmdGeometryState.Prompt = Resources.IDS_STITCH_SURFACE_PROMPT;


            // Supplies separate icons for the satisfied, unsatisfied and disabled states of the
            // selection prompt.
            selCmdGeometryState.IconSatisfied = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Selected,
                                                                                   FreewayResource.Select_Face_Selected.Size);
            selCmdGeometryState.IconUnSatisfied = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Unselected,
                                                                               FreewayResource.Select_Face_Unselected.Size);
            selCmdGeometryState.IconDisabled = ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Disabled,
                                                                              FreewayResource.Select_Face_Disabled.Size);

            AddCommandState(selCmdGeometryState);

            //Tolerance
            var toleranceState = new SimpleRealValueState(Application, this, Resources.IDS_STICH_TOLERANCE, UnitType.LINEAR);
            toleranceState.UniqueIdentifier = TOLERANCE_CMDSTATE_ID;
            toleranceState.ControlText = Resources.IDS_STICH_TOLERANCE;
            toleranceState.ControlRibbonGroupName = Resources.IDS_STICH_TOLERANCE;

            toleranceState.SelectionDependent = false;
            toleranceState.PositiveValuesOnly = true;
            AddCommandState(toleranceState);

            //Boolean Options
            var booleanOption = new GlyphableOptionCommandState(Application, this, true);
            booleanOption.UniqueIdentifier = BOOLEAN_OPTION_CMDSTATE_ID;
            booleanOption.ControlText = FeatureCommandsRes.IDS_REVOLVE_BOOLOPT;
            booleanOption.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_JOIN, booleanOption.GlyphPositionEnum));
            booleanOption.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_CUT, booleanOption.GlyphPositionEnum));
            booleanOption.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_INTERSECT, booleanOption.GlyphPositionEnum));
            booleanOption.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT, booleanOption.GlyphPositionEnum));
            // The shared horizontal glyph index is post-incremented, so a glyph placed after this
            // one would take the next slot.
            booleanOption.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
            booleanOption.SetUIType(UIRepEnum.TEXTGLYPH);
            AddCommandState(booleanOption);

        }

        /// <summary>
        /// Events sink for commandstate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cmdEventArgs"></param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Events are dispatched by argument type: selection events rebuild the body lists,
            // distance events update the tolerance and option events update the boolean mode.
            SelectionCommandStateEventArgs selCmdStateArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            DistanceCommandStateEventArgs distanceCmdStateArgs = cmdEventArgs as DistanceCommandStateEventArgs;
            if (selCmdStateArgs != null)
            {
                SelectionSet ss = selCmdStateArgs.mSelectionSet;
                SelectionCommandStateEventArgs.SelectionStateContext selCmdStateCtx = selCmdStateArgs.mSelectionStateContext;
                switch (selCmdStateCtx)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.START:
                        // With an empty selection set the pick is left at its default permission,
                        // so the first item is never blocked here.
                        if (ss.Count <= 0)
                            return;
                        //Only allow items in the current CI to be selected.
                        SelectionEventQueryContext selCtx = selCmdStateArgs.mSelectionEventContext as SelectionEventQueryContext;
                        // A pick is refused unless it belongs to the same component instance as
                        // the first selected entity, or it is a surface group holding at least one
                        // body.
                        selCtx.IsPermitted = false;
                        FreewaySelectionSet selEntities = ss as FreewaySelectionSet;
                        var firstEntityPObj = (selEntities)[0];
                        var lastSelPObj = selCmdStateArgs.mLastSelection.PathedObject;
                        if (CreationalCommandUtil.DoPathedObjectBelongToSameCI(firstEntityPObj, lastSelPObj)
                            == true)
                        {
                            selCtx.IsPermitted = true;
                        }
                        if (lastSelPObj.Object is FreewaySurfaceGroup)
                        {
                            FreewaySurfaceGroup frwActiveSelSurfGrp = lastSelPObj.Object as FreewaySurfaceGroup;
                            if (frwActiveSelSurfGrp.BodyCount > 0)
                            {
                                selCtx.IsPermitted = true;
                            }
                        }

                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT_FINISH:
                        // Ignore the events fired by this command's own Remove and Add calls
                        // below.
                        if (bSelfSelecting == true)
                            return;
                        // Every finished selection rebuilds the state from scratch: the old
                        // request is discarded and all lists and adorners are cleared before the
                        // whole set is re-added.
                        if (mRequest != null)
                        {
                            mRequest.Clear();
                            mRequest = null;
                        }
                        Cleanup();
                        // The paths are copied first because the loop below removes and adds
                        // entries in ss, and changing a collection while enumerating it would
                        // break the enumeration.
                        List<PathedObject> selPObjs = new List<PathedObject>();
                        foreach (PathedObject selObj in ss)
                        {
                            selPObjs.Add(new PathedObject(selObj));
                        }
                        foreach (PathedObject selPObj in selPObjs)
                        {
                            if (selPObj.Object is Face) //Only deal with FISurface
                            {
                                //If face belongs to FreewayBody add Body to selection set
                                PathedObject bodyPObj = new PathedObject(selPObj);
                                // Popping twice walks from the face up to the body that owns it.
                                bodyPObj.Pop();
                                bodyPObj.Pop();
                                bSelfSelecting = true;
                                ss.Remove(selPObj);
                                bSelfSelecting = false;
                                // When several faces of one body are picked, only the first adds
                                // the body. For faces f1 and f2 of body B, f1 adds B, and f2 is
                                // only removed from the set.
                                if (mBodyPObjList.Contains(bodyPObj) == false)
                                {
                                    bSelfSelecting = true;
                                    ss.Add(bodyPObj);
                                    bSelfSelecting = false;
                                    AddBody(bodyPObj);

                                }

                            }
                            else if (selPObj.Object is Body)
                            {
                                AddBody(selPObj);

                            }
                            else if (selPObj.Object is FreewaySurfaceGroup)
                            {
                                AddRemoveBodySelectionForGroup(selPObj);
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT_PREVIEWFINISH:
                    case SelectionCommandStateEventArgs.SelectionStateContext.WINDOWSELECT_PREVIEWFINISH:
                        if (bSelfSelecting == true)
                            return;
                        if (mRequest != null)
                        {
                            mRequest.Clear();
                            mRequest = null;
                        }
                        Cleanup();
                        // Groups are collected and handled after the loop, because
                        // AddRemoveBodySelectionForGroup edits the document selection set.
                        List<PathedObject> selObjPObjs = new List<PathedObject>();
                        foreach (PathedObject selObj in ss)
                        {
                            if (selObj.Object is FreewayBody)
                            {
                                AddBody(selObj);
                            }
                            else if (selObj.Object is FreewaySurfaceGroup)
                            {
                                selObjPObjs.Add(selObj);
                            }
                        }
                        foreach (PathedObject selPObj in selObjPObjs)
                        {
                            AddRemoveBodySelectionForGroup(selPObj);
                        }
                        break;

                    case SelectionCommandStateEventArgs.SelectionStateContext.WINDOWSELECT_CLEAR:
                        // Clearing a window selection drops all bodies and adorners but leaves the
                        // request in place.
                        Cleanup();
                        break;
                    // These selection contexts need no handling for stitching.
                    case SelectionCommandStateEventArgs.SelectionStateContext.PAIR_PICK:
                    case SelectionCommandStateEventArgs.SelectionStateContext.PREVIEWPAIR_PICK:
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECTION_CHANGE:
                        break;
                }
            }
            else if (distanceCmdStateArgs != null)
            {
                // Only events from a real-value state update the tolerance; the next preview sends
                // the new value to the request.
                SimpleRealValueState realState = sender as SimpleRealValueState;
                if (realState != null)
                    mStitchingTolerance = realState.Value;
            }
            else if (cmdEventArgs is OptionCommandStateEventArgs)
            {
                // An option text that matches none of the four entries leaves mBooleanOption
                // unchanged.
                OptionsCommandState optState = sender as OptionsCommandState;
                if (optState.UniqueIdentifier == BOOLEAN_OPTION_CMDSTATE_ID)
                {
                    var selString = optState.SelectedOption;
                    if (selString == FeatureCommandsRes.IDS_BOOL_JOIN)
                    {
                        mBooleanOption = ToolBodyFeatureCommonCmdInteractor.BooleanOptions.JOIN;
                    }
                    else if (selString == FeatureCommandsRes.IDS_BOOL_CUT)
                    {
                        mBooleanOption = ToolBodyFeatureCommonCmdInteractor.BooleanOptions.CUT;
                    }
                    else if (selString == FeatureCommandsRes.IDS_BOOL_INTERSECT)
                    {
                        mBooleanOption = ToolBodyFeatureCommonCmdInteractor.BooleanOptions.INTERSECT;
                    }
                    else if (selString == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
                    {
                        mBooleanOption = ToolBodyFeatureCommonCmdInteractor.BooleanOptions.NEWBODY_NEWCOMPONENT;
                    }
                }
            }
        }

        /// <summary>
        /// Called when [end].
        /// </summary>
        /// <param name="reason">The reason.</param>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            //Make sure the reference adorners do no exist.
            RemoveEdgeAdorner();
            // The adorners are removed before the base class ends the command, so no edge markers
            // are left in the document.
            base.OnEnd(reason);
        }

        /// <summary>
        /// Activates the command states.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();
            // Pushes the field values into the states after the base class activates them. The
            // tolerance state starts from mStitchingTolerance instead of its own default.
            var toleranceState = GetCommandState(TOLERANCE_CMDSTATE_ID) as SimpleRealValueState;
            if (toleranceState != null)
            {
                toleranceState.Value = mStitchingTolerance;
            }
            var booleanCmd = GetCommandState(BOOLEAN_OPTION_CMDSTATE_ID) as OptionsCommandState;
            if (booleanCmd != null)
            {
                // The boolean option starts on Join and inactive; the first preview activates it
                // only if the request reports that booleans can be enabled.
                booleanCmd.SelectedOption = FeatureCommandsRes.IDS_BOOL_JOIN;
                booleanCmd.DeactivateCommandState(true);
            }
        }

        /// <summary>
        /// Adds the body.
        /// </summary>
        /// <param name="pObj">The p obj.</param>

        private void AddBody(PathedObject pObj)
        {
            // A path that is already recorded is ignored, which keeps the four lists free of
            // duplicates.
            if (mBodyPObjList.Contains(pObj))
                return;
            var bodySelCmd = GetCommandState(SELECTION_CMDSTATE_ID);
            FreewayBody frwBody = pObj.Object as FreewayBody;
            if (frwBody == null)
                return;

            // Only surface bodies with provider information are recorded. All four lists are
            // appended together so that one index refers to the same body in each.
            if ((pObj.Object as FreewayBody).BodyType == FreewayBodyType.SURFACE)
            {
                FreewayProviderInformationForBody bodyProvider = frwBody.ProviderInformation as FreewayProviderInformationForBody;
                if (bodyProvider != null)
                {
                    mBodyTagList.Add(bodyProvider.mBodyID);
                    mBodyList.Add(frwBody);
                    mBodyPObjList.Add(pObj);
                    FreewayOccurrencePath frwOccPath = new FreewayOccurrencePath(pObj);
                    // The body's occurrence transform is stored so the request can place the body
                    // correctly when it is nested in a transformed instance.
                    Matrix3d transform = frwOccPath.NetTransformation;
                    mBodyTransforms.Add(transform);

                }
            }
        }

        /// <summary>
        /// Removes the body.
        /// </summary>
        /// <param name="pObj">The p obj.</param>
        private void RemoveBody(PathedObject pObj)
        {
            if (mBodyPObjList.Contains(pObj) == false)
                return;

            FreewayBody frwBody = pObj.Object as FreewayBody;
            if (frwBody == null)
                return;
            if ((pObj.Object as FreewayBody).BodyType == FreewayBodyType.SURFACE)
            {
                FreewayProviderInformationForBody bodyProvider = frwBody.ProviderInformation as FreewayProviderInformationForBody;
                if (bodyProvider != null)
                {
                    // The index is found by body tag and then removed from all four lists, which
                    // keeps them aligned.
                    int iIndex = mBodyTagList.IndexOf(bodyProvider.mBodyID);
                    mBodyTagList.RemoveAt(iIndex);
                    mBodyList.RemoveAt(iIndex);
                    mBodyPObjList.RemoveAt(iIndex);
                    mBodyTransforms.RemoveAt(iIndex);
                }
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        private void Cleanup()
        {
            // Clears the four aligned lists together, removes the edge adorners and resets both
            // boolean flags. mRequest and mbSingleBodyStitchDidNothing are left as they are, so
            // callers that need a fresh request null it themselves.
            mBodyTagList.Clear();
            mBodyList.Clear();
            mBodyPObjList.Clear();
            mBodyTransforms.Clear();
            RemoveEdgeAdorner();
            bBooleanPossible = false;
            bEnableBooleanOption = false;
        }

        /// <summary>
        /// All also add/remove body selection set when user selects/deselects a surface group.
        /// </summary>
        /// <param name="groupPObj"></param>
        private void AddRemoveBodySelectionForGroup(PathedObject groupPObj)
        {
            // The previous value is saved so that a call made inside another self-selecting
            // section does not switch the guard off too early.
            bool bPreviousSelfSelect = bSelfSelecting;
            if (bSelfSelecting == false)
            {
                bSelfSelecting = true;
            }
            // The group itself is taken out of the selection and replaced by its bodies.
            if (Document.SelectionSet.Contains(groupPObj) == true)
            {
                Document.SelectionSet.Remove(groupPObj);
            }
            bool bAdd = false;
            List<PathedObject> bodyPObjs = new List<PathedObject>();
            FreewaySurfaceGroup activeGroup = groupPObj.Object as FreewaySurfaceGroup;
            PathedObject bodiesPObjs = new PathedObject(groupPObj);
            // Walks up to the owning component and then pushes its Bodies collection, so the body
            // paths built below have the same component, Bodies, body shape as those from normal
            // selection.
            while (!(bodiesPObjs.Object is FreewayComponent))
            {
                bodiesPObjs.Pop();
            }
            bodiesPObjs.Push((bodiesPObjs.Object as FreewayComponent).Bodies);

            // Toggle rule: if any body in the group is unselected, every missing body is added; if
            // all are already selected, all are removed. For bodies X (selected) and Y (not), Y is
            // added; with both selected, both are removed.
            foreach (FreewayBody body in activeGroup.Bodies)
            {
                PathedObject bodyPObj = new PathedObject(bodiesPObjs);
                bodyPObj.Push(body);
                bodyPObjs.Add(bodyPObj);
                if ((bAdd == false) &&
                        (Document.SelectionSet.Contains(bodyPObj) == false))
                {
                    bAdd = true;
                }
            }
            foreach (PathedObject bodyPObj in bodyPObjs)
            {
                if (bAdd == true && Document.SelectionSet.Contains(bodyPObj) == false)
                {
                    AddBody(bodyPObj);
                    Document.SelectionSet.Add(bodyPObj);
                }
                else if (bAdd == false && Document.SelectionSet.Contains(bodyPObj) == true)
                {
                    RemoveBody(bodyPObj);
                    Document.SelectionSet.Remove(bodyPObj);
                }
            }

            // The guard is cleared only if this call was the one that set it.
            if (bPreviousSelfSelect == false)
            {
                bSelfSelecting = false;
            }
        }
        #endregion

        #region private data members

        /// <summary>
        /// list of body pathed objects
        /// </summary>
        List<PathedObject> mBodyPObjList = new List<PathedObject>();

        /// <summary>
        /// FI data member - Request
        /// </summary>
        private FIRequests.FIStitchSurfRequest mRequest;

        /// <summary>
        /// List of tag Ids of the body surfaces.
        /// </summary>
        private List<TagIdType> mBodyTagList = new List<TagIdType>();

        /// <summary>
        /// List of body transfoms
        /// </summary>
        private List<Matrix3d> mBodyTransforms = new List<Matrix3d>();

        /// <summary>
        /// List of freeway bodies
        /// </summary>
        private List<FreewayBody> mBodyList = new List<FreewayBody>();

        /// <summary>
        /// Active freeway component.
        /// </summary>
        private FreewayComponent mActiveComponent = null;

        /// <summary>
        /// Tolerance value.
        /// </summary>
        private double mStitchingTolerance = 0.0254;

        /// <summary>
        /// Boolean option.
        /// </summary>
        private ToolBodyFeatureCommonCmdInteractor.BooleanOptions mBooleanOption =
            ToolBodyFeatureCommonCmdInteractor.BooleanOptions.JOIN;

        //preview edges
        private List<TagIdType> mUnstitchedEdgeTagList = new List<TagIdType>();

        /// <summary>
        /// Adorners added by AddEdgeAdorner, kept so that RemoveEdgeAdorner can take exactly these
        /// off the document.
        /// </summary>
        private List<Adorner> mReferenceAdorners = new List<Adorner>();

        #endregion

        #region IContextPageDisplayer

        /// <summary>
        /// NAmes the of the plugin.
        /// </summary>
        public string PluginName
        {
            // Fixed plugin name reported through IContextPageDisplayer.
            get { return "SurfaceCommandsPlugIn"; }
        }

        /// <summary>
        /// Displayed Page Name.
        /// </summary>
        public string ContextPageName
        {
            // The context page title comes from the command's string resources.
            get { return Resources.IDS_STITCH; }
        }
        #endregion
        #region Edge Adorners

        /// <summary>
        /// Adds edge adorner
        /// </summary>
        private void AddEdgeAdorner(FreewayStatus status)
        {
            // With no selected bodies there are no edges to mark.
            if (mBodyList.Count == 0)
                return;
            // Unstitched edge tags are resolved to Edge objects so they can be compared with each
            // body's edges; a tag that does not resolve to an Edge adds a null entry.
            List<Edge> unstitchedEdges = new List<Edge>();
            foreach (TagIdType tagId in mUnstitchedEdgeTagList)
            {
                unstitchedEdges.Add((Document as FreewayDocument).GetEntityFromTag(tagId) as Edge);
            }

            // index follows the position in mBodyList so it can pick the matching path from the
            // aligned mBodyPObjList.
            int index = 0;
            foreach (FreewayBody frwBody in mBodyList)
            {
                foreach (Edge edge in frwBody.Edges)
                {
                    FreewayProviderInformationForEdge edgeProvider = edge.ProviderInformation as FreewayProviderInformationForEdge;
                    // Only free edges are marked, since those are the candidates for stitching.
                    if (FIBodyUtility.IsEdgeFreeEdge(edgeProvider.mEdgeID) == true)
                    {
                        // A free edge that is not in the unstitched list gets a stitch marker, but
                        // only when the preview succeeded and the single-body case was not
                        // reported. Otherwise it gets an unstitch marker, so a failed preview
                        // marks every free edge as unstitched.
                        bool bShowStitch = (unstitchedEdges.Contains(edge) == false);
                        //Find the path pobj for this body.
                        PathedObject currentBodyPath = new PathedObject(mBodyPObjList[index]);
                        currentBodyPath.Push(frwBody.Edges);
                        currentBodyPath.Push(edge);
                        Adorner edgeAdorner = null;
                        if (bShowStitch == true && status.IsOK() && mbSingleBodyStitchDidNothing == false)
                        {
                            edgeAdorner = new StitchEdgeAdorner(currentBodyPath);
                        }
                        else
                        {
                            edgeAdorner = new UnStitchEdgeAdorner(currentBodyPath);
                        }

                        if (edgeAdorner != null)
                        {
                            mReferenceAdorners.Add(edgeAdorner);
                            Document.Adorners.Add(edgeAdorner);
                        }
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Removes edge adorner
        /// </summary>
        private void RemoveEdgeAdorner()
        {
            // Every recorded adorner is removed from the document and the list is emptied, so
            // calling this again is harmless.
            mReferenceAdorners.ForEach(adr =>
                                           {
                                               Document.Adorners.Remove(adr);
                                           });
            mReferenceAdorners.Clear();

        }
        #endregion

        #region Private methods


        /// <summary>
        /// bool to indicate if booleans are possible.
        /// </summary>
        bool bBooleanPossible = false;

        //flag used to indicate if the Boolean option should be enabled/disabled.
        bool bEnableBooleanOption = false;

        //To indicate if selection process is initiated by this command. Helpful in avoiding 
        //recursive firing of events.
        private bool bSelfSelecting = false;

        //To indicate if there is only one body selected and the creation criteria not satisfied.
        private bool mbSingleBodyStitchDidNothing = false;
        #endregion
    }
}
