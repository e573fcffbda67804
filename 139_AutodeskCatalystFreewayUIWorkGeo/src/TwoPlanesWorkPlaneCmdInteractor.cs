/*
 * Turns a selection of two or more faces and work planes into a work plane change request on the
 * active document. A single selection state from CreateCommandStates accepts only those two kinds
 * and needs two picks. CommandStateEventSink refills the face and plane lists through
 * FillFeatureData and then calls ApplyAndEndCommand. ValidateInputsForRequest and ExecuteRequest
 * work from those lists alone. The static criteria method supplies the same filter for context
 * invocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    class TwoPlanesWorkPlaneCmdInteractor : WorkPlaneCmdInteractor
    {
        /// <summary>
        /// Per-type lists of selection entries; they are the only state shared between filling,
        /// validation and request building.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        private List<PathedObject> mPlanes = new List<PathedObject>();

        public TwoPlanesWorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
        }

        /// <summary>
        /// Get the selection criteria list used for "context command invocation"
        /// In this case, there is a single "face selection criteria" returned.
        /// Faces, planes or combination are allowed.
        /// </summary>
        static internal List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> infoList = new List<SelectionStateInfo>();
            // Same flags and body type as CreateCommandStates; changing only one of them makes
            // context invocation and interactive picking disagree.
            SelectionCommandState.SelectionCmdStateFilter filter =
                SelectionCommandState.SelectionCmdStateFilter.SCSF_FACE |
                SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_PLANE;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.SCSBT_FDXMODEL;
            SelectionStateInfo info = new SelectionStateInfo(filter, bodyTypeFilter, true);
            infoList.Add(info);
            return infoList;
        }

        
        /// <summary>
        /// Each entry is tested as a face and as a work plane in separate ifs, so each list keeps
        /// its matching entries in selection order; entries of other types are skipped. Example: a
        /// work plane and then a face give mPlanes 1 and mFaces 1.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet freewaySelSet = selSet as FreewaySelectionSet;

            // The lists persist between events, so they are emptied before each rebuild.
            mFaces.Clear();
            mPlanes.Clear();

            // With fewer than two entries nothing is added, and validation later fails.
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
            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (null != selStateEventArgs)
            {
                SelectionSet selSet = selStateEventArgs.mSelectionSet;
                switch (selStateEventArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECTION:
                    case SelectionCommandStateEventArgs.SelectionStateContext.DESELECT:
                        {
                            // Fires the request as soon as at least two objects are selected,
                            // whether the event came from a selection or a deselection; no
                            // previous selection count is recorded here.
                            if (selSet.Count > 1)
                            {
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.CLEAR:
                        {
                            // CLEAR returns without action when fewer than two entries remain, and
                            // otherwise repeats the fill-then-apply steps.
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

        protected override void CreateCommandStates()
        {
            SelectionCommandState selectionCommandState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selectionCommandState.Prompt = Properties.WorkGeometryCommandsRes.TWOPT_WP_PROMPT_IDS;
            SelectionCommandState.SelectionCmdStateFilter selectionCmdStateFilter =
                SelectionCommandState.SelectionCmdStateFilter.SCSF_FACE |
                    SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_PLANE;

            selectionCommandState.SetSelectionCmdStateFilter(selectionCmdStateFilter);
            selectionCommandState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SCSBT_FDXMODEL);

            // The minimum of two lines up with the > 1 checks in this class and in
            // ValidateInputsForRequest.
            selectionCommandState.MinSelectionNumForCommand = 2;

            AddCommandState(selectionCommandState);
        }

        /// <summary>
        /// Preview never validates. Outside preview the face and plane counts are summed: one face
        /// and one plane give 1 + 1 = 2 &gt; 1 and pass, while one plane alone gives 1 and fails.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (preview)
            {
                return false;
            }
            return (mFaces.Count + mPlanes.Count) > 1;
        }

        /// <summary>
        /// A preview call builds no request and leaves status unchanged; otherwise a
        /// FITwoPlanesWorkPlaneRequest gets both lists for the active component and reports back
        /// through status.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview)
            {
                FreewayDocument doc = Document as FreewayDocument;

                doc.ProcessChangeRequest(new FITwoPlanesWorkPlaneRequest(doc as FreewayDocument,
                               doc.ActiveComponent as FreewayComponent, mFaces, mPlanes), ref status);
            }
        }

        #endregion
    }
}
