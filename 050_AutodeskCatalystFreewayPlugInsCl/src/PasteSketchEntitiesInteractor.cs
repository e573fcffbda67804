/*
 * Pastes sketch geometry from the clipboard into a sketch and lets the user place it with the
 * mouse. The first ExecuteRequest checks that the clipboard holds sketch geometry and deep-pastes
 * it into the target, falling back to the active sketch. It keeps the cloned geometry and, for a
 * cut, deletes the source geometry and rebuilds that sketch's profiles. If the target differs from
 * the active sketch, it commits and ends at once. Otherwise later previews drag the geometry with
 * a DCM2Solver from a reference point to the inferred cursor position, and a non-preview pass
 * commits the drag, rebuilds profiles and clears a cut clipboard. Click and selection handlers
 * hooked on the first preview end the paste and block selection, and OnEnd unhooks them.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Collections;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Structures;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Control;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework.Inferencing;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.SketchingRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    /// <summary>
    /// Sketch interactor with one point-definition state whose cursor input drives the paste
    /// preview and commit.
    /// </summary>
    class PasteSketchEntitiesInteractor : FreewaySketchInteractor, ISequentialCommandInteractor
    {
        /// <summary>
        /// Set after the deep paste succeeds, so every later ExecuteRequest takes the preview or
        /// commit branch instead of pasting again.
        /// </summary>
        private bool mbEntitiesCloned;
        /// <summary>
        /// Paste destination; replaced by the active sketch when it or its object is null.
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Utility.PathedObject mPasteTargetPo;
        /// <summary>
        /// Geometry cloned by the paste; the solver drags these items, and the first curve or point
        /// in the list supplies the reference position.
        /// </summary>
        private List<SketchGeometry> mPastedSketchGeometries = new List<SketchGeometry>();
        /// <summary>
        /// Built on the first preview and reused for every later drag; the commit resets it and
        /// hands it to the drag request.
        /// </summary>
        private DCM2Solver mSolver;
        /// <summary>
        /// True once a preview has run, which is when the click and selection handlers were added;
        /// OnEnd only removes them then.
        /// </summary>
        private bool mbPreviewedPasteSketch;
        /// <summary>
        /// Set by the DataEdit event; from then on click presses no longer trigger a preview.
        /// </summary>
        private bool mbPasteLocationFixed;
        /// <summary>
        /// Reference point of the pasted geometry; each preview drags by the cursor position minus
        /// this point.
        /// </summary>
        private Point3d mInitialPosition = Point3d.kOrigin;

        internal PasteSketchEntitiesInteractor (Application app, FreewayDocument doc, Command cmd, 
            PathedObject target) : 
            base (app, doc, cmd)
        {
           // Supplies Intents[0] and the cursor-to-sketch conversion that the previews use.
           InferenceData = new SketchInferenceData(doc);
           mPasteTargetPo = target;
           mbCommitOnEnd = true;
           // A non-preview commit clears the clipboard after a cut, so a cut paste is not offered
           // for repeating.
           if (FreewayClipboard.IsCut)
            {
                IgnoreForRepeatCmd();
            }
        }

        /// <summary>
        /// Create the Command State for corresponds to mCurrentState, this function will be called in constructor.
        /// Interactor shall add all its Command States into mCommandStates.
        /// (SketchInteractor itself has predefined PointDefinitionCommandState.)
        /// </summary>
        protected override void CreateCommandStates ()
        {
            // The only state added; DisplayCoordinates shows the cursor coordinates while the
            // paste location is chosen.
            PointDefinitionSketchState randomHoleCmdState = new PointDefinitionSketchState(Application, this);
            randomHoleCmdState.UniqueIdentifier = "Paste Location";
            randomHoleCmdState.DisplayCoordinates = true;
            randomHoleCmdState.Prompt = Properties.ClipboardCommandsRes.
                IDS_PASTE_RPOMPT;
            AddCommandState(randomHoleCmdState);
        }
        /// <summary>
        /// Cast with as, so it is null when the application clipboard is not a FreewayClipboard;
        /// callers here dereference it without a check.
        /// </summary>
        protected Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard.FreewayClipboard FreewayClipboard
        {
            get { return this.Application.Clipboard as FreewayClipboard; }
        }
        /// <summary>
        /// Hooked only on the initial preview; a click ends the interactor and is marked handled.
        /// </summary>
        void MouseEvents_OnMouseEventClick (MouseEventContext context)
        {
            End();
            context.Handled = true;
        }

        /// <summary>
        /// Refuses every selection while the paste is being placed, so clicks position the geometry
        /// instead of selecting.
        /// </summary>
        void SelectionEvents_OnSelectionEventSelectPermitted (SelectionEventQueryContext context)
        {
            context.IsPermitted = false;
        }
        
        public override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Interactor.ReasonsForEnding reason)
        {
            // We may be getting "ended" because we boosted the sketch and a new interact is starting.
            // Empty the selection set.

            this.Application.ActiveDocument.SelectionSet.Clear();
            
            // Only removed when a preview added them; a new delegate instance still matches
            // because delegate equality compares target and method.
            if (mbPreviewedPasteSketch)
            {
                this.Application.EventManager.MouseEvents.OnMouseEventClick 
                    -= new MouseEventContextHandler(MouseEvents_OnMouseEventClick); 
                this.Application.EventManager.SelectionEvents.OnSelectionEventSelectPermitted 
                    -= new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
            }

            base.OnEnd(reason);
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
            // First pass: validate the clipboard, paste, handle a cut, then set up placement.
            if (!this.mbEntitiesCloned)
            {
                // Make sure the clipboard isa sketch.
                if (FreewayClipboard.ContentType != 
                  Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard.FreewayClipboard.ClipboardContentType.SketchGeometryClipboard)
                {
                    // A wrong clipboard type shows the error glyph and cancels before anything is
                    // pasted.
                    stat.AddStatusCode (new FreewayErrorCode (Properties.ClipboardCommandsRes.IDS_VALID_SKETCH_PASTE_ERROR));
                    (this.Document as FreewayDocument).ShowErrorGlyph (stat);
                    CancelAndEndCommand ();
                    return;
                }

                // Without a usable target the active sketch is used; with no active sketch it
                // returns with mbEntitiesCloned still false, so the next call tries again.
                if (mPasteTargetPo == null || mPasteTargetPo.Object == null)
                {
                    if (ActiveSketch == null)
                    {
                        return;
                    }

                    mPasteTargetPo = new PathedObject (ActiveSketch);
                }

                //// need a freewaydocumentto execute the request
                FreewayDocument freewayDoc = this.Document as FreewayDocument;
                // The deep paste clones the clipboard geometry into the target; its
                // PastedClonedObjects are read below.
                DeepPasteSketchGeometriesRequest dpreq = new DeepPasteSketchGeometriesRequest (freewayDoc, mPasteTargetPo);
                // process the geometry deep paste.
                freewayDoc.ProcessChangeRequest (dpreq, ref stat);
                // A failed paste shows the error, cancels the command and skips the cut handling.
                if (stat.IsError())
                {
                    (this.Document as FreewayDocument).ShowErrorGlyph (stat);
                    CancelAndEndCommand();
                    return;
                }

                // cache the newly pasted sketch geometry
                List<IStorageObject> pastedClonedObjects = dpreq.PastedClonedObjects;
                // Keeps only SketchGeometry clones and ignores other storage objects.
                foreach (IStorageObject ob in pastedClonedObjects)
                {
                    SketchGeometry sg = ob as SketchGeometry;
                    if (sg != null)
                    {
                        SketchSpline sp = sg as SketchSpline;
                        if (sp != null)
                        {
                            // Pasted splines are made rigid so the solver drag moves each one as a
                            // whole.
                            sp.IsRigidForDrag = true;
                        }

                        this.mPastedSketchGeometries.Add (sg);
                    }
                }

                // The source geometry of a cut is removed only when the paste reported no error.
                if (FreewayClipboard.IsCut && stat.IsOK())
                {
                    // delete the cut sketch geometries
                    List<SketchGeometry> cutObjs = new List<SketchGeometry>();
                    Sketch cutsketch = null;
                    // Collects every cut SketchGeometry; the sketch of the first one is taken as
                    // the source sketch for the delete and profile requests.
                    foreach (PathedObject po in FreewayClipboard.CutObjects)
                    {
                        if ((po.Object) is SketchGeometry)
                        {
                            SketchGeometry sg = po.Object as SketchGeometry;
                            cutObjs.Add (sg);
                            if (cutsketch == null)
                            {
                                cutsketch = sg.Sketch;
                            }
                        }
                    }

                    FreewayComponent cutComp = cutsketch.ComponentDefinition as FreewayComponent;

                    // The delete request is built against the clipboard's source document but
                    // processed through the document being pasted into.
                    DeleteCurvesSketchRequest delCurReq = new DeleteCurvesSketchRequest (
                        (FreewayClipboard as Clipboard).SourceDocument as FreewayDocument, cutComp, cutsketch);
                    foreach (SketchGeometry sg in cutObjs)
                    {
                        delCurReq.AddSketchGeometry (sg);
                    }

                    freewayDoc.ProcessChangeRequest (delCurReq, ref stat);
                    // On error the command is cancelled; the profile rebuild below still runs.
                    if (stat.IsError())
                    {
                        (this.Document as FreewayDocument).ShowErrorGlyph (stat);
                        CancelAndEndCommand ();
                    }
                    
                    // Rebuilds the source sketch's profiles after its curves are deleted.
                    SketchRequestData reqData = new SketchRequestData (cutsketch, new Plane (),
                        (FreewayClipboard as Clipboard).SourceDocument as FreewayDocument);
                    BuildProfilesSketchRequest spreq = new BuildProfilesSketchRequest (reqData);
                    freewayDoc.ProcessChangeRequest (spreq, ref stat);
               }

                // Set before the branch below so an early return still leaves later calls in
                // preview or commit mode.
                this.mbEntitiesCloned = true;

                // add the sketch geometry to the edited sketch or component
                if (mPasteTargetPo != null && mPasteTargetPo.Object != null &&
                    mPasteTargetPo.Object != ActiveSketch)
                {
                    // commit this step
                    CommitStep(); 

                    // if we are boosted, we have a new step, so commit.
                    ApplyAndEndCommand();
                    return;

                }

                // figure out the new reference point for the pasted sketch geometry
                Point3d pos = Point3d.kOrigin;
                bool bFoundLine = false;
                foreach (SketchGeometry sg in this.mPastedSketchGeometries)
                {
                    if (sg is SketchCurve)
                    {
                        if (sg is SketchCircArc)
                        {
                            pos = (sg as SketchCircArc).CenterPoint.Position;
                        }
                        else if (sg is SketchEllipArc)
                        {
                            pos = (sg as SketchEllipArc).CenterPoint.Position;
                        }
                        else if (sg is SketchSpline)
                        {
                            pos = (sg as SketchSpline).StartPoint.Position;
                        }
                        else
                        {
                            pos = (sg as SketchCurve).EndPoint.Position;
                        }
                        bFoundLine = true;
                        break;
                    }
                }

                // With no curve, a leading point gives its own position; anything else leaves the
                // origin.
                if (!bFoundLine)
                {
                    SketchGeometry sg = this.mPastedSketchGeometries[0];
                    if (sg is SketchPoint)
                    {
                        pos = (sg as SketchPoint).Position;
                    }
                }

                // Stores the reference point and seeds the intent's inferred position with it.
                this.mInitialPosition = pos;
                SketchInferenceSolverContext context = this.InferenceData.Intents[0];
                context.InferredPosition = pos;

                // The first preview hooks the click and selection handlers and moves the geometry
                // under the cursor.
                PreviewPastedSketchEntitiesPosition(true);
                return;
            }
            else
            {
                // Later passes: a preview drags to the current inferred position, a non-preview
                // pass commits the placement.
                if (preview)
                {
                    PreviewPastedSketchEntitiesPosition(false);
                }
                else
                {
                    this.CommitPastedSketchEntitiesLocation(ref stat);
                    if (stat.IsError())
                    {
                        (this.Document as FreewayDocument).ShowErrorGlyph (stat);
                        // A failed commit shows the error glyph and cancels the command.
                        CancelAndEndCommand();
                    }
                }
            }

            // Runs after every later preview or commit, making pasted splines non-rigid again.
            foreach (SketchGeometry sg in this.mPastedSketchGeometries)
            {
                SketchSpline sp = sg as SketchSpline;
                if (sp != null)
                {
                    sp.IsRigidForDrag = false;
                }
            }
        }

        /// <summary>
        /// Moves the pasted geometry in the solver so it follows the inferred position, redrawing
        /// the sketch.
        /// </summary>
        private void PreviewPastedSketchEntitiesPosition (bool initialPlacement)
        {
            mbPreviewedPasteSketch = true;

            // Solver created once over the sketch and the pasted geometry.
            if (mSolver == null)
            {
                mSolver = new DCM2Solver (InferenceData.Sketch, mPastedSketchGeometries);
            }

            SketchInferenceSolverContext ctx = this.InferenceData.Intents[0];
            Point3d inferredPosition = ctx.InferredPosition;

            // on the initial placement, start from the current cursor position
            if (initialPlacement)
            {
                // On the initial placement the screen cursor is converted to a sketch position, so
                // the intent's stored position is not used.
                InferenceData.GetSketchPosition(System.Windows.Forms.Cursor.Position, out inferredPosition);

                // a click ends the paste, and selection is blocked meanwhile
                this.Application.EventManager.MouseEvents.OnMouseEventClick +=
                    new MouseEventContextHandler(MouseEvents_OnMouseEventClick);
                this.Application.EventManager.SelectionEvents.OnSelectionEventSelectPermitted +=
                    new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventSelectPermitted);
            }

            // Delta is always taken from the fixed reference point: reference (2,3,0) and cursor
            // (5,7,0) give (3,4,0) whatever earlier previews did.
            Vector3d delta = inferredPosition - mInitialPosition;
            List<SketchGeometry> resetGeom = new List<SketchGeometry>();
            // perform the drag
            mSolver.Drag(delta, inferredPosition, resetGeom);

            // update graphics so we can see the drag
            InferenceData.Sketch.UpdateGraphics ();
            // Only the first placement redraws the whole document; later previews update just the
            // sketch graphics.
            if (initialPlacement)
            {
                // draw all
                Document.Draw();
            }
        }

        /// <summary>
        /// Returns the first point-definition state in mCommandStates, or null when none was added.
        /// </summary>
        private PointDefinitionSketchState GetPointDefinitionState ()
        {
            foreach (FreewayCommandState fcs in mCommandStates)
            {
                if (fcs is PointDefinitionSketchState)
                {
                    return fcs as PointDefinitionSketchState;
                }
            }
            return null;
        }

        /// <summary>
        /// Commits the dragged placement into the document, then rebuilds profiles and clears a cut
        /// clipboard.
        /// </summary>
        private void CommitPastedSketchEntitiesLocation(ref FreewayStatus status)
        {
            FreewayDocument fwDoc = this.Document as FreewayDocument;
            // The active sketch is preferred; otherwise the paste target is cast to Sketch.
            Sketch sk = (ActiveSketch == null) ? 
                (mPasteTargetPo.Object as Sketch) : ActiveSketch;
            FreewayComponent fc = (sk.ComponentDefinition as FreewayComponent);

            // first drag solve the pasted object
            if (mSolver != null)
            {
                // Reset reverts the solver's temporary datums before the drag request replays the
                // drag to get final values.
                List<SketchGeometry> resetGeom = new List<SketchGeometry>();
                // reset the solver (cause it to revert any temporary datums)
                mSolver.Reset(resetGeom);

                // pass the solver as the request (the drag will occur, and 
                // the solver will have the final datum values.
                FIDragSketchRequest req = new FIDragSketchRequest(fwDoc, fc, mSolver);
                fwDoc.ProcessChangeRequest(req, ref status);

                // On error the profile rebuild and clipboard clearing are skipped and the caller
                // shows the glyph.
                if (status.IsError())
                {
                    return;
                }
            }
            
            // redo the unresolved profile building
            SketchRequestData requestData = new SketchRequestData (sk, new Plane(), fwDoc);
            // Rebuilds the profiles of the sketch that received the paste.
            BuildProfilesSketchRequest buildProfileReq = new BuildProfilesSketchRequest (requestData);
            fwDoc.ProcessChangeRequest (buildProfileReq, ref status);

            // clear the clipboard in case it's a cut.
            if (FreewayClipboard.IsCut)
            {
                FreewayClipboard.Clear ();
            }
        }

        /// <summary>
        /// Accepts any input: always marks the interactor ready to apply and returns true.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            this.ReadyForApply(true);

            return true;
        }

        /// <summary>
        /// Handles point-definition events: clicks decide whether to preview, a data edit fixes the
        /// location.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEvent)
        {
            PointDefintionSketchCmdStateEventArgs evt = cmdEvent as PointDefintionSketchCmdStateEventArgs;
            if (evt != null)
            {
                switch (evt.mEventArgs)
                {
                    case PointDefintionSketchCmdStateEventArgs.EventArgs.ClickPressed:
                        // Clicks preview only until the location is fixed.
                        evt.eventTriggersPreview = !mbPasteLocationFixed;
                        break;
                    // Typed coordinates commit the current step and stop further click previews.
                    case PointDefintionSketchCmdStateEventArgs.EventArgs.DataEdit:
                        // commit paste location
                        this.CommitStep();
                        this.mbPasteLocationFixed = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Draws nothing; the pasted geometry is shown through the sketch's own graphics.
        /// </summary>
        public override void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
        }

        /// <summary>
        /// Sequence manager events need no handling here.
        /// </summary>
        public void OnCmdStateSequenceManagerEvent(CmdStateSequenceManagerEventArgs context)
        {
            // ignore
        }
    }
}
