/*
 * Collects the faces and bodies a user picks for an unstitch operation, then turns them into a
 * face-splitting change request on the active document. Selection notifications from the face
 * selection state reach HandleSelectionEvent, which calls AddFace, AddBody, RemoveFace and
 * RemoveBody; these keep several lists and a face-to-group map in step. A quilt toggle makes
 * picking one face also select the rest of its quilt in code. On execution, empty surface bodies
 * are created first, the unstitch request runs, empty bodies that are still empty are deleted, and
 * each solid source body is deleted last. Cleanup empties the collected state whenever the toggle
 * changes or the selection is cleared, so later picks start from nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Body.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIFeatureRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests.FIRequestUtil;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility.Change;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Interactor for the unstitch command; through IContextPageDisplayer it also supplies a
    /// plug-in name and a context page title.
    /// </summary>
    public class UnstitchCmdInteractor : FreewayHUDCmdInteractor , IContextPageDisplayer
    {
        #region Constructor

        public UnstitchCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
        }

        #endregion // Constructor

        #region Protected methods

        /// <summary>
        /// Builds the selection criteria used for context invocation. The face filter is the same
        /// one CreateCommandStates sets on its selection state, and the single entry is marked as
        /// the initial state.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {

            List<SelectionStateInfo> lStateInfo = new List<SelectionStateInfo>();
            // Combined flags: faces only, flat faces only, and picking allowed inside assemblies
            // with several occurrences and parts.
            SelectionCommandState.SelectionCmdStateFilter filter = SelectionCommandState.SelectionCmdStateFilter.ALLOW_ONLY_FACES | SelectionCommandState.SelectionCmdStateFilter.ALLOW_ONLY_FLAT_FACES | SelectionCommandState.SelectionCmdStateFilter.ALLOW_SELECTION_IN_MULTIOCC_MULTIPART_ASSY;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyMask = SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE;
            lStateInfo.Add(new SelectionStateInfo(filter, bodyMask, true /* initial state*/));
            return lStateInfo;
        }

        /// <summary>
        /// Previews do nothing; the operation runs only on a real execution and only when at least
        /// one face is collected. The order of steps matters: empty target bodies must exist before
        /// the unstitch request is processed, empty leftovers are deleted after it, and solid
        /// sources are deleted last.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview && ValidateInputsForRequest(preview))
            {
                var doc = Application.ActiveDocument as FreewayDocument;
                var comp = doc.ActiveComponent as FreewayComponent;
                FIUnstitchRequest request = new FIUnstitchRequest(doc, comp, preview);
                // Creates the empty surface bodies before the unstitch request is processed;
                // RemoveUnWantedEmptyBodies later deletes the ones still empty.
                CreateNewEmptyBodies(ref status);
                request.AddFaces(mFaces);
                // mFreewayBodyList gets one entry per AddFace call and per AddBody call, so a body
                // can repeat; lCheckList keeps each solid body once so it is deleted only once.
                // Example: three faces picked from one solid give three entries in
                // mFreewayBodyList but one in lCheckList.
                var lCheckList = new List<FreewayBody>();                

                foreach (var body in mFreewayBodyList)
                {
                    if (body.IsSolid() && !lCheckList.Contains(body))
                    {
                        lCheckList.Add(body);
                    }
                    // Every list entry goes to the request, repeats and non-solid bodies included;
                    // only the delete step below is deduplicated.
                    request.AddBody(body.Tag, body);
                }

                if (request != null)
                {
                    doc.ProcessChangeRequest(request, ref status);
                }

                // Runs after the unstitch so that IsBodyEmpty sees the bodies as the request left
                // them.
                RemoveUnWantedEmptyBodies(ref status);
                FIDeleteBodyRequest deleteReq;
                // Each solid source body is deleted in its own request, issued against the
                // component that owns it.
                foreach (var body in lCheckList)
                {
                    deleteReq = new FIDeleteBodyRequest(doc, body.Owner as FreewayComponent);
                    deleteReq.AddBody(body.Tag, body);
                    doc.ProcessChangeRequest(deleteReq, ref status);
                }

                Document.Draw();
            }
            return;
        }

        /// <summary>
        /// The preview flag is ignored; the only requirement is a nonempty mFaces. Picking only
        /// bodies also passes, because AddBody fills mFaces with the body's faces.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (mFaces.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Registers two states, the face selection state and the quilt toggle. Each is tagged with
        /// the ID constant that GetCommandState later uses to find it.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SelectionCommandState lOpenSelState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            lOpenSelState.UniqueIdentifier = UNSTITCH_SELECTION_CMDSTATE_ID;
            // Same filter flags as GetSelectionCriteriaForContextInvocation.
            lOpenSelState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.ALLOW_ONLY_FACES | SelectionCommandState.SelectionCmdStateFilter.ALLOW_ONLY_FLAT_FACES | SelectionCommandState.SelectionCmdStateFilter.ALLOW_SELECTION_IN_MULTIOCC_MULTIPART_ASSY);
            lOpenSelState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE );
            lOpenSelState.Prompt = Resources.IDS_UNSTITCH_SURFACE_PROMPT;
            AddCommandState(lOpenSelState);

            ToggleOptionCommandState lQuiltToggleState = new ToggleOptionCommandState(Application, this);
            lQuiltToggleState.ControlText = Resources.IDS_QUILT_TOGGLE_TEXT;
            lQuiltToggleState.ControlRibbonGroupName = Resources.IDS_QUILT_TOGGLE_TEXT;
            // Starts checked, so quilt faces are added by default.
            lQuiltToggleState.Checked = true;
            lQuiltToggleState.ControlIcon = FreewayResource.IconFilletDrag;
            lQuiltToggleState.UniqueIdentifier = UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID;
            AddCommandState(lQuiltToggleState);
        }
        /// <summary>
        /// Sends selection notifications to HandleSelectionEvent. On a toggle change it copies the
        /// chosen option into Checked, then discards everything collected and clears the document
        /// selection, so later picks are gathered under the new setting from an empty state.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            if (cmdEventArgs is SelectionCommandStateEventArgs)
            {
                HandleSelectionEvent(cmdEventArgs as SelectionCommandStateEventArgs);
            }
            else if (cmdEventArgs is ToggleOptionCommandStateEventArgs)
            {
                ToggleOptionCommandStateEventArgs lEventArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
                ToggleOptionCommandState lQuiltToggle = GetCommandState(UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
                // Any other context value leaves Checked unchanged but still reaches the cleanup
                // below.
                switch (lEventArgs.mContextArg)
                {
                    case ToggleOptionCommandStateEventArgs.ContextArgs.OptionSelected:
                        lQuiltToggle.Checked = true;
                        break;
                    case ToggleOptionCommandStateEventArgs.ContextArgs.OptionUnselected:
                        lQuiltToggle.Checked = false;
                        break;
                }
                Cleanup();
                Document.SelectionSet.Clear();
                UpdateContextPageControls();
            }            
        }

        /// <summary>
        /// After the states activate, the toggle is set back to checked, so each activation starts
        /// with quilt picking on, whatever its earlier value.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();
            ToggleOptionCommandState lQuiltToggle = GetCommandState(UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
            if (lQuiltToggle != null)
            {
                lQuiltToggle.Checked = true;
            }
        }

        #endregion // Protected methods

        #region Private methods

        /// <summary>
        /// Rebuilds the collected state from the selection state's whole selection set. An empty
        /// set returns early and leaves the existing state as it is. Otherwise the toggle is forced
        /// on, the state is cleared, and faces are added before bodies.
        /// </summary>
        private void AddFacesFromActiveSelectionSet()
        {
            SelectionCommandState lCmdState = GetCommandState(UNSTITCH_SELECTION_CMDSTATE_ID) as SelectionCommandState;
            SelectionSet lSelSet = lCmdState.GetSelectionSet();
            if (lSelSet.Count == 0)
                return;
            
            // Forcing the toggle on means AddFace below expands each picked face to its quilt.
            ToggleOptionCommandState lQuiltToggle = GetCommandState(UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
            if (lQuiltToggle != null)
            {
                lQuiltToggle.Checked = true;
            }
            Cleanup();

            List<PathedObject> lFaces = new List<PathedObject> ();
            List<PathedObject> lBodies = new List<PathedObject>();
            // Objects that are neither a Face nor a Body are ignored.
            foreach (var pObj in lSelSet)
            {
                if (pObj.Object is Face)
                {
                    lFaces.Add(pObj);
                }
                else if (pObj.Object is Body)
                {
                    lBodies.Add(pObj);
                }
            }
            foreach (var pObj in lFaces)
            {
                AddFace(pObj);
            }
            foreach (var pObj in lBodies)
            {
                AddBody(pObj);
            }            
            Document.Draw();
        }

        /// <summary>
        /// Records a picked face. The face path goes into mFaces once, and its body's group goes
        /// into mFaceGroupMap for CreateNewEmptyBodies. The body is appended to mFreewayBodyList on
        /// every call, so RemoveFace can drop one entry per face. Faces whose payload body is not a
        /// FreewayBody are ignored entirely.
        /// </summary>
        private void AddFace(PathedObject pObj)
        {
            if (pObj != null && pObj.Object != null && pObj.Object is FreewayFace)
            {
                FreewayFace face = pObj.Object as FreewayFace;
                FreewayBody body = face.Payload.Body as FreewayBody;

                if (body != null)
                {
                    if (!this.mFaces.Contains(pObj))
                    {
                        this.mFaces.Add(pObj);
                    }

                    if (!mFaceGroupMap.ContainsKey(pObj))
                    {
                        mFaceGroupMap.Add(pObj, body.Group);
                    }
                    mFreewayBodyList.Add(body);
                    // With the toggle on, the rest of the face's quilt is added as well.
                    // AddQuiltFaces calls back into AddFace only for faces not yet in mFaces, and
                    // this face was added above, so each recursive call adds a new face and the
                    // recursion ends.
                    ToggleOptionCommandState lQuiltToggle = GetCommandState(UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
                    if (lQuiltToggle != null && lQuiltToggle.IsChecked)
                        AddQuiltFaces(pObj);                    
                }
            }
        }

        /// <summary>
        /// Records a picked body by expanding it into one path per face: the body's path, then its
        /// face collection, then the face. Bodies with no faces are skipped. These paths also go
        /// into mBodyFaces, which the validator uses to refuse picking the same faces one by one.
        /// The quilt toggle is not consulted here.
        /// </summary>
        private void AddBody(PathedObject pObj)
        {
            if (pObj != null && pObj.Object != null && pObj.Object is FreewayBody)
            {
                FreewayBody lBody = pObj.Object as FreewayBody;
                if (lBody.Faces.Count > 0)
                {
                    // The body is listed once per pick; AddFace instead lists a body once per
                    // face.
                    mFreewayBodyList.Add(lBody);
                    foreach (var face in lBody.Faces)
                    {
                        var faceObj = new PathedObject(pObj);
                        faceObj.Push(lBody.Faces);
                        faceObj.Push(face);

                        if (!this.mFaces.Contains(faceObj))
                        {
                            this.mFaces.Add(faceObj);
                        }

                        if (!mFaceGroupMap.ContainsKey(faceObj))
                        {
                            mFaceGroupMap.Add(faceObj, lBody.Group);
                        }
                        mBodyFaces.Add(faceObj);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes AddFace for a face currently in mFaces. It removes the path and one occurrence of
        /// the body from mFreewayBodyList (List.Remove drops only the first match). With the toggle
        /// on, it then removes the rest of the quilt.
        /// </summary>
        private void RemoveFace(PathedObject pObj)
        {
            if (pObj != null && pObj.Object != null && pObj.Object is FreewayFace)
            {
                FreewayFace face = pObj.Object as FreewayFace;
                FreewayBody body = face.Payload.Body as FreewayBody;

                if (body != null && this.mFaces.Contains(pObj))
                {
                    this.mFaces.Remove (pObj);
                    mFreewayBodyList.Remove(body);
                    // RemoveQuiltFaces calls back in only for faces still in mFaces, and this face
                    // was just removed, so the recursion ends.
                    ToggleOptionCommandState lQuiltToggle = GetCommandState(UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
                    if (lQuiltToggle != null && lQuiltToggle.IsChecked)
                        RemoveQuiltFaces(pObj);                    
                }
            }
        }

        /// <summary>
        /// Undoes AddBody, but only when the body is in mFreewayBodyList. Face paths are rebuilt
        /// exactly as AddBody built them, so the lookups below can match the stored paths.
        /// </summary>
        private void RemoveBody(PathedObject pObj)
        {
            if (pObj != null && pObj.Object != null && pObj.Object is FreewayBody)
            {
                FreewayBody lBody = pObj.Object as FreewayBody;
                if (mFreewayBodyList.Contains(lBody))
                {
                    mFreewayBodyList.Remove(lBody);
                    foreach (var face in lBody.Faces)
                    {
                        var faceObj = new PathedObject(pObj);
                        faceObj.Push(lBody.Faces);
                        faceObj.Push(face);

                        if (this.mFaces.Contains(faceObj))
                        {
                            this.mFaces.Remove(faceObj);
                        }
                        if (mBodyFaces.Contains(faceObj))
                        {
                            mBodyFaces.Remove(faceObj);
                        }

                        // mbSelfSelecting is raised around this removal so that, if the
                        // SelectionSetRemove handler fires during the call, it does not run
                        // RemoveFace or RemoveBody for this change.
                        mbSelfSelecting = true;
                        if (Document.SelectionSet.Contains(faceObj))
                        {
                            Document.SelectionSet.Remove(faceObj);
                        }
                        mbSelfSelecting = false;
                    }
                }
            }
        }

        /// <summary>
        /// Empties every collection, including both lists about empty bodies. It is called on a
        /// toggle change, on a selection clear, on a removal that empties the set, and before a
        /// rebuild. mbSelfSelecting is not touched.
        /// </summary>
        private void Cleanup ()
        {
            this.mFaces.Clear();
            this.mFreewayBodyList.Clear();
            this.mEmptyBodies.Clear();
            this.mEmptyBodyParentCompoents.Clear();
            this.mFaceGroupMap.Clear();
            this.mBodyFaces.Clear();
        }

        /// <summary>
        /// Creates one empty surface body per collected face, then one per solid entry in
        /// mFreewayBodyList. Each created body and its component are recorded at the same index in
        /// mEmptyBodies and mEmptyBodyParentCompoents. Example: two faces picked from one solid
        /// give two bodies from the face loop plus two from the body loop, since that solid appears
        /// twice in the list.
        /// </summary>
        private void CreateNewEmptyBodies(ref FreewayStatus status)
        {            
            var doc = Application.ActiveDocument as FreewayDocument;
            foreach (var face in mFaces)
            {
                // The occurrence path's object is cast to a component instance, and its child
                // component receives the new body.
                var occPath = new FreewayOccurrencePath(face, true);
                ComponentInstance comInst = occPath.Object as ComponentInstance;
                FreewayComponent childComp = comInst.Child as FreewayComponent;
                FreewayFace fw = face.Object as FreewayFace;
                FreewayBody fb = fw.Payload.Body as FreewayBody;
                // Only solid source bodies trigger this step, which creates a default surface
                // group when the component has none.
                if (fb.IsSolid())
                {
                    FreewaySurfaceGroups fgroup = childComp.FreewaySurfaceGroups;                    
                    if (fgroup.GetDefaultGroup() == null)
                    {
                        PathedObject pObj = new PathedObject(fgroup);
                        NewGroupRequest groupRqst = new NewGroupRequest(doc, pObj);
                        doc.ProcessChangeRequest(groupRqst, ref status);
                    }
                }
                FIEmptyBodyRequest emptyRqst = new FIEmptyBodyRequest(doc, childComp, false);
                emptyRqst.CreateSurface(true);
                emptyRqst.SetCreateFromEmpty (true);
                FreewaySurfaceGroup group = null;
                // If the face has no entry in mFaceGroupMap, SetGroup is not called.
                if (mFaceGroupMap.TryGetValue(face, out group))
                {
                    emptyRqst.SetGroup(group);
                }
                doc.ProcessChangeRequest(emptyRqst, ref status);
                // The body is recorded only when its tag resolves to a FreewayBody. Both lists
                // grow together, which keeps their indexes aligned.
                TagIdType emptyBodyTag =  emptyRqst.GetEmptyBody();
                FreewayBody body = doc.GetBodyFromTag(emptyBodyTag) as FreewayBody;
                if (body != null)
                {
                    mEmptyBodies.Add(body);
                    mEmptyBodyParentCompoents.Add(childComp);                    
                }
            }

            // Repeated entries in mFreewayBodyList each produce their own empty body here.
            foreach (var body in mFreewayBodyList)
            {
                if (body.IsSolid())
                {
                    FreewayComponent childComp = body.Owner as FreewayComponent;

                    FreewaySurfaceGroups fgroup = childComp.FreewaySurfaceGroups;
                    if (fgroup.GetDefaultGroup() == null)
                    {
                        PathedObject pObj = new PathedObject(fgroup);
                        NewGroupRequest groupRqst = new NewGroupRequest(doc, pObj);
                        doc.ProcessChangeRequest(groupRqst, ref status);
                    }

                    FIEmptyBodyRequest emptyRqst = new FIEmptyBodyRequest(doc, childComp, false);
                    emptyRqst.CreateSurface(true);
                    emptyRqst.SetCreateFromEmpty(true);
                    emptyRqst.SetGroup(body.Group);

                    doc.ProcessChangeRequest(emptyRqst, ref status);
                    TagIdType emptyBodyTag = emptyRqst.GetEmptyBody();
                    FreewayBody emptyBody = doc.GetBodyFromTag(emptyBodyTag) as FreewayBody;
                    if (emptyBody != null)
                    {
                        mEmptyBodies.Add(emptyBody);
                        mEmptyBodyParentCompoents.Add(childComp);
                    }
                }
            }

        }

        /// <summary>
        /// Walks mEmptyBodies with a counter that also indexes mEmptyBodyParentCompoents. Each body
        /// that IsBodyEmpty reports as empty is deleted from the component it was created in; the
        /// others stay.
        /// </summary>
        private void RemoveUnWantedEmptyBodies(ref FreewayStatus status)
        {
            int ctr = 0;
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            foreach (var body in mEmptyBodies)
            {
                var fBody = body as FreewayBody;
                if (FIFeatureUtil.IsBodyEmpty(fBody))
                {
                    FIDeleteBodyRequest delRqst = new FIDeleteBodyRequest(doc, mEmptyBodyParentCompoents[ctr]);
                    delRqst.AddBody(fBody.Tag, fBody);
                    doc.ProcessChangeRequest(delRqst, ref status);
                }
                // The counter advances for every body, deleted or not, so it stays aligned with
                // the component list.
                ctr++;
            }
        }

        /// <summary>
        /// Dispatches selection-state notifications: it validates picks, keeps the collected state
        /// in step with adds and removes, and rebuilds or clears that state when the whole set
        /// changes.
        /// </summary>
        private void HandleSelectionEvent(SelectionCommandStateEventArgs cmdEventArgs )
        {
            SelectionCommandStateEventArgs lEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            SelectionSet lSelSet = lEventArgs.mSelectionSet;
            switch (lEventArgs.mSelectionStateContext)
            {
				// Validation after a selection change starts by refusing the pick and then permits
				// only the cases below.
				case SelectionCommandStateEventArgs.SelectionStateContext.PostSelectionSetChangeValidateSelection:
					Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext lQueryContext = lEventArgs.mSelectionEventContext as Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext;
					lQueryContext.IsPermitted = false;
					Autodesk.Catalyst.Components.Framework.Selections.Selection lSelection = lEventArgs.mLastSelection as Autodesk.Catalyst.Components.Framework.Selections.Selection;
					PathedObject lObj = lSelection.PathedObject;
					Face lFace = lObj.Object as Face;
					// Example: a face on a one-face body is refused. A face on a six-face body is
					// allowed unless it was already gathered through a body pick. Sketch profile
					// faces are always refused.
					if (lFace != null && !(CreationalCommandUtil.IsEntitySketchProfile(lFace)))
					{
						if (lFace.Payload.Body.Faces.Count > 1)
						{
							if (!mBodyFaces.Contains(lObj))
							{
								lQueryContext.IsPermitted = true;
							}
						}
					}
					// A body is allowed when it has more than one face, or when it is solid with
					// at least one face; a one-face surface body is refused.
					FreewayBody lBody = lObj.Object as FreewayBody;
					if (lBody != null)
					{
						if(lBody.Faces.Count > 1)
							lQueryContext.IsPermitted = true;
						if (lBody.IsSolid() && lBody.Faces.Count > 0)
							lQueryContext.IsPermitted = true;
					}
					break;
                // An executable selection set rebuilds the collected state from the full
                // selection.
                case SelectionCommandStateEventArgs.SelectionStateContext.ExecutableSelectionSet:
                    AddFacesFromActiveSelectionSet();
                    break;
                // Only additions made by the user are handled; additions made by AddQuiltFaces
                // arrive while mbSelfSelecting is set and are skipped.
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionSetAdd:   
                    if (mbSelfSelecting)
                        break;
                    Autodesk.Catalyst.Components.Framework.Selections.Selection lSelection2 = lEventArgs.mLastSelection as Autodesk.Catalyst.Components.Framework.Selections.Selection;
                    PathedObject lObj2 = lSelection2.PathedObject;
                    if (lObj2.Object is Face)
                    {
                        AddFace(lObj2);
                    }
                    else if (lObj2.Object is Body)
                    {
                        AddBody(lObj2);
                    }
                    break;
                // The empty-set check runs before the self-selecting check, so even a removal made
                // in code that empties the set triggers Cleanup.
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionSetRemove:
                    if (lSelSet.Count == 0)
                    {
                        Cleanup();
                        break;
                    }
                    if (mbSelfSelecting)
                        break;
                    Autodesk.Catalyst.Components.Framework.Selections.Selection lSelection1 = lEventArgs.mLastSelection as Autodesk.Catalyst.Components.Framework.Selections.Selection;
                    PathedObject lObj1 = lSelection1.PathedObject;
                    if (lObj1.Object is Face)
                    {
                        RemoveFace(lObj1);
                    }
                    else if (lObj1.Object is Body)
                    {
                        RemoveBody(lObj1);
                    }
                    break;
                // These validation contexts need no action.
                case SelectionCommandStateEventArgs.SelectionStateContext.ValidateSelectionNoPrompting:
                case SelectionCommandStateEventArgs.SelectionStateContext.ValidateSelectionFirstTime:
                case SelectionCommandStateEventArgs.SelectionStateContext.PreSelectionSetChangeValidateSelection:
                case SelectionCommandStateEventArgs.SelectionStateContext.PreSelectionCommandTerminationValidateSelection:
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionSetClear:
                    Cleanup();
                    break;
            }
        }

        /// <summary>
        /// Adds the quilt of a face. It reads the face id from the selection state's info for pObj
        /// and asks FIBodyUtility for the tags of the quilt's faces. For each tag it builds a path
        /// by swapping the last element of pObj for that face. Each new path is added to the
        /// document selection while mbSelfSelecting is set, and to the collected state through
        /// AddFace; any face already in mFaces is skipped.
        /// </summary>
        private void AddQuiltFaces(PathedObject pObj)
        {
            var lSelCmdState = GetCommandState(UNSTITCH_SELECTION_CMDSTATE_ID) as SelectionCommandState;
            var lFaceInfo = lSelCmdState.GetSelectedEntityInfo(pObj) as SelectedFaceInformation;

            List<TagIdType> lFaceList = new List<TagIdType>();
            FIBodyUtility.GetFaceQuilt(lFaceInfo.mFaceId, ref lFaceList);
            for (int ctr1 = 0, lCount = lFaceList.Count; ctr1 < lCount; ctr1++)
            {
                var lTag = lFaceList[ctr1];
                var lQuiltFace = (Document as FreewayDocument).GetEntityFromTag(lTag) as Autodesk.Catalyst.Components.Body.Objects.Face;

                if (lQuiltFace != null)
                {
                    var lQuiltPathedObj = new PathedObject(pObj);
                    // Pop drops the picked face, so the quilt face is placed under the same parent
                    // path.
                    lQuiltPathedObj.Pop();
                    lQuiltPathedObj.Push(lQuiltFace);

                    if (lQuiltPathedObj != null && lQuiltPathedObj.Object != null && lQuiltPathedObj.Object is FreewayFace)
                    {
                        mbSelfSelecting = true;
                        if (!Document.SelectionSet.Contains(lQuiltPathedObj))
                        {
                            Selection lSelection = new Selection(new DefaultSelectionContext(false), lQuiltPathedObj);
                            Document.SelectionSet.Add(lSelection);
                        }
                        mbSelfSelecting = false;
                        if (!this.mFaces.Contains(lQuiltPathedObj))
                        {
                            AddFace(lQuiltPathedObj);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddQuiltFaces. It deselects each quilt face while mbSelfSelecting is set, and
        /// passes it to RemoveFace if it is still in mFaces.
        /// </summary>
        private void RemoveQuiltFaces(PathedObject pObj)
        {
            var lSelCmdState = GetCommandState(UNSTITCH_SELECTION_CMDSTATE_ID) as SelectionCommandState;
            var lFaceInfo = lSelCmdState.GetSelectedEntityInfo(pObj) as SelectedFaceInformation;

            List<TagIdType> lFaceList = new List<TagIdType>();
            FIBodyUtility.GetFaceQuilt(lFaceInfo.mFaceId, ref lFaceList);
            for (int ctr1 = 0, lCount = lFaceList.Count; ctr1 < lCount; ctr1++)
            {
                var lTag = lFaceList[ctr1];
                var lQuiltFace = (Document as FreewayDocument).GetEntityFromTag(lTag) as Autodesk.Catalyst.Components.Body.Objects.Face;

                if (lQuiltFace != null)
                {
                    var lQuiltPathedObj = new PathedObject(pObj);
                    lQuiltPathedObj.Pop();
                    lQuiltPathedObj.Push(lQuiltFace);

                    if (lQuiltPathedObj != null && lQuiltPathedObj.Object != null && lQuiltPathedObj.Object is FreewayFace)
                    {
                        mbSelfSelecting = true;
                        if (Document.SelectionSet.Contains(lQuiltPathedObj))
                        {
                            Document.SelectionSet.Remove(lQuiltPathedObj);
                        }
                        mbSelfSelecting = false;
                        if (this.mFaces.Contains(lQuiltPathedObj))
                        {
                            RemoveFace(lQuiltPathedObj);
                        }
                    }
                }
            }
        }
        #endregion // Private methods

        #region Properties

        /// <summary>
        /// Plug-in name reported to IContextPageDisplayer, a fixed literal.
        /// </summary>
        public string PluginName
        {
            get
            {
                return "SurfaceCommandsPlugIn";
            }
        }

        /// <summary>
        /// Context page title, read from the resources.
        /// </summary>
        public string ContextPageName
        {
            get
            {
                return Resources.IDS_UNSTITCH;
            }
        }

        #endregion // Properties

        #region Private data members

        /// <summary>
        /// Keys for GetCommandState; they must match the UniqueIdentifier values set in
        /// CreateCommandStates.
        /// </summary>
        private const string UNSTITCH_SELECTION_CMDSTATE_ID = "Unstitch selection";
        private const string UNSTITCH_QUILT_TOGGLE_CMDSTATE_ID = "Unstitch Quilt Toggle Option";

        /// <summary>
        /// One entry per AddFace call and per AddBody call; repeats are allowed and are counted on
        /// purpose by the empty-body and delete steps.
        /// </summary>
        private List<FreewayBody> mFreewayBodyList = new List<FreewayBody>();
        /// <summary>
        /// Face paths to unstitch, kept unique by the Contains checks before each add.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        /// <summary>
        /// Faces that came from whole-body picks; the validator refuses them as single-face picks.
        /// </summary>
        private List<PathedObject> mBodyFaces = new List<PathedObject>();
        /// <summary>
        /// Parallel with mEmptyBodyParentCompoents: element i of each list describes the same
        /// created empty body.
        /// </summary>
        private List<FreewayBody> mEmptyBodies = new List<FreewayBody>();
        private List<FreewayComponent> mEmptyBodyParentCompoents = new List<FreewayComponent>();
        /// <summary>
        /// Group of each face's body when the face was picked; CreateNewEmptyBodies gives this
        /// group to the matching empty body.
        /// </summary>
        private Dictionary<PathedObject, FreewaySurfaceGroup> mFaceGroupMap = new Dictionary<PathedObject, FreewaySurfaceGroup>();
        /// <summary>
        /// True while this class changes the document selection itself, so its own add and remove
        /// notifications are ignored.
        /// </summary>
        private bool mbSelfSelecting = false;

        #endregion // Private data members
    }
}
