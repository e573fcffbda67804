/*
 * Builds an associative 3D dimension between one or two picked model edges and lets the user place
 * it and commit it with a left click. Selection events fill three parallel lists (edge, edge tag,
 * occurrence path), capped at two entries. Each edge adds candidate annotation planes: its
 * adjacent face planes, its arc plane, and for two edges a plane through both.
 * DefineAndCreateDimension orders the candidates, picks the first usable one and builds a
 * create/update request pair from the edge geometry. ExecuteRequest runs the create request while
 * no dimension exists and the update request afterwards, deleting the current dimension first when
 * a flag asks for it. Space or Tab moves the dimension to the next usable plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Display.Common;
using OverlayControlsMenus = Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Selection = Autodesk.Catalyst.Components.Framework.Selections.Selection;


namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// This class handles 3D associative dimension creation.
    /// </summary>
    public class Freeway3DADimensionCommandInteractor : FreewayHUDCmdInteractor
    {
        #region fields///////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Plane the dimension is projected onto; null until SetUsableBoundedPlane picks one. Code
        /// that reorders the candidates resets it to null so the new head of the list can be
        /// chosen.
        /// </summary>
        private BoundedPlane mBoundedPlane;
        /// <summary>
        /// Set when Space/Tab moves the dimension to another plane, so the next ExecuteRequest
        /// deletes the dimension on the old plane before creating a new one; cleared once that
        /// deletion succeeds.
        /// </summary>
        protected bool bBounedPlaneChanged = false;
        /// <summary>
        /// Ordered candidate planes; the head is preferred. SetUsableBoundedPlane,
        /// HaveMorePotentialPlane and the Space/Tab cycling all walk this list in order, so its
        /// order decides which plane is tried first.
        /// </summary>
        List<BoundedPlane> mPotentialPlanes = new List<BoundedPlane>();
        /// <summary>
        /// Last plane found when InitializeData enumerates the root component's annotation planes;
        /// SortPotentialAnnotationPlanes moves candidates coplanar with it to the front.
        /// </summary>
        private FreewayAnnotationPlane mLastUsedAnnotationPlane;
        /// <summary>
        /// Annotation planes that existed before the current dimension was started. When the
        /// dimension is deleted, its plane is removed from the document only if it is not in this
        /// snapshot, so planes made for a discarded preview do not pile up.
        /// </summary>
        private List<FreewayAnnotationPlane> mExistingAnnotationPlanes = new List<FreewayAnnotationPlane>();
        /// <summary>
        /// Create request chosen by DecideDimensionType; runs while no dimension exists yet.
        /// </summary>
        private FIBaseDimensionRequest mDimensionRequest;
        /// <summary>
        /// Update request paired with the create request; reused on each preview while the
        /// dimension exists, so the dimension is moved rather than rebuilt.
        /// </summary>
        private FIBaseDimensionRequest mDimensionUpdateRequest;
        /// <summary>
        /// Dimension returned by the last executed request. Null tells ExecuteRequest to run the
        /// create request rather than the update request.
        /// </summary>
        private Freeway3DADimension mDimension;
        /// <summary>
        /// mEdges, mEdgeIds and mEdgePaths are parallel lists: index i of each describes the same
        /// picked edge. Each add or RemoveAt(0) touches all three together, and selection handling
        /// trims them back to at most two entries.
        /// </summary>
        private List<Edge> mEdges = new List<Edge>(2);
        protected List<TagIdType> mEdgeIds = new List<TagIdType>(2);
        protected List<FreewayOccurrencePath> mEdgePaths = new List<FreewayOccurrencePath>(2);
        private List<System.Drawing.Point> mPoints = new List<System.Drawing.Point>();
        /// <summary>
        /// Screen position handed to every request. Hover stores it after converting from screen to
        /// client coordinates; a click stores the mouse event location as given.
        /// </summary>
        private System.Drawing.Point mCursorPoint;
        private bool mbSelected = false;
        /// <summary>
        /// Forces the next ExecuteRequest to delete the current dimension even in preview. It is
        /// set whenever the edge set changes in a way that calls for a new dimension type, and
        /// cleared once the deletion succeeds.
        /// </summary>
        private bool mbNeedDeleteOldRequest = false;
        /// <summary>
        /// Root component captured at construction; it owns the annotation plane collection and the
        /// dimensions that this interactor adds and removes.
        /// </summary>
        FreewayComponent RootComponent = null;
        /// <summary>
        /// Set by the first selection-started event; after that, OnBegin no longer clears the
        /// collected edges and planes.
        /// </summary>
        private bool mbActivated = false;

        #endregion///////////////////////////////////////////////////////////////////////////////////////

        #region constructor/events///////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Constructor
        /// </summary>
        public Freeway3DADimensionCommandInteractor(
            Autodesk.Catalyst.Components.Framework.Objects.Application app,
            FreewayDocument doc,
            Autodesk.Catalyst.Components.Framework.Objects.Command cmd)
            : base(app, doc, cmd)
        {
            // Cyclic interactor: each left click commits through CommitCycle, and this class then
            // resets its own data so another dimension can be placed without restarting the
            // command.
            this.IsCyclic = true;
            RootComponent = doc.RootComponent;
        }

        /// <summary>
        /// Initialize data when command started
        /// </summary>
        public override void OnBegin()
        {
            // Base setup runs first. Collected data is reset only while no selection has started,
            // so edges gathered before a later OnBegin are kept.
            base.OnBegin();
            if (!mbActivated)
            {
                InitializeData();
            }
        }

        /// <summary>
        /// Reset annotation plane display and requests when command ends
        /// </summary>
        public override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Interactor.ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            // Every annotation plane, not only the one used here, loses its being-created flag and
            // has its display rebuilt, so none stays drawn in creation style after the command
            // ends.
            foreach (FreewayAnnotationPlane ap in RootComponent.AnnotationPlanes)
            {
                ap.IsCreating = false;
                ap.UpdateAnnotationPlaneDisplayNode();
            }
            // Requests are dropped but mDimension is not touched here; a committed dimension stays
            // in the model.
            mDimensionRequest = null;
            mDimensionUpdateRequest = null;
        }

        /// <summary>
        /// Handle user input context menu or marking menu event
        /// </summary>
        protected override void OnMarkingMenuEvent(object sender)
        {
            // The sender may be something other than an air menu item; the cast then gives null
            // and only the base handler runs.
            OverlayControlsMenus.AirMenuItem mi = sender as OverlayControlsMenus.AirMenuItem;

            if (mi != null)
            {
                // "UnselectAll" deletes the pending dimension and resets all collected edges and
                // planes. The cancel item deletes the dimension but keeps the edge lists. In both
                // cases the base handler still runs afterwards.
                if (mi.Id == "UnselectAll")
                {
                    RemoveFreeway3DADimension();
                    InitializeData();
                }
                else if (mi.Id == Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames.CancelItem)
                {
                    RemoveFreeway3DADimension();
                }
            }
            base.OnMarkingMenuEvent(sender);
        }

        /// <summary>
        /// Selection pill is not allowed for this command
        /// </summary>
        public override bool IsSelectionPillAllowed()
        {
            // Always false, so the selection pill is never offered while this command runs.
            return false;
        }

        /// <summary>
        /// Initialize command states for this interactor.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // selection command state for faces and edges.
            SelectionCommandState lSelectionCmdState = new SelectionCommandState(Application, this, "IntelligenceDimensionSelSet", true);
            // Faces and edges may be picked, with no body-type filter. The limit of two matches
            // the two-edge cap that the selection handling keeps in mEdges.
            lSelectionCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SELECTIONCMDSTATE_OBJFILTER_FACE
                | SelectionCommandState.SelectionCmdStateFilter.SELECTIONCMDSTATE_OBJFILTER_EDGE);
            lSelectionCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SELECTIONCMDSTATE_BODYTYPEFILTER_NONE);
            lSelectionCmdState.MaximumSelectionAllowed = 2;
            AddCommandState(lSelectionCmdState);

            // inference command state.
            InferenceCommandState lInferenceCmdState = new InferenceCommandState(Application, this);
            // The inference state delivers the hover and click events that CommandStateEventSink
            // uses to place and commit the dimension.
            AddCommandState(lInferenceCmdState);
        }

        /// <summary>
        /// Get SelectionCommandState of this interactor.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            // Returns the first selection state in mCommandStates. The exception thrown when none
            // is found is the type that CommandStateEventSink catches and ignores.
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is SelectionCommandState)
                    return (cmdState as SelectionCommandState);
            }
            throw new Freeway3DADimensionCommandException("No 'selection command state' was found!!!");
        }

        /// <summary>
        /// Let the selection pass through the command state
        /// </summary>
        private void ChangeSelectionFilter(bool bAddBothFilters)
        {
            // True restores the face-and-edge filter. False narrows the filter to faces only, but
            // first records each selected object with its pick item and re-adds them afterwards,
            // so the current selection is carried across the filter change.
            if (bAddBothFilters)
            {
                GetSelectionCommandState().SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SELECTIONCMDSTATE_OBJFILTER_FACE
                    | SelectionCommandState.SelectionCmdStateFilter.SELECTIONCMDSTATE_OBJFILTER_EDGE);
            }
            else
            {
                Dictionary<PathedObject, PickItem> pickItems = new Dictionary<PathedObject, PickItem>();
                FreewaySelectionSet selectionSet = GetSelectionCommandState().GetSelectionSet() as FreewaySelectionSet;
                // Each selected object is wrapped in a new PathedObject to look up the pick item
                // that was stored with it.
                foreach (object obj in selectionSet)
                {
                    PathedObject po = new PathedObject(obj);
                    PickItem pi = selectionSet.GetPickItem(po);
                    if (pi == null)
                    {
                        // Objects that have no stored pick item get one generated on the entity,
                        // so each entry in the map has a pick item.
                        pi = FreewaySelectionSet.GenerateRandomPickItemOnEntity(po);
                    }
                    // Dictionary.Add throws on a duplicate key, so each selected object has to map
                    // to a distinct PathedObject.
                    pickItems.Add(po, pi);
                }

                // The filter changes only after the pick items are copied out; the loop below then
                // puts the same objects back into the selection set.
                GetSelectionCommandState().SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.SELECTIONCMDSTATE_OBJFILTER_FACE);
                
                if (selectionSet != null)
                {
                    foreach (PathedObject pi in pickItems.Keys)
                    {
                        selectionSet.Add(pi, pickItems[pi]);
                    }
                }
            }
        }

        /// <summary>
        /// Execute the request to create dimension for sub-frame rendering
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // Called for preview frames and for the final commit. The preview flag decides whether
            // the existing dimension is kept and updated or deleted and created again.
            FreewayDocument doc = Document as FreewayDocument;

            // the first time execute request to create dimension
            if (mDimension == null)
            {
                // On the first run the selection filter narrows to faces, so further picks while
                // placing the dimension do not add edges.
                ChangeSelectionFilter(false);
            }

            // delete unacceptable dimensions
            if (mbNeedDeleteOldRequest || bBounedPlaneChanged || !preview)
            {
                // Runs when the delete flag is set, when the plane changed, or on a non-preview
                // run, so a commit always builds a new dimension through the create request. The
                // model links are undone only if RemoveDimension succeeds; otherwise the flags
                // stay set, mDimension stays and the update branch below runs instead.
                if (mDimension != null && FIDwgUtil.RemoveDimension(mDimension.DimensionHandle))
                {
                    FreewayAnnotationPlane originalAP = mDimension.AnnotationPlane;
                    mDimension.AnnotationPlane.RemoveFreeway3DADimension(mDimension);
                    RootComponent.RemoveDimension(mDimension);
                    mDimension = null;
                    mbNeedDeleteOldRequest = false;
                    bBounedPlaneChanged = false;

                    FreewayAnnotationPlanes planes = RootComponent.AnnotationPlanes;
                    // reset the dimension of mDimensionRequest to null!!!
                    mDimensionRequest.Set3DADimension(null);
                    // The create request's dimension has just been reset so its next
                    // Get3DADimension returns the new one. The plane used by the deleted dimension
                    // is removed only if it was made during this command.
                    if (!mExistingAnnotationPlanes.Contains(originalAP))
                    {
                        planes.Remove(originalAP);
                    }
                }
            }

            // create new request
            if (mDimensionRequest != null && mDimension == null)
            {
                // Create branch, taken while no dimension exists: sets the preview flag and
                // cursor, runs the request through the document, reads back the dimension and
                // marks it as being created only in preview.
                mDimensionRequest.SetPreviewFlag(preview);
                mDimensionRequest.SetCursorPoint(mCursorPoint);
                doc.ProcessChangeRequest(mDimensionRequest, ref status);
                mDimension = mDimensionRequest.Get3DADimension();
                if (mDimension != null)
                    mDimension.IsBeingCreated = preview;
            }
            else if (mDimensionUpdateRequest != null && mDimension != null)       // update the request
            {
                // Update branch: hands the live dimension to the update request so the same object
                // is moved to the new cursor position instead of being rebuilt.
                mDimensionUpdateRequest.Set3DADimension(mDimension);
                mDimensionUpdateRequest.SetPreviewFlag(preview);
                mDimensionUpdateRequest.SetCursorPoint(mCursorPoint);
                doc.ProcessChangeRequest(mDimensionUpdateRequest, ref status);
                mDimension = mDimensionUpdateRequest.Get3DADimension();
                if (mDimension != null)
                    mDimension.IsBeingCreated = preview;
            }
            // do not let selection filters block the cursor!!
            if (!preview)
            {
                // After the final run, edges become pickable again for the next dimension.
                ChangeSelectionFilter(true);
            }

            doc.Draw();
        }

        /// <summary>
        /// Process selection event
        /// </summary>
        private void ProcessSelectionEvent(SelectionCommandStateEventArgs selStateEventArgs)
        {
            // Runs for every selection-state event and ends with a redraw, including for the
            // contexts that do nothing.
            Document doc  = this.Document;
            SelectionSet selections = selStateEventArgs.mSelectionSet;
            switch (selStateEventArgs.mSelectionStateContext)
            {
                // Preselection always asks for a preview. Edges on free-form bodies are refused by
                // setting IsPermitted to false on the query context, so they never enter the
                // selection.
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_PRESELECTED:
                    {
                        Selection lastSelection = selStateEventArgs.mLastSelection;
                        selStateEventArgs.eventTriggersPreview = true;
                        Edge edge = lastSelection.PathedObject.Object as Edge;
                        if (edge != null)
                        {
                            FreewayBody body = (edge.Payload.Body as FreewayBody);
                            if (body != null && body.BodyType  == FreewayBodyType.FreeForm)
                            {
                                SelectionEventQueryContext context = selStateEventArgs.mSelectionEventContext 
                                    as SelectionEventQueryContext;
                                context.IsPermitted = false;
                            }
                        }
                    }
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_STARTED:
                    // Start of a selection: state is reset and mbActivated is set. Edges are read
                    // from the set only when the preselection holds one or two pick items;
                    // free-form edges and non-edge objects are skipped.
                    InitializeData();
                    mbActivated = true;
                    if (ValidPreSelectionForDimension(selections))
                    {
                        for (int i = 0; i < selections.Count; i++)
                        {
                            Edge edge = selections[i].Object as Edge;
                            if (edge != null)
                            {
                                FreewayBody body = (edge.Payload.Body as FreewayBody);
                                if (body != null && body.BodyType != FreewayBodyType.FreeForm)
                                {
                                    FreewayOccurrencePath pathToEdge = new FreewayOccurrencePath(selections[i]);
                                    FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
                                    mEdges.Add(edge);
                                    mEdgeIds.Add(edgeData.mEdgeID);
                                    mEdgePaths.Add(pathToEdge);
                                    ProcessPotentialAnnotationPlanes(pathToEdge, edge);
                                }
                            }
                        }

                        // Two collinear edges or two concyclic arcs produce no two-edge dimension
                        // here, so the older edge is dropped and the old dimension is marked for
                        // deletion.
                        if (mEdges.Count == 2)
                        {
                            if (FIRealDwg.IsTwoEdgesCoLinear(mEdgeIds[0], mEdgePaths[0], mEdgeIds[1], mEdgePaths[1])
                        || FIRealDwg.IsTwoArcsConcyclic(mEdgeIds[0], mEdgePaths[0], mEdgeIds[1], mEdgePaths[1]))
                            {
                                RemoveFirstSelection();
                                mbNeedDeleteOldRequest = true;
                            }
                        }
                        // Orders the planes and picks the dimension type for the edges that
                        // remain.
                        DefineAndCreateDimension();
                    }
                    // Prompt reflects whether anything is selected and whether Tab can switch
                    // planes.
                    ResetPrompt(selections.Count > 0);
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_CHANGED:
                    // A change examines only the newest entry in the selection set.
                    SelectionCommandState lSelectionState = GetSelectionCommandState();
                    if (selections.Count > 0)
                    {
                        Edge edge = selections[selections.Count - 1].Object as Edge;
                        // Non-edge picks end the handling: a dimension object that got picked is
                        // taken out of the selection, and any non-edge leaves the switch without
                        // updating the dimension or the prompt.
                        if (edge == null)
                        {
                            object obj = selections[selections.Count - 1].Object;
                            if (obj is Freeway3DADimension)
                            {
                                selections.Remove(selections[selections.Count - 1]);
                            }
                            break;
                        }
                        else
                        {
                            FreewayBody body = (edge.Payload.Body as FreewayBody);
                            // Free-form edges are taken out of the selection again and otherwise
                            // ignored.
                            if (body != null && body.BodyType  == FreewayBodyType.FreeForm)
                            {
                                selections.Remove(selections[selections.Count - 1]);
                                break;
                            }
                        }

                        // The previously used plane loses its creating display before new planes
                        // are computed.
                        UpdateLastUsedAPDisplay();
                        // With one entry the path comes from index 0, otherwise from index 1; with
                        // the two-pick limit, index 1 is the newest entry.
                        FreewayOccurrencePath pathToEdge = new FreewayOccurrencePath(selections.Count == 1 ? selections[0] : selections[1]);
                        ProcessPotentialAnnotationPlanes(pathToEdge, edge);
                        // An edge already stored with an equal path and an equal net transform is
                        // a repeated pick, so it is not added twice. The same edge reached through
                        // another occurrence counts as new.
                        bool bRepeatedEdge = false;
                        for (int i = 0; i < mEdges.Count; i++)
                        {
                            if (mEdges[i] == edge
                                && (TypedPathedObject<Object, Object>)mEdgePaths[i] == pathToEdge)
                            {
                                if (pathToEdge.NetTransformation.isEqual(mEdgePaths[i].NetTransformation))
                                {
                                    bRepeatedEdge = true;
                                    break;
                                }
                            }
                        }
                        if (!bRepeatedEdge)
                        {
                            mEdges.Add(edge);
                            FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
                            mEdgeIds.Add(edgeData.mEdgeID);
                            mEdgePaths.Add(pathToEdge);
                        }
                        // Only the last two picks are kept. Example: after edges A and B, picking
                        // C removes A from all three lists, leaving B and C.
                        if (mEdges.Count > 2)
                        {
                            mEdges.RemoveAt(0);
                            mEdgePaths.RemoveAt(0);
                            mEdgeIds.RemoveAt(0);
                        }
                        if (mEdges.Count == 2)
                        {
                            // Same collinear/concyclic rule as at selection start: keep only the
                            // newer edge and delete the old dimension.
                            if (FIRealDwg.IsTwoEdgesCoLinear(mEdgeIds[0], mEdgePaths[0], mEdgeIds[1], mEdgePaths[1])
                        || FIRealDwg.IsTwoArcsConcyclic(mEdgeIds[0], mEdgePaths[0], mEdgeIds[1], mEdgePaths[1]))
                            {
                                RemoveFirstSelection();
                                mbNeedDeleteOldRequest = true;
                            }
                        }
                        DefineAndCreateDimension();
                    }
                    ResetPrompt(selections.Count > 0);
                    break;
                // The selection changed outside this command, so everything is rebuilt from the
                // current set. Candidate planes are reseeded with the pre-existing annotation
                // planes before each edge adds its own, and the old dimension is marked for
                // deletion.
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_EXTERNALCHANGE:
                    SelectionCommandState selectionCmdState = GetSelectionCommandState();
                    mbNeedDeleteOldRequest = true;

                    UpdateLastUsedAPDisplay();
                    mEdges.Clear();
                    mEdgeIds.Clear();
                    mEdgePaths.Clear();
                    mPotentialPlanes.Clear();
                    foreach (FreewayAnnotationPlane ap in mExistingAnnotationPlanes)
                    {
                        mPotentialPlanes.Add(ap.AssociativePlane());
                    }


                    // Every edge in the set is loaded here without the two-edge trim or the
                    // free-form check used by the other contexts.
                    for (int i = 0; i < selections.Count; i++)
                    {
                        Edge edge = selections[i].Object as Edge;
                        if (edge != null)
                        {
                            FreewayOccurrencePath pathToEdge = new FreewayOccurrencePath(selections[i]);
                            FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
                            mEdges.Add(edge);
                            mEdgeIds.Add(edgeData.mEdgeID);
                            mEdgePaths.Add(pathToEdge);
                            ProcessPotentialAnnotationPlanes(pathToEdge, edge);
                        }
                    }
                    DefineAndCreateDimension();
                    ResetPrompt(selections.Count > 0);
                    break;
                // The remaining contexts need no handling; only the redraw below runs.
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_CANCELLED:
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_ERROR:
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_COMPLETED:
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SELECTIONSTATE_LAST:
                    break;
                default:
                    break;
            }

            // Redraws after every selection event so highlight and preview changes show at once.
            doc.Draw();
        }

        /// <summary>
        /// CommandStateEventSink method called by interactors after finishing HandleCmdStateEvent for each state.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // A missing selection state throws an exception that is caught and ignored below, so
            // the event is dropped and the final redraw still runs. The early returns for non-left
            // buttons skip that redraw.
            try
            {
                FreewayDocument doc = this.Document as FreewayDocument;

                // Handle the SelectionCommandState
                SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
                // Both casts are tried on the same argument object, so selection and inference
                // handling are independent.
                if (selStateEventArgs != null)
                {
                    ProcessSelectionEvent(selStateEventArgs);
                }

                // Handle the InferenceCommandState
                InferenceCommandStateEventArgs infStateEventArgs = cmdEventArgs as InferenceCommandStateEventArgs;
                if (infStateEventArgs != null)
                {
                    switch (infStateEventArgs.mInferenceStateContext)
                    {
                        // Do nothing if the inference is initialized (SetDisplayNode) or reset
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_INITIALIZED:
                        // Initialization and reset of inference need no action.
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_RESETTOINITIAL:
                            break;

                        // For the event HOVER, update current point to the location of hovering.
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_HOVER:
                            {
                                // While hovering, an existing dimension is shown and previewing is
                                // allowed again; with no dimension yet, the event itself asks for
                                // a preview.
                                if (mDimension != null)
                                {
                                    mDimension.Visible = true;
                                    mbIgnorePreviewForThisEvent = false;
                                }
                                else
                                {
                                    infStateEventArgs.eventTriggersPreview = true;
                                }
                                // Hovering with the right or middle button pressed changes nothing
                                // and returns before the redraw.
                                if (infStateEventArgs.mMouseEventContext.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right
                                    || infStateEventArgs.mMouseEventContext.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Middle
                                    )
                                {
                                    return;
                                }

                                if (infStateEventArgs.mSelection != null)
                                {
                                    // Hover reports screen coordinates, so they are converted to
                                    // the model window's client space before being stored as the
                                    // cursor point.
                                    mCursorPoint = doc.DefaultModelWindow.PointToClientWindow(infStateEventArgs.mMouseEventContext.ScreenCursorPosition);
                                    if (null != infStateEventArgs.mSelection.PathedObject)
                                    {
                                        Edge edge = infStateEventArgs.mSelection.PathedObject.Object as Edge;
                                        if (edge != null)
                                        {
                                            // The occurrence path is built from the hovered object
                                            // to test the edge's projection.
                                            FreewayOccurrencePath pathToEdge = new FreewayOccurrencePath(infStateEventArgs.mSelection.PathedObject.Object);
                                            // An edge whose projection cannot be dimensioned is
                                            // removed from the highlight set, so it is not offered
                                            // for picking. The test also fills the candidate
                                            // planes from existing annotation planes when the list
                                            // is empty.
                                            if (!IsEdgeProjectionAcceptable(edge, pathToEdge))
                                            {
                                                doc.HighlightSet.Remove(infStateEventArgs.mSelection.PathedObject);
                                                break;
                                            }
                                            // highlight 3da dimension, so other objects can't be selected
                                            if (doc.HighlightSet.Contains(infStateEventArgs.mSelection.PathedObject) && mDimension != null)
                                            {
                                                // The dimension is hidden and a graphics update
                                                // request is sent for it, so the hidden state
                                                // reaches the display while the edge under the
                                                // cursor is highlighted.
                                                mDimension.Visible = false;
                                                PathedObject po = new PathedObject(mDimension);
                                                DisplayNodeGraphicsFactoryUpdateRequest updateRequest = new DisplayNodeGraphicsFactoryUpdateRequest(po);
                                                mDimension.GraphicsFactory.Update(updateRequest);
                                                break;
                                            }
                                        }
                                        else if ((infStateEventArgs.mSelection.PathedObject.Object as Freeway3DADimension) != null && mDimension != null)
                                        {
                                            // The dimension under the cursor is removed from the
                                            // highlight set while another dimension is being
                                            // placed, so it cannot be picked.
                                            doc.HighlightSet.Remove(infStateEventArgs.mSelection.PathedObject);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;

                        // For the event CLICK, do nothing if the click is not with the left button, otherwise save the current 
                        // position and commit the dimension.
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_MOUSECLICK:
                            {
                                // Only left clicks can commit; other buttons return at once and
                                // skip the redraw.
                                if (infStateEventArgs.mMouseEventContext.MouseEventArgs.Button
                        != System.Windows.Forms.MouseButtons.Left)
                                {
                                    return;
                                }
                                if (infStateEventArgs.mSelection != null)
                                {
                                    // Click locations are taken as given, without the
                                    // screen-to-client conversion used on hover.
                                    mCursorPoint = infStateEventArgs.mMouseEventContext.MouseEventArgs.Location;
                                    // Commit is assumed, then cleared for a click on a highlighted
                                    // edge or with no edges collected, for a click on any non-edge
                                    // object, and for a click on empty space with no edges
                                    // collected.
                                    mbSelected = true;

                                    if (null != infStateEventArgs.mSelection.PathedObject)
                                    {
                                        Edge edge = infStateEventArgs.mSelection.PathedObject.Object as Edge;
                                        if (edge != null)
                                        {
                                            // The edge is wrapped without its occurrence path for
                                            // the highlight lookup.
                                            PathedObject edgePath = new PathedObject(edge);
                                            if (doc.HighlightSet.Contains(edgePath) || mEdges.Count == 0)
                                            {
                                                mbSelected = false;
                                            }
                                        }
                                        else
                                        {
                                            // A click on a HUD window control also suppresses the
                                            // preview for this event; any non-edge click hides the
                                            // dimension.
                                            if (infStateEventArgs.mSelection.PathedObject.Object is Autodesk.Catalyst.UI.Common.HUDs.WindowControl)
                                            {
                                                mbIgnorePreviewForThisEvent = true;
                                            }
                                            mbSelected = false;
                                            if (mDimension != null)
                                            {
                                                mDimension.Visible = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (mEdges.Count == 0)
                                        {
                                            mbSelected = false;
                                        }
                                    }
                                }

                                if (mbSelected)
                                {
                                    // The cycle is committed before the plane is recomputed and
                                    // the data is reset for the next dimension.
                                    this.CommitCycle();
                                    if (mDimensionRequest != null)
                                    {
                                        UpdateLastUsedAPDisplay();
                                        if (mDimension != null && mDimension.Bounds != null && mDimension.AnnotationPlane != null)
                                        {
                                            // The plane is recomputed from a circle around the
                                            // dimension's bounds, lying in the plane and centred
                                            // on the projected bounds centre. Example: bounds
                                            // centre (10,0,5) on the plane z=0 gives a centre of
                                            // (10,0,0) with the bounds radius.
                                            Bounds b = mDimension.Bounds;
                                            Autodesk.Catalyst.Components.Core.Math.Point3d center = FIRealDwg.PointProjectToPlane(b.Center
                                                , (mDimension.AnnotationPlane as AnnotationPlane).Location);
                                            Autodesk.Catalyst.Components.Core.Math.CircArc3d circleAtDimension
                                                = new CircArc3d(center, (mDimension.AnnotationPlane as AnnotationPlane).Location.normal, b.Radius);
                                            mDimension.AnnotationPlane.Compute(circleAtDimension, (mDimension.AnnotationPlane as AnnotationPlane).Location);
                                            
                                        }
                                    }
                                    // Clearing the document selection and the local state makes
                                    // the next click start a new dimension.
                                    doc.SelectionSet.Clear();
                                    InitializeData();

                                    (Document as FreewayDocument).DefaultModelWindow.Draw();
                                }
                            }
                            break;

                        // Do nothing for undo events.
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_UNDOPREVIOUS:
                        // Undo contexts and any unlisted context are ignored.
                        case InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_UNDOINITIAL:
                        default:
                            break;
                    }
                }
            }
            catch (Freeway3DADimensionCommandException)
            {
            	
            }

            // Final redraw after both selection and inference handling.
            Document.Draw();
        }

        /// <summary>
        /// Check if there is another usable potential plane
        /// </summary>
        private bool HaveMorePotentialPlane()
        {
            // True when some candidate other than the current plane passes the projection-sensible
            // test for the stored edges; an empty list gives false. ResetPrompt uses this to add
            // the change-plane hint.
            bool result = false;
            foreach (BoundedPlane bp in mPotentialPlanes)
            {
                if (FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, bp) && bp != mBoundedPlane)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Not use request to reject unacceptable dimensions any more, 
        /// but call FIRealDwg.IsTwoEdgeCoLinear() and FIRealDwg.IsTwoArcConcyclic() to do this.
        /// Because this seems the only way to update dimension's display and dimension's geometry for
        /// capable_mode VS render_mode
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Always true, so request execution is never blocked by this check.
            return true;
        }

        /// <summary>
        /// Delete  freeway3da dimension when press ESC or call context menu under a specific state.
        /// </summary>
        private void RemoveFreeway3DADimension()
        {
            // Acts only when a dimension exists and its removal succeeds. A plane created during
            // this command is removed from the collection, then the dimension is unlinked from its
            // plane and from the root component. mDimension itself is left set; the UnselectAll
            // path clears it through InitializeData.
            if (mDimension != null && FIDwgUtil.RemoveDimension(mDimension.DimensionHandle))
            {
                //delete non-existant ap
                FreewayAnnotationPlane originalAP = mDimension.AnnotationPlane;
                
                FreewayAnnotationPlanes planes = RootComponent.AnnotationPlanes;
                if (!mExistingAnnotationPlanes.Contains(originalAP))
                {
                    planes.Remove(originalAP);
                }
                mDimension.AnnotationPlane.RemoveFreeway3DADimension(mDimension);
                RootComponent.RemoveDimension(mDimension);
            }
        }

        /// <summary>
        /// Initialize all used data structure
        /// </summary>
        private void InitializeData()
        {
            // Resets everything tied to one dimension. The update request and the delete flags are
            // not cleared here.
            mDimensionRequest = null;
            mDimension = null;
            mbSelected = false;
            mEdgeIds.Clear();
            mEdgePaths.Clear();
            mEdges.Clear();
            mBoundedPlane = null;
            mPotentialPlanes.Clear();
            // The pre-existing plane snapshot is retaken, so a plane made for a committed
            // dimension counts as pre-existing for the next one.
            mExistingAnnotationPlanes.Clear();
            FreewayAnnotationPlane lastUsedAP = null;

            // After this loop lastUsedAP holds the last plane in enumeration order, or null when
            // the collection is empty.
            foreach(FreewayAnnotationPlane ap in RootComponent.AnnotationPlanes)
            {
                mExistingAnnotationPlanes.Add(ap);
                lastUsedAP = ap;
            }
            // The prompt goes back to the start text.
            mLastUsedAnnotationPlane = lastUsedAP;
            ResetPrompt(false);
        }

        /// <summary>
        /// Define dimension type, create request accordingly and execute request
        /// </summary>
        private void DefineAndCreateDimension()
        {
            // Order matters. Sorting uses the current edges and the last-used plane.
            // AddPotentialAPForTwoEdges may put a new plane at the head and set mBoundedPlane to
            // null. SetUsableBoundedPlane must run after both to pick from the final order, and
            // DecideDimensionType needs that plane. Requests are only built here; ExecuteRequest
            // runs them.
            SortPotentialAnnotationPlanes();
            AddPotentialAPForTwoEdges();
            SetUsableBoundedPlane();
            DecideDimensionType();
        }

        /// <summary>
        /// Reset the prompt of the selection command state
        /// </summary>
        private void ResetPrompt(bool bHasSelection)
        {
            // With a selection, the continue prompt is shown, with a second line hinting at plane
            // switching when another usable plane exists; without one, the start prompt is shown.
            SelectionCommandState selectState = GetSelectionCommandState();
            if (bHasSelection) 
            {
                selectState.Prompt = Properties.AnnotationCommandsRes.IDS_Cont_Dimension_Command;
                if (HaveMorePotentialPlane())
                {
                    selectState.Prompt = selectState.Prompt + "\n" + Properties.AnnotationCommandsRes.IDS_DimCommand_Tab_ChangeAP;
                }
            }
            else
            {
                selectState.Prompt = Properties.AnnotationCommandsRes.IDS_Start_Dimension_Command;
            }
        }

        /// <summary>
        /// Do preselection validation
        /// </summary>
        private bool ValidPreSelectionForDimension(SelectionSet selections)
        {
            // Accepts one or two pick items, not more than the selected objects. Examples: 0 or 3
            // pick items give false; 2 pick items with 1 selected object give false; 1 pick item
            // with 2 selected objects gives true.
            FreewaySelectionSet freewaySelections = selections as FreewaySelectionSet;
            int pickItemsCount = freewaySelections.PickItemsCount;
            bool result = true;
            if (pickItemsCount == 0 || pickItemsCount > 2)
            {
                result = false;
            }
            else
            {
                int selectionCount = freewaySelections.Count;
                if (pickItemsCount > selectionCount)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// This is the key decider, used by selection command state to pick dimension type
        /// </summary>
        private void DecideDimensionType()
        {
            // Without an edge or a usable plane, the requests are left as they are.
            if (mEdges.Count == 0)
            {
                return;
            }
            if (mBoundedPlane == null)
            {
                return;
            }
            FreewayDocument doc = Document as FreewayDocument;

            // One edge: a linear edge gets a one-line linear dimension. An edge whose projection
            // onto the plane is circular gets a diameter dimension when closed and a radial one
            // when open. Any other edge leaves the previous requests in place.
            if (mEdges.Count == 1)
            {
                FreewayProviderInformationForEdge edgeData = mEdges[0].ProviderInformation as FreewayProviderInformationForEdge;
                TagIdType edgeId = edgeData.mEdgeID;
                if (FIBodyUtility.IsEdgeLinear(edgeId))
                {
                    mDimensionRequest = new FIOneLineLinear3DACreateRequest(doc, RootComponent,
                        mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0], true);
                    mDimensionUpdateRequest = new FIOneLineLinear3DAUpdateRequest(doc, RootComponent,
                        mCursorPoint, true);
                }
                else if (FIRealDwg.IsEdgeProjectionCircular(mEdgePaths[0], edgeId, mBoundedPlane ))
                {
                    if (FIRealDwg.IsEdgeClosed(edgeId))
                    {
                        mDimensionRequest = new FIOneCircleDiameter3DACreateRequest(doc,
                        RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0], true);
                        mDimensionUpdateRequest = new FIOneCircleDiameter3DAUpdateRequest(doc, RootComponent,
                        mCursorPoint, true);
                    }
                    else
                    {
                        mDimensionRequest = new FIOneCircleRadial3DACreateRequest(doc,
                        RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0], true);
                        mDimensionUpdateRequest = new FIOneCircleRadial3DAUpdateRequest(doc, RootComponent,
                        mCursorPoint, true);
                    }
                }
            }
            else if (mEdges.Count == 2)
            {
                // Two edges always mark the old dimension for deletion, because the dimension type
                // may change.
                mbNeedDeleteOldRequest = true;
                // The pair is classed by whether each edge is linear, then by the shape of its
                // projection onto mBoundedPlane. Several cases drop the first edge and recurse, so
                // the decision falls back to the single newer edge.
                if (FIBodyUtility.IsEdgeLinear(mEdgeIds[0]))
                {
                    if (FIBodyUtility.IsEdgeLinear(mEdgeIds[1]))
                    {
                        // Lines whose projections are collinear give nothing to measure between,
                        // so only the newer line is dimensioned.
                        if( FIRealDwg.Is2EdgesProjectionColinear(mEdgePaths[0], mEdgeIds[0], mEdgePaths[1], mEdgeIds[1], mBoundedPlane))
                        {
                            RemoveFirstSelection();
                            DecideDimensionType();
                        }
                        else if (FIRealDwg.Is2EdgesProjectionParallel(mEdgePaths[0], mEdgeIds[0], mEdgePaths[1], mEdgeIds[1], mBoundedPlane))
                        {
                            // Parallel projected lines get a distance dimension; any other pair of
                            // lines gets an angular one.
                            mDimensionRequest = new FITwoLineLinear3DACreateRequest(doc,
                                RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                mEdgeIds[1], mEdgePaths[1], true);
                            mDimensionUpdateRequest = new FITwoLineLinear3DAUpdateRequest(doc,
                                RootComponent, mCursorPoint, true);
                        }
                        else
                        {
                            mDimensionRequest = new FITwoLineAngular3DACreateRequest(doc,
                                RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                mEdgeIds[1], mEdgePaths[1], true);
                            mDimensionUpdateRequest = new FITwoLineAngular3DAUpdateRequest(doc,
                                RootComponent, mCursorPoint, true);
                        }
                    }
                    else
                    {
                        // Line then curve: a curve that projects as a circle gets a line-to-circle
                        // dimension; otherwise the line is dropped, the plane is picked again for
                        // the remaining edge, and the decision is retried.
                        if (FIRealDwg.IsEdgeProjectionCircular(mEdgePaths[1], mEdgeIds[1], mBoundedPlane ))
                        {
                            mDimensionRequest = new FILineCircleLinear3DACreateRequest(doc,
                                RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                mEdgeIds[1], mEdgePaths[1], true);
                            mDimensionUpdateRequest = new FILineCircleLinear3DAUpdateRequest(doc,
                                RootComponent, mCursorPoint, true);
                        }
                        else
                        {
                            RemoveFirstSelection();
                            SetUsableBoundedPlane();
                            DecideDimensionType();
                        }
                    }
                }
                else
                {
                    // First edge projects as a circle. A second linear edge must also project as a
                    // line, or the first edge is dropped and the decision retried.
                    if (FIRealDwg.IsEdgeProjectionCircular(mEdgePaths[0], mEdgeIds[0], mBoundedPlane))
                    {
                        if (FIBodyUtility.IsEdgeLinear(mEdgeIds[1]))
                        {
                            if (!FIRealDwg.IsEdgeProjectionLinear(mEdgePaths[1], mEdgeIds[1], mBoundedPlane))
                            {
                                RemoveFirstSelection();
                                SetUsableBoundedPlane();
                                DecideDimensionType();
                                return;
                            }
                            mDimensionRequest = new FILineCircleLinear3DACreateRequest(doc,
                                    RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                    mEdgeIds[1], mEdgePaths[1], true);
                            mDimensionUpdateRequest = new FILineCircleLinear3DAUpdateRequest(doc,
                                    RootComponent, mCursorPoint, true);
                        }
                        else
                        {
                            // Two circular projections: concentric ones get a concentric-circle
                            // dimension, other ones a circle-to-circle distance dimension.
                            if (FIRealDwg.IsEdgeProjectionCircular(mEdgePaths[1], mEdgeIds[1], mBoundedPlane))
                            {
                                if (FIRealDwg.Is2CirclesProjectionConcentric(mEdgePaths[0], mEdgeIds[0], mEdgePaths[1]
                                    , mEdgeIds[1], mBoundedPlane))
                                {
                                    mDimensionRequest = new FITwoConcentricCircleLinear3DACreateRequest(
                                        doc, RootComponent, mBoundedPlane, mCursorPoint,
                                        mEdgeIds[0], mEdgePaths[0], mEdgeIds[1], mEdgePaths[1], true);
                                    mDimensionUpdateRequest = new FITwoConcentricCircleLinear3DAUpdateRequest(doc,
                                        RootComponent, mCursorPoint, true);

                                    // Concentric arcs of equal radius with a planar second arc
                                    // fall back to the newer edge alone; the request just built is
                                    // then replaced by the single-edge choice. Example: radii 5
                                    // and 5 fall back, radii 5 and 8 keep the concentric
                                    // dimension.
                                    Plane plane = new Plane();
                                    CircArc3d arc1 = (mEdges[0] as Line).Curve.transformBy(mEdgePaths[0].NetTransformation) as CircArc3d;
                                    CircArc3d arc2 = (mEdges[1] as Line).Curve.transformBy(mEdgePaths[1].NetTransformation) as CircArc3d;
                                    if (
                                        arc1 != null 
                                        &&
                                        arc2 != null
                                        &&
                                        Tol.defaultTol.isEqual(arc1.radius, arc2.radius)
                                        &&
                                        (arc2).isPlanar(ref plane)
                                        && plane != null
                                        )
                                    {
                                        RemoveFirstSelection();
                                        DecideDimensionType();
                                        return;
                                    }
                                }
                                else
                                {
                                    mDimensionRequest = new FITwoCircleLinear3DACreateRequest(doc,
                                        RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                        mEdgeIds[1], mEdgePaths[1], true);
                                    mDimensionUpdateRequest = new FITwoCircleLinear3DAUpdateRequest(doc,
                                        RootComponent, mCursorPoint, true);
                                }
                            }
                            else
                            {
                                // Second edge does not project as a circle. If it is a planar arc,
                                // a candidate coplanar with its own plane becomes the current
                                // plane before the first edge is dropped and the decision retried.
                                Plane plane = new Plane();
                                CircArc3d arc = (mEdges[1] as Line).Curve.transformBy(mEdgePaths[1].NetTransformation) as CircArc3d;
                                if (arc != null && arc.isPlanar(ref plane) && plane != null)
                                {
                                    BoundedPlane bp = new BoundedPlane(plane.pointOnPlane, plane.normal);
                                    BoundedPlane coplanarPlane = GetCoplanarPlane(mPotentialPlanes, bp);
                                    if (coplanarPlane != null)
                                    {
                                        mBoundedPlane = coplanarPlane;
                                    }
                                    RemoveFirstSelection();
                                    DecideDimensionType();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // First edge neither linear nor circular in projection: a pair accepted by
                        // Is2CirclesForHeight gets a height dimension; otherwise only the newer
                        // edge is kept.
                        if (FIRealDwg.Is2CirclesForHeight(mEdgePaths[0], mEdgeIds[0], mEdgePaths[1], mEdgeIds[1], mBoundedPlane))
                        {
                            mDimensionRequest = new FITwoCircleHeight3DACreateRequest(doc,
                                RootComponent, mBoundedPlane, mCursorPoint, mEdgeIds[0], mEdgePaths[0],
                                mEdgeIds[1], mEdgePaths[1], true);
                            mDimensionUpdateRequest = new FITwoCircleHeight3DAUpdateRequest(doc,
                                RootComponent, mCursorPoint, true);
                        }
                        else
                        {
                            RemoveFirstSelection();
                            SetUsableBoundedPlane();
                            DecideDimensionType();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When selecting pipeline's external state detect a selection change,
        /// which means multiple curves were selected, this should be called first 
        /// to remove unnecessary selection
        /// </summary>
        private void RemoveFirstSelection()
        {
            // Drops the oldest edge from all three lists and the first entry of the document
            // selection, and only when that selection holds more than one entry. Index 0 of the
            // lists and of the selection are expected to be the same edge.
            FreewayDocument doc = Document as FreewayDocument;
            SelectionSet selectionSet = doc.SelectionSet;
            if (selectionSet.Count > 1)
            {
                mEdges.RemoveAt(0);
                mEdgeIds.RemoveAt(0);
                mEdgePaths.RemoveAt(0);
                PathedObject po = selectionSet[0];
                selectionSet.Remove(po);
            }
        }

        /// <summary>
        /// If a associtive bounded plane is Multi-BP, add up its edge direction
        /// to create transformed plane for coplaner comparison
        /// </summary>
        private BoundedPlane GetTransformedPlane(BoundedPlane bp)
        {
            // For an associative plane its transformed plane is used; if that is null, or the
            // plane is not associative, the plane itself is returned. Coplanar comparisons against
            // annotation planes go through this.
            BoundedPlane plane = null;
            if (bp is AssociativeBoundedPlane)
            {
                plane = (bp as AssociativeBoundedPlane).GetTransformedPlane();
            }
            if (plane == null)
            {
                plane = bp;
            }
            return plane;
        }

        /// <summary>
        /// Arrange potential annotation plane so the first one is active one
        /// </summary>
        private void SetUsableBoundedPlane()
        {
            // With no current plane, the first candidate in list order that passes the
            // projection-sensible test is taken; if none passes, the plane stays null.
            if (mBoundedPlane == null)
            {
                foreach (BoundedPlane bp in mPotentialPlanes)
                {
                    if (FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, bp))
                    {
                        mBoundedPlane = bp;
                        break;
                    }
                }
            }
            else
            {
                // A current plane is kept only while it is still in the candidate list and still
                // passes the test; otherwise the first passing candidate replaces it. Example:
                // with candidates P1, P2 and P3 and only P2 passing, P2 is chosen. If none passes,
                // the old plane stays.
                bool valid = false;
                if (mPotentialPlanes.Contains(mBoundedPlane))
                {
                    valid = FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, mBoundedPlane);
                }
                if (!valid)
                {
                    foreach (BoundedPlane bp in mPotentialPlanes)
                    {
                        if (FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, bp))
                        {
                            mBoundedPlane = bp;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Change display setting for last used annotation plane
        /// </summary>
        private void UpdateLastUsedAPDisplay()
        {
            // The plane used by the current create request is taken out of creating display; with
            // no request or no plane, nothing changes.
            if (mDimensionRequest != null)
            {
                FreewayAnnotationPlane ap = mDimensionRequest.GetAnnotationPlane();
                if (ap != null)
                {
                    ap.IsCreating = false;
                    ap.UpdateAnnotationPlaneDisplayNode();
                }
            }
        }

        /// <summary>
        /// Incorporate component's annotation plane into a list
        /// </summary>
        private void AddExistingAnnotationPlanes()
        {
            // Only fills an empty candidate list: each annotation plane's associative plane is
            // added unless its transformed form is coplanar with one already added. The
            // untransformed plane is what gets stored.
            if (mPotentialPlanes.Count == 0)
            {
                FreewayAnnotationPlanes planes = RootComponent.AnnotationPlanes;
                foreach (FreewayAnnotationPlane ap in planes)
                {
                    BoundedPlane plane = ap.AssociativePlane();
                    BoundedPlane transformedPlane = GetTransformedPlane(plane);
                    bool bAdd = false;
                    foreach (BoundedPlane oldPlane in mPotentialPlanes)
                    {
                        if (oldPlane.isCoplanarTo(transformedPlane, Tol.defaultTol))
                        {
                            bAdd = true;
                            break;
                        }
                    }

                    if (!bAdd)
                    {
                        mPotentialPlanes.Add(plane);
                    }
                }
            }
        }

        /// <summary>
        /// Grab faces for current edge and put their planes in a list
        /// </summary>
        private void ProcessPotentialAnnotationPlanes(FreewayOccurrencePath pathToEdge, Edge edge)
        {
            // Planes of the faces next to the edge become candidates, followed by the arc's own
            // plane when the edge is a planar arc.
            FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
            List<TagIdType> faces = new List<TagIdType>();
            FIBodyUtility.GetFacesFromEdge(edgeData.mEdgeID, ref faces);
            FreewayBody body = edge.Payload.Body as FreewayBody;
            FreewayDocument doc = Document as FreewayDocument;
            foreach (TagIdType faceID in faces)
            {
                Face face = body.GetFaceFromTag(faceID);
                if (face != null)
                {
                    FreewayProviderInformationForFace faceData = face.ProviderInformation as FreewayProviderInformationForFace;
                    BoundedPlane plane = FIBodyUtility.GetPlaneInfo(faceData.mFaceID);
                    bool bAdd = false;
                    if (plane != null)
                    {
                        // Face planes are moved into model space by the occurrence's net transform
                        // before the coplanar comparison.
                        plane = plane.transformBy(pathToEdge.NetTransformation) as BoundedPlane;
                        foreach (BoundedPlane oldPlane in mPotentialPlanes)
                        {
                            if (oldPlane.isCoplanarTo(plane, Tol.defaultTol))
                            {
                                bAdd = true;
                                break;
                            }
                        }
                        // A face plane with no coplanar candidate is appended as an associative
                        // plane tied to that face through the edge's path.
                        if (!bAdd)
                        {
                            List<TagIdType> idList = new List<TagIdType>(2);
                            List<FreewayOccurrencePath> pathList = new List<FreewayOccurrencePath>(2);
                            idList.Add(faceData.mFaceID);
                            pathList.Add(pathToEdge);
                            AssociativeBoundedPlane newPlane = new AssociativeBoundedPlane(doc, plane,
                                idList, pathList, AssociateType.EDGE_TO_FACE);
                            mPotentialPlanes.Add(newPlane);
                        }
                    }
                }
            }

            {
                BoundedPlane plane;
                // The edge curve, moved into model space, is treated as an arc only when the cast
                // to a circular arc succeeds.
                CircArc3d arc = (edge as Line).Curve.transformBy(pathToEdge.NetTransformation) as CircArc3d;
                Plane arcPlane = new Plane();
                if (arc != null && arc.isPlanar(ref arcPlane) && arcPlane != null)
                {
                    TagIdType nonLinearFaceTagID = new TagIdType();
                    // When several adjacent faces are planar, the last one in enumeration order is
                    // the one kept.
                    foreach (TagIdType faceID in faces)
                    {
                        if (FIBodyUtility.IsFacePlanar(faceID))
                        {
                            nonLinearFaceTagID = faceID;
                        }
                    }
                    // The plane passes through a point on the arc plane, with the arc's normal
                    // scaled by 1.5 times the radius; for radius 4 that factor is 6.
                    plane = new BoundedPlane(arcPlane.pointOnPlane, arcPlane.normal * arc.radius * 1.5);
                    bool bAdd = false;
                    // Associative candidates are compared in their transformed form, so a plane
                    // that already exists in another occurrence is not added twice.
                    foreach (BoundedPlane oldPlane in mPotentialPlanes)
                    {
                        BoundedPlane oldTransformedPlane = oldPlane;
                        AssociativeBoundedPlane associativePlane = oldPlane as AssociativeBoundedPlane;
                        if (associativePlane != null)
                        {
                            oldTransformedPlane = associativePlane.GetTransformedPlane();
                        }
                        if (oldTransformedPlane.isCoplanarTo(plane, Tol.defaultTol))
                        {
                            bAdd = true;
                            break;
                        }
                    }
                    if (!bAdd)
                    {
                        List<TagIdType> idList = new List<TagIdType>(2);
                        List<FreewayOccurrencePath> pathList = new List<FreewayOccurrencePath>(2);
                        AssociateType associateType;
                        // A Primary() of 0 on the recorded tag ties the arc plane to the edge as a
                        // center-point association; any other value ties it to the recorded face.
                        if (nonLinearFaceTagID.Primary() == 0)
                        {
                            associateType = AssociateType.CENTER_POINT;
                            idList.Add(edgeData.mEdgeID);
                        }
                        else
                        {
                            associateType = AssociateType.EDGE_TO_FACE;
                            idList.Add(nonLinearFaceTagID);
                        }
                        pathList.Add(pathToEdge);
                        AssociativeBoundedPlane newPlane = new AssociativeBoundedPlane(doc, plane,
                            idList, pathList, associateType);
                        // The arc plane goes to the head of the list, ahead of the face planes
                        // added above.
                        mPotentialPlanes.Insert(0, newPlane);
                    }
                }
            }
        }

        /// <summary>
        /// Create potential AP for parallel edges
        /// </summary>
        private BoundedPlane CreateAnnotationPlaneForParallelEdges(ref AssociateType associateType)
        {
            // Both edges must be line segments in model space. Parallel but not collinear lines
            // give a plane through the first line's ends and the second line's start, with
            // associateType set to EDGES_SAME_PLANE. Any other pair returns null and leaves
            // associateType as it was.
            BoundedPlane plane = null;
            LineSeg3d line1 = (mEdges[0] as Line).Curve.transformBy(mEdgePaths[0].NetTransformation) as LineSeg3d;
            LineSeg3d line2 = (mEdges[1] as Line).Curve.transformBy(mEdgePaths[1].NetTransformation) as LineSeg3d;
            if (line1 != null && line2 != null)
            {
                if (line1.isParallelTo(line2, Tol.defaultTol) && !line1.isColinearTo(line2, Tol.defaultTol))
                {
                    // Example: lines (0,0,0)-(1,0,0) and (0,1,0)-(1,1,0) give the plane z=0.
                    plane = new BoundedPlane(line1.start, line1.end, line2.start);
                    associateType = AssociateType.EDGES_SAME_PLANE;
                }
            }
            return plane;
        }

        /// <summary>
        /// Create potential AP for arc on plane but not coplanar with arc
        /// </summary>
        private BoundedPlane CreateNonCoplanerCircularEdgesAP(ref AssociateType associateType)
        {
            // Both edges must be planar arcs whose planes are not coplanar. If the vector between
            // their centres is parallel to the first arc's normal, the plane through both centres
            // and the first arc's start point is returned with associateType set to EDGE_TO_EDGE;
            // otherwise the result is null.
            BoundedPlane plane = null;
            CircArc3d arc1 = (mEdges[0] as Line).Curve.transformBy(mEdgePaths[0].NetTransformation) as CircArc3d;
            CircArc3d arc2 = (mEdges[1] as Line).Curve.transformBy(mEdgePaths[1].NetTransformation) as CircArc3d;
            Plane plane1 = null;
            Plane plane2 = null;
            if (arc1 != null && arc1.isPlanar(ref plane1) && plane1 != null
                && arc2 != null && arc2.isPlanar(ref plane2) && plane2 != null
                && !plane1.isCoplanarTo(plane2, Tol.defaultTol)
                )
            {
                // Example: centres (0,0,0) and (0,0,10) with first normal along z give a vector
                // (0,0,10), which is parallel, so the plane contains the shared axis.
                Vector3d vector = new Vector3d(arc1.center, arc2.center);
                if (vector.isParallelTo(plane1.normal, Tol.defaultTol))
                {
                    plane = new BoundedPlane(arc1.center, arc2.center, arc1.startPoint);
                    associateType = AssociateType.EDGE_TO_EDGE;
                }
            }
            return plane;
        }

        /// <summary>
        /// check if is the right 2-edged dimension, as 2-edged dimension may vary.
        /// </summary>
        private bool IsEdgesRelatedAssociativeBP(AssociativeBoundedPlane associativeBp)
        {
            bool result = false;
            if (associativeBp.ObjectIds.Count == 2)
            {
                if ((associativeBp.ObjectIds[0] == mEdgeIds[0]
                    && associativeBp.ObjectIds[1] == mEdgeIds[1] 
                    && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[0] == mEdgePaths[0]
                    && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[1] == mEdgePaths[1])
                    || (associativeBp.ObjectIds[0] == mEdgeIds[1] &&
                    associativeBp.ObjectIds[1] == mEdgeIds[0]
                    && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[0] == mEdgePaths[1]
                    && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[1] == mEdgePaths[0]))
                {
                    result = true;
                }
            }
            else if (associativeBp.ObjectIds.Count == 1)
            {
                if(associativeBp.ObjectIds[0] == mEdgeIds[0] && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[0] == mEdgePaths[0]
                    ||associativeBp.ObjectIds[0] == mEdgeIds[1] && (TypedPathedObject<Object, Object>)associativeBp.ObjectPaths[0] == mEdgePaths[1])
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Add a potential AP created from the two selected edges
        /// </summary>
        private void AddPotentialAPForTwoEdges()
        {
            // Only for two edges. The parallel-lines plane is tried first and the stacked-arcs
            // plane only when that returns null, since the second assignment is reached only
            // through the || operator.
            if ( mEdges.Count == 2)
            {
                // create one AssociativeBoundedPlane: 
                AssociateType associateType = AssociateType.NONE;
                BoundedPlane proposedPlane = null;
                if (null != (proposedPlane = CreateAnnotationPlaneForParallelEdges(ref associateType))
                    || null != (proposedPlane = CreateNonCoplanerCircularEdgesAP(ref associateType)))
                {
                    // The first coplanar candidate is recorded before any removal, so it can be
                    // swapped for the new plane later.
                    bool proposedPlaneExist = false;
                    BoundedPlane sameProposedPlane = null;
                    foreach(BoundedPlane bp in mPotentialPlanes)
                    {
                        if(bp.isCoplanarTo(proposedPlane, Tol.defaultTol))
                        {
                            proposedPlaneExist = true;
                            sameProposedPlane = bp;
                            break;
                        }
                    }

                    // delete coplanar planes that are not existing APs
                    List<BoundedPlane> toberemovedPlanes = new List<BoundedPlane>();
                    // Coplanar candidates are removed unless they match a pre-existing annotation
                    // plane, so duplicates of the proposed plane do not appear among the choices.
                    foreach(BoundedPlane bp in mPotentialPlanes)
                    {
                        if (bp.isCoplanarTo(proposedPlane, Tol.defaultTol))
                        {
                            toberemovedPlanes.Add(bp);
                        }
                    }
                    foreach (BoundedPlane bp in toberemovedPlanes)
                    {
                        bool bFound = false;
                        foreach (FreewayAnnotationPlane existingPlane in mExistingAnnotationPlanes)
                        {
                            BoundedPlane plane = existingPlane.AssociativePlane();
                            BoundedPlane transformedPlane = GetTransformedPlane(plane);
                            if (bp.isCoplanarTo(transformedPlane, Tol.defaultTol))
                            {
                                bFound = true;
                            }
                        }
                        if (!bFound)
                        {
                            mPotentialPlanes.Remove(bp);
                        }
                    }

                    {
                        // The new plane keeps copies of both edge tags and paths, so later changes
                        // to the edge lists do not alter it.
                        List<TagIdType> idList = new List<TagIdType>(2);
                        foreach (TagIdType tagId in mEdgeIds)
                        {
                            idList.Add(tagId);
                        }
                        List<FreewayOccurrencePath> pathList = new List<FreewayOccurrencePath>(2);
                        foreach (FreewayOccurrencePath path in mEdgePaths)
                        {
                            pathList.Add(path);
                        }
                        FreewayDocument doc = Document as FreewayDocument;
                        AssociativeBoundedPlane newPlane = new AssociativeBoundedPlane(doc, proposedPlane,
                            idList, pathList, associateType);
                        // The new plane goes to the head of the list. If a coplanar candidate was
                        // found earlier, that candidate is removed first, so the new plane takes
                        // its place.
                        if (!proposedPlaneExist)
                        {
                            if (!mPotentialPlanes.Contains(proposedPlane))
                            {
                                mPotentialPlanes.Insert(0, newPlane);
                            }
                        }
                        else
                        {
                            mPotentialPlanes.Remove(sameProposedPlane);
                            mPotentialPlanes.Insert(0, newPlane);
                        }

                        // Clearing the current plane makes SetUsableBoundedPlane start from the
                        // new head.
                        mBoundedPlane = null;
                    }
                }
            }
        }

        /// <summary>
        /// Get the list of planes of the faces adjacent to the selected edges,
        /// without coplanar duplicates.
        /// </summary>
        private void GetAdjacentPlaneList(List<BoundedPlane> adjacentPlanes)
        {
            // Collects the face planes next to each picked edge, each wrapped as an associative
            // plane with that edge's path; a plane coplanar with one already collected is skipped.
            FreewayDocument doc = Document as FreewayDocument;
            for (int i = 0; i < mEdges.Count; i++)
            {
                Edge edge = mEdges[i];
                FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
                List<TagIdType> faces = new List<TagIdType>();
                FIBodyUtility.GetFacesFromEdge(edgeData.mEdgeID, ref faces);
                FreewayBody body = edge.Payload.Body as FreewayBody;
                foreach (TagIdType faceID in faces)
                {
                    Face face = body.GetFaceFromTag(faceID);
                    if (face != null)
                    {
                        FreewayProviderInformationForFace faceData = face.ProviderInformation as FreewayProviderInformationForFace;
                        BoundedPlane plane = FIBodyUtility.GetPlaneInfo(faceData.mFaceID);
                        if (plane != null)
                        {
                            List<TagIdType> idList = new List<TagIdType>(2);
                            List<FreewayOccurrencePath> pathList = new List<FreewayOccurrencePath>(2);
                            idList.Add(faceData.mFaceID);
                            pathList.Add(mEdgePaths[i]);
                            AssociativeBoundedPlane newPlane = new AssociativeBoundedPlane(doc, plane,
                                idList, pathList, AssociateType.EDGE_TO_FACE);
                            // Coplanar duplicates are dropped; the first plane found for a given
                            // orientation wins.
                            BoundedPlane oldPlane = GetCoplanarPlane(adjacentPlanes, newPlane);
                            if (oldPlane == null && !adjacentPlanes.Contains(newPlane))
                            {
                                adjacentPlanes.Add(newPlane);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// find coplanar plane, and return
        /// </summary>
        protected BoundedPlane GetCoplanarPlane(List<BoundedPlane> planeList, BoundedPlane planeToCheck)
        {
            // Returns the first plane in list order that is coplanar with planeToCheck within the
            // default tolerance, or null when none is, or when the list is empty.
            BoundedPlane result = null;
            foreach (BoundedPlane plane in planeList)
            {
                if (plane.isCoplanarTo(planeToCheck, Tol.defaultTol))
                {
                    result = plane;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// If there is coplanar plane, put it to list head
        /// If there is no, put the plane to list head unless it is already in the list
        /// </summary>
        private void AddPlaneToListHead(List<BoundedPlane> planeList, BoundedPlane plane)
        {
            // An existing coplanar entry is moved to the head, keeping that object rather than the
            // new one. Example: list [A, B] with a plane coplanar to B becomes [B, A]. Without a
            // match, the plane is inserted at the head.
            BoundedPlane coplanarPlane = GetCoplanarPlane(planeList, plane);
            if (coplanarPlane != null)
            {
                planeList.Remove(coplanarPlane);
                planeList.Insert(0, coplanarPlane);
            }
            else
            {
                if (!planeList.Contains(plane))
                {
                    planeList.Insert(0, plane);
                }
            }
        }

        /// <summary>
        /// judge if plane is coplanar with existing annotation planes
        /// </summary>
        private bool CoplanarWithExistingAnnotationPlanes(BoundedPlane plane)
        {
            // Compares against the transformed form of each pre-existing annotation plane.
            bool bFound = false;
            foreach (FreewayAnnotationPlane existingPlane in mExistingAnnotationPlanes)
            {
                BoundedPlane existingBp = existingPlane.AssociativePlane();
                BoundedPlane transformedExistingBp = GetTransformedPlane(existingBp);
                if (plane.isCoplanarTo(transformedExistingBp, Tol.defaultTol))
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Move planes around to put the one need to be used on top
        /// </summary>
        private void SortPotentialAnnotationPlanes()
        {
            // Only reorders mPotentialPlanes; no candidate is added or removed. A candidate moves
            // only when it matches an entry in one of the lists built below.
            List<BoundedPlane> adjacentPlanes = new List<BoundedPlane>();
            GetAdjacentPlaneList(adjacentPlanes);
            List<BoundedPlane> parallelplanes = new List<BoundedPlane>();
            List<BoundedPlane> copiedAdjacentPlanes = new List<BoundedPlane>();
            foreach (BoundedPlane plane in adjacentPlanes)
            {
                // With a last-used plane, adjacent planes coplanar with it go to the head of the
                // copy and the rest are appended. Without one, planes coplanar with any
                // pre-existing annotation plane go to the head, and the others are appended only
                // if no coplanar entry is already there.
                if (mLastUsedAnnotationPlane != null)
                {
                    BoundedPlane lastUsedApPlane = mLastUsedAnnotationPlane.AssociativePlane();
                    BoundedPlane transformedApPlane = GetTransformedPlane(lastUsedApPlane);
                    if (plane.isCoplanarTo(transformedApPlane, Tol.defaultTol))
                    {
                        AddPlaneToListHead(copiedAdjacentPlanes, plane);
                    }
                    else
                    {
                        copiedAdjacentPlanes.Add(plane);
                    }
                }
                else if(CoplanarWithExistingAnnotationPlanes(plane))
                {
                    AddPlaneToListHead(copiedAdjacentPlanes, plane);
                }
                else
                {
                    BoundedPlane coplanarPlane = GetCoplanarPlane(copiedAdjacentPlanes, plane);
                    if (coplanarPlane == null && !copiedAdjacentPlanes.Contains(plane))
                    {
                        copiedAdjacentPlanes.Add(plane);
                    }
                }

                // Candidates that are parallel to this adjacent plane, but coplanar with no
                // adjacent plane, are gathered with the same preference order.
                foreach (BoundedPlane potentialPlane in mPotentialPlanes)
                {
                    BoundedPlane coplanarPlane = GetCoplanarPlane(adjacentPlanes, potentialPlane);
                    if (!potentialPlane.isCoplanarTo(plane, Tol.defaultTol)
                        && potentialPlane.isParallelTo(plane, Tol.defaultTol)
                        && coplanarPlane == null)
                    {
                        if (mLastUsedAnnotationPlane != null)
                        {
                            AddPlaneToListHead(parallelplanes, potentialPlane);
                        }
                        else if (CoplanarWithExistingAnnotationPlanes(potentialPlane))
                        {
                            AddPlaneToListHead(parallelplanes, potentialPlane);
                        }
                        else
                        {
                            parallelplanes.Add(potentialPlane);
                        }
                    }
                }
            }

            // Each list is reversed and its entries moved to the head one by one, so the list's
            // first entry ends up first. Example: [A, B] reversed is [B, A]; moving B then A to
            // the head gives A, B at the front. Adjacent planes are moved last, so they end up
            // ahead of the parallel planes.
            parallelplanes.Reverse();
            foreach (BoundedPlane plane in parallelplanes)
            {
                BoundedPlane coplanarPlane = GetCoplanarPlane(mPotentialPlanes, plane);
                if (coplanarPlane != null)
                {
                    if (mPotentialPlanes.Remove(coplanarPlane))
                    {
                        mPotentialPlanes.Insert(0, coplanarPlane);
                    }
                }
            }

            copiedAdjacentPlanes.Reverse();
            foreach (BoundedPlane plane in copiedAdjacentPlanes)
            {
                BoundedPlane coplanarPlane = GetCoplanarPlane(mPotentialPlanes, plane);
                if (coplanarPlane != null)
                {
                    if (mPotentialPlanes.Remove(coplanarPlane))
                    {
                        mPotentialPlanes.Insert(0, coplanarPlane);
                    }
                }
            }

            //Move plane with edge normal to the front
            for (int i = 0; i < mEdges.Count; i++)
            {
                // Arc planes are moved in front of the face planes, so a circular edge is first
                // dimensioned in its own plane.
                Edge edge = mEdges[i];
                Plane plane = new Plane();
                CircArc3d arc = (edge as Line).Curve.transformBy(mEdgePaths[i].NetTransformation) as CircArc3d;
                if (arc != null && arc.isPlanar(ref plane) && plane != null)
                {
                    BoundedPlane arcPlane = new BoundedPlane(plane.pointOnPlane, plane.normal);
                    BoundedPlane coplanarPlane = GetCoplanarPlane(mPotentialPlanes, arcPlane);
                    if (coplanarPlane != null)
                    {
                        if (mPotentialPlanes.Remove(coplanarPlane))
                        {
                            mPotentialPlanes.Insert(0, coplanarPlane);
                        }
                    }
                }
            }

            //If edge is linear,switch map right BP
            if (mEdges.Count == 2)
            {
                // Applied last, so for two lines the plane through both lines ends up ahead of
                // everything else. The endpoints go through AssociativePlaneUtil.SwapPoints before
                // the plane is built, and the current plane is cleared so the new head is chosen.
                TagIdType tag1 = mEdgeIds[0];
                TagIdType tag2 = mEdgeIds[1];
                if (FIBodyUtility.IsEdgeLinear(tag1) && FIBodyUtility.IsEdgeLinear(tag2))
                {
                    LineSeg3d line1 = (mEdges[0] as Line).Curve.transformBy(mEdgePaths[0].NetTransformation) as LineSeg3d;
                    LineSeg3d line2 = (mEdges[1] as Line).Curve.transformBy(mEdgePaths[1].NetTransformation) as LineSeg3d;
                    Point3d line1point1 = line1.start;
                    Point3d line1point2 = line1.end;
                    AssociativePlaneUtil.SwapPoints(ref line1point1, ref line1point2);
                    Point3d line2point1 = line2.start;
                    Point3d line2point2 = line2.end;
                    AssociativePlaneUtil.SwapPoints(ref line2point1, ref line2point2);
                    BoundedPlane existingBP = new BoundedPlane(line1point1, line1point2, line2point1);
                    BoundedPlane coplanarPlane = GetCoplanarPlane(mPotentialPlanes, existingBP);
                    if (coplanarPlane != null)
                    {
                        if (mPotentialPlanes.Remove(coplanarPlane))
                        {
                            mPotentialPlanes.Insert(0, coplanarPlane);
                            mBoundedPlane = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Space or Tab, when not already handled, moves the dimension to the next usable candidate
        /// plane.
        /// </summary>
        protected override void  KeyboardEvents_OnKeyboardEventKeyUp(KeyboardEventContext context)
        {
            if (!context.Handled)
            {
                if (context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Space
                    || context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab)
                {
                    // The annotation plane matching the current plane is found first, so its
                    // creating display can be turned off once the dimension moves.
                    FreewayAnnotationPlane originalAP = null;
                    foreach (FreewayAnnotationPlane ap in RootComponent.AnnotationPlanes)
                    {
                        BoundedPlane plane = ap.AssociativePlane();
                        BoundedPlane transformedPlane = GetTransformedPlane(plane);
                        if (mBoundedPlane != null && mBoundedPlane.isCoplanarTo(transformedPlane, Tol.defaultTol))
                        {
                            originalAP = ap;
                            break;
                        }
                    }

                    // Walks the candidates in order and takes the first usable one after the
                    // current plane. If the current plane is last or not found, the walk wraps to
                    // the first usable one. Example: with usable P1, P2 and P3 and P3 current, P1
                    // is chosen.
                    BoundedPlane newBoundedPlane = null;
                    bool bActive = false;
                    foreach (BoundedPlane bp in mPotentialPlanes)
                    {
                        if (FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, bp))
                        {
                            if (bActive)
                            {
                                newBoundedPlane = bp;
                                break;
                            }
                            if (bp == mBoundedPlane)
                            {
                                bActive = true;
                            }
                        }
                    }
                    if (newBoundedPlane == null)
                    {
                        foreach (BoundedPlane bp in mPotentialPlanes)
                        {
                            if (FIRealDwg.IsProjectionSensible(mEdgePaths, mEdgeIds, bp))
                            {
                                newBoundedPlane = bp;
                                break;
                            }
                        }
                    }
                    // Nothing changes when the only usable plane is the current one.
                    if (newBoundedPlane != null && mBoundedPlane != newBoundedPlane)
                    {
                        if (originalAP != null)
                        {
                            originalAP.IsCreating = false;
                            originalAP.UpdateAnnotationPlaneDisplayNode();
                        }
                        // The flag makes the immediate preview below delete the dimension on the
                        // old plane before creating one on the new plane; the returned status is
                        // not checked.
                        mBoundedPlane = newBoundedPlane;
                        bBounedPlaneChanged = true;
                        DecideDimensionType();
                        FreewayStatus s = new FreewayStatus();
                        ExecuteRequest(true, ref s);
                    }
                    // The key counts as handled even when no switch happened, and the base handler
                    // still runs.
                    context.Handled = true;    
                }
            }
            base.KeyboardEvents_OnKeyboardEventKeyUp(context);
        }
        #endregion///////////////////////////////////////////////////////////////////////////////////////

        protected override void OnEscKeyDown()
        {
            // The pending dimension and any plane made for it are removed before the base handler
            // ends the interaction.
            RemoveFreeway3DADimension();
            base.OnEscKeyDown();
        }

        /// <summary>
        /// Decides on hover whether an edge can be dimensioned. Linear edges are always accepted;
        /// curved ones need a circular projection onto an adjacent face plane, a candidate plane,
        /// or the arc's own plane, tried in that order. As a side effect, an empty candidate list
        /// is filled from the existing annotation planes first.
        /// </summary>
        private bool IsEdgeProjectionAcceptable(Edge edge, FreewayOccurrencePath edgePath)
        {
            bool bAccepted = false;
            AddExistingAnnotationPlanes();
            FreewayProviderInformationForEdge edgeData = edge.ProviderInformation as FreewayProviderInformationForEdge;
            if (FIBodyUtility.IsEdgeLinear(edgeData.mEdgeID))
            {
                bAccepted = true;
            }
            else
            {
                // Whether its projection is circular on one of its face planes
                List<TagIdType> faces = new List<TagIdType>();
                FIBodyUtility.GetFacesFromEdge(edgeData.mEdgeID, ref faces);
                FreewayBody body = edge.Payload.Body as FreewayBody;
                foreach (TagIdType faceID in faces)
                {
                    Face face = body.GetFaceFromTag(faceID);
                    if (face != null)
                    {
                        FreewayProviderInformationForFace faceData = face.ProviderInformation as FreewayProviderInformationForFace;
                        BoundedPlane plane = FIBodyUtility.GetPlaneInfo(faceData.mFaceID);
                        if (plane != null && FIRealDwg.IsEdgeProjectionCircular(edgePath, edgeData.mEdgeID, plane))
                        {
                            bAccepted = true;
                            break;
                        }
                    }
                }
                if (!bAccepted)
                {
                    foreach(BoundedPlane plane in mPotentialPlanes)
                    {
                        if (FIRealDwg.IsEdgeProjectionCircular(edgePath, edgeData.mEdgeID, plane))
                        {
                            bAccepted = true;
                            break;
                        }
                    }
                }
                
                // Otherwise try the plane of the arc itself
                if(!bAccepted)
                {
                    Plane plane = new Plane();
                    CircArc3d arc = (edge as Line).Curve.transformBy(edgePath.NetTransformation) as CircArc3d;
                    if (arc != null && arc.isPlanar(ref plane))
                    {
                        BoundedPlane arcPlane = new BoundedPlane(plane.pointOnPlane, plane.normal);
                        if (FIRealDwg.IsEdgeProjectionCircular(edgePath, edgeData.mEdgeID, arcPlane))
                        {
                            bAccepted = true;
                        }
                    }
                }
            }
            return bAccepted;
        }
    }
}
