namespace JalbeMex.Forms.ParameterEditor
{
    partial class ParameterDefinitionDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterDefinitionDialog));
            this.unitLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.exportCheckBox = new System.Windows.Forms.CheckBox();
            this.keyCheckBox = new System.Windows.Forms.CheckBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.unitTextBox = new System.Windows.Forms.TextBox();
            this.defineListButton = new System.Windows.Forms.Button();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.equationTextBox = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(label1, 6);
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(label2, 4);
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(label3, 2);
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            this.tableLayoutPanel1.SetColumnSpan(label4, 2);
            label4.Name = "label4";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.unitLabel, 2);
            this.unitLabel.Name = "unitLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.unitLabel, 4, 0);
            this.tableLayoutPanel1.Controls.Add(label4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.exportCheckBox, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.keyCheckBox, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.typeComboBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.applyButton, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.unitTextBox, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.defineListButton, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.commentTextBox, 0, 5);
            this.tableLayoutPanel1.Controls.Add(label1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.equationTextBox, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // exportCheckBox
            // 
            resources.ApplyResources(this.exportCheckBox, "exportCheckBox");
            this.exportCheckBox.Name = "exportCheckBox";
            this.exportCheckBox.UseVisualStyleBackColor = true;
            // 
            // keyCheckBox
            // 
            resources.ApplyResources(this.keyCheckBox, "keyCheckBox");
            this.keyCheckBox.Name = "keyCheckBox";
            this.keyCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.tableLayoutPanel1.SetColumnSpan(this.nameTextBox, 2);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nameTextBox_Validating);
            // 
            // typeComboBox
            // 
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.CausesValidation = false;
            this.tableLayoutPanel1.SetColumnSpan(this.typeComboBox, 2);
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] {
            resources.GetString("typeComboBox.Items"),
            resources.GetString("typeComboBox.Items1"),
            resources.GetString("typeComboBox.Items2")});
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.tableLayoutPanel1.SetColumnSpan(this.applyButton, 2);
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // unitTextBox
            // 
            resources.ApplyResources(this.unitTextBox, "unitTextBox");
            this.tableLayoutPanel1.SetColumnSpan(this.unitTextBox, 2);
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.ReadOnly = true;
            this.unitTextBox.Enter += new System.EventHandler(this.unitTextBox_Enter);
            // 
            // defineListButton
            // 
            resources.ApplyResources(this.defineListButton, "defineListButton");
            this.tableLayoutPanel1.SetColumnSpan(this.defineListButton, 2);
            this.defineListButton.Name = "defineListButton";
            this.defineListButton.UseVisualStyleBackColor = true;
            this.defineListButton.Click += new System.EventHandler(this.defineListButton_Click);
            // 
            // commentTextBox
            // 
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.tableLayoutPanel1.SetColumnSpan(this.commentTextBox, 6);
            this.commentTextBox.MinimumSize = new System.Drawing.Size(4, 20);
            this.commentTextBox.Name = "commentTextBox";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // equationTextBox
            // 
            resources.ApplyResources(this.equationTextBox, "equationTextBox");
            this.tableLayoutPanel1.SetColumnSpan(this.equationTextBox, 4);
            this.equationTextBox.Name = "equationTextBox";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // ParameterDefinitionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.tableLayoutPanel1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterDefinitionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.CheckBox exportCheckBox;
        private System.Windows.Forms.CheckBox keyCheckBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.TextBox unitTextBox;
        private System.Windows.Forms.Button defineListButton;
        private System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.TextBox equationTextBox;
        private System.Windows.Forms.Button closeButton;
    }
}
