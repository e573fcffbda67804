/*
 * A wizard page that asks for the transfer direction with two radio buttons and stores the choice
 * on the shared Wizard when Next is pressed. Next stays disabled until one button is checked. The
 * Load handler and both CheckedChanged handlers enforce this with the same expression. The page's
 * two icons come from the wizard's resource manager when the page loads.
 */
namespace TransferUtility.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class StepOptions : BaseStep
    {
        private IContainer components = null;
        private RadioButton rdoRC2DC;
        private RadioButton rdoDC2RC;
        private PictureBox picDC2RC;
        private PictureBox picRC2DC;

        public StepOptions()
        {
            InitializeComponent();
        }

        private void StepOptions_Load(object sender, EventArgs e)
        {
            // Checked once at load because no CheckedChanged event has fired yet; with neither
            // button checked, Next starts disabled.
            Wizard.btnNext.Enabled = rdoDC2RC.Checked || rdoRC2DC.Checked;
            // The resource is cast to Icon and converted to a bitmap for the picture box; a
            // missing resource comes back null and ToBitmap would then throw.
            picRC2DC.Image = ((Icon)(Wizard.ResourceManager.GetObject("TU.TransferRC2DC.ICO"))).ToBitmap();
            picDC2RC.Image = ((Icon)(Wizard.ResourceManager.GetObject("TU.TransferDC2RC.ICO"))).ToBitmap();
        }

        public override void BeforeStepLoad(StepEventArgs e)
        {
            base.BeforeStepLoad(e);
            Wizard.SetupHelpID("CC_LibraryTransferGuide_Option_Page");
        }

        private void rdoRC2DC_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio button unchecks the other, so both handlers can fire for one
            // click; each re-evaluates the same rule.
            Wizard.btnNext.Enabled = rdoDC2RC.Checked || rdoRC2DC.Checked;
        }

        private void rdoDC2RC_CheckedChanged(object sender, EventArgs e)
        {
            Wizard.btnNext.Enabled = rdoDC2RC.Checked || rdoRC2DC.Checked;
        }

        public override void OnNext(StepEventArgs sea)
        {
            // Both properties come from the same button, so TransferToDC is always true exactly
            // when TransferOption is eDC. Any option other than rdoRC2DC counts as eRC.
            Wizard.TransferToDC = this.rdoRC2DC.Checked;
            Wizard.TransferOption = this.rdoRC2DC.Checked ? TransferTo.eDC : TransferTo.eRC;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StepOptions));
            this.rdoRC2DC = new RadioButton();
            this.rdoDC2RC = new RadioButton();
            this.picRC2DC = new PictureBox();
            this.picDC2RC = new PictureBox();
            ((ISupportInitialize)(this.picRC2DC)).BeginInit();
            ((ISupportInitialize)(this.picDC2RC)).BeginInit();
            this.SuspendLayout();
            // 
            // rdoRC2DC
            // 
            resources.ApplyResources(this.rdoRC2DC, "rdoRC2DC");
            this.rdoRC2DC.Name = "rdoRC2DC";
            this.rdoRC2DC.TabStop = true;
            this.rdoRC2DC.UseVisualStyleBackColor = true;
            this.rdoRC2DC.CheckedChanged += new EventHandler(this.rdoRC2DC_CheckedChanged);
            // 
            // rdoDC2RC
            // 
            resources.ApplyResources(this.rdoDC2RC, "rdoDC2RC");
            this.rdoDC2RC.Name = "rdoDC2RC";
            this.rdoDC2RC.TabStop = true;
            this.rdoDC2RC.UseVisualStyleBackColor = true;
            this.rdoDC2RC.CheckedChanged += new EventHandler(this.rdoDC2RC_CheckedChanged);
            // 
            // picRC2DC
            // 
            resources.ApplyResources(this.picRC2DC, "picRC2DC");
            this.picRC2DC.Name = "picRC2DC";
            this.picRC2DC.TabStop = false;
            // 
            // picDC2RC
            // 
            resources.ApplyResources(this.picDC2RC, "picDC2RC");
            this.picDC2RC.Name = "picDC2RC";
            this.picDC2RC.TabStop = false;
            // 
            // StepOptions
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.picDC2RC);
            this.Controls.Add(this.picRC2DC);
            this.Controls.Add(this.rdoDC2RC);
            this.Controls.Add(this.rdoRC2DC);
            this.Name = "StepOptions";
            this.NextStep = "Step2";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.StepOptions_Load);
            ((ISupportInitialize)(this.picRC2DC)).EndInit();
            ((ISupportInitialize)(this.picDC2RC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
