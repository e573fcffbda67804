using System;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Edits a drawing sheet's page properties: its name, page type and orientation. OK writes them
    /// to the layout and sends a ModifyDrawingPagePropsRequest when something really changed.
    /// </summary>
    public class SheetPropsForm : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        #region Member Variables

        private System.Windows.Forms.Label sheetNameLabel;
        private System.Windows.Forms.TextBox sheetNameTextBox;
        private System.Windows.Forms.GroupBox pageSizeGroupBox;
        private System.Windows.Forms.Label pageTypeLabel;
        private System.Windows.Forms.ComboBox pageTypeComboBox;
        private System.Windows.Forms.Label orientationLabel;
        private System.Windows.Forms.RadioButton landscapeRadio;
        private System.Windows.Forms.RadioButton portraitRadio;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;

        private static readonly string[] mPageTypes = { "A0", "A1", "A2", "A3", "A4", "ANSI A", "ANSI B", "ANSI C", "ANSI D", "ANSI E" };

        FreewayDrawingLayout mLayout = null;
        FreewayCommand mCommand = null;
        Document mDocument = null;
        ModifyDrawingPagePropsRequest mRequest = null;
        #endregion

        #region Constructor
        public SheetPropsForm(FreewayDrawingLayout layout, FreewayCommand command, Document doc)
            : base()
        {
            InitializeComponent();

            mLayout = layout;
            mCommand = command;
            mDocument = doc;

            SetControlText();
            SetInitialValues();

            mRequest = new ModifyDrawingPagePropsRequest(doc as FreewayDocument, layout);

            // Set editing flag so the command button is disabled while the form is open.
            (doc.ActiveSheet as FreewaySheet2D).IsEditing = true;
        }
        #endregion

        private void SetControlText()
        {
            Text = ViewLayoutCommandsRes.IDS_SHEETPROPS_TEXT;
            sheetNameLabel.Text = ViewLayoutCommandsRes.IDS_SHEETNAME_TEXT;
            pageSizeGroupBox.Text = ViewLayoutCommandsRes.IDS_PAGESIZE_TEXT;
            pageTypeLabel.Text = ViewLayoutCommandsRes.IDS_PAGETYPE_TEXT;
            orientationLabel.Text = ViewLayoutCommandsRes.IDS_PAGEORIENTATION_TEXT;
            landscapeRadio.Text = ViewLayoutCommandsRes.IDS_ORIENTATION_LANDSCAPE_TEXT;
            portraitRadio.Text = ViewLayoutCommandsRes.IDS_ORIENTATION_PORTRAIT_TEXT;
            okBtn.Text = ViewLayoutCommandsRes.IDS_OK_CONTROL_TEXT;
            cancelBtn.Text = ViewLayoutCommandsRes.IDS_CANCEL_CONTROL_TEXT;
        }

        private void SetInitialValues()
        {
            sheetNameTextBox.Text = mLayout.DisplayName;
            pageTypeComboBox.Items.Clear();
            pageTypeComboBox.Items.AddRange(mPageTypes);
            if (mLayout.PageSize != null)
                pageTypeComboBox.SelectedItem = mLayout.PageSize.Name;
            landscapeRadio.Checked = mLayout.IsPageLandscape;
            portraitRadio.Checked = !mLayout.IsPageLandscape;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();

            mLayout.DisplayName = sheetNameTextBox.Text;
            if (pageTypeComboBox.SelectedItem != null)
                mLayout.PageSize = new FreewayPageSize((string)pageTypeComboBox.SelectedItem);
            mLayout.IsPageLandscape = landscapeRadio.Checked;

            mRequest.UpdatePagePropsData();
            // A request that reports no real change is not sent.
            if (mRequest.IsReallyChanged())
            {
                FreewayDocument doc = mDocument as FreewayDocument;
                if (doc != null)
                {
                    FreewayStatus status = new FreewayStatus();
                    doc.ProcessChangeRequest(mRequest, ref status);
                }
            }
        }

        private void SheetPropsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            (mDocument.ActiveSheet as FreewaySheet2D).IsEditing = false;
        }

        private void InitializeComponent()
        {
            this.sheetNameLabel = new System.Windows.Forms.Label();
            this.sheetNameTextBox = new System.Windows.Forms.TextBox();
            this.pageSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.pageTypeLabel = new System.Windows.Forms.Label();
            this.pageTypeComboBox = new System.Windows.Forms.ComboBox();
            this.orientationLabel = new System.Windows.Forms.Label();
            this.landscapeRadio = new System.Windows.Forms.RadioButton();
            this.portraitRadio = new System.Windows.Forms.RadioButton();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.pageSizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // sheetNameLabel
            // 
            this.sheetNameLabel.Location = new System.Drawing.Point(12, 15);
            this.sheetNameLabel.Name = "sheetNameLabel";
            this.sheetNameLabel.Size = new System.Drawing.Size(90, 20);
            // 
            // sheetNameTextBox
            // 
            this.sheetNameTextBox.Location = new System.Drawing.Point(108, 12);
            this.sheetNameTextBox.Name = "sheetNameTextBox";
            this.sheetNameTextBox.Size = new System.Drawing.Size(196, 20);
            // 
            // pageTypeLabel
            // 
            this.pageTypeLabel.Location = new System.Drawing.Point(10, 25);
            this.pageTypeLabel.Name = "pageTypeLabel";
            this.pageTypeLabel.Size = new System.Drawing.Size(80, 20);
            // 
            // pageTypeComboBox
            // 
            this.pageTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageTypeComboBox.Location = new System.Drawing.Point(96, 22);
            this.pageTypeComboBox.Name = "pageTypeComboBox";
            this.pageTypeComboBox.Size = new System.Drawing.Size(188, 21);
            // 
            // orientationLabel
            // 
            this.orientationLabel.Location = new System.Drawing.Point(10, 55);
            this.orientationLabel.Name = "orientationLabel";
            this.orientationLabel.Size = new System.Drawing.Size(80, 20);
            // 
            // landscapeRadio
            // 
            this.landscapeRadio.Location = new System.Drawing.Point(96, 53);
            this.landscapeRadio.Name = "landscapeRadio";
            this.landscapeRadio.Size = new System.Drawing.Size(90, 20);
            // 
            // portraitRadio
            // 
            this.portraitRadio.Location = new System.Drawing.Point(192, 53);
            this.portraitRadio.Name = "portraitRadio";
            this.portraitRadio.Size = new System.Drawing.Size(90, 20);
            // 
            // pageSizeGroupBox
            // 
            this.pageSizeGroupBox.Controls.Add(this.pageTypeLabel);
            this.pageSizeGroupBox.Controls.Add(this.pageTypeComboBox);
            this.pageSizeGroupBox.Controls.Add(this.orientationLabel);
            this.pageSizeGroupBox.Controls.Add(this.landscapeRadio);
            this.pageSizeGroupBox.Controls.Add(this.portraitRadio);
            this.pageSizeGroupBox.Location = new System.Drawing.Point(12, 44);
            this.pageSizeGroupBox.Name = "pageSizeGroupBox";
            this.pageSizeGroupBox.Size = new System.Drawing.Size(292, 86);
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(148, 142);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(229, 142);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            // 
            // SheetPropsForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(316, 177);
            this.Controls.Add(this.sheetNameLabel);
            this.Controls.Add(this.sheetNameTextBox);
            this.Controls.Add(this.pageSizeGroupBox);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SheetPropsForm";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SheetPropsForm_FormClosed);
            this.pageSizeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
