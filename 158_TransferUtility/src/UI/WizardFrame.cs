/*
 * Hosts a multi-page wizard whose pages are BaseStep controls, registered under string keys when
 * the form loads. Each step names its neighbours through NextStep and PreviousStep. Back and Next
 * first ask the current step through OnPrev or OnNext, which can set Cancel to stay put, and then
 * SetCurrentStep swaps the pages in the panel. While a step is attached, its Wizard property
 * points back here, giving it the shared settings held in this form's properties: transfer
 * direction and option, command, security context and login flag. Closing asks the current step
 * through OnCancel, and only an allowed close disposes the transfer command.
 */
using System;
using System.Drawing;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;
using Connectivity.Library.Common.Windows;
using Connectivity.Library.Common.ContentCenter.Objects;

using TransferUtility;
using CCServerProxies.Security;
using Connectivity.Library.Common.Resources;

namespace TransferUtility.UI
{
   /// <summary>
   /// Class to control the wizard UI.
   /// </summary>
   public class WizardFrame : System.Windows.Forms.Form
   {
        /// <summary>
        /// Static defaults for the cancel button text; Initialize overwrites both with resource
        /// strings, and being static they are shared by every WizardFrame.
        /// </summary>
        public static string STRCLOSE = "Close";
        public static string STRCANCEL = "Cancel";

        ResourceManagerUtil m_res = new ResourceManagerUtil();  // resource manager object

        private BaseStep currentStep;
        private bool transferToDC;
        /// <summary>
        /// Set true by CleanUp when the wizard closes, and also settable by steps through
        /// NewLoginNeeded.
        /// </summary>
        private bool m_newLoginNeeded = false;
        private TransferTo transferOption;
        private string m_dcLocation = null;
        private string m_inventorVersion = null;

        private TransferCommand m_transferCmd = null;
        private SecurityContext m_context = null;

        /// <summary>
        /// Holds "&lt;id&gt;.htm" after SetupHelpID and is null until it is first called.
        /// </summary>
        string m_currentHelpId;   // help id for the current page.
        /// <summary>
        /// Keyed by step name ("Step1" to "Step4" from Load). A step's NextStep and PreviousStep
        /// values must match these keys.
        /// </summary>
        Dictionary<string,BaseStep> steps = new Dictionary<string,BaseStep>();

        #region Controls

        private System.Windows.Forms.Panel bottomPanel;
        protected System.Windows.Forms.Panel wizardTop;
        private System.Windows.Forms.Label stepDescription;
        protected System.Windows.Forms.Panel panelStep;
        private System.Windows.Forms.Button btnHelp;




        private WizardLine wizardLine2;
        private WizardLine wizardLine1;
        private System.Windows.Forms.Label NextStepDescription;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnBack;
        public System.Windows.Forms.Button btnNext;
        #endregion

        public WizardFrame(SecurityContext ctx, string dcLocation, string inventorVer)
        {
            InitializeComponent();

            m_context = ctx;
            m_dcLocation = dcLocation;
            m_inventorVersion = inventorVer;
        }

        public ResourceManagerUtil ResourceManager {
            get { return m_res; }
        }

        /// <summary>
        /// Hides Form.DialogResult and reports the current step's result, or None before any step
        /// is shown; code holding this form as a plain Form still reads the base property.
        /// </summary>
        public DialogResult DialogResult {
            get {
                if (currentStep != null) return currentStep.DialogResult;
                return DialogResult.None;
            }
        }

        public string DCLocation {
            get { return m_dcLocation; }
        }

        public string InventorVersion {
            get { return m_inventorVersion; }
        }

        public SecurityContext SecurityContext {
            get { return m_context; }
        }

        public TransferCommand TransferCMD
        {
            get { return m_transferCmd; }
            set { m_transferCmd = value; }
        }

        public bool NewLoginNeeded
        {
            get { return m_newLoginNeeded; }
            set { m_newLoginNeeded = value; }
        }

        public bool TransferToDC
        {
            get { return transferToDC; }
            set { transferToDC = value; }
        }

        public TransferTo TransferOption
        {
            get { return transferOption; }
            set { transferOption = value; }
        }

        public void SetDescription(string des)
        {
            this.stepDescription.Text = des;
        }

        /**
         * Determine if we are at the last step
         */
       protected bool IsFinishedStep() {
            // A step with an empty NextStep is treated as the last page.
            return string.IsNullOrEmpty(currentStep.NextStep);
       }
        /**
         * Determine if we are at the first step
         * 
         */
       protected bool IsFirstStep() {
            return string.IsNullOrEmpty(currentStep.PreviousStep);
       }

       /*
        * Adjust the state of the prev/next buttons.
        */
       protected void AdjustButtonState() {
            // Both checks read currentStep, so it must be set before this runs; on a last step
            // such as Step4, Next is disabled and the cancel button reads as Close.
            btnBack.Enabled=!IsFirstStep();
            this.btnNext.Enabled=!IsFinishedStep();
            if (IsFinishedStep())
            {
               this.btnCancel.Text = WizardFrame.STRCLOSE;
            }
            else
            {
                this.btnCancel.Text = WizardFrame.STRCANCEL;
            }
        }

        /**
         * Add a step to the control hash.
         *
         * name       key of the step
         * step       step associated with the key
         */
       public void AddStep(string name,BaseStep step) {
            // Indexer assignment replaces an existing step with the same key instead of throwing.
            steps[name]=step;
       }

       /**
        * Get step associated with name
        *
        * name       key to lookup
        * returns    the step associated with the key
        */
       public BaseStep GetStep(string name) {
         // Dictionary lookup throws KeyNotFoundException for an unregistered name.
         return steps[name];
       }
       /**
        * Detatch the current step from the forms control list.
        *
        **/
       private void DetatchStep() {
            panelStep.Controls.Remove(currentStep);
            // Clearing Wizard leaves the removed step without a reference to this frame until it
            // is attached again.
            currentStep.Wizard=null;
       }

        /**
         * Attache the new step to the forms control list
         */
       private void AttachStep() {
            currentStep.Wizard=this;
            currentStep.Dock = DockStyle.Fill;
            panelStep.Controls.Add(currentStep);
       }

       /**
        * Set the step to be the current step displayed.
        * name        name of the step. Null or empty is no name is passed.
        */
       public void SetCurrentStep(string name) {
            if (name==null || name=="") throw new ArgumentException("Step is null or empty", "step");

            // An unregistered name makes the dictionary throw KeyNotFoundException here, so the
            // null check below only covers a key registered with a null step.
            BaseStep step=steps[name];
            if (step==null) throw new ArgumentException("Step does not contain the name of a step in the wizard", "name");

            this.SuspendLayout();
            try {
                // The order matters: detach the old page, switch currentStep, set the buttons from
                // the new step's links, attach it, then call BeforeStepLoad so the step runs with
                // Wizard already set.
                if (currentStep!=null) DetatchStep();
                currentStep=step;
                AdjustButtonState();
                AttachStep();
                stepDescription.Text=step.StepTitle;
                NextStepDescription.Text = step.StepFoot;
                StepEventArgs e = new StepEventArgs();
                currentStep.BeforeStepLoad(e);
            }
            finally
            {
                // In finally, so layout resumes even if a step throws while loading.
                this.ResumeLayout(true);
            }
        }

        private void btnBack_Click(object sender, System.EventArgs e)    {
            StepEventArgs stepArgs=new StepEventArgs();
            try
            {
                // The step may set Cancel to stay on its page. Any exception from the step or the
                // page switch shows a message and closes the whole wizard.
                currentStep.OnPrev(stepArgs);
                if (!stepArgs.Cancel) OnPrev();
            }
            catch (Exception ex)
            {
                HandleUnhandledException(ex);
                this.Close();
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e) {
            StepEventArgs stepArgs=new StepEventArgs();
            try
            {
                currentStep.OnNext(stepArgs);
                if (!stepArgs.Cancel) OnNext();
            }
            catch (Exception ex)
            {
                HandleUnhandledException(ex);
                this.Close();
            }
        }

        private void HandleUnhandledException(Exception ex) {
            string strError = null;

            strError = ex.Message;

            // The exception message is inserted into the resource format, for example producing
            // the unknown-error text followed by the message.
            MessageBox.Show( string.Format(m_res.GetString("TU.UnknownEx"), strError), m_res.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnPrev() {
           this.SetCurrentStep(currentStep.PreviousStep);
        }

        private void OnNext() {
           this.SetCurrentStep(currentStep.NextStep);
        }

        /// <summary>
        /// Steps must be registered and initialized before SetCurrentStep("Step1"), so the first
        /// page is already set up and the buttons use the localized texts.
        /// </summary>
        private void WizardFrame_Load(object sender, System.EventArgs e) {
          AddStep("Step1", new StepOptions());
          AddStep("Step2", new StepLogin());
          AddStep("Step3", new StepSelectLib());
          AddStep("Step4", new StepTransfering());

          Initialize();
          SetCurrentStep("Step1");
        }

        /// <summary>
        /// Initialize the wizard frame and all the wizard pages
        /// </summary>
        private void Initialize()
        {
            FontUtil.SetControlFont(this, InvAppWrapper.CurrentFont);

            // Initialize all the wizard steps.
            foreach (BaseStep item in steps.Values)
            {
                item.Initialize();
            }

            //Initialize help button
            ImageList IL = new ImageList();
            // The resource is cast to Icon and wrapped in an ImageList to get an image for the
            // button; a non-Icon resource would make the cast throw.
            IL.Images.Add((Icon)m_res.GetObject("command.help"));
            this.btnHelp.Image = IL.Images[0];

            // Set before the first SetCurrentStep, so AdjustButtonState shows localized text from
            // the first page on.
            STRCANCEL = m_res.GetString("TU.Cancel");
            STRCLOSE = m_res.GetString("TU.Close");

        }

        /// <summary>
        /// Releases the transfer command and marks that a new login is needed.
        /// </summary>
        private void CleanUp()
        {
            if (m_transferCmd != null)
            {
                m_transferCmd.Dispose();
                m_transferCmd = null;
            }
            m_newLoginNeeded = true;
        }
        private void WizardFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The current step decides: a Cancel of true keeps the form open and skips cleanup.
            e.Cancel = handleClosing();
            if ( ! e.Cancel )
            {
                CleanUp(); // Free the transferCmd.
            }
        }

        /// <summary>
        /// Set the Help ID of the current help page
        /// </summary>
        /// <param name="helpID"></param>
        public void SetupHelpID(string helpID)
        {
            // A help ID such as "abc" becomes "abc.htm", the topic opened by the help button.
            m_currentHelpId = string.Format("{0}.htm", helpID);
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            RegistryUtils.ShowHelpOfTheTopic(m_currentHelpId);
        }

        private bool handleClosing()
        {
            StepEventArgs stepArgs = new StepEventArgs();
            // Reads currentStep without a null check, so it relies on Load having shown a step.
            this.currentStep.OnCancel(stepArgs);
            return stepArgs.Cancel;
        }

        void WizardFrame_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 is routed to the help button's handler, and marking the event handled stops it
            // from being passed on.
            if( hlpevent != null && hlpevent.Handled == false)
            {
                btnHelp_Click( null, null);
                hlpevent.Handled = true;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardFrame));
            this.btnCancel = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.wizardLine2 = new WizardLine();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.wizardTop = new System.Windows.Forms.Panel();
            this.stepDescription = new System.Windows.Forms.Label();
            this.panelStep = new System.Windows.Forms.Panel();
            this.NextStepDescription = new System.Windows.Forms.Label();
            this.wizardLine1 = new WizardLine();
            this.bottomPanel.SuspendLayout();
            this.wizardTop.SuspendLayout();
            this.panelStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.wizardLine2);
            this.bottomPanel.Controls.Add(this.btnHelp);
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Controls.Add(this.btnBack);
            this.bottomPanel.Controls.Add(this.btnNext);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // wizardLine2
            // 
            resources.ApplyResources(this.wizardLine2, "wizardLine2");
            this.wizardLine2.Name = "wizardLine2";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // wizardTop
            // 
            this.wizardTop.BackColor = System.Drawing.SystemColors.Control;
            this.wizardTop.Controls.Add(this.stepDescription);
            resources.ApplyResources(this.wizardTop, "wizardTop");
            this.wizardTop.Name = "wizardTop";
            // 
            // stepDescription
            // 
            resources.ApplyResources(this.stepDescription, "stepDescription");
            this.stepDescription.Name = "stepDescription";
            // 
            // panelStep
            // 
            resources.ApplyResources(this.panelStep, "panelStep");
            this.panelStep.BackColor = System.Drawing.SystemColors.Control;
            this.panelStep.Controls.Add(this.NextStepDescription);
            this.panelStep.Name = "panelStep";
            // 
            // NextStepDescription
            // 
            resources.ApplyResources(this.NextStepDescription, "NextStepDescription");
            this.NextStepDescription.Name = "NextStepDescription";
            // 
            // wizardLine1
            // 
            resources.ApplyResources(this.wizardLine1, "wizardLine1");
            this.wizardLine1.Name = "wizardLine1";
            // 
            // WizardFrame
            // 
            this.AcceptButton = this.btnNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.wizardLine1);
            this.Controls.Add(this.wizardTop);
            this.Controls.Add(this.panelStep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardFrame_FormClosing);
            this.Load += new System.EventHandler(this.WizardFrame_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WizardFrame_HelpRequested);
            this.bottomPanel.ResumeLayout(false);
            this.wizardTop.ResumeLayout(false);
            this.panelStep.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }





}
