/*
 * A wizard page that runs the library transfer on a background thread and shows its progress and
 * outcome. On load it locks navigation and starts TransferLibrary through an asynchronous delegate
 * call; Run receives this page as its handler. The label, progress-bar and finish methods marshal
 * themselves onto the UI thread with Invoke before touching any control. When the run ends,
 * TransferDone moves to the UI thread and SetFinishState shows the totals, turns Cancel into Close
 * and reveals the log link if a log exists. m_runResult is the shared state: it is null while the
 * run is going and set once the run returns or throws.
 */
namespace TransferUtility.UI
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using ProxyContent;

    public class StepTransfering : BaseStep, IProgressingFormHandler
    {
        /// <summary>
        /// Set by OnCancel while a run is in progress and exposed through the Canceled property;
        /// this page itself never reads it back.
        /// </summary>
        private bool m_canceled;
        private IContainer components = null;
        private Label lblFamilyProgress;
        private Label lblLibraryProgress;
        private LinkLabel lnkReport;
        private ProgressBar progressBar1;
        /// <summary>
        /// Null until TransferLibrary finishes; OnCancel uses this to decide whether the wizard may
        /// close, and SetFinishState reads the counts and log path from it.
        /// </summary>
        private RunResult m_runResult;
        /// <summary>
        /// Keeps its default value until SetFinishState sets OK, and the DialogResult override
        /// returns it.
        /// </summary>
        private DialogResult m_dialogResult;

        public StepTransfering()
        {
            InitializeComponent();
        }

        protected override void AlignControls()
        {
            base.AlignControls();
            // Stretches the bar to end 30 pixels short of the page's right edge; for example,
            // Right 500 and Left 20 give a Width of 450.
            this.progressBar1.Width = this.Right - 30 - this.progressBar1.Left;
        }

        public override DialogResult DialogResult
        {
            get { return m_dialogResult; }
        }

        private void StepTransfering_Load(object sender, EventArgs e)
        {
            // Navigation is locked for the whole run, so Cancel is the only button left working.
            Wizard.btnNext.Enabled = false;
            Wizard.btnBack.Enabled = false;
            Wizard.btnCancel.Text = WizardFrame.STRCANCEL;
            Wizard.SetupHelpID("CC_LibraryTransferGuide_Transfer_Page");

            // BeginInvoke on a delegate runs TransferLibrary on a thread-pool thread and calls
            // TransferDone on that same thread when it returns, which keeps the UI responsive
            // during the run.
            MethodInvoker DoTranser = new MethodInvoker(this.TransferLibrary);
            DoTranser.BeginInvoke(TransferDone, null);
        }

        private void TransferLibrary()
        {
            // This runs on the background thread. m_runResult stays null until Run returns, and
            // OnCancel relies on that to tell a running transfer from a finished one. A run that
            // throws ends as a failed run with nothing counted and no log file to show.
            try
            {
                // Passes this page as the progress handler, together with the selected libraries.
                m_runResult = Wizard.TransferCMD.Run(this, Wizard.TransferCMD.GetSelectedLibs());
            }
            catch
            {
                RunResult failed = new RunResult();
                failed.Result = RunResult.TransferResult.eFail;
                m_runResult = failed;
            }
        }

        private void TransferDone(IAsyncResult result)
        {
            // The completion callback arrives on the worker thread, so it re-posts itself to the
            // UI thread before any control is changed.
            if (this.InvokeRequired)
            {
                Invoke(new AsyncCallback(this.TransferDone), new object[] { result });
            }
            else
            {
                this.SetFinishState();
            }
        }

        public void SetFinishState()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the method.
                this.Invoke(new VoidDelegate(this.SetFinishState));
            }
            else
            {
                // OK is reported whether the run succeeded, failed or was cancelled.
                m_dialogResult = DialogResult.OK;
                // Every result other than eCancel, including the eFail produced by an exception,
                // is shown as finished with the bar filled. The format receives NumSuccess and
                // then NumFailed, for example 3 and 1.
                if (m_runResult.Result != RunResult.TransferResult.eCancel)
                {
                    lblLibraryProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.TransferResultFinish"), m_runResult.NumSuccess, m_runResult.NumFailed);
                    this.StepTitle = Wizard.ResourceManager.GetString("TU.TransferFinish");
                    progressBar1.Value = progressBar1.Maximum;
                }
                else
                {
                    // A cancelled run leaves the bar wherever it stopped.
                    lblLibraryProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.TransferResultCancel"), m_runResult.NumSuccess, m_runResult.NumFailed);
                    this.StepTitle = Wizard.ResourceManager.GetString("TU.TransferCancel");
                }

                Wizard.SetDescription(this.StepTitle);
                
                // From this point Close is the only way out, because Back and Next stay disabled.
                Wizard.btnCancel.Text = WizardFrame.STRCLOSE;
                Wizard.btnBack.Enabled = false;
                Wizard.btnNext.Enabled = false;

                lblFamilyProgress.Visible = false;
                // The report link appears only when the run produced a log path.
                lnkReport.Visible = m_runResult.LogFilePath != null;
                Wizard.SetupHelpID("CC_LibraryTransferGuide_Finish_Page");
            }
        }

        public override void OnCancel(StepEventArgs e)
        {
            // While the run is still going, the request is only recorded in m_canceled and the
            // close is refused through e.Cancel. Once a result exists, the wizard is allowed to
            // close.
            if (m_runResult == null)
            {
                m_canceled = true;
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
                return;
            }
        }

        public void SetLibraryLabelText(string libName, int current, int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLabelTextDelegate(this.SetLibraryLabelText), new object[] { libName, current, total });
            }
            else
            {
                // A positive total uses the TU.ProcessLibrary format with name, current and total
                // as arguments; a total of zero or less shows the bare name.
                if (total > 0)
                    lblLibraryProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.ProcessLibrary"), libName, current, total);
                else
                    lblLibraryProgress.Text = libName;
                // Refresh repaints the label at once instead of waiting for the next paint
                // message.
                lblLibraryProgress.Refresh();
            }
        }

        /// <summary>
        /// Same pattern as SetLibraryLabelText, applied to the family label with the
        /// TU.ProcessFamily format.
        /// </summary>
        public void SetFamilyLabelText(string famName, int current, int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLabelTextDelegate(this.SetFamilyLabelText), new object[] { famName, current, total });
            }
            else
            {
                if (total > 0)
                    lblFamilyProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.ProcessFamily"), famName , current, total);
                else
                    lblFamilyProgress.Text = famName;
                lblFamilyProgress.Refresh();
            }
        }

        /// <summary>
        /// Writes to the same lblLibraryProgress as SetLibraryLabelText, so post-processing text
        /// replaces the transfer text.
        /// </summary>
        public void SetPostProcessLibLabelText(string libName, int current, int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLabelTextDelegate(this.SetPostProcessLibLabelText), new object[] { libName, current, total });
            }
            else
            {
                if (total > 0)
                    lblLibraryProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.PostProcessLibrary"), libName, current, total);
                else
                    lblLibraryProgress.Text = libName;
                lblLibraryProgress.Refresh();
            }
        }

        /// <summary>
        /// Same pattern for the family label during post-processing, using TU.PostProcessFamily.
        /// </summary>
        public void SetPostProcessFamilyLabelText(string famName, int current, int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLabelTextDelegate(this.SetPostProcessFamilyLabelText), new object[] { famName, current, total });
            }
            else
            {
                if (total > 0)
                    lblFamilyProgress.Text = string.Format(Wizard.ResourceManager.GetString("TU.PostProcessFamily"), famName, current, total);
                else
                    lblFamilyProgress.Text = famName;
                lblFamilyProgress.Refresh();
            }
        }

        public void UpdateFamilyStep()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidDelegate(this.UpdateFamilyStep));
            }
            else
            {
                // Advances the bar by exactly one unit per call; InitProgressBar sets Maximum to
                // the family count.
                progressBar1.Step = 1;
                progressBar1.PerformStep();
                progressBar1.Refresh();
            }
        }

        public void UpdateLibCatStep(int step)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateLibCatStepDelegate(this.UpdateLibCatStep), new object[] {step});
            }
            else
            {
                // Step is overwritten on every call, so one call can advance the bar by several
                // units; PerformStep never moves Value past Maximum.
                progressBar1.Step = step;
                progressBar1.PerformStep();
                progressBar1.Refresh();
            }
        }

        /// <summary>
        /// Exposes the cancel request that OnCancel records, so the running transfer can read it
        /// through this handler.
        /// </summary>
        public bool Canceled
        {
            get { return m_canceled; }
            set { m_canceled = value; }
        }

        public void InitProgressBar(int families)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InitProgressBarDelegate(this.InitProgressBar), new object[] { families });
            }
            else
            {
                progressBar1.Minimum = 0;

                // With no families the bar is shown full, because a range of zero would leave
                // nothing to fill. For example, 0 gives Maximum 1 and Value 1, while 40 gives an
                // empty bar of 40 steps.
                if (families > 0)
                {
                    progressBar1.Maximum = families;
                    progressBar1.Value = 0;
                }
                else
                {
                    progressBar1.Maximum = 1;
                    progressBar1.Value = 1;
                }

                progressBar1.Refresh();
            }
        }

        public bool CancelConfirm()
        {
            // No is the default button, so pressing Enter answers No and the method returns false.
            DialogResult result = MessageBox.Show(Wizard.ResourceManager.GetString("TU.TransferCloseConfirm"), Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the error text from the transfer stage and the exception type, shows it in a
        /// modal box and returns it. Create and delete failures put a heading over one of three
        /// reasons: the exception message for file-system errors, the resource for the SOAP code,
        /// or a general reason. Category and family failures are wrapped in the TU.LibTransFailed
        /// format with the library name.
        /// </summary>
        public string DisplayErrorDialog(TransferCommand.TransferState state, string libName, string entityName, Exception ex)
        {
            string message = string.Empty;
            if (state == TransferCommand.TransferState.eCreateLibrary)
            {
                if (ex is System.UnauthorizedAccessException || ex is System.IO.IOException)
                {
                    message = string.Format("{0}\n\n{1}", Wizard.ResourceManager.GetString("Err.CreateLibFailed"), ex.Message);
                }
                else if (ex is ProxyContent.ProxySoapException)
                {
                    ProxyContent.ProxySoapException pEx = ex as ProxyContent.ProxySoapException;
                    
                    message = string.Format("{0}\n\n{1}",
                                            Wizard.ResourceManager.GetString("Err.CreateLibFailed"),
                                            Wizard.ResourceManager.GetString(string.Format("{0}{1}", "TU.SoapExCode:",pEx.SoapCode)));
                }
                else
                {
                    message = string.Format("{0}\n\n{1}", Wizard.ResourceManager.GetString("Err.CreateLibFailed"),
                        Wizard.ResourceManager.GetString("Text.GeneralFailReason"));
                }
            }
            else if (state == TransferCommand.TransferState.eDeleteLibrary)
            {
                if (ex is System.UnauthorizedAccessException || ex is System.IO.IOException)
                {
                    message = string.Format("{0}\n\n{1}", Wizard.ResourceManager.GetString("Text.DeleteLibFailed"), ex.Message);
                }
                else if (ex is ProxyContent.ProxySoapException)
                {
                    ProxyContent.ProxySoapException pEx = ex as ProxyContent.ProxySoapException;
                    message = string.Format("{0}\n\n{1}",
                                            Wizard.ResourceManager.GetString("Text.DeleteLibFailed"),
                                            Wizard.ResourceManager.GetString(string.Format("{0}{1}", "TU.SoapExCode:",pEx.SoapCode)));
                }
                else
                {
                    message = string.Format("{0}\n\n{1}", Wizard.ResourceManager.GetString("Text.DeleteLibFailed"),
                        Wizard.ResourceManager.GetString("Text.GeneralFailReason"));
                }
            }
            else if (state == TransferCommand.TransferState.eTransferCategory)
            {
                if (ex is ProxyContent.ProxySoapException)
                {
                    ProxyContent.ProxySoapException pEx = ex as ProxyContent.ProxySoapException;
                    string reason = string.Format("{0}\n{1}", Wizard.ResourceManager.GetString("TU.UnableTransCat"),
                        Wizard.ResourceManager.GetString(string.Format("{0}{1}", "TU.SoapExCode:", pEx.SoapCode)));
                    message = string.Format(Wizard.ResourceManager.GetString("TU.LibTransFailed"), libName, reason);
                }
                else
                {

                    message = string.Format(Wizard.ResourceManager.GetString("TU.LibTransFailed"), libName
                                            , Wizard.ResourceManager.GetString("TU.UnableTransCat"));
                }
            }
            else if (state == TransferCommand.TransferState.eTransferFamily)
            {
                if (ex is ProxyContent.ProxySoapException)
                {
                    ProxyContent.ProxySoapException pEx = ex as ProxyContent.ProxySoapException;
                    // The family name is formatted into TU.UnableTransFam first, and then the
                    // whole reason goes into TU.LibTransFailed.
                    string reason = string.Format("{0}\n{1}", string.Format(Wizard.ResourceManager.GetString("TU.UnableTransFam"), entityName),
                        Wizard.ResourceManager.GetString(string.Format("{0}{1}", "TU.SoapExCode:", pEx.SoapCode)));
                    message = string.Format(Wizard.ResourceManager.GetString("TU.LibTransFailed"),
                                            libName, reason);
                }
                else
                {
                    message = string.Format(Wizard.ResourceManager.GetString("TU.LibTransFailed"),
                                            libName,
                                            string.Format(Wizard.ResourceManager.GetString("TU.UnableTransFam"),
                                            entityName));
                }
            }
            else
            {
                // Any other state reports an unknown error and does not use ex.
                message = string.Format(Wizard.ResourceManager.GetString("TU.LibTransFailed"), libName
                                        , Wizard.ResourceManager.GetString("TU.UnknonwErrInRun"));
            }

            MessageBox.Show(message, Wizard.ResourceManager.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return message;
        }

        /// <summary>
        /// Delegate types the methods above use to re-invoke themselves on the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void UpdateLibCatStepDelegate(int step);
        private delegate void SetEnabledDelegate(bool value);
        private delegate void SetLabelTextDelegate(string name, int current, int total);
        private delegate void InitProgressBarDelegate(int num);
        private delegate void VoidDelegate();

        private void lnkReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link only becomes visible in SetFinishState, and only with a log file, so
            // m_runResult and its log path are set by the time a click can arrive. Process.Start
            // opens the log with its associated program.
            System.Diagnostics.Process.Start(m_runResult.LogFilePath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StepTransfering));
            this.lblLibraryProgress = new Label();
            this.lblFamilyProgress = new Label();
            this.progressBar1 = new ProgressBar();
            this.lnkReport = new LinkLabel();
            this.SuspendLayout();
            // 
            // lblLibraryProgress
            // 
            resources.ApplyResources(this.lblLibraryProgress, "lblLibraryProgress");
            this.lblLibraryProgress.Name = "lblLibraryProgress";
            // 
            // lblFamilyProgress
            // 
            resources.ApplyResources(this.lblFamilyProgress, "lblFamilyProgress");
            this.lblFamilyProgress.Name = "lblFamilyProgress";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // lnkReport
            // 
            resources.ApplyResources(this.lnkReport, "lnkReport");
            this.lnkReport.Name = "lnkReport";
            this.lnkReport.TabStop = true;
            this.lnkReport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkReport_LinkClicked);
            // 
            // StepTransfering
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.lnkReport);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblFamilyProgress);
            this.Controls.Add(this.lblLibraryProgress);
            this.Name = "StepTransfering";
            this.PreviousStep = "Step3";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.StepTransfering_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
