/*
 * Pastes bodies from the Freeway clipboard into the 3D model and then lets the user move them with
 * a triad, as one transient command interactor. ExecuteRequest runs in two phases, switched by
 * mBodyPasted. The first call either reassigns a single cut solid body to the target component,
 * reorders surface bodies, or deep-pastes clones. It then moves the results so they keep their
 * world position and attaches the triad to them. Later calls turn the triad's relative movement
 * into a reused FIMoveBodyRequest. CommandStateEventSink commits each accepted or reset step and
 * clears that request, and OnEnd removes the adorners the paste added.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.PlugInImplementation;

#endregion

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    internal class PasteBodiesInteractor : FreewayHUDCmdInteractor,
        IContextPageDisplayer
    {
        #region Variable & Property Declarations
        /// <summary>
        /// Holds, per pasted body, the world transform its seed had before pasting;
        /// MovePastedBodyToInitialWorldPosition reads it back, so a body must be added here first.
        /// </summary>
        List<FreewayOccurrencePath> mActiveOccPaths = new List<FreewayOccurrencePath>();
        /// <summary>
        /// Bodies the triad moves in the second phase of ExecuteRequest: the reassigned seed for a
        /// single cut solid, or the clones for a copy paste.
        /// </summary>
        List<FreewayBody> mPastedBodies = new List<FreewayBody>();
        Dictionary<FreewayBody, Matrix3d> mOriginalTransformationMap = new Dictionary<FreewayBody, Matrix3d>();
        Dictionary<FreewayBody, Matrix3d> mShiftOfOriginForBodyMap = new Dictionary<FreewayBody, Matrix3d>();
        /// <summary>
        /// Where the bodies go; null for paste in place until ExtractPasteTarget fills it from the
        /// active component instance.
        /// </summary>
        PathedObject mPasteTargetPo;
        BrowserUtil.DropPointPosition mPastePos = BrowserUtil.DropPointPosition.OnTo;
        Matrix3d mTagetNetTransInv = Matrix3d.Identity;
        Matrix3d mTargetNetTrans = Matrix3d.Identity;
        /// <summary>
        /// False until the first paste succeeds; afterwards ExecuteRequest only applies triad
        /// movements.
        /// </summary>
        bool mBodyPasted;
        FreewayComponentInstance mTargetCompInstance;
        FreewayComponent mTargetComponent;
        /// <summary>
        /// Created on the first triad movement and reused for later previews; CommitStepChanges
        /// sets it back to null so the next step starts a new request.
        /// </summary>
        FIMoveBodyRequest mMoveBodyRequest;
        /// <summary>
        /// Adorners this command added to the document; OnEnd removes exactly these.
        /// </summary>
        private List<Adorner> mAdorners = new List<Adorner>();
        bool mbSelfCommit;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Constructs the Paste Bodies command interactor.
        /// If paste-in-place has been chosen, the pasteContext and pos values
        /// should be null/undefined.
        /// If paste-in-place has not been chosen, the PasteTargetPo is where
        /// things will be pasted. and pos is the direction .
        /// </summary>
        /// <param name="app">Freeway application</param>
        /// <param name="doc">Freeway Document</param>
        /// <param name="cmd">Paste command</param>
        /// <param name="pasteContext">Tells where to pasteContext</param>
        /// <param name="pos">pos tells how to attach the pasted body to the teaget context</param>
        public PasteBodiesInteractor(Application app, FreewayDocument doc,
            Command cmd, PathedObject pasteContext,
            BrowserUtil.DropPointPosition pos)
            : base(app, doc, cmd)
        {
            // A null context with an undefined position means paste in place, which
            // ExtractPasteTarget resolves later.
            mPastePos = pos;
            mPasteTargetPo = pasteContext;

            this.TemporaryGraphicsReusePreviewNode = true;
            // A paste that follows a cut is kept out of command repeat.
            if (FreewayClipboard.IsCut)
            {
                this.IgnoreForRepeatCmd();
            }
            this.IncrementPreviewWithUndo = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Create and initialize the command states for paste body
        /// </summary>
        protected override void CreateCommandStates()
        {
            // The triad state that supplies RelativeMovementTransformation to the second phase of
            // ExecuteRequest; GetTransformationCommandState finds it by type.
            TransformationCommandState transCmdState =
                new TransformationCommandState(Application, this);
            transCmdState.ControlText = Properties.ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            transCmdState.ControlRibbonGroupName =
                Properties.ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            transCmdState.ModifiableTransformationComponents =
                FreewayTriadModifier.ModifierComponentType.AnyComponent;
            AddCommandState(transCmdState);

            SelectionCommandState cmdState = new SelectionCommandState(Application, this, "modifier", false);
            // There really shouldn't be any selections at all when
            // the dude is trying to paste a body or group of bodies into a 3D sheet,
            // because the 3D modeling context is in place.  Hit-picking from a
            // selectable thing near the paste location or some other place is
            // probably not a good idea.  Therefore I make this command state
            // restrictive in what it will be willing to accept.
            cmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.BROWSER_SELECTION_ONLY |
                                SelectionCommandState.SelectionCmdStateFilter.DRAWING_SHEET_SELECTION);
            // Preview must not wait for a selection, because CommandStateEventSink denies every
            // selection permission query.
            cmdState.ValidSelectionEssentialForCmdPreview = false;
            AddCommandState(cmdState);
        }

        /// <summary>
        /// Reads the application clipboard on each access; the result is null when that clipboard
        /// is not a FreewayClipboard.
        /// </summary>
        protected FreewayClipboard FreewayClipboard
        {
            get
            {
                FreewayClipboard freeClip = Application.Clipboard as FreewayClipboard;
                return freeClip;
            }
        }

        /// <summary>
        /// The command is transient, so it ends after its paste and movement instead of staying
        /// active.
        /// </summary>
        public override bool IsTransient()
        {
            return true;
        }

        /// <summary>
        /// Removes only the adorners recorded in mAdorners and clears highlighting before the base
        /// class ends the interactor.
        /// </summary>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            foreach (var adorner in mAdorners)
            {
                Document.Adorners.Remove(adorner);
            }
            mAdorners.Clear();

            Application.ActiveDocument.HighlightSet.Clear();

            base.OnEnd(reason);
        }

        /// <summary>
        /// Applies the paste body request. This takes care of the current
        /// paste location and creates the paste body request. It also decides
        /// whether it needs to start the modifier.
        /// </summary>
        /// <param name="preview">true if previewing</param>
        /// <param name="stat">status reporting</param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
            // Owner component for the triad move requests in the second phase, taken from the
            // active 3D sheet's creation context.
            FreewayComponent compOwner = ((Application.ActiveDocument.ActiveSheet as FreewaySheet3D).
                Freeway3DCreationContext.ActiveComponent);
            FreewayDocument fDoc = Document as FreewayDocument;
            // First phase: do the paste. Second phase (else branch): apply triad movement to
            // mPastedBodies.
            if (mBodyPasted == false)
            {
                // If it's a cut & paste operation, make sure that the number of bodies copied
                // is exactly 1, and if so, they must be solid bodies (it's MoveBodyRequest).
                if (FreewayClipboard.ContentType != FreewayClipboard.ClipboardContentType.Body)
                {
                    // Cut Non-Solid Body not supported
                    stat.AddStatusCode(new FreewayErrorCode(Properties.ClipboardCommandsRes.IDS_VALID_BODY_PASTE_ERROR));
                    ((FreewayDocument)this.Document).ShowErrorGlyph(stat);
                    CancelAndEndCommand();
                    return;
                }
                // Must run before IsValidBodyToMove and the later branches, which compare against
                // and use mTargetComponent.
                ExtractPasteTarget();

                if (FreewayClipboard.SeedObjects.Count > 0)
                {
                    // Only the first seed decides which paste path is taken; with no seeds nothing
                    // happens and mBodyPasted stays false.
                    PathedObject seedPo = FreewayClipboard.SeedObjects[0];
                    FreewayBody seedBody =
                        seedPo.Object as FreewayBody;

                    FreewayComponent seedComponent =
                        seedBody.Owner as FreewayComponent;

                    // Move path: a single cut solid from another component is reassigned rather
                    // than cloned, so the body itself is what the triad moves.
                    if ((IsValidBodyToMove(seedBody, seedComponent)))
                    {
                        PathedObject adornerPo = PreparePathedObjectForTriad(seedBody);
                        // Taken from the clipboard seed path, which still reflects the body's
                        // original place in the assembly.
                        FreewayOccurrencePath seedOccPath = new FreewayOccurrencePath(seedPo);
                        // Records the seed's world transform before the body is reassigned,
                        // because the reassignment changes the body's owner path. It is needed
                        // with or without a handle path.
                        mOriginalTransformationMap.Add(seedBody, seedOccPath.NetTransformation);
                        // A triad is attached only when a path for it could be built; otherwise
                        // the command applies and ends below.
                        if (adornerPo != null)
                        {
                            SelectionEventQueryAdornerContext queryContext =
                                new SelectionEventQueryAdornerContext(Application, Application, adornerPo);
                            Application.EventManager.SelectionEvents.FireQuerySelectionAdorner(queryContext);
                            Adorner adorner = queryContext.Adorner;
                            if (adorner != null)
                            {
                                mAdorners.Add(adorner);
                                Document.Adorners.Add(adorner);
                            }

                            // Runs before the reassignment and before the clipboard is cleared,
                            // because StartModifier reads SeedObjects[0] to place the triad.
                            StartModifier(adornerPo);
                        }

                        // Reassigns the seed from its component to the target component; on
                        // failure the error is shown and the command is cancelled.
                        ReplaceBodyComponentRequest rbcRequest = new ReplaceBodyComponentRequest(
                            fDoc, mTargetComponent, seedComponent);
                        fDoc.ProcessChangeRequest(rbcRequest, ref stat);
                        if (!stat.IsOK())
                        {
                            ((FreewayDocument)this.Document).ShowErrorGlyph(stat);
                            CancelAndEndCommand();
                            return;
                        }

                        // Uses the transform recorded above so the reassigned body keeps its world
                        // position inside the new component.
                        MovePastedBodyToInitialWorldPosition(seedBody, false, ref stat);

                        mBodyPasted = true;
                        mPastedBodies.Add(seedBody);

                        HideDraggedQuiltIfNeeded(ref stat);

                        // clear the clipboard
                        FreewayClipboard.Clear();
                        Document.Draw();
                        // Without a triad there is no second phase, so the command applies and
                        // ends at once.
                        if (adornerPo == null)
                        {
                            ApplyAndEndCommand();
                        }
                        return;
                    }

                    // Surface body pasted inside its own component: the tree is reordered instead
                    // of cloning.
                    if (seedBody.IsSurface() && seedComponent == mTargetComponent)
                    {
                        // A before or after drop position reorders the body next to the target
                        // node.
                        if (mPastePos != BrowserUtil.DropPointPosition.OnTo)
                        {
                            ComponentContentReorderingRequest ccrRequest = new ComponentContentReorderingRequest(fDoc,
                                mPasteTargetPo, mPastePos);
                            fDoc.ProcessChangeRequest(ccrRequest, ref stat);
                            if (!stat.IsOK())
                            {
                                ((FreewayDocument)this.Document).ShowErrorGlyph(stat);
                                CancelAndEndCommand();
                                return;
                            }

                            HideDraggedQuiltIfNeeded(ref stat);

                            // clear the clipboard
                            FreewayClipboard.Clear();
                            mBodyPasted = true;
                            ApplyAndEndCommand();
                            return;
                        }
                        else if (mPasteTargetPo.Object is FreewaySurfaceGroup)
                        {
                            FreewaySurfaceGroup targetGroup = mPasteTargetPo.Object as FreewaySurfaceGroup;
                            FreewaySurfaceGroup seedGroup = seedBody.Group;
                            if (seedGroup != targetGroup)
                            {
                                // If it IS a cut, the removal from the original group is automatic
                                // due to the reparenting...
                                if (FreewayClipboard.IsCut)
                                {
                                    // paste to new group
                                    ComponentContentReorderingRequest ccrRequest = new ComponentContentReorderingRequest(fDoc,
                                        mPasteTargetPo, mPastePos);
                                    fDoc.ProcessChangeRequest(ccrRequest, ref stat);
                                    if (!stat.IsOK())
                                    {
                                        ((FreewayDocument)this.Document).ShowErrorGlyph(stat);
                                        CancelAndEndCommand();
                                        return;
                                    }

                                    HideDraggedQuiltIfNeeded(ref stat);

                                    // clear the clipboard
                                    FreewayClipboard.Clear();
                                    mBodyPasted = true;
                                    ApplyAndEndCommand();
                                    return;
                                }
                            }
                        }
                    }

                    // Pasting surfaces onto a component instance needs a default surface group,
                    // which PreparePathedObjectForTriad later pushes onto the triad path.
                    if (mTargetComponent != null && mPasteTargetPo.Object is FreewayComponentInstance
                        && FreewayClipboard.HasSurfaceBody)
                    {
                        FreewaySurfaceGroups groups =
                            mTargetComponent.FreewaySurfaceGroups;
                        if (groups.GetDefaultGroup() == null)
                        {
                            PathedObject iur_groups = new PathedObject(groups);
                            NewGroupRequest request
                                = new NewGroupRequest(fDoc, iur_groups);
                            fDoc.ProcessChangeRequest(request, ref stat);
                        }
                    }

                    FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(mPasteTargetPo);

                    foreach (Object o in targetOccPath.ToArray())
                    {
                        if (o is ComponentInstance)
                        {
                            Matrix3d parentToChild =
                                (o as ComponentInstance).ParentToChildTransform;
                            mTagetNetTransInv *= parentToChild;
                        }
                    }
                    mTargetNetTrans = targetOccPath.NetTransformation;

                    // Clones the clipboard contents under the target; PastedClonedObjects and
                    // GetSeedBodyPo map each clone back to its seed.
                    DeepPasteBodiesRequest dpbRequest = new DeepPasteBodiesRequest(fDoc, mPasteTargetPo, mPastePos);
                    fDoc.ProcessChangeRequest(dpbRequest, ref stat);
                    if (!stat.IsOK())
                    {
                        ((FreewayDocument)this.Document).ShowErrorGlyph(stat);
                        CancelAndEndCommand();
                        return;
                    }

                    // Cut path: clones replace the seeds at the same world position, the seeds are
                    // deleted, and no triad is offered.
                    if (FreewayClipboard.IsCut)
                    {
                        foreach (IStorageObject pasted in dpbRequest.PastedClonedObjects)
                        {
                            if (pasted is FreewayBody)
                            {
                                FreewayBody body = pasted as FreewayBody;

                                FreewayOccurrencePath seedOccPath = new FreewayOccurrencePath(dpbRequest.GetSeedBodyPo(body));
                                // Each clone takes the world transform of its own seed, so bodies
                                // from different instances each keep their place.
                                mOriginalTransformationMap.Add(body, seedOccPath.NetTransformation);

                                MovePastedBodyToInitialWorldPosition(body, false, ref stat);
                            }
                        }

                        // One delete request is built per seed body, all collected before any is
                        // processed; seeds that are not bodies are skipped.
                        List<FIDeleteBodyRequest> deleteBodyRequests = new List<FIDeleteBodyRequest>();
                        foreach (PathedObject cutSeedPo in FreewayClipboard.SeedObjects)
                        {
                            if (cutSeedPo.Object is FreewayBody)
                            {
                                FreewayBody cutSeedBody =
                                    cutSeedPo.Object as FreewayBody;

                                FreewayComponent cutSeedComponent =
                                    cutSeedBody.Owner as FreewayComponent;

                                FIDeleteBodyRequest deleteBodyRequest = new FIDeleteBodyRequest(fDoc, cutSeedComponent);

                                FreewayProviderInformationForBody info =
                                    cutSeedBody.ProviderInformation as FreewayProviderInformationForBody;

                                deleteBodyRequest.AddBody(info.mBodyID, cutSeedBody);
                                deleteBodyRequests.Add(deleteBodyRequest);
                            }
                        }

                        foreach (FIDeleteBodyRequest req in deleteBodyRequests)
                        {
                            fDoc.ProcessChangeRequest(req, ref stat);
                        }

                        HideDraggedQuiltIfNeeded(ref stat);

                        // clear the clipboard
                        FreewayClipboard.Clear();
                        mBodyPasted = true;
                        ApplyAndEndCommand();
                    }
                    else
                    {
                        // Copy path: clones are kept in mPastedBodies for the triad and the
                        // clipboard is left as it is, so StartModifier can still read the seed.
                        PathedObject adornerPo = null;
                        foreach (IStorageObject pasted in dpbRequest.PastedClonedObjects)
                        {
                            if (pasted is FreewayBody)
                            {
                                FreewayBody body = pasted as FreewayBody;

                                mPastedBodies.Add(body);

                                // Looks up the document material with the clone's asset definition
                                // and instance, or null when the clone has none, and reapplies the
                                // physical property with it.
                                ProteinMaterial originalProtein =
                                    (body.ProteinMaterial != null) ?
                                        fDoc.GetProteinMaterial(body.ProteinMaterial.AssetDefinitionName,
                                                                body.ProteinMaterial.AssetInstance) : null;
                                body.ApplyProteinPhysicalProperty(body.PhysicalProperty, originalProtein);

                                adornerPo = dpbRequest.GetSeedBodyPo(body);
                                PathedObject pathedFaceOrEdge = new PathedObject(adornerPo);
                                pathedFaceOrEdge.Push(body.Faces);

                                foreach (Face face in body.Faces)
                                {
                                    pathedFaceOrEdge.Push(face);
                                    break;
                                }

                                // Overwritten on each body, so the triad ends up on the path of
                                // the last pasted body.
                                adornerPo = PreparePathedObjectForTriad(body);
                                if (adornerPo != null)
                                {
                                    SelectionEventQueryAdornerContext queryContext =
                                        new SelectionEventQueryAdornerContext(Application, Application, adornerPo);
                                    Application.EventManager.SelectionEvents.FireQuerySelectionAdorner(queryContext);
                                    Adorner adorner = queryContext.Adorner;
                                    if (adorner != null)
                                    {
                                        mAdorners.Add(adorner);
                                        Document.Adorners.Add(adorner);
                                    }
                                }
                            }
                        }
                        // All clones get one transform, derived from the first seed, so they move
                        // together as a group.
                        MovePastedBodiesToInitialWorldPosition(ref stat);

                        HideDraggedQuiltIfNeeded(ref stat);

                        mBodyPasted = true;

                        // The modifier starts once, after every clone has been placed and adorned.
                        if (adornerPo != null)
                        {
                            StartModifier(adornerPo);
                        }
                        else
                        {
                            ApplyAndEndCommand();
                        }

                        Document.Draw();

                        return;
                    }
                }
            }
            else
            {
                // Movement since the last committed step, as reported by the triad.
                Matrix3d relativeMovementTransform = GetTransformationCommandState().RelativeMovementTransformation;
                if (mPastedBodies.Count > 0)
                {
                    // Created once per step; later previews only update its matrix and preview
                    // flag.
                    if (mMoveBodyRequest == null)
                    {
                        mMoveBodyRequest = new FIMoveBodyRequest(fDoc, compOwner,
                            mPastedBodies, relativeMovementTransform, preview);
                    }
                    mMoveBodyRequest.SetTransformationMatrix(relativeMovementTransform);
                    mMoveBodyRequest.Preview = preview;

                    fDoc.ProcessChangeRequest(mMoveBodyRequest, ref stat);
                }
            }
        }

        /// <summary>
        /// Builds the model path the triad and adorner act on: the target path extended down to the
        /// body. For a solid under a component instance that is Bodies then the body. For a surface
        /// it goes through the surface groups and the default group as needed, depending on whether
        /// the target is an instance, the groups collection or a group. A solid pasted onto
        /// anything but an instance keeps just the target path. The path is then passed through
        /// EnsurePathForModel. Returns null when body or target is null.
        /// </summary>
        private PathedObject PreparePathedObjectForTriad(FreewayBody body)
        {
            if (body == null || mPasteTargetPo == null)
            {
                return null;
            }

            FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(mPasteTargetPo);
            FreewayComponent component = targetOccPath.LeafFreewayComponent;
            PathedObject adornerPo = null;

            adornerPo = new PathedObject(mPasteTargetPo);
            if (body.IsSolid() == true)
            {
                if (mPasteTargetPo.Object is ComponentInstance)
                {
                    adornerPo.Push(component.Bodies);
                    adornerPo.Push(body);
                }
            }
            else
            {
                if (mPasteTargetPo.Object is ComponentInstance)
                {
                    adornerPo.Push(component.FreewaySurfaceGroups);
                    adornerPo.Push(component.FreewaySurfaceGroups.GetDefaultGroup());
                    adornerPo.Push(body);
                }
                else if (mPasteTargetPo.Object is FreewaySurfaceGroups)
                {
                    adornerPo.Push(component.FreewaySurfaceGroups.GetDefaultGroup());
                    adornerPo.Push(body);
                }
                else if (mPasteTargetPo.Object is FreewaySurfaceGroup)
                {
                    adornerPo.Push(body);
                }
            }
            PathedObjectUtility utility = new PathedObjectUtility(Application);
            adornerPo = utility.EnsurePathForModel(adornerPo);
            return adornerPo;
        }

        /// <summary>
        /// True only for a cut of exactly one solid seed from a component other than the target. In
        /// that case no feature of the source component may report exclusive bodies unless it is an
        /// exclusive feature of the copied body. A component with no features passes. Any other
        /// case returns false and leads to cloning.
        /// </summary>
        private bool IsValidBodyToMove(FreewayBody seedBody, FreewayComponent seedComponent)
        {
            if (FreewayClipboard.IsCut
                && seedBody.IsSolid()
                && FreewayClipboard.SeedObjects.Count == 1
                && seedComponent != mTargetComponent)
            {
                foreach (FreewayFeature feature in seedComponent.Features)
                {
                    int tempFeatureExclusiveBodyCount = 0;
                    if (ReplaceBodyComponentRequest.IsExclusiveFeatureOfCopiedBody(feature, seedBody,
                        ref tempFeatureExclusiveBodyCount))
                        continue;

                    if (tempFeatureExclusiveBodyCount > 0)
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves one pasted body so it sits where its seed was in world space. The target path's
        /// child-to-parent transforms are combined and inverted to map world into target space,
        /// then applied after the seed's world transform. Example: if the target instance moves
        /// children by +10 along x and the seed's world transform is +3 along x, the relative
        /// transform is -7 along x, which shows as +3 in world. Throws if the body has no entry in
        /// mOriginalTransformationMap.
        /// </summary>
        private void MovePastedBodyToInitialWorldPosition(FreewayBody pastedBody, bool preview, ref FreewayStatus stat)
        {
            if (pastedBody == null)
            {
                return;
            }

            Matrix3d initialMat = mOriginalTransformationMap[pastedBody];

            List<FreewayBody> trackBodies = new List<FreewayBody>(1);
            trackBodies.Add(pastedBody);

            Matrix3d mShiftOfOrigin = Matrix3d.Identity;

            FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(mPasteTargetPo);
            foreach (Object o in targetOccPath.ToArray())
            {
                if (o is ComponentInstance)
                {
                    Matrix3d parentToChild = (o as ComponentInstance).ChildToParentTransform;
                    mShiftOfOrigin *= parentToChild;
                }
            }
            // Inversion turns the target's local-to-world matrix into world-to-local.
            mShiftOfOrigin.invert();
            Matrix3d relativeTransform = mShiftOfOrigin * initialMat;

            FreewayDocument fDoc = Document as FreewayDocument;
            // The request is owned by the document's active component, not by the target
            // component.
            FIMoveBodyRequest request = new FIMoveBodyRequest(fDoc, fDoc.ActiveComponent as FreewayComponent, trackBodies, relativeTransform, preview);
            request.SetTransformationMatrix(relativeTransform);
            request.Preview = preview;

            fDoc.ProcessChangeRequest(request, ref stat);
        }

        /// <summary>
        /// Same placement as MovePastedBodyToInitialWorldPosition, but for all of mPastedBodies at
        /// once and always from the first clipboard seed's world transform. Callers must ensure the
        /// clipboard holds at least one seed; ExecuteRequest checks this before calling.
        /// </summary>
        private void MovePastedBodiesToInitialWorldPosition(ref FreewayStatus stat)
        {
            FreewayOccurrencePath seedOccPath = new FreewayOccurrencePath(FreewayClipboard.SeedObjects[0]);
            Matrix3d initialMatrix = seedOccPath.NetTransformation;

            Matrix3d mShiftOfOrigin = Matrix3d.Identity;

            FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(mPasteTargetPo);
            foreach (Object o in targetOccPath.ToArray())
            {
                if (o is ComponentInstance)
                {
                    Matrix3d parentToChild = (o as ComponentInstance).ChildToParentTransform;
                    mShiftOfOrigin *= parentToChild;
                }
            }
            mShiftOfOrigin.invert();
            Matrix3d relativeTransform = mShiftOfOrigin * initialMatrix;

            FreewayDocument fDoc = Document as FreewayDocument;
            FIMoveBodyRequest request = new FIMoveBodyRequest(fDoc, fDoc.ActiveComponent as FreewayComponent, mPastedBodies, relativeTransform, false);
            request.SetTransformationMatrix(relativeTransform);
            request.Preview = false;

            fDoc.ProcessChangeRequest(request, ref stat);
        }

        /// <summary>
        /// When the target is a hidden surface group, the group's visible bodies, such as newly
        /// pasted ones, are toggled so they match the group. Bodies already hidden are left out of
        /// the list so toggling cannot reveal them. It does nothing for a null target, a target
        /// that is not a group, or a visible group.
        /// </summary>
        private void HideDraggedQuiltIfNeeded(ref FreewayStatus status)
        {
            if (mPasteTargetPo == null)
            {
                return;
            }
            FreewaySurfaceGroup group = (mPasteTargetPo.Object as FreewaySurfaceGroup);
            if (group != null && group.Visible == false)
            {
                List<PathedObject> hideToggledObjPaths = new List<PathedObject>();

                foreach (FreewayBody body in group.Bodies)
                {
                    if (body.Visible)
                    {
                        PathedObject po = new PathedObject(mPasteTargetPo);
                        po.Push(body);
                        hideToggledObjPaths.Add(po);
                    }
                }
                if (hideToggledObjPaths.Count > 0)
                {
                    FreewayDocument fDoc = Document as FreewayDocument;
                    ToggleVisibilityRequest toggleVisibilityRequest =
                        new ToggleVisibilityRequest(fDoc, hideToggledObjPaths);
                    fDoc.ProcessChangeRequest(toggleVisibilityRequest, ref status);
                }
            }
        }

        /// <summary>
        /// Resolves the target component. Paste in place uses the active component instance.
        /// Otherwise the nearest FreewayComponentInstance is found by walking up the target path.
        /// If the path contains none, mTargetCompInstance and mTargetComponent keep their earlier
        /// values.
        /// </summary>
        private void ExtractPasteTarget()
        {
            FreewayDocument fDoc = Document as FreewayDocument;
            if (mPasteTargetPo == null ||
                mPasteTargetPo.Object == null)
            {

                mPasteTargetPo = new PathedObject(fDoc.Sheet3D.
                    Freeway3DCreationContext.ActiveComponentInstance);

                mTargetCompInstance =
                    fDoc.Sheet3D.Freeway3DCreationContext.ActiveComponentInstance
                    as FreewayComponentInstance;

                mTargetComponent = mTargetCompInstance.Child
                    as FreewayComponent;
                return;
            }

            // Works on a copy so that popping does not shorten mPasteTargetPo.
            PathedObject occPath = new PathedObject(mPasteTargetPo);

            while (occPath.Length > 0)
            {
                if (occPath.Object is FreewayComponentInstance)
                {
                    mTargetCompInstance =
                        occPath.Object as FreewayComponentInstance;

                    mTargetComponent = mTargetCompInstance.Child
                        as FreewayComponent;
                    return;
                }

                occPath.Pop();
            }
        }

        /// <summary>
        /// Places the triad at the start of the move. The origin is a random pick point on the
        /// target entity mapped into target space. The axes are the columns of that world-to-target
        /// matrix. The result is handed to the transformation command state. Nothing happens when
        /// the clipboard holds no bodies, the path is null, or the first seed is not a body.
        /// </summary>
        private void StartModifier(PathedObject targetPathedObject)
        {
            if (FreewayClipboard.ContentType != FreewayClipboard.ClipboardContentType.Body)
                return;

            if (targetPathedObject == null)
                return;

            FreewayBody seedBody =
                FreewayClipboard.SeedObjects[0].Object as FreewayBody;

            PathedObject occPo = new PathedObject(targetPathedObject);
            PathedObjectUtility utility = new PathedObjectUtility(Application);
            occPo = utility.EnsurePathForModel(occPo);

            if (seedBody != null && occPo != null)
            {
                // Set the initial position of the modifier ...
                FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(occPo);
                FreewayOccurrencePath seedOccPath = new FreewayOccurrencePath(FreewayClipboard.SeedObjects[0]);

                Matrix3d origSeedNetTransInv = seedOccPath.NetTransformation;
                Matrix3d tagetNetTransInv = Matrix3d.Identity;

                foreach (Object o in targetOccPath.ToArray())
                {
                    if (o is ComponentInstance)
                    {
                        Matrix3d parentToChild = (o as ComponentInstance).ChildToParentTransform;
                        tagetNetTransInv *= parentToChild;
                    }
                }
                // Same combine-and-invert as in MovePastedBodyToInitialWorldPosition, giving the
                // world-to-target-space matrix.
                tagetNetTransInv.invert();

                Matrix3d modOrgTransform = tagetNetTransInv * origSeedNetTransInv;

                // The random pick item on the entity provides the world point that becomes the
                // triad origin.
                ModelSelection ms = new ModelSelection(new DefaultSelectionContext(), occPo, FreewaySelectionSet.GenerateRandomPickItemOnEntity(occPo));

                DataForTriadModifier data = new DataForTriadModifier(ms);
                data.mEnableDimensions = true;
                data.mEnableInferencing = true;
                data.m_bAllowReorientation = true;
                data.m_Origin = tagetNetTransInv * ms.PickItem.PointWorld;
                data.m_xVect = tagetNetTransInv.getAxis(0);
                data.m_yVect = tagetNetTransInv.getAxis(1);
                data.m_zVect = tagetNetTransInv.getAxis(2);
                data.m_SelectableComponents = FreewayTriadModifier.ModifierComponentType.AnyComponent;

                GetTransformationCommandState().SetDataForModifier(data);
            }
        }

        /// <summary>
        /// Returns the first transformation state among the command states, or null if none was
        /// added; CreateCommandStates always adds one.
        /// </summary>
        private TransformationCommandState GetTransformationCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is TransformationCommandState)
                    return state as TransformationCommandState;
            }
            return null;
        }

        /// <summary>
        /// Inputs are always treated as valid, and the command is marked ready to apply on every
        /// validation.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            ReadyForApply(true);

            return true;
        }

        /// <summary>
        /// Clears preview adorners on every event. An accepted or reset triad with real movement
        /// commits the step and re-bases the triad at the bodies' current place. Every selection
        /// permission query is refused, so nothing can be picked during the paste.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            ClearAllPreviewAdorners();

            TransformationCommandStateEventArgs trstCmdEventArgs =
                cmdEventArgs as TransformationCommandStateEventArgs;

            if (trstCmdEventArgs != null)
            {
                switch (trstCmdEventArgs.mModificationState)
                {
                    case TransformationCommandStateEventArgs.TransformationState.Reset:
                    case TransformationCommandStateEventArgs.TransformationState.Accept:
                        // A near-identity movement commits nothing, so no empty undo step is
                        // created.
                        if (!IsRelativeMovementTransformationIdentity())
                        {
                            // commit for current request..
                            CommitStepChanges();

                            // reset the state for the next request..
                            GetTransformationCommandState().ReInitStateToCurrentLocation();
                        }
                        break;
                }
            }

            SelectionCommandStateEventArgs selCmdEventArgs =
                cmdEventArgs as SelectionCommandStateEventArgs;

            if (selCmdEventArgs != null)
            {
                SelectionCommandStateEventArgs.SelectionStateContext context =
                    selCmdEventArgs.mSelectionStateContext;

                switch (context)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionPermissionQuery:
                        SelectionEventQueryContext queryContext =
                            selCmdEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                        queryContext.IsPermitted = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Commits the current step. Dropping mMoveBodyRequest makes the next triad movement build
        /// a new request instead of reusing the committed one.
        /// </summary>
        private void CommitStepChanges()
        {
            CommitStep();
            mMoveBodyRequest = null;
        }

        /// <summary>
        /// Uses the transform's near-identity test, so tiny residual movement counts as none.
        /// </summary>
        private bool IsRelativeMovementTransformationIdentity()
        {
            TransformationCommandState trstState = GetTransformationCommandState();

            return trstState.RelativeMovementTransformation.isNearIdentity();
        }

        #endregion
        /// <summary>
        /// Identifies the plug-in for IContextPageDisplayer.
        /// </summary>
        public string PluginName
        {
            get { return "FreewayClipboardCommandsPlugIn"; }
        }
        /// <summary>
        /// The context page title reuses the triad's paste text resource.
        /// </summary>
        public string ContextPageName
        {
            get
            {
                return Properties.ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            }
        }
    }
}
