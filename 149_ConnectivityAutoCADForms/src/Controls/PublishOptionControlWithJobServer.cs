/*
 * Lets the user choose how DWF files are published: created locally, sent to a job server, or not
 * at all, with an apply-to-all check box and an option list. The constructor hands the combo and
 * the check box to the base class fields. The radio handlers and the SelectedPublishMethod setter
 * then keep them consistent: the list is enabled only for local publishing, and apply-to-all is
 * cleared and disabled while no-DWF is chosen. When m_isAceCheckIn is set, apply-to-all stays
 * disabled and is checked exactly when a publishing option is selected.
 */
using System;
using System.Windows.Forms;

namespace Connectivity.AutoCAD.Forms.Controls
{
    public class PublishOptionControlWithJobServer : Connectivity.AutoCAD.Forms.Controls.AbstractPublishOptionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox m_PublishOptionListCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton m_localDwfPublishRadioButton;
        private System.Windows.Forms.RadioButton m_jobServerRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton m_noDwfPublishRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox m_applyToAllCheckbox;

        #region Clean up
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region .net winform generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishOptionControlWithJobServer));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_PublishOptionListCombo = new System.Windows.Forms.ComboBox();
            this.m_applyToAllCheckbox = new System.Windows.Forms.CheckBox();
            this.m_localDwfPublishRadioButton = new System.Windows.Forms.RadioButton();
            this.m_noDwfPublishRadioButton = new System.Windows.Forms.RadioButton();
            this.m_jobServerRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.MinimumSize = new System.Drawing.Size(308, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_localDwfPublishRadioButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_noDwfPublishRadioButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_jobServerRadioButton, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_applyToAllCheckbox, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_PublishOptionListCombo, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_PublishOptionListCombo
            // 
            resources.ApplyResources(this.m_PublishOptionListCombo, "m_PublishOptionListCombo");
            this.m_PublishOptionListCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_PublishOptionListCombo.FormattingEnabled = true;
            this.m_PublishOptionListCombo.Name = "m_PublishOptionListCombo";
            // 
            // m_applyToAllCheckbox
            // 
            resources.ApplyResources(this.m_applyToAllCheckbox, "m_applyToAllCheckbox");
            this.m_applyToAllCheckbox.Name = "m_applyToAllCheckbox";
            this.m_applyToAllCheckbox.UseVisualStyleBackColor = true;
            // 
            // m_localDwfPublishRadioButton
            // 
            resources.ApplyResources(this.m_localDwfPublishRadioButton, "m_localDwfPublishRadioButton");
            this.m_localDwfPublishRadioButton.Name = "m_localDwfPublishRadioButton";
            this.m_localDwfPublishRadioButton.TabStop = true;
            this.m_localDwfPublishRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_noDwfPublishRadioButton
            // 
            resources.ApplyResources(this.m_noDwfPublishRadioButton, "m_noDwfPublishRadioButton");
            this.m_noDwfPublishRadioButton.Name = "m_noDwfPublishRadioButton";
            this.m_noDwfPublishRadioButton.TabStop = true;
            this.m_noDwfPublishRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_jobServerRadioButton
            // 
            resources.ApplyResources(this.m_jobServerRadioButton, "m_jobServerRadioButton");
            this.m_jobServerRadioButton.Name = "m_jobServerRadioButton";
            this.m_jobServerRadioButton.TabStop = true;
            this.m_jobServerRadioButton.UseVisualStyleBackColor = true;
            this.m_jobServerRadioButton.CheckedChanged += new System.EventHandler(this.m_jobServerRadioButton_CheckedChanged);
            // 
            // PublishOptionControlWithJobServer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.MinimumSize = new System.Drawing.Size(308, 0);
            this.Name = "PublishOptionControlWithJobServer";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        

        public PublishOptionControlWithJobServer()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // base class change
            this.m_abstractListCombo = m_PublishOptionListCombo;
            // The base fields are assigned only after InitializeComponent has created the controls
            // they point to.
            this.m_abstractApplyToAllCheckBox = this.m_applyToAllCheckbox;
            
            m_localDwfPublishRadioButton.CheckedChanged += new EventHandler(localDwfPublishRadioButton_CheckedChanged);
            // These handlers are attached before the default is set below, so setting no-DWF runs
            // the no-DWF handler and leaves apply-to-all cleared and disabled.
            m_noDwfPublishRadioButton.CheckedChanged += new EventHandler(noDwfPublishRadioButton_CheckedChanged);

            // default value
            SelectedPublishMethod = PublishMethod.NoDwfPublish;
        }

        public event EventHandler JobServerPublishEnabled;

        private void localDwfPublishRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableListCombo();
        }

        private void noDwfPublishRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking, so it fires on every switch into or out of
            // no-DWF.
            if (m_noDwfPublishRadioButton.Checked)
            {
                m_applyToAllCheckbox.Checked = false;
                m_applyToAllCheckbox.Enabled = false;
            }
            else
            {
                if (m_isAceCheckIn)
                {
                    m_applyToAllCheckbox.Enabled = false;
                    m_applyToAllCheckbox.Checked = true;
                }
                else
                {
                    m_applyToAllCheckbox.Enabled = true;
                }
            }
        }


        #region properties
		
		public override PublishMethod SelectedPublishMethod
		{
            set
            {
                // DwfPublishDisabled greys out all three radio buttons. The else branch below then
                // checks no-DWF, which the getter turns back into DwfPublishDisabled because that
                // button is disabled.
                bool enabled = !(value == PublishMethod.DwfPublishDisabled);
                m_localDwfPublishRadioButton.Enabled = enabled;
                m_jobServerRadioButton.Enabled = enabled;
                m_noDwfPublishRadioButton.Enabled = enabled;

                // set value
                if (value == PublishMethod.LocallyCreateDwf)
                    m_localDwfPublishRadioButton.Checked = true;
                else if (value == PublishMethod.UseJobServer)
                    m_jobServerRadioButton.Checked = true;
                else if (value == PublishMethod.NoDwfPublish)
                    m_noDwfPublishRadioButton.Checked = true;
                else
                    m_noDwfPublishRadioButton.Checked = true;

                // Set directly as well as in the handler, since the handler does not run when the
                // chosen button was already checked.
                m_applyToAllCheckbox.Enabled = !m_noDwfPublishRadioButton.Checked;

                if (m_isAceCheckIn)
                {
                    m_applyToAllCheckbox.Enabled = false;
                    m_applyToAllCheckbox.Checked = !m_noDwfPublishRadioButton.Checked;
                }

                EnableListCombo();
            }

            get
            {
                // The three radio buttons share one parent panel, so at most one is checked. With
                // none of the first two checked, the result rests on whether no-DWF is enabled.
                if (m_localDwfPublishRadioButton.Checked)
                    return PublishMethod.LocallyCreateDwf;
                else if (m_jobServerRadioButton.Checked)
                    return PublishMethod.UseJobServer;
                else if (m_noDwfPublishRadioButton.Enabled)
                    return PublishMethod.NoDwfPublish;
                else
                    return PublishMethod.DwfPublishDisabled;
            }
		}

        public override bool IsApplyToAll
        {
            set 
            {
                // In ACE check-in the passed value is ignored, and the box follows whether a
                // publishing option is chosen.
                if (m_isAceCheckIn)
                {
                    m_abstractApplyToAllCheckBox.Checked = !m_noDwfPublishRadioButton.Checked;
                    return;
                }

                if (m_noDwfPublishRadioButton.Checked)
                    m_abstractApplyToAllCheckBox.Checked = false;
                else
                    m_abstractApplyToAllCheckBox.Checked = value;
            }
        }

        #endregion


        private void EnableListCombo()
        {
            // The option list only applies to local publishing; for job server or no-DWF it is
            // disabled.
            m_abstractListCombo.Enabled = m_localDwfPublishRadioButton.Checked;
        }

        private void m_jobServerRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Raised only when the job server option becomes checked, not when it is unchecked.
            if (JobServerPublishEnabled != null && m_jobServerRadioButton.Checked)
            {
                JobServerPublishEnabled(this, EventArgs.Empty);
            }
        }
    }
}
