/*
 * Turns a selection of two or more faces and work planes into a work axis change request on the
 * active document. CreateCommandStates registers one selection state limited to faces and work
 * planes, with a minimum of two picks. CommandStateEventSink receives its events and, once at
 * least two objects are selected, calls FillFeatureData to split them into face and plane lists
 * before calling ApplyAndEndCommand. ValidateInputsForRequest and ExecuteRequest both read those
 * two lists. The static criteria method repeats the filter for context invocation.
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
    class TwoPlanesWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {
        /// <summary>
        /// Filled only by FillFeatureData and read by validation and by the request; both lists are
        /// reset on every fill.
        /// </summary>
        private List<PathedObject> mFaces = new List<PathedObject>();
        private List<PathedObject> mPlanes = new List<PathedObject>();

        public TwoPlanesWorkAxisCmdInteractor(Application app, FreewayDocument doc, Command cmd)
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
            // Matches the filter and body type set in CreateCommandStates; keep the two in step so
            // context invocation and interactive picking accept the same kinds.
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
        /// Walks the selection once and adds each entry to every list whose type it matches; the
        /// two checks are separate ifs, so each entry is tested against both types. Entries of any
        /// other type are dropped. Example: face, face, work plane gives mFaces 2 and mPlanes 1.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet freewaySelSet = selSet as FreewaySelectionSet;

            mFaces.Clear();
            mPlanes.Clear();

            // Below two entries both lists stay empty after the clears, which makes
            // ValidateInputsForRequest fail.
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
                            // Acts only once two or more objects are selected; mPrevSelCount,
                            // inherited from the base, is set to that count before the lists are
                            // refilled.
                            if (selSet.Count > 1)
                            {
                                mPrevSelCount = selSet.Count;
                                FillFeatureData(selSet);
                                ApplyAndEndCommand();
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.CLEAR:
                        {
                            // A CLEAR with under two entries returns early; otherwise it follows
                            // the same fill-then-apply path as a selection but leaves
                            // mPrevSelCount unchanged.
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
            selectionCommandState.Prompt = Properties.WorkGeometryCommandsRes.TWOPLANE_WA_PROMPT_IDS;
            SelectionCommandState.SelectionCmdStateFilter selectionCmdStateFilter =
                SelectionCommandState.SelectionCmdStateFilter.SCSF_FACE |
                    SelectionCommandState.SelectionCmdStateFilter.SCSF_WORK_PLANE;

            selectionCommandState.SetSelectionCmdStateFilter(selectionCmdStateFilter);
            selectionCommandState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SCSBT_FDXMODEL);

            // Two picks matches the (mFaces.Count + mPlanes.Count) > 1 rule in
            // ValidateInputsForRequest.
            selectionCommandState.MinSelectionNumForCommand = 2;

            AddCommandState(selectionCommandState);
        }


        /// <summary>
        /// Preview is always rejected. Otherwise any mix of at least two entries counts: two faces,
        /// two planes, or one of each give 2 &gt; 1 and pass, while a single face gives 1 and
        /// fails.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if(preview)
            {
                return false;
            }
            return (mFaces.Count + mPlanes.Count) > 1;
        }

        /// <summary>
        /// The preview check means a preview call sends nothing and leaves status as received;
        /// otherwise both lists go to a new FITwoPlanesWorkAxisRequest for the active component,
        /// and the result comes back through status.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview)
            {
                FreewayDocument doc = Document as FreewayDocument;

                doc.ProcessChangeRequest(new FITwoPlanesWorkAxisRequest(doc as FreewayDocument,
                               doc.ActiveComponent as FreewayComponent, mFaces, mPlanes), ref status);
            }
        }

        #endregion
    }
}
