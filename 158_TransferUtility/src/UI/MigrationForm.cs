/*
 * Shows a modal-style progress dialog while a TransferCommand runs on a background thread. When
 * the form loads, an asynchronous delegate call runs TransferLibrary off the UI thread. That call
 * passes this form to TransferCommand.Run as its IProgressingFormHandler. The command reports
 * progress through the label and progress-bar methods from that worker thread, and each one
 * re-posts itself to the UI thread with Invoke before touching controls. Cancelling only raises a
 * flag that the command reads through Canceled. When Run returns, TransferDone closes the form on
 * the UI thread, and MigrationResult then holds the outcome.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Connectivity.Library.Common.Windows;
using Connectivity.Library.Common.ContentCenter.Objects;
using Connectivity.Library.Common.Resources;
using ProxyContent.Content;
using TransferUtility;

namespace TransferUtility.UI
{
    public class MigrationForm : Form, IProgressingFormHandler
    {

        private ResourceManagerUtil m_res = new ResourceManagerUtil();

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblFamilyProgress;
        private System.Windows.Forms.Label lblLibraryProgress;
        private System.Windows.Forms.Button btnCancel;
        
        public ResourceManagerUtil ResourceManager
        {
            get
            {
                return m_res;
            }
        }
        /// <summary>
        /// Filled once in the constructor with AddRange, so later changes to the caller's
        /// collection do not alter the list handed to Run.
        /// </summary>
        private List<LibraryInfo> m_validLibs = new List<LibraryInfo>();

        private TransferCommand m_cmd = null;  // reference to the current transfer command that will be doing the transfer.

        /// <summary>
        /// Written on the UI thread by the cancel click and read on the worker thread through
        /// Canceled.
        /// </summary>
        private bool            m_canceled   = false;   // the user hit the cancel button.
        /// <summary>
        /// Set true only by TransferDone. Until then, FormClosing refuses every close.
        /// </summary>
        private bool            m_formClosing = false;  // the program closing called seperate from migration cancel.
        private string m_dcLocation = null;

        /// <summary>
        /// Assigned on the worker thread when Run returns, so it is meaningful only after the form
        /// has closed.
        /// </summary>
        private RunResult m_migrationResult;

        public RunResult MigrationResult   {
            get { return m_migrationResult; }
        }

        public MigrationForm(TransferCommand cmd, string dcLocation, ICollection<LibraryInfo> validLibs)
        {
            InitializeComponent();

            m_cmd = cmd;
            m_dcLocation = dcLocation;
            m_validLibs.AddRange(validLibs);

            // Runs after InitializeComponent because the font is applied to the controls created
            // there.
            Initialize();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblFamilyProgress = new System.Windows.Forms.Label();
            this.lblLibraryProgress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // lblFamilyProgress
            // 
            resources.ApplyResources(this.lblFamilyProgress, "lblFamilyProgress");
            this.lblFamilyProgress.Name = "lblFamilyProgress";
            // 
            // lblLibraryProgress
            // 
            resources.ApplyResources(this.lblLibraryProgress, "lblLibraryProgress");
            this.lblLibraryProgress.Name = "lblLibraryProgress";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MigrationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblFamilyProgress);
            this.Controls.Add(this.lblLibraryProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MigrationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MigrationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MigrationForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void Initialize()
        {
            FontUtil.SetControlFont(this, InvAppWrapper.CurrentFont);
        }
        /// <summary>
        /// Load starts the transfer: the delegate's BeginInvoke runs TransferLibrary on a
        /// thread-pool thread, and TransferDone is called on that thread when it returns.
        /// </summary>
        private void MigrationForm_Load(object sender, EventArgs e)
        {
            // initialize delegates
            MethodInvoker   mi = new MethodInvoker(TransferLibrary);

            //call the transfer function [async]
            mi.BeginInvoke( new AsyncCallback(TransferDone), null);
        }

        /// <summary>
        /// Runs on the worker thread. Passing zero totals makes the library label show the status
        /// text unformatted, and the cancel button is enabled before Run begins.
        /// </summary>
        private void TransferLibrary()
        {
            SetLibraryLabelText(m_res.GetString("TU.GettingInfo"), 0, 0);
            SetButtonEnabled(true);
            // Run blocks this worker thread for the whole transfer, calling back into this form
            // for progress and cancellation.
            m_migrationResult = m_cmd.Run(this, m_validLibs);
        }


                #region Methods specific to the progress form
       private delegate void SetEnabledDelegate(bool value);
       /// <summary>
       /// When called from the worker thread, Invoke re-runs this same method on the UI thread and
       /// blocks until it finishes; only that second pass reaches the else branch.
       /// </summary>
       private void SetButtonEnabled(bool value)
       {
           // We can't invoke on this control unless we are on a different thread than where it was created.
           if (this.InvokeRequired)
           {
               SetEnabledDelegate d = new SetEnabledDelegate(SetButtonEnabled);
               Invoke(d, new object[] { value });
           }
           else
           {
               this.btnCancel.Enabled = value;
           }
       }

       /// <summary>
       /// Called on the worker thread once TransferLibrary returns. It re-invokes itself on the UI
       /// thread so Close runs where the form was created.
       /// </summary>
       private void TransferDone(IAsyncResult result)
       {
           if (this.InvokeRequired)
           {
               // Invoke the callback on the thread that created the control.
               AsyncCallback callback = new AsyncCallback(TransferDone);
               Invoke(callback, new object[] { result });
           }
           else
           {
               // Must be set before Close; otherwise FormClosing would cancel the close and treat
               // it as a cancel request.
               this.m_formClosing = true;
               this.Close();
           }
       }
                #endregion




        #region Methods defined in IProgressingFormHandler




        private delegate void SetLabelTextDelegate(string name, int current, int total);

        /// <summary>
        /// A positive total selects the formatted resource with name, current and total, such as
        /// ("LibA", 2, 5). A total of 0 or less shows the name text alone. Refresh repaints at
        /// once, because the UI thread only gets control back briefly during each Invoke.
        /// </summary>
        public void SetLibraryLabelText(string libName, int current, int all)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                SetLabelTextDelegate d = new SetLabelTextDelegate(SetLibraryLabelText);
                Invoke(d, new object[] { libName, current, all });
            }
            else
            {
                if (all > 0)
                {
                    lblLibraryProgress.Text = string.Format(m_res.GetString("TU.ProcessLibrary"), libName, current, all);
                }
                else
                {
                    lblLibraryProgress.Text = libName;
                }
                this.lblLibraryProgress.Refresh();
            }
        }

        public void SetFamilyLabelText(string famName, int current, int all)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                SetLabelTextDelegate d = new SetLabelTextDelegate(SetFamilyLabelText);
                Invoke(d, new object[] { famName, current, all });
            }
            else
            {
                if (all > 0)
                {
                    lblFamilyProgress.Text = string.Format(m_res.GetString("TU.ProcessFamily"), famName, current, all);
                }
                else
                {
                    lblFamilyProgress.Text = famName;
                }
                this.lblFamilyProgress.Refresh();
            }
        }

        /// <summary>
        /// Shares lblLibraryProgress with SetLibraryLabelText, so post-processing text replaces the
        /// library text with the same total rule.
        /// </summary>
        public void SetPostProcessLibLabelText(string libName, int current, int total)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                SetLabelTextDelegate d = new SetLabelTextDelegate(SetPostProcessLibLabelText);
                Invoke(d, new object[] { libName, current, total });
            }
            else
            {
                if (total > 0)
                {
                    lblLibraryProgress.Text = string.Format(m_res.GetString("TU.PostProcessLibrary"), libName, current, total);
                }
                else
                {
                    lblLibraryProgress.Text = libName;
                }
                this.lblLibraryProgress.Refresh();
            }
        }

        /// <summary>
        /// Writes to the same family label as SetFamilyLabelText, overwriting it, with the same
        /// zero-total fallback to the bare name.
        /// </summary>
        public void SetPostProcessFamilyLabelText(string famName, int current, int total)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                SetLabelTextDelegate d = new SetLabelTextDelegate(SetPostProcessFamilyLabelText);
                Invoke(d, new object[] { famName, current, total });
            }
            else
            {
                if (total > 0)
                {
                    lblFamilyProgress.Text = string.Format(m_res.GetString("TU.PostProcessFamily"), famName, current, total);
                }
                else
                {
                    lblFamilyProgress.Text = famName;
                }
                this.lblFamilyProgress.Refresh();
            }
        }

        private delegate void VoidDelegate();

        /// <summary>
        /// Advances the bar by exactly one unit; with InitProgressBar(4), four calls fill it.
        /// </summary>
        public void UpdateFamilyStep()
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                VoidDelegate d = new VoidDelegate(UpdateFamilyStep);
                Invoke(d);
            }
            else
            {
                this.progressBar1.Step = 1;
                this.progressBar1.PerformStep();
                this.progressBar1.Refresh();
            }
        }

        private delegate void UpdateLibCatStepDelegate(int step);

        /// <summary>
        /// Lets the caller advance the bar by several units at once; ProgressBar clamps the value
        /// at Maximum if the step overshoots.
        /// </summary>
        public void UpdateLibCatStep(int step)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                UpdateLibCatStepDelegate d = new UpdateLibCatStepDelegate(UpdateLibCatStep);
                Invoke(d, new object[] { step });
            }
            else
            {
                this.progressBar1.Step = step;
                this.progressBar1.PerformStep();
                this.progressBar1.Refresh();
            }
        }

        public bool Canceled
        {
            get { return m_canceled; }
            set { m_canceled = value; }
        }

        private delegate void InitProgressBarDelegate(int num);

        /// <summary>
        /// A positive count gives an empty bar with one unit per family. Zero or a negative count
        /// sets Maximum and Value to 1, so the bar shows full instead of using a zero range.
        /// </summary>
        public void InitProgressBar(int families)
        {
            // We can't invoke on this control unless we are on a different thread than where it was created.
            if (this.InvokeRequired)
            {
                InitProgressBarDelegate d = new InitProgressBarDelegate(InitProgressBar);
                Invoke(d, new object[] { families });
            }
            else
            {
                progressBar1.Minimum = 0;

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
            }
        }

        public bool CancelConfirm()
        {
            // The second button (No) is the default, so pressing Enter does not confirm
            // cancellation.
            DialogResult result = MessageBox.Show(m_res.GetString("TU.MigrationCloseConfirm"), m_res.GetString("TU.MigrationTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Shows no dialog and always returns an empty string, whatever the state, names or
        /// exception.
        /// </summary>
        public string DisplayErrorDialog(TransferCommand.TransferState state, string libName, string entityName, Exception ex)
        {
            return string.Empty;
        }

        #endregion

        #region Method specific to this Progress Form class

        /// <summary>
        /// Only raises the flag; the transfer stops when the command next reads Canceled, and the
        /// form stays open until TransferDone.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            m_canceled = true;  // cancel the transfer.
        }

        /// <summary>
        /// Closing with the title-bar X, or through the cancel button's DialogResult, arrives here.
        /// It is refused until TransferDone sets m_formClosing, and while the button is enabled it
        /// becomes a cancel request.
        /// </summary>
        private void MigrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // don't allow the form to be closed (from the X) if not done with the transfer unless the user
            // cancels the transfer from the cancel button.
            e.Cancel = !m_formClosing;

            if ((!m_formClosing) && btnCancel.Enabled)
            {
                // this must be the x button so cancel the form.
                btnCancel_Click(null, null);
            }
        }
        #endregion
    }
}
