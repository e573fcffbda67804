/*
 * Runs interference detection for the current selection on a BackgroundWorker while this dialog
 * shows progress. Once the dialog is shown, the worker first turns the selection into a list of
 * actors, one per visible body with its accumulated transform and path, then executes an
 * FIInterferenceRequest that is given this dialog as its IInterferenceCallback. The request calls
 * StartProgress, IncrementProgress and CancelPending on the worker thread, and progress reports
 * reach ProgressChanged on the UI thread, which updates the label and bar. On completion the
 * requester gets either Cancelled or Finished with the results, and the worker is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.UI.Controls;
using Autodesk.Catalyst.UI.Controls.Dialog;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Diagnostics;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Components.Model.Objects;


namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Resources
{
    public partial class InterferenceProgressDialog : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog, IInterferenceCallback
    {
        /// <summary>
        /// Read by CollectActors on the worker thread and cleared by ProgressChanged on the UI
        /// thread when stage 2 is reported.
        /// </summary>
        private FreewaySelectionSet mselSet;

        private Autodesk.Catalyst.Components.Interfaces.Storage.StorageObjectHandle<FreewayPreviewBodies> mTempGraphicsBodies;

        private FreewayDocument mfwdoc;

        /// <summary>
        /// Receives exactly one of Finished or Cancelled when the worker completes.
        /// </summary>
        private IInterferenceRequester mCommand;

        /// <summary>
        /// One entry per visible body found under the selection; rebuilt by each CollectActors
        /// call.
        /// </summary>
        private List<InterferenceObjectActor> mActorList;

        private Dictionary<InterferenceObjectActor, List<InterferenceObjectActor>> mPotentialIntersections;

        /// <summary>
        /// Only assigned when at least two actors exist, so Finished may receive null.
        /// </summary>
        private List<InterferenceResult> mInterferenceResults;

        private int mIntersectionPairs;

        /// <summary>
        /// Numerator and denominator of the current stage's progress; both, with
        /// mLastReportedPercent, are reset by StartProgress at the start of each stage.
        /// </summary>
        private int mProgressNumerator;

        private int mProgressDenominator;

        private int mLastReportedPercent;

        private BackgroundWorker mBackgroundWorker;

        private bool mbRegular = true;

        /// <summary>
        /// Held while the interference request executes and its results are read.
        /// </summary>
        private object lockThis = new object();


        /// <summary>
        /// Only wires up the worker and form events; computation does not begin until the Shown
        /// event fires.
        /// </summary>
        public InterferenceProgressDialog(IInterferenceRequester command, FreewayDocument fwDoc, FreewaySelectionSet selSet, bool bRegular, Autodesk.Catalyst.Components.Interfaces.Storage.StorageObjectHandle<FreewayPreviewBodies> tempGraphicsBodies)
        {
            InitializeComponent();

            mCommand = command;
            mselSet = selSet;
            mbRegular = bRegular;
            mTempGraphicsBodies = tempGraphicsBodies;
            mfwdoc = fwDoc;

            mBackgroundWorker = new BackgroundWorker();
            mBackgroundWorker.DoWork += new DoWorkEventHandler(mBackgroundWorker_DoWork);
            mBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(mBackgroundWorker_ProgressChanged);
            mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mBackgroundWorker_RunWorkerCompleted);
            mBackgroundWorker.WorkerSupportsCancellation = true;
            mBackgroundWorker.WorkerReportsProgress = true;

            this.Shown += new EventHandler(InterferenceProgressDialog_Shown);
            this.FormClosing += new FormClosingEventHandler(InterferenceProgressDialog_FormClosing);
        }

        void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // collect actors for all selected bodies and components
            CollectActors();

            // kick off interference computation
            bool bcancel = ComputeInterferences();
            // e.Cancel is set only when ComputeInterferences finds a pending cancellation after
            // the request returns; actor collection does not check for it.
            if (bcancel)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs on the UI thread. Stage 2 starts by clearing the selection set, and the label text
        /// changes only once per stage, when the report carrying the new stage arrives.
        /// </summary>
        void mBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only StartProgress passes a stage as user state; IncrementProgress reports carry
            // none, so they fall to 0 and only move the bar. Stage 1 also leaves the label alone,
            // since Shown already set its text.
            int stage = e.UserState is int ? (int)e.UserState : 0;
            if (stage == 2)
            {
                // clear the contents of the selection set
                mselSet.Clear();
                mProgressLabel.Text = Properties.Resources.IDS_INTERFERENCE_PROGRESS_STEP2;
            }
            else if (stage == 3)
            {
                mProgressLabel.Text = Properties.Resources.IDS_INTERFERENCE_PROGRESS_STEP3;
            }
            mProgressBar.Value = e.ProgressPercentage;
            mProgressBar.Refresh();

            // Processes queued window messages, such as a Cancel button click, while progress
            // reports keep arriving.
            Application.DoEvents();
        }

        void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork is treated the same as a cancellation and is not
            // rethrown here.
            if (e.Cancelled || e.Error != null)
            {
                mCommand.Cancelled();
            }
            else
            {
                mCommand.Finished(mInterferenceResults);
            }

            // release the instance of BackgroundWorker            
            ReleaseInstanceOfBackgroundWorker();
        }

        /// <summary>
        /// Detaches handlers with new delegates, which match the attached ones because delegate
        /// equality compares target and method. Setting the field to null makes later Cancel clicks
        /// and form closing skip the worker.
        /// </summary>
        private void ReleaseInstanceOfBackgroundWorker()
        {
            if (mBackgroundWorker != null)
            {
                mBackgroundWorker.DoWork -= new DoWorkEventHandler(mBackgroundWorker_DoWork);
                mBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(mBackgroundWorker_ProgressChanged);
                mBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(mBackgroundWorker_RunWorkerCompleted);

                mBackgroundWorker.Dispose();
                mBackgroundWorker = null;
            }
        }


        #region Event Handlers

        private void InterferenceProgressDialog_Shown(object sender, EventArgs e)
        {
            mProgressLabel.Text = Properties.Resources.IDS_INTERFERENCE_PROGRESS_STEP1;

            // Starting here means the worker runs only once the dialog is displayed.
            mBackgroundWorker.RunWorkerAsync();
        }

        private void mCancelBtn_Click(object sender, EventArgs e)
        {
            // The null check covers clicks after completion, when the worker has already been
            // released.
            if (mBackgroundWorker != null && mBackgroundWorker.IsBusy)
            {
                mProgressLabel.Text = Properties.Resources.IDS_INTERFERENCE_PROGRESS_CANCELLING;
                mBackgroundWorker.CancelAsync();
                // Disabled so cancellation is requested only once.
                mCancelBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Requests cancellation but does not set e.Cancel, so the form still closes while the
        /// worker winds down.
        /// </summary>
        private void InterferenceProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mBackgroundWorker != null && mBackgroundWorker.IsBusy)
            {
                mBackgroundWorker.CancelAsync();
                mCancelBtn.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// With several selected paths, the exchange sort orders them longest first, then the
        /// filter drops every path that begins with a later, shorter selected path, keeping only
        /// the top-most selections so no subtree is walked twice. Example: selecting assembly A and
        /// body A/B/body sorts to A/B/body, A; A/B/body begins with A and is dropped, leaving A.
        /// </summary>
        private void CollectActors()
        {
            mActorList = new List<InterferenceObjectActor>();

            // for each selected object, walk down to get all individual bodies
            ArrayList aselSet = new ArrayList();
            foreach (PathedObject pSel in mselSet)
            {
                aselSet.Add(pSel);
            }

            List<PathedObject> alPObj = new List<PathedObject>();
            if (aselSet.Count == 1)
            {
                alPObj.Add(aselSet[0] as PathedObject);
            }
            else
            {
                for (int i = 0; i < aselSet.Count - 1; i++)
                {
                    for (int j = i + 1; j < aselSet.Count; j++)
                    {
                        PathedObject first = aselSet[i] as PathedObject;
                        PathedObject second = aselSet[j] as PathedObject;
                        if (second.Length > first.Length)
                        {
                            aselSet[i] = second;
                            aselSet[j] = first;
                        }
                    }
                }
                for (int i = 0; i < aselSet.Count; i++)
                {
                    bool bBottom = true;
                    PathedObject pObj1 = aselSet[i] as PathedObject;
                    for (int j = i + 1; j < aselSet.Count; j++)
                    {
                        PathedObject pObj2 = aselSet[j] as PathedObject;
                        if (pObj1.BeginsWith(pObj2))
                        {
                            bBottom = false;
                            break;
                        }
                    }
                    if (bBottom)
                        alPObj.Add(pObj1);
                }
            }

            foreach (PathedObject pSel in alPObj)
            {
                // Hidden instances and bodies are skipped, along with everything beneath them.
                if (pSel.Object is ComponentInstance)
                {
                    ComponentInstance ci = pSel.Object as ComponentInstance;
                    if (ci.Visible)
                    {
                        FreewayOccurrencePath fwoPath = new FreewayOccurrencePath(pSel);
                        ProcessComponentInstance(pSel, fwoPath.NetTransformation);
                    }
                }
                else if (pSel.Object is FreewayBody)
                {
                    FreewayBody fwBody = pSel.Object as FreewayBody;
                    if (fwBody.Visible)
                    {
                        Autodesk.Catalyst.Components.Core.Math.Matrix3d netTransform = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
                        // The body's transform is the product of every ChildToParentTransform on
                        // its path, multiplied in path order from the identity, the same order
                        // ProcessComponentInstance uses when it descends.
                        foreach (object o in pSel.ToArray())
                        {
                            if (o is ComponentInstance)
                            {
                                Autodesk.Catalyst.Components.Core.Math.Matrix3d instMatrix = (o as ComponentInstance).ChildToParentTransform;
                                netTransform = netTransform * instMatrix;
                            }
                        }
                        InterferenceObjectActor actor = new InterferenceObjectActor(fwBody, netTransform, pSel);
                        mActorList.Add(actor);
                    }
                }
            }

        }

        /// <summary>
        /// Walks a component instance recursively, using pObj as a shared mutable path: every Push
        /// is matched by a Pop so the caller's path is unchanged on return. Referenced component
        /// instances are descended first with their transforms composed onto netTransform, then
        /// each solid, non-empty, visible body of the child gets an actor.
        /// </summary>
        private void ProcessComponentInstance(PathedObject pObj, Autodesk.Catalyst.Components.Core.Math.Matrix3d netTransform)
        {
            FreewayComponentInstance fci = pObj.Object as FreewayComponentInstance;

            if (fci.Child != null)
            {
                // check if the component has references- process these first
                if (fci.Child.ReferencedComponentInstances != null && (fci.Child.ReferencedComponentInstances).Count > 0)
                {
                    // add the comp to the path
                    pObj.Push(fci.Child);

                    // add the referenced comp set to the path
                    pObj.Push(fci.Child.ReferencedComponentInstances);

                    // process each of these referenced comp instances
                    foreach (ComponentInstance cinst in fci.Child.ReferencedComponentInstances)
                    {
                        // Hidden referenced instances are skipped with their whole subtree.
                        if (cinst.Visible)
                        {
                            pObj.Push(cinst);
                            ProcessComponentInstance(pObj, netTransform * cinst.ChildToParentTransform);
                            pObj.Pop();
                        }
                    }

                    // remove the ref comp set, and the comp
                    pObj.Pop();
                    pObj.Pop();
                }

                // process the bodies
                if (fci.Child.Bodies != null && (fci.Child.Bodies).Count > 0)
                {
                    pObj.Push(fci.Child);
                    pObj.Push(fci.Child.Bodies);

                    foreach (Body body in fci.Child.Bodies)
                    {
                        if (body.IsSolid() && !body.IsEmpty() && body.Visible)
                        {
                            // The body's path is copied because pObj is popped again after the
                            // loop.
                            PathedObject pObjBody = new PathedObject();
                            pObjBody.Copy(pObj);
                            pObjBody.Push(body);

                            // Every body of this child shares the instance's netTransform.
                            InterferenceObjectActor actor = new InterferenceObjectActor((FreewayBody)body, netTransform, pObjBody);
                            mActorList.Add(actor);
                        }
                    }

                    pObj.Pop();
                    pObj.Pop();
                }
            }
        }

        /// <returns>whether the interference computation was cancelled</returns>
        private bool ComputeInterferences()
        {
            // kick off interference computation
            mProgressNumerator = 0;
            mLastReportedPercent = 0;
            // With fewer than two actors no request is run, no results are set and the method
            // reports not cancelled, so the requester gets Finished.
            if (mActorList.Count >= 2)
            {
                lock (lockThis)
                {
                    // Passing this as the callback lets the request report progress and poll
                    // CancelPending during Execute.
                    FIInterferenceRequest interferenceRequest = new FIInterferenceRequest(this, mfwdoc, mfwdoc.ActiveComponent as FreewayComponent, true);
                    interferenceRequest.SetIntersectionData(mActorList, mbRegular, mTempGraphicsBodies);
                    FreewayStatus status = new FreewayStatus();
                    interferenceRequest.Execute(ref status);

                    mInterferenceResults = interferenceRequest.GetInterferenceResults();

                    // Results are stored even when cancelled, but the completion handler then
                    // calls Cancelled instead of Finished.
                    if (mBackgroundWorker.CancellationPending)
                        return true;
                }
            }
            return false;
        }

        #region IInterferenceCallback Members

        /// <summary>
        /// Called by the interference request on the worker thread. It resets the per-stage
        /// counters and reports the new stage, and the UI thread then updates the label in
        /// ProgressChanged.
        /// </summary>
        public void StartProgress(int denominator, int stage)
        {
            mProgressDenominator = denominator;
            mProgressNumerator = 0;
            mLastReportedPercent = 0;

            mBackgroundWorker.ReportProgress(0, stage);
        }

        public void IncrementProgress(int increment)
        {
            mProgressNumerator += increment;
            // A report is sent only when the percentage has risen by at least 2 since the last
            // one. Example: with denominator 200 and increments of 1, a numerator of 6 gives 3%
            // and is reported; 8 gives 4% and is skipped, since 4 − 3 = 1; 10 gives 5% and is
            // reported.
            float progress = (float)mProgressNumerator / (float)mProgressDenominator;
            int currPercent = (int)(progress * 100);
            if (currPercent - mLastReportedPercent > 1)
            {
                mLastReportedPercent = currPercent;
                mBackgroundWorker.ReportProgress(currPercent);
            }
        }

        /// <summary>
        /// Polled by the interference request so a Cancel click or form close can stop it.
        /// </summary>
        public bool CancelPending()
        {
            return mBackgroundWorker.CancellationPending;
        }

        #endregion
    }
}
