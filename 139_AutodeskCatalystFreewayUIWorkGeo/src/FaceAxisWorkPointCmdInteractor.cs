/*
 * Turns a selection of two or more faces, work planes, work axes and sketch lines into a work
 * point change request on the active document. CreateCommandStates registers one selection state
 * that admits those kinds plus work points and needs at least two picks. Its events reach
 * CommandStateEventSink, which calls FillFeatureData to sort the picks into four per-type lists
 * and then calls ApplyAndEndCommand. ValidateInputsForRequest and ExecuteRequest read those lists,
 * so they see whatever FillFeatureData stored last. The static criteria method repeats the same
 * filter for context invocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    class FaceAxisWorkPointCmdInteractor : WorkPointCmdInteractor
    {
        /// <summary>
        /// Per-type buckets filled by FillFeatureData; each holds the selection entries themselves
        /// rather than the cast objects, so the request receives the entries as they were selected.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        private List<PathedObject> mPlanes = new List<PathedObject>();
        private List<PathedObject> mAxes = new List<PathedObject>();
        private List<PathedObject> mSketchLines = new List<PathedObject>();


        public FaceAxisWorkPointCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
        }

        /// <summary>
        /// Get the selection criteria list used for "context command invocation"
        /// In this case, there is a single selection criteria returned.
        /// Faces, planes, work points, work axes and sketch lines are allowed.
        /// </summary>
        static internal List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> infoList = new List<SelectionStateInfo>();
            // Same five flags and body type as CreateCommandStates uses; if one set changes and
            // the other does not, context invocation and interactive picking accept different
            // objects.
            SelectionCommandState.SelectionCmdStateFilter filter =
                SelectionCommandState.SelectionCmdStateFilter.SCSF_FACE | 
                SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_PLANE |
                SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_POINT |
                SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_AXIS |
                SelectionCommandState.SelectionCmdStateFilter.SCSF_SKETCH_LINE;


            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.SCSBT_FDXMODEL;
            SelectionStateInfo info = new SelectionStateInfo(filter, bodyTypeFilter, true);
            infoList.Add(info);
            return infoList;
        }


        /// <summary>
        /// Rebuilds the four lists from the selection set. The type tests are separate ifs, not
        /// else-ifs, so each entry is checked against all four types, and an entry matching none of
        /// them lands in no list and never reaches the request. Example: a face, a work axis and a
        /// work plane give mFaces 1, mAxes 1, mPlanes 1 and mSketchLines 0.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet freewaySelSet = selSet as FreewaySelectionSet;

            // The lists are fields that outlive each call, so clearing first keeps entries from an
            // earlier event out of this pass.
            mFaces.Clear();
            mPlanes.Clear();
            mAxes.Clear();
            mSketchLines.Clear();

            // With zero or one entry the lists stay empty after the clears, so
            // ValidateInputsForRequest later returns false.
            if (selSet.Count > 1)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    FreewayFace face = freewaySelSet[i].Object as FreewayFace;
                    if (face != null)
                    {
                        mFaces.Add(freewaySelSet[i]);
                    }

                    FreewayWorkPlane plane = freewaySelSet[i].Object as FreewayWorkPlane;
                    if (plane != null)
                    {
                        mPlanes.Add(freewaySelSet[i]);
                    }

                    FreewayWorkAxis axis = freewaySelSet[i].Object as FreewayWorkAxis;
                    if (axis != null)
                    {
                        mAxes.Add(freewaySelSet[i]);
                    }

                    // Sketch lines get their own list apart from work axes, though
                    // ValidateInputsForRequest accepts either one as the second input.
                    SketchLine sketchLine = freewaySelSet[i].Object as SketchLine;
                    if (sketchLine != null)
                    {
                        mSketchLines.Add(freewaySelSet[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Receive notification from the command state of selected features.
        /// Any feature information is then retrieved from the selection set,
        /// and the command is applied and ended.
        /// </summary>
        /// <param name="cmdEventArgs">Payload associated with the command state which 
        /// was completed.</param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Events that are not selection events fall through and are ignored.
            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (null != selStateEventArgs)
            {
                SelectionSet selSet = selStateEventArgs.mSelectionSet;
                switch (selStateEventArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECTION:
                    case SelectionCommandStateEventArgs.SelectionStateContext.DESELECT:
                        {
                            // SELECTION and DESELECT act only once at least two objects remain
                            // selected, matching MinSelectionNumForCommand; a deselect that drops
                            // the set to one does nothing.
                            if (selSet.Count > 1)
                            {
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.CLEAR:
                        {
                            // A CLEAR with fewer than two entries returns early; with two or more
                            // it takes the same fill-then-apply path as a selection.
                            if (selSet.Count < 2)
                            {
                                return;
                            }

                            FillFeatureData(selSet);
                            ApplyAndEndCommand();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState freewayCmdState in this.mCommandStates)
            {
                if (freewayCmdState is SelectionCommandState)
                {
                    return (freewayCmdState as SelectionCommandState);
                }
            }

            return null;
        }

    
        #region Abstract Methods

        /// <summary>
        /// Registers the single selection state whose picks come back to CommandStateEventSink.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SelectionCommandState selectionCommandState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selectionCommandState.Prompt = Properties.WorkGeometryCommandsRes.FACEAXIS_WPT_IDS;
            SelectionCommandState.SelectionCmdStateFilter selectionCmdStateFilter =
                SelectionCommandState.SelectionCmdStateFilter.SCSF_FACE |
                    SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_PLANE |
                     SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_POINT |
                    SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_AXIS |
                SelectionCommandState.SelectionCmdStateFilter.SCSF_SKETCH_LINE;

            selectionCommandState.SetSelectionCmdStateFilter(selectionCmdStateFilter);
            selectionCommandState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SCSBT_FDXMODEL);

            // Two picks is the floor because ValidateInputsForRequest needs one face or plane and
            // one axis or sketch line; the same threshold appears as the Count > 1 checks in this
            // class.
            selectionCommandState.MinSelectionNumForCommand = 2;

            AddCommandState(selectionCommandState);
        }


        /// <summary>
        /// Preview always fails, so no preview request is built. Otherwise both groups need a
        /// member: two faces alone give (true) &amp;&amp; (0 &gt; 0 || 0 &gt; 0) = false, while a
        /// work plane and a sketch line give true.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if(preview)
            {
                return false;
            }
            return (mFaces.Count > 0 || mPlanes.Count > 0) && (mAxes.Count > 0 || mSketchLines.Count > 0);
        }

        /// <summary>
        /// Hands the four lists to a new FIFaceAxisWorkPointRequest for the active component; the
        /// outcome comes back through status, which is passed on by reference.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            FreewayDocument doc = Document as FreewayDocument;

            doc.ProcessChangeRequest(new FIFaceAxisWorkPointRequest(doc as FreewayDocument,
                           doc.ActiveComponent as FreewayComponent, mFaces, mPlanes, mAxes, mSketchLines), ref status);
        }

        #endregion
    }
}
