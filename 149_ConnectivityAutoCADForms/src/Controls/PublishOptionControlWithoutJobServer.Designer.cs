namespace Connectivity.AutoCAD.Forms.Controls
{
    partial class PublishOptionControlWithoutJobServer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishOptionControlWithoutJobServer));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_PublishOptionListCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_applyToAllCheckbox = new System.Windows.Forms.CheckBox();
            this.m_CreateDWFCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.m_PublishOptionListCombo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.m_applyToAllCheckbox);
            this.groupBox2.Controls.Add(this.m_CreateDWFCheckbox);
            this.groupBox2.MinimumSize = new System.Drawing.Size(308, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // m_PublishOptionListCombo
            // 
            this.m_PublishOptionListCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_PublishOptionListCombo.FormattingEnabled = true;
            resources.ApplyResources(this.m_PublishOptionListCombo, "m_PublishOptionListCombo");
            this.m_PublishOptionListCombo.Name = "m_PublishOptionListCombo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_applyToAllCheckbox
            // 
            resources.ApplyResources(this.m_applyToAllCheckbox, "m_applyToAllCheckbox");
            this.m_applyToAllCheckbox.Name = "m_applyToAllCheckbox";
            this.m_applyToAllCheckbox.UseVisualStyleBackColor = true;
            // 
            // m_CreateDWFCheckbox
            // 
            resources.ApplyResources(this.m_CreateDWFCheckbox, "m_CreateDWFCheckbox");
            this.m_CreateDWFCheckbox.Name = "m_CreateDWFCheckbox";
            this.m_CreateDWFCheckbox.UseVisualStyleBackColor = true;
            // 
            // PublishOptionControlWithoutJobServer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PublishOptionControlWithoutJobServer";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox m_PublishOptionListCombo;
        private System.Windows.Forms.CheckBox m_applyToAllCheckbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_CreateDWFCheckbox;

    }
}
