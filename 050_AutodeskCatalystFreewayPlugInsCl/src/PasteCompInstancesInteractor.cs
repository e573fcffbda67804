/*
 * Pastes component instances from the Freeway clipboard into a target component instance, then
 * lets the user move them with a triad. The first ExecuteRequest call does the paste. It checks
 * the clipboard content and runs a deep paste, a shallow paste or a plain browser reorder. It then
 * updates the pasted instances' block transforms, deletes cut sources and remaps their
 * constraints, commits, adds coordinate-system adorners and seeds the triad through StartModifier.
 * Later calls feed the triad's relative movement into a single reused
 * FIMoveComponentInstanceRequest, which CommitStepChanges drops at each committed step. OnEnd
 * removes the adorners this interactor added.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Adorners;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.PlugInImplementation;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Manager;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands {

    /// <summary>
    /// Transient HUD interactor with two phases, chosen by mCompInstancesPasted: a one-time paste
    /// phase, then a move phase driven by the triad command state created in CreateCommandStates.
    /// </summary>
    class PasteCompInstancesInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer {

        /// <summary>
        /// When true, a deep paste is done even if the clipboard's source document is this
        /// document.
        /// </summary>
        private bool mForcedDeepPaste;
        /// <summary>
        /// Target under which instances are pasted. ExecuteRequest replaces it with the active
        /// component instance when it or its object is null.
        /// </summary>
        private PathedObject mPasteTargetPo;
        /// <summary>
        /// Browser drop position. Any value other than ON or UNKNOWN can turn the paste into a
        /// reorder inside the same parent.
        /// </summary>
        private BrowserUtil.DropPointPosition mPastePos = BrowserUtil.DropPointPosition.UNKNOWN;
        /// <summary>
        /// Switches ExecuteRequest from the paste phase to the move phase once set.
        /// </summary>
        private bool mCompInstancesPasted = false;
        /// <summary>
        /// Whichever of the shallow or deep request is non-null receives the block transform
        /// updates in UpdateNetTransformOfBlockHandle. The shallow request is checked first.
        /// </summary>
        private ShallowPasteComponentInstancesRequest mShallowPasteRequest = null;
        private DeepPasteComponentInstancesRequest mDeepPasteRequest = null;
        /// <summary>
        /// Reused across preview calls of one move step. CommitStepChanges nulls it so the next
        /// step builds a fresh request.
        /// </summary>
        private FIMoveComponentInstanceRequest mMoveComponentInstanceRequest = null;
        /// <summary>
        /// Set while ExecuteRequest commits its own paste, so a nested ExecuteRequest call during
        /// that commit returns at once.
        /// </summary>
        private bool mbSelfCommit = false;
        /// <summary>
        /// Filled from the deep paste clones, or replaced by the shallow request's list. Element 0
        /// seeds the triad in StartModifier.
        /// </summary>
        private List<ComponentInstance> mPastedComponentInstances = new List<ComponentInstance>();
        /// <summary>
        /// Adorners added to the document by this interactor. OnEnd removes them.
        /// </summary>
        private List<Adorner> mAdorners = new List<Adorner>();
        /// <summary>
        /// Ensures block transforms are updated only once, even if the paste phase runs again.
        /// </summary>
        private bool bBlockTransformUpdated = false;

        /// <summary>
        /// Stores the paste options. It marks a cut-paste as not repeatable, because a cut-paste
        /// clears the clipboard once it is done.
        /// </summary>
        public PasteCompInstancesInteractor(Application app, FreewayDocument doc, Command cmd, PathedObject pasteContext, bool forcedPasteDeep, BrowserUtil.DropPointPosition pos)
            : base(app, doc, cmd) {
            mForcedDeepPaste = forcedPasteDeep;
            mPasteTargetPo = pasteContext;
            mPastePos = pos;
            TemporaryGraphicsReusePreviewNode = true;

            if (FreewayClipboard.IsCut) {
                IgnoreForRepeatCmd();
            }

            IncrementPreviewWithUndo = true;
        }

        /// <summary>
        /// Registers a triad state that allows every transformation component, and a selection
        /// state limited to occurrence, mesh pattern occurrence and body occurrence picks. The
        /// selection state is not required for preview, so the move preview runs without any
        /// selection.
        /// </summary>
        protected override void CreateCommandStates() {
            TransformationCommandState tcs = new TransformationCommandState(Application, this);

            tcs.ControlText = ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            tcs.ControlRibbonGroupName = ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            tcs.ModifiableTransformationComponents = FreewayTriadModifier.ModifierComponentType.ALL;

            AddCommandState(tcs);

            SelectionCommandState selCmdState = new SelectionCommandState(Application, this, "modifier", false);

            selCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.OCCURRENCE |
                                                   SelectionCommandState.SelectionCmdStateFilter.MESH_PATTERN_OCCURRENCE |
                                                   SelectionCommandState.SelectionCmdStateFilter.BODY_OCCURRENCE);

            selCmdState.ValidSelectionEssentialForCmdPreview = false;
            AddCommandState(selCmdState);
        }

        /// <summary>
        /// Returns null when the application clipboard is not a FreewayClipboard.
        /// </summary>
        protected FreewayClipboard FreewayClipboard {
            get {
                if (Application.Clipboard is FreewayClipboard) {
                    return Application.Clipboard as FreewayClipboard;
                }
                return null;
            }
        }

        /// <summary>
        /// Cleans up the adorners added during the paste, then sets
        /// SelectOtherManager.IsOperationAllowed to true before the base end handling runs.
        /// </summary>
        public override void OnEnd(Interactor.ReasonsForEnding reason) {
            // remove all adorners:
            foreach (Adorner a in mAdorners) {
                Document.Adorners.Remove(a);
            }
            mAdorners.Clear();

            SelectOtherManager.IsOperationAllowed = true;
            base.OnEnd(reason);
        }

        public override bool IsTransient() {
            return true;
        }

        /// <summary>
        /// The first call pastes; every later call previews or applies the move. For a browser
        /// reorder, the command is applied and ended during this first call, so no move phase
        /// follows.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat) {
            // Guards against re-entry while CommitStepChanges below commits the paste.
            if (mbSelfCommit == true) {
                return;
            }
            PlugIns.Objects.FreewayDocument doc = Document as PlugIns.Objects.FreewayDocument;
            // Do the action only once, Once the Paste Instance has happened, no need to paste again as we will keep on drawing the component instance as we move the mouse.
            if (mCompInstancesPasted == false) {

                // only continue if clipboard has componentInstances to paste:
                if (FreewayClipboard.ContentType != FreewayClipboard.ClipboardContentType.COMPONENT_INSTANCE) {
                    // Clipboard holds something other than component instances. The error glyph is
                    // shown and the command is cancelled before any change request runs.
                    stat.AddStatusCode(new FreewayErrorCode(ClipboardCommandsRes.IDS_VALID_COMPONENT_PASTE_ERROR));
                    (Document as FreewayDocument).ShowErrorGlyph(stat);
                    CancelAndEndCommand();
                    return;
                }

                if (mPasteTargetPo == null || mPasteTargetPo.Object == null) {
                    mPasteTargetPo = new PathedObject(doc.Sheet3D.Freeway3DCreationContext.ActiveComponentInstance);
                }

                /// check if deep pasting is needed:
                bool shallowPasteNeeded = (!mForcedDeepPaste && doc == FreewayClipboard.SourceDocument);

                if (!shallowPasteNeeded) {
                    // do deep copy/paste:
                    mDeepPasteRequest = new DeepPasteComponentInstancesRequest(doc, mPasteTargetPo, false);
                    doc.ProcessChangeRequest(mDeepPasteRequest, ref stat);
                    if (stat.IsError()) {
                        (Document as FreewayDocument).ShowErrorGlyph(stat);
                        CancelAndEndCommand();
                        return;
                    }

                    List<IStorageObject> pastedClones = mDeepPasteRequest.PastedClonedObjects;
                    foreach (IStorageObject pastedClone in pastedClones) {
                        ComponentInstance pastedCompInstance = pastedClone as ComponentInstance;
                        mPastedComponentInstances.Add(pastedCompInstance);
                    }
                }
                else {
                    // This is a pretty arbitrary desicion, somewhere between cutting and pasting, and normal paste when using custom position in browser

                    if (!(mPastePos == BrowserUtil.DropPointPosition.ON || mPastePos == BrowserUtil.DropPointPosition.UNKNOWN)) {
                        PathedObject beforePath = FreewayClipboard.SeedObjects[0];
                        PathedObject beforeArrPath = ComponentPasteUtil.ExtractParentOfComponentInstance(beforePath);
                        PathedObject afterArrPath = ComponentPasteUtil.ExtractParentOfComponentInstance(mPasteTargetPo);

                        // Same parent container, so nothing is pasted. The content is reordered,
                        // the clipboard is cleared and the command is applied and ended without a
                        // triad phase.
                        if (beforeArrPath.Object == afterArrPath.Object) {
                            ComponentContentReorderingRequest moveComponentInstanceRequest = new ComponentContentReorderingRequest(doc, mPasteTargetPo, mPastePos);
                            doc.ProcessChangeRequest(moveComponentInstanceRequest, ref stat);
                            if (!stat.IsOK()) {
                                (Document as FreewayDocument).ShowErrorGlyph(stat);
                                CancelAndEndCommand();
                                return;
                            }
                            FreewayClipboard.Clear();
                            mCompInstancesPasted = true;
                            ApplyAndEndCommand();
                            return;
                        }
                    }

                    // Different parent, or an ON or UNKNOWN drop. The instances are shallow-pasted
                    // at the drop position, and its own result list replaces
                    // mPastedComponentInstances.
                    mShallowPasteRequest = new ShallowPasteComponentInstancesRequest(doc, mPasteTargetPo, false, mPastePos);
                    doc.ProcessChangeRequest(mShallowPasteRequest, ref stat);
                    if (stat.IsError()) {
                        (Document as FreewayDocument).ShowErrorGlyph(stat);
                        CancelAndEndCommand();
                        return;
                    }
                    mPastedComponentInstances = mShallowPasteRequest.PastedComponentInstances;
                }

                // Runs after either paste kind, so the request that did the paste receives each
                // instance's accumulated transform.
                if (!bBlockTransformUpdated) {
                    // update transform of Handle block:
                    foreach (ComponentInstance pastedInstance in mPastedComponentInstances) {
                        UpdateNetTransformOfBlockHandle(pastedInstance, mPasteTargetPo);
                    }
                    bBlockTransformUpdated = true;
                }

                // For a cut, the source document's external database is activated while each cut
                // component instance is deleted from it. Constraints are remapped from the cut
                // path to the pasted instances. This document's database is then reactivated and
                // the clipboard cleared.
                if (FreewayClipboard.IsCut) {
                    ((FreewayClipboard.SourceDocument) as FreewayDocument).ExternalDatabaseInfo.SetActiveDatabase();
                    foreach (PathedObject cutObjPath in FreewayClipboard.CutObjects) {
                        if (cutObjPath.Object is ComponentInstance) {
                            doc.ProcessChangeRequest(new Autodesk.Catalyst.Freeway.Components.FIRequests.FIDeleteComponentInstanceRequest((FreewayClipboard.SourceDocument) as FreewayDocument, doc.ActiveComponent as FreewayComponent, cutObjPath), ref stat);
                            // reorder constraints:
                            ReorderConstraints(cutObjPath, mPasteTargetPo);
                        }
                    }
                    doc.ExternalDatabaseInfo.SetActiveDatabase();
                    mCompInstancesPasted = true;
                    FreewayClipboard.Clear();
                }

                // commit changes:
                mbSelfCommit = true;
                // The paste is committed as its own step before the move starts, with mbSelfCommit
                // blocking re-entry into this method.
                CommitStepChanges();
                mbSelfCommit = false;

                // add adorners to pasted objects:
                foreach (ComponentInstance pastedInstance in mPastedComponentInstances) {
                    // The adorner path goes from target, to its child component, to that
                    // component's ReferencedComponentInstances, to the pasted instance.
                    // EnsurePathForScene then makes it a scene path.
                    PathedObject adornerPath = new PathedObject(mPasteTargetPo);
                    // rechecking but this time enforce scene path. This may result in a bigger path to lead to the clone item, but we will need this for creating the adorner/ activating the managed path later on.
                    // Step in to component
                    adornerPath.Push((mPasteTargetPo.Object as FreewayComponentInstance).Child);
                    // Step in to Components Container
                    adornerPath.Push((mPasteTargetPo.Object as FreewayComponentInstance).Child.ReferencedComponentInstances);
                    // Step to component we just pasted
                    adornerPath.Push(pastedInstance);
                    // Ensure managed objects
                    PathedObjectUtility pathUtil = new PathedObjectUtility(Application);
                    adornerPath = PathedObjectUtility.EnsurePathForScene(adornerPath);

                    // Each pasted instance gets a coordinate-system adorner, kept in mAdorners for
                    // removal in OnEnd.
                    ComponentInstanceAdorner adorner = new ComponentInstanceAdorner(new PathedObject(adornerPath), ComponentInstanceAdornerStyles.COORDINATE_SYSTEM);
                    mAdorners.Add(adorner);
                    this.Document.Adorners.Add(adorner);
                }

                // Needs at least one pasted instance, since StartModifier reads element 0.
                StartModifier();
                mCompInstancesPasted = true;
                Document.Draw();
                return;
            }
   
            // Move phase: the move request is built against the active component of the active 3D
            // sheet.
            PlugIns.Objects.FreewayComponent actualComp = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            {
                // Relative movement since the triad was last initialised. CommandStateEventSink
                // reinitialises it at a drag start that follows a non-identity move.
                Matrix3d transformMatrix = GetTransformationCommandState().RelativeMovementTransformation;

                if (mPastedComponentInstances.Count > 0) {
                    // Created once per step. Later calls only update the matrix and the preview
                    // flag before reprocessing the same request.
                    if (mMoveComponentInstanceRequest == null) {
                        mMoveComponentInstanceRequest = new
                         FIMoveComponentInstanceRequest(doc, actualComp, mPastedComponentInstances, transformMatrix, preview);
                    }
                    mMoveComponentInstanceRequest.SetTransformationMatrix(transformMatrix);
                    mMoveComponentInstanceRequest.Preview = preview;
                    doc.ProcessChangeRequest(mMoveComponentInstanceRequest, ref stat);
                }
            }
        }

        /// <summary>
        /// Places the triad on the first pasted instance. A random pick point on that instance is
        /// mapped into the instance's local frame by the inverted net transformation.
        /// ChildToParentTransform then maps it into the parent frame, and the triad axes are the
        /// three axes of ChildToParentTransform.
        /// </summary>
        private void StartModifier() {
            ComponentInstance pastedInstance = mPastedComponentInstances[0];

            // Get the NetTransform of pasted instance:
            PathedObject beforePath = new PathedObject(mPasteTargetPo);
            // Step in to Components Container
            beforePath.Push((mPasteTargetPo.Object as FreewayComponentInstance).Child.ReferencedComponentInstances);
            // Step to component we just pasted
            beforePath.Push(pastedInstance);
            // Ensure managed objects
            PathedObjectUtility pathUtil = new PathedObjectUtility(Application);
            // This path skips the child-component step used for the adorner path. It goes target,
            // then ReferencedComponentInstances, then the pasted instance, and is made a model
            // path.
            beforePath = pathUtil.EnsurePathForModel(beforePath);
            FreewayOccurrencePath beforeFullPath = new FreewayOccurrencePath(beforePath);

            Matrix3d origin = (beforeFullPath as FreewayOccurrencePath).NetTransformation;
            Matrix3d origin2 = origin;
            // origin2 is inverted here to take world points into the pasted instance's frame.
            origin2.invert();

            ModelSelection sel;
            sel = new ModelSelection(new DefaultSelectionContext(),
                  beforePath,
                  FreewaySelectionSet.GenerateRandomPickItemOnEntity(beforePath)
                  );
            DataForTriadModifier modifierData = new DataForTriadModifier(sel);
            modifierData.mEnableDimensions = true;
            modifierData.mEnableInferencing = true;
            modifierData.m_bAllowReorientation = true;
            // World pick point brought into the pasted instance's local coordinates.
            modifierData.m_Origin = origin2 * sel.PickItem.PointWorld;

            // Local point mapped into the parent's frame, the same frame the triad axes below are
            // expressed in.
            modifierData.m_Origin = pastedInstance.ChildToParentTransform * modifierData.m_Origin;

            modifierData.m_xVect = pastedInstance.ChildToParentTransform.getAxis(0);
            modifierData.m_yVect = pastedInstance.ChildToParentTransform.getAxis(1);
            modifierData.m_zVect = pastedInstance.ChildToParentTransform.getAxis(2);
            modifierData.m_SelectableComponents = (FreewayTriadModifier.ModifierComponentType.ALL);
            GetTransformationCommandState().SetDataForModifier(modifierData);
        }

        /// <summary>
        /// Returns the first registered TransformationCommandState, or null when none is
        /// registered. CreateCommandStates adds exactly one.
        /// </summary>
        private TransformationCommandState GetTransformationCommandState() {
            foreach (FreewayCommandState cmdState in mCommandStates) {
                if (cmdState is TransformationCommandState)
                    return cmdState as TransformationCommandState;
            }
            return null;
        }

        /// <summary>
        /// Tells CommandStateEventSink whether the triad has moved since its last reinitialisation.
        /// </summary>
        private bool IsRelativeMovementTransformationIdentity() {
            return GetTransformationCommandState().RelativeMovementTransformation.isNearIdentity();
        }

        /// this function reorders constraint according to the new path
        /// beforePath, is the old path to the component (the bpohit of the component before addition)
        /// afterPath, is the new path to the component (the target path of the component before addition)
        private void ReorderConstraints(PathedObject beforePath, PathedObject afterPath) {
            PlugIns.Objects.FreewayDocument freewayDoc = Application.ActiveDocument as FreewayDocument;
            // only do this in case of cut paste
            if (FreewayClipboard.SourceDocument != freewayDoc) {
                return;
            }

            // Get all Constraints:
            List<FreewayAssyConstraint> allConstraints = new List<FreewayAssyConstraint>();
            // Components are deduplicated by GetComponentsList, so each component's constraints
            // are gathered once.
            List<FreewayComponent> freewayComponents = GetAllComponents();
            foreach (FreewayComponent comp in freewayComponents) {
                foreach (FreewayAssyConstraint constraint in comp.AssyConstraints) {
                    // this is to avoid duplicate constraints:
                    if (constraint.GetValidity() && !constraint.IsSuppressed()) {
                        allConstraints.Add(constraint);
                    }
                }
            }

            // Loop over all pasted instances:
            foreach (ComponentInstance pastedComponentInstance in mPastedComponentInstances) {
                // find constraints that need edit:
                foreach (FreewayAssyConstraint constraint in allConstraints) {
                    // originalPath is the cut instance's old path. newPath and newSelection2Path
                    // start as the target path plus the pasted instance, and may be extended or
                    // replaced below.
                    FreewayOccurrencePath originalPath = new FreewayOccurrencePath(beforePath);
                    FreewayOccurrencePath newPath = new FreewayOccurrencePath(afterPath);
                    FreewayOccurrencePath newSelection2Path = new FreewayOccurrencePath(afterPath);

                    (newPath as FreewayOccurrencePath).Push(pastedComponentInstance);
                    (newSelection2Path as FreewayOccurrencePath).Push(pastedComponentInstance);
                    // setup reordering data for reasonsign the path in the next part:
                    Dictionary<ComponentInstance, ComponentInstance> reorderedPairs = new Dictionary<ComponentInstance, ComponentInstance>();
                    // Maps the cut instance, the leaf of the old path, to its pasted instance for
                    // the constraint's path resolution.
                    reorderedPairs.Add(originalPath.LeafComponentInstance as ComponentInstance, pastedComponentInstance as ComponentInstance);

                    // setup some helping flags. For the constraints that are inside the moved instance, we don't comput their new net transform, since they will be updated later with the helping action below
                    bool reorderedSelection1 = true;
                    bool reorderedSelection2 = true;


                    // get new pathes to parent components using already existing pasted instances
                    // recalculate constraint path from root to its parent. These will be forced (must-change) paths to help setting up the correct order for new paths from root to first and second selections, in the upcoming code
                    FreewayOccurrencePath forcedForParent = GetConstraintPathFromRootToParent(constraint);
                    // Both properties are set only while the two selection paths are resolved.
                    // ReorderedPairs is cleared straight after, so later reads of the constraint
                    // see no mapping.
                    constraint.SetPathFromRootToParent = forcedForParent;
                    constraint.ReorderedPairs = reorderedPairs;
                    FreewayOccurrencePath selection1 = new FreewayOccurrencePath(constraint.PathedObjectForSelection1());
                    FreewayOccurrencePath selection2 = new FreewayOccurrencePath(constraint.PathedObjectForSelection2());
                    constraint.ReorderedPairs = null;

                    // Check if Selection1 needs reordering:
                    if (selection1.Contains(originalPath)) {
                        Object[] selection1Chain = selection1.ToObjectArray();
                        Object[] originalPathChain = originalPath.ToObjectArray();
                        // take all the rest of the path and apply it:
                        for (int i = originalPathChain.Length; i < selection1Chain.Length; i++) {
                            (newPath as FreewayOccurrencePath).Push(selection1Chain[i]);
                        }
                    }
                    else {
                        // the path is not containing the original path, however the path might be containing the moved path
                        if (reorderedPairs.ContainsKey(originalPath.LeafComponentInstance as ComponentInstance) && reorderedPairs.ContainsValue(selection1.LeafComponentInstance as ComponentInstance)) {
                            // The leaf is already the pasted instance. Pop and push keep the
                            // selection path ending in it, and that path becomes newPath.
                            selection1.Pop();
                            selection1.Push(pastedComponentInstance as ComponentInstance);
                        }
                        else {
                            // there is no reordering needed for selection 1, so we will not start a edit request
                            reorderedSelection1 = false;
                        }
                        // Whether reordered or not, selection 1's own path becomes newPath. When
                        // reorderedSelection1 is false it only supplies the unchanged half of the
                        // edit.
                        newPath = selection1;
                    }

                    // Checks selection 2:
                    if (selection2.Contains(originalPath)) {
                        Object[] selection2Chain = selection2.ToObjectArray();
                        Object[] originalPathChain = originalPath.ToObjectArray();
                        // take all the rest of the path and apply it:
                        for (int i = originalPathChain.Length; i < selection2Chain.Length; i++) {
                            (newSelection2Path as FreewayOccurrencePath).Push(selection2Chain[i]);
                        }
                    }
                    else {
                        // some times the second selection is containing the same first selectino objects but the order is different
                        if (reorderedPairs.ContainsKey(originalPath.LeafComponentInstance as ComponentInstance) && reorderedPairs.ContainsValue(selection2.LeafComponentInstance as ComponentInstance)) {
                            selection2.Pop();
                            selection2.Push(pastedComponentInstance as ComponentInstance);
                        }
                        else {
                            // there is no reordering needed for selection2, so we will not start a edit request
                            reorderedSelection2 = false;
                        }
                        newSelection2Path = selection2;
                    }



                    // An edit is issued if either selection changed. The copy keeps the original
                    // ID, the edit carries both the old and new occurrence paths, and the returned
                    // status is not inspected.
                    if (reorderedSelection1 || reorderedSelection2) {
                        // create new constraint (copy@var constraint):
                        FreewayComponent comp = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
                        FreewayAssyConstraint newConstraint = new FreewayAssyConstraint(constraint.FreewayTrackGeometry1, constraint.FreewayTrackGeometry2, constraint.FreewayAssyData, constraint.ParentComponent);
                        newConstraint.ID = constraint.ID;

                        FIEditConstraintRequest editCmd = new FIEditConstraintRequest(freewayDoc, comp, newConstraint, constraint.FreewayTrackGeometry1, constraint.FreewayTrackGeometry2, constraint.FreewayAssyData, false);

                        // setup original paths
                        editCmd.SetOrgOccPaths(new FreewayOccurrencePath(constraint.FreewayTrackGeometry1.OccurrencePath as PathedObject),
                                               new FreewayOccurrencePath(constraint.FreewayTrackGeometry2.OccurrencePath as PathedObject));
                        // setup new paths
                        editCmd.SetFullOccPaths(newPath, newSelection2Path);

                        editCmd.SetConstraintToEdit(constraint);
                        FreewayStatus stat = new FreewayStatus();
                        freewayDoc.ProcessChangeRequest(editCmd, ref stat);
                    }
                }
            }
        }

        /// helper function for @ReorderContraints (merge)
        private List<FreewayComponent> GetAllComponents() {
            List<FreewayComponent> allComps = new List<FreewayComponent>();
            ModelSheet3D sheet = (Application.ActiveDocument as FreewayDocument).ActiveModelSheet as ModelSheet3D;

            ComponentInstance rootInstance = sheet.Model.ComponentInstance;

            GetComponentsList(rootInstance, ref allComps);

            return allComps;
        }

        /// helper function for @ReorderContraints
        private void GetComponentsList(ComponentInstance componentInst, ref List<FreewayComponent> allComps) {
            FreewayComponent childComponent = componentInst.Child as FreewayComponent;

            if (childComponent != null) {
                foreach (ComponentInstance singleChildInstance in childComponent.ReferencedComponentInstances) {
                    GetComponentsList(singleChildInstance, ref allComps);
                }
                if (!allComps.Contains(childComponent)) {
                    allComps.Add(childComponent);
                }
            }
        }

        /// <summary>
        /// Finds the occurrence paths of the constraint's parent component under the root. It
        /// returns the first one found, or null if none is found.
        /// </summary>
        private FreewayOccurrencePath GetConstraintPathFromRootToParent(FreewayAssyConstraint constraint) {
            ModelSheet3D sheet = (Application.ActiveDocument as FreewayDocument).ActiveModelSheet as ModelSheet3D;

            ComponentInstance rootInstance = sheet.Model.ComponentInstance;

            FreewayOccurrencePath rootPath = new FreewayOccurrencePath();
            // recalculate constraint path from root to its parent
            List<FreewayOccurrencePath> newParentFOP = new List<FreewayOccurrencePath>();
            Components.ComponentUtility.ComponentUtil.RecursivelyFindComponent(constraint.ParentComponent, rootInstance, rootPath, newParentFOP);
            if (newParentFOP.Count > 0) {
                // apply the new path to the selection1
                return newParentFOP[0];
            }

            return null;
        }

        /// update net transformation of new instance, so Block function would work well
        private void UpdateNetTransformOfBlockHandle(ComponentInstance pastedInstance, PathedObject targetInstatePo) {
            FreewayOccurrencePath targetInstancePath = new FreewayOccurrencePath(targetInstatePo);

            Matrix3d newTransform = pastedInstance.ChildToParentTransform;

            //  process net transformation:
            foreach (object po in targetInstancePath.ToArray()) {
                if (po is ComponentInstance) {
                    Matrix3d transform = (po as ComponentInstance).ChildToParentTransform;
                    newTransform = newTransform * transform;
                }
            }

            if (mShallowPasteRequest != null) {
                mShallowPasteRequest.UpdateBlockTransformOfPastedInstance(pastedInstance, newTransform);
            }
            else if (mDeepPasteRequest != null) {
                mDeepPasteRequest.UpdateBlockTransformOfPastedInstance(pastedInstance, newTransform);
            }
        }

        /// <summary>
        /// Always marks the command ready for apply and accepts the inputs, so apply is available
        /// as soon as the interactor runs.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview) {
            ReadyForApply(true);
            return true;
        }

        /// <summary>
        /// At the start of a translation or rotation drag that follows a non-identity move, the
        /// previous move is committed and the triad is reinitialised. The new drag then builds a
        /// fresh move request measured from where the instances now sit.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs) {
            TransformationCommandStateEventArgs tcsArgs = cmdEventArgs as TransformationCommandStateEventArgs;

            if (tcsArgs != null) {
                switch (tcsArgs.mModificationState) {
                    case TransformationCommandStateEventArgs.TransformationState.TRANSLATION_BEGIN:
                    case TransformationCommandStateEventArgs.TransformationState.ROTATION_BEGIN:
                        if (!IsRelativeMovementTransformationIdentity()) {
                            CommitStepChanges();
                            GetTransformationCommandState().ReInitStateToCurrentLocation();
                        }
                        break;
                }
            }

            SelectionCommandStateEventArgs selCmdArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selCmdArgs != null) {
                switch (selCmdArgs.mSelectionStateContext) {
                    // Key-driven selection events are refused while pasting, so keyboard selection
                    // cannot change what the triad acts on.
                    case SelectionCommandStateEventArgs.SelectionStateContext.KEY:
                        SelectionEventQueryContext selEventArgs = selCmdArgs.mSelectionEventContext as SelectionEventQueryContext;
                        selEventArgs.IsPermitted = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Commits the current step and drops the move request. The next move-phase call then
        /// creates a new one with the current matrix.
        /// </summary>
        private void CommitStepChanges() {
            CommitStep();
            mMoveComponentInstanceRequest = null;
        }

        #region IContextPageDisplayer Members

        /// <summary>
        /// Plug-in name used to find the context page, returned as a constant string.
        /// </summary>
        public string PluginName {
            get { return "FreewayClipboardCommandsPlugIn"; }
        }


        /// <summary>
        /// The context page shares its resource text with the triad control text set in
        /// CreateCommandStates.
        /// </summary>
        public string ContextPageName {
            get { return ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT; }
        }

        #endregion

    }
}
