/*
 * Dialog that edits the title block of a drawing layout while previewing changes in the drawing.
 * The constructor fills the controls from the layout, creates a ModifyDrawingTitleBlockRequest and
 * marks the active sheet as editing. The dock radios, the standard combo box and the grid cells
 * write directly into mLayout and then redraw the border. OK either submits the request through
 * the document or clears its transaction, depending on IsReallyChanged. On close the editing flag
 * is reset, and a Cancel result clears the transaction and discards the preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.UI.Controls.Dialog;

using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class TitleBlockForm : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        #region Member Variables

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label stdTitleBlockLabel;
        private System.Windows.Forms.ComboBox standardNameComboBox;
        private System.Windows.Forms.GroupBox dockGroupBox;
        private System.Windows.Forms.RadioButton dockRightBottomRadio;
        private System.Windows.Forms.RadioButton dockLeftBottomRadio;
        private System.Windows.Forms.RadioButton dockRightTopRadio;
        private System.Windows.Forms.RadioButton dockLeftTopRadio;
        private System.Windows.Forms.DataGridView titleBlockDataGridView;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.PictureBox dockPictureBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        
        /// <summary>
        /// Layout edited live by every handler; the request decides afterwards whether those edits
        /// become a real change.
        /// </summary>
        FreewayDrawingLayout mLayout = null;
        FreewayCommand mCommand = null;
        Document mDocument = null;
        /// <summary>
        /// Created only after the initial values have been loaded into the controls; it stays null
        /// until then, which is why later uses check it.
        /// </summary>
        ModifyDrawingTitleBlockRequest mRequest = null;

        /// <summary>
        /// True only inside SetInitialValues; it stops OnDockCheckedChanged from treating the
        /// programmatic radio check as a user edit. The combo box handler does not test it.
        /// </summary>
        bool mIsSettingInitValues = false;
        #endregion

        #region Constructor
        public TitleBlockForm(FreewayDrawingLayout layout, FreewayCommand command, Document doc): base()
        {
            // Must run first, because the controls used by SetControlText and SetInitialValues are
            // created here.
            InitializeComponent();

            mLayout = layout;
            mCommand = command;
            // mDocument must be set before SetInitialValues, because selecting the combo box item
            // raises standardNameComboBox_SelectedIndexChanged, which calls UpdateBorderForPreview
            // and so reads mDocument.DefaultWindow.
            mDocument = doc;

            SetControlText();
            SetInitialValues();

            mRequest = new ModifyDrawingTitleBlockRequest(doc as FreewayDocument, layout);

            //Set editing flag so command button will be diseabled in case of multiple TitleBlockForms opened.
            (doc.ActiveSheet as FreewaySheet2D).IsEditing = true;
        }
        #endregion

        private void SetInitialValues()
        {
            mIsSettingInitValues = true;

            // Standard Title Blocks
            standardNameComboBox.Items.Clear();
            foreach (string standardName in FreewayStandardTitleBlocks.StandardTitleBlockNames)
            {
                standardNameComboBox.Items.Add(standardName);
            }
            // Setting SelectedItem raises SelectedIndexChanged. That handler writes the same name
            // back to the layout, rebuilds the grid and redraws the preview.
            standardNameComboBox.SelectedItem = mLayout.StandardTitleBlockName;
            
            // Dock
            UpdateDockPanelControl();
            SetDockRadioControl(mLayout.TitleBlockDock);

            // propert grid view
            UpdatePropertyGrid();
            
            mIsSettingInitValues = false;
        }

        private void SetControlText()
        {
            Text = ViewLayoutCommandsRes.IDS_TITLEBLOCK_TEXT;
            stdTitleBlockLabel.Text = ViewLayoutCommandsRes.IDS_STDTITLEBLOCK_LABEL_TEXT;
            dockGroupBox.Text = ViewLayoutCommandsRes.IDS_DOCK_TEXT;
            
            Column1.HeaderText = ViewLayoutCommandsRes.IDS_PROPFIELD_TEXT;
            Column2.HeaderText = ViewLayoutCommandsRes.IDS_PROPVALUE_TEXT;

            okBtn.Text = ViewLayoutCommandsRes.IDS_OK_CONTROL_TEXT;
            cancelBtn.Text = ViewLayoutCommandsRes.IDS_CANCEL_CONTROL_TEXT;
        }

        /// <summary>
        /// Rebuilds the grid with one row per cell of the current standard table. Column 0 holds
        /// the internal name, read-only and grey. Column 1 holds the layout's current value for
        /// that name.
        /// </summary>
        private void UpdatePropertyGrid()
        {
            FreewayDrawingTable table = FreewayStandardTitleBlocks.GetTable(mLayout.StandardTitleBlockName);
            // Rows are cleared first, so switching standards replaces the list instead of
            // appending to it.
            titleBlockDataGridView.Rows.Clear();
            
            foreach (FreewayTableCellDataInfo dataInfo in table.Cells)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(titleBlockDataGridView);

                row.Cells[0].Value = dataInfo.InternalName;
                row.Cells[0].ReadOnly = true;
                row.Cells[0].Style.BackColor = System.Drawing.SystemColors.Control;

                row.Cells[1].Value = mLayout.GetTitleBlockData(dataInfo.InternalName);

                // The SHEET and SHEET INDEX values are shown but locked against editing.
                if (dataInfo.InternalName.Equals("SHEET") ||
                    dataInfo.InternalName.Equals("SHEET INDEX"))
                {
                    row.Cells[1].ReadOnly = true;
                    row.Cells[1].Style.BackColor = System.Drawing.SystemColors.Control;
                }

                // UpdateTitleBlockTable reads this tag back as the key, so every row written here
                // must carry it.
                row.Tag = dataInfo.InternalName; // Set internal name for setting and getting value 

                titleBlockDataGridView.Rows.Add(row);
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all four dock radios. It maps the sender's control
        /// name to a TitleBlockDock, and an unmatched name falls back to RightBottom.
        /// </summary>
        private void OnDockCheckedChanged(object sender, EventArgs e)
        {
            if (mIsSettingInitValues) return;

            TitleBlockDock newDock = TitleBlockDock.RightBottom;

            RadioButton radio = sender as RadioButton;
            switch (radio.Name)
            {
                case "dockRightBottomRadio":    newDock = TitleBlockDock.RightBottom;   break;
                case "dockRightTopRadio":       newDock = TitleBlockDock.RightTop;      break;
                case "dockLeftTopRadio":        newDock = TitleBlockDock.LeftTop;       break;
                case "dockLeftBottomRadio":     newDock = TitleBlockDock.LeftBottom;    break;
            }

            // The layout is written and the preview redrawn only when the dock actually differs
            // from the current one.
            if (mLayout.TitleBlockDock != newDock)
            {
                mLayout.TitleBlockDock = newDock;
                UpdateDockPanelControl();
                UpdateBorderForPreview();
            }
        }

        private void UpdateDockPanelControl()
        {
            int rightMargin = 3;
            int bottomMargin = 20;
            int stepMargin = 30;
            Size canvasSize = new Size(this.dockPictureBox.Size.Width, this.dockPictureBox.Size.Height);

            Point[] points = new Point[3];
            switch (mLayout.TitleBlockDock)
            {
                case TitleBlockDock.RightBottom:
                    points[0] = new Point(canvasSize.Width - stepMargin - rightMargin, canvasSize.Height - rightMargin);
                    points[1] = new Point(canvasSize.Width - stepMargin - rightMargin, canvasSize.Height - bottomMargin - rightMargin);
                    points[2] = new Point(canvasSize.Width - rightMargin, canvasSize.Height - bottomMargin - rightMargin);
                    break;
                case TitleBlockDock.RightTop:
                    points[0] = new Point(canvasSize.Width - stepMargin - rightMargin, rightMargin);
                    points[1] = new Point(canvasSize.Width - stepMargin - rightMargin, bottomMargin + rightMargin);
                    points[2] = new Point(canvasSize.Width - rightMargin, bottomMargin + rightMargin);
                    break;
                case TitleBlockDock.LeftTop:
                    points[0] = new Point(rightMargin + stepMargin, rightMargin);
                    points[1] = new Point(rightMargin + stepMargin, bottomMargin + rightMargin);
                    points[2] = new Point(rightMargin, bottomMargin + rightMargin);
                    break;
                case TitleBlockDock.LeftBottom:
                    points[0] = new Point(rightMargin, canvasSize.Height - bottomMargin - rightMargin);
                    points[1] = new Point(rightMargin + stepMargin, canvasSize.Height - bottomMargin - rightMargin);
                    points[2] = new Point( rightMargin + stepMargin, canvasSize.Height - rightMargin);
                    break;
            }

            // Drawing through CreateGraphics is not kept by the control, so TitleBlockForm_Paint
            // calls this method again on every paint of the form.
            Graphics graphics = this.dockPictureBox.CreateGraphics();
            graphics.Clear(this.dockPictureBox.BackColor);
            graphics.DrawLines(SystemPens.WindowText, points);
            graphics.DrawRectangle(SystemPens.WindowText, new Rectangle(new Point(rightMargin, rightMargin), new Size(canvasSize.Width - 6, canvasSize.Height - 6)));
            graphics.Dispose();
        }

        /// <summary>
        /// The four radios sit in the same group box, so checking one unchecks the others.
        /// </summary>
        private void SetDockRadioControl(TitleBlockDock dock)
        {
            switch (dock)
            {
                case TitleBlockDock.RightBottom:    dockRightBottomRadio.Checked    = true; break;
                case TitleBlockDock.RightTop:       dockRightTopRadio.Checked       = true; break;
                case TitleBlockDock.LeftTop:        dockLeftTopRadio.Checked        = true; break;
                case TitleBlockDock.LeftBottom:     dockLeftBottomRadio.Checked     = true; break;
            }
        }

        /// <summary>
        /// Refreshes the layout border and redraws the document's default window, so live edits
        /// appear in the drawing before OK is pressed.
        /// </summary>
        private void UpdateBorderForPreview()
        {
            mLayout.Border.Refresh();
            mDocument.DefaultWindow.Draw();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // DialogResult is OK before Close, so TitleBlockForm_FormClosed skips its Cancel
            // branch and keeps the preview changes.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();

            if (mRequest != null)
            {
                // Moves the edited data into the request. It is sent as a change request only if
                // IsReallyChanged reports a difference; otherwise its transaction is cleared.
                mRequest.UpdateTitleBlockData();
                if (mRequest.IsReallyChanged())
                {
                    // send request
                    FreewayDocument doc = mDocument as FreewayDocument;
                    if (doc != null)
                    {
                        FreewayStatus status = new FreewayStatus();
                        doc.ProcessChangeRequest(mRequest, ref status);
                    }
                }
                else
                {
                    mRequest.ClearTransaction();
                }
            }
        }

        /// <summary>
        /// Writes every grid row back to the layout, not just the edited cell. Rows without a
        /// string tag are skipped. A null, empty or non-string value is stored as an empty string.
        /// </summary>
        private void UpdateTitleBlockTable()
        {
            foreach (DataGridViewRow row in titleBlockDataGridView.Rows)
            {
                string key = row.Tag as string;
                string value = row.Cells[1].Value as string;
                
                if (!String.IsNullOrEmpty(key))
                {
                    if (String.IsNullOrEmpty(value))
                    {
                        value = String.Empty;
                    }
                    
                    mLayout.SetTitleBlcokDataItem(key, value);
                }
            }

            // Call refresh in case something is changed in the table
            UpdateBorderForPreview();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // The button's designer DialogResult and the form's CancelButton already give Cancel;
            // setting it here also covers a click that reaches this handler.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void titleBlockDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after each committed cell edit, so the drawing preview follows the grid as
            // values are typed.
            UpdateTitleBlockTable();
        }

        private void standardNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A standard name change rebuilds the grid from the new standard's table. The values
            // are read from the layout for the new field names.
            mLayout.StandardTitleBlockName = standardNameComboBox.SelectedItem as string;
            UpdatePropertyGrid();
            UpdateBorderForPreview();
        }

        private void TitleBlockForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Unset editing flag so command button will be enabled
            (mDocument.ActiveSheet as FreewaySheet2D).IsEditing = false;
            // Makes the command manager re-query the commands, so the Title Block command's
            // Enabled, which is false while the sheet is editing, becomes true again.
            mCommand.Application.CommandManager.UpdateUI();

            // A modal form closed with Cancel, Esc or the close box ends with Cancel here. Those
            // paths drop the request's transaction and the preview edits, then redraw to show the
            // restored border.
            if (DialogResult.Cancel == this.DialogResult)
            {
                if (mRequest != null)
                {
                    mRequest.ClearTransaction();
                    mRequest.DiscardPreviewChange();
                }
                UpdateBorderForPreview();
            }
        }

        /// <summary>
        /// Discards the request's preview changes without closing the form; it does nothing when
        /// the request has not been created.
        /// </summary>
        public void DiscardPreviewChange()
        {
            if (mRequest != null)
            {
                mRequest.DiscardPreviewChange();
            }
        }

        #region Handling Dock panel
        
        // Redraw dock panel control when canvas is resized 
        private void TitleBlockForm_Paint(object sender, PaintEventArgs e)
        {
            // Repaints the dock preview whenever the form paints, because the lines drawn by
            // UpdateDockPanelControl do not persist.
            UpdateDockPanelControl();
        }
        #endregion

        #region For Generated Code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.stdTitleBlockLabel = new System.Windows.Forms.Label();
            this.standardNameComboBox = new System.Windows.Forms.ComboBox();
            this.dockGroupBox = new System.Windows.Forms.GroupBox();
            this.dockPictureBox = new System.Windows.Forms.PictureBox();
            this.dockRightBottomRadio = new System.Windows.Forms.RadioButton();
            this.dockLeftBottomRadio = new System.Windows.Forms.RadioButton();
            this.dockRightTopRadio = new System.Windows.Forms.RadioButton();
            this.dockLeftTopRadio = new System.Windows.Forms.RadioButton();
            this.titleBlockDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.dockGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleBlockDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // stdTitleBlockLabel
            // 
            this.stdTitleBlockLabel.AutoSize = true;
            this.stdTitleBlockLabel.Location = new System.Drawing.Point(12, 9);
            this.stdTitleBlockLabel.Name = "stdTitleBlockLabel";
            this.stdTitleBlockLabel.Size = new System.Drawing.Size(53, 12);
            this.stdTitleBlockLabel.TabIndex = 0;
            this.stdTitleBlockLabel.Text = "Standard";
            // 
            // standardNameComboBox
            // 
            this.standardNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.standardNameComboBox.FormattingEnabled = true;
            this.standardNameComboBox.Location = new System.Drawing.Point(12, 29);
            this.standardNameComboBox.Name = "standardNameComboBox";
            this.standardNameComboBox.Size = new System.Drawing.Size(165, 20);
            this.standardNameComboBox.TabIndex = 0;
            this.standardNameComboBox.SelectedIndexChanged += new System.EventHandler(this.standardNameComboBox_SelectedIndexChanged);
            // 
            // dockGroupBox
            // 
            this.dockGroupBox.Controls.Add(this.dockPictureBox);
            this.dockGroupBox.Controls.Add(this.dockRightBottomRadio);
            this.dockGroupBox.Controls.Add(this.dockLeftBottomRadio);
            this.dockGroupBox.Controls.Add(this.dockRightTopRadio);
            this.dockGroupBox.Controls.Add(this.dockLeftTopRadio);
            this.dockGroupBox.Location = new System.Drawing.Point(185, 9);
            this.dockGroupBox.Name = "dockGroupBox";
            this.dockGroupBox.Size = new System.Drawing.Size(179, 116);
            this.dockGroupBox.TabIndex = 1;
            this.dockGroupBox.TabStop = false;
            this.dockGroupBox.Text = "Dock";
            // 
            // dockPictureBox
            // 
            this.dockPictureBox.Location = new System.Drawing.Point(52, 33);
            this.dockPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.dockPictureBox.Name = "dockPictureBox";
            this.dockPictureBox.Size = new System.Drawing.Size(74, 55);
            this.dockPictureBox.TabIndex = 6;
            this.dockPictureBox.TabStop = false;
            // 
            // dockRightBottomRadio
            // 
            this.dockRightBottomRadio.AutoSize = true;
            this.dockRightBottomRadio.Checked = true;
            this.dockRightBottomRadio.Location = new System.Drawing.Point(143, 91);
            this.dockRightBottomRadio.Name = "dockRightBottomRadio";
            this.dockRightBottomRadio.Size = new System.Drawing.Size(14, 13);
            this.dockRightBottomRadio.TabIndex = 3;
            this.dockRightBottomRadio.TabStop = true;
            this.dockRightBottomRadio.UseVisualStyleBackColor = true;
            this.dockRightBottomRadio.CheckedChanged += new System.EventHandler(this.OnDockCheckedChanged);
            // 
            //  dockLeftBottomRadio
            // 
            this.dockLeftBottomRadio.AutoSize = true;
            this.dockLeftBottomRadio.Location = new System.Drawing.Point(20, 91);
            this.dockLeftBottomRadio.Name = "dockLeftBottomRadio";
            this.dockLeftBottomRadio.Size = new System.Drawing.Size(14, 13);
            this.dockLeftBottomRadio.TabIndex = 1;
            this.dockLeftBottomRadio.UseVisualStyleBackColor = true;
            this.dockLeftBottomRadio.CheckedChanged += new System.EventHandler(this.OnDockCheckedChanged);
            // 
            // dockRightTopRadio
            // 
            this.dockRightTopRadio.AutoSize = true;
            this.dockRightTopRadio.Location = new System.Drawing.Point(143, 20);
            this.dockRightTopRadio.Name = "dockRightTopRadio";
            this.dockRightTopRadio.Size = new System.Drawing.Size(14, 13);
            this.dockRightTopRadio.TabIndex = 2;
            this.dockRightTopRadio.UseVisualStyleBackColor = true;
            this.dockRightTopRadio.CheckedChanged += new System.EventHandler(this.OnDockCheckedChanged);
            // 
            // dockLeftTopRadio
            // 
            this.dockLeftTopRadio.AutoSize = true;
            this.dockLeftTopRadio.Location = new System.Drawing.Point(20, 20);
            this.dockLeftTopRadio.Name = "dockLeftTopRadio";
            this.dockLeftTopRadio.Size = new System.Drawing.Size(14, 13);
            this.dockLeftTopRadio.TabIndex = 0;
            this.dockLeftTopRadio.UseVisualStyleBackColor = true;
            this.dockLeftTopRadio.CheckedChanged += new System.EventHandler(this.OnDockCheckedChanged);
            // 
            // titleBlockDataGridView
            // 
            this.titleBlockDataGridView.AllowUserToAddRows = false;
            this.titleBlockDataGridView.AllowUserToDeleteRows = false;
            this.titleBlockDataGridView.ColumnHeadersHeight = 20;
            this.titleBlockDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.titleBlockDataGridView.Location = new System.Drawing.Point(14, 142);
            this.titleBlockDataGridView.Name = "titleBlockDataGridView";
            this.titleBlockDataGridView.RowHeadersWidth = 25;
            this.titleBlockDataGridView.RowTemplate.Height = 23;
            this.titleBlockDataGridView.Size = new System.Drawing.Size(350, 192);
            this.titleBlockDataGridView.TabIndex = 2;
            this.titleBlockDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.titleBlockDataGridView_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Property Field";
            this.Column1.Name = "Column1";
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Value";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(289, 360);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(185, 360);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // TitleBlockForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(376, 398);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.titleBlockDataGridView);
            this.Controls.Add(this.dockGroupBox);
            this.Controls.Add(this.standardNameComboBox);
            this.Controls.Add(this.stdTitleBlockLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TitleBlockForm";
            this.ShowInTaskbar = false;
            this.Text = "Title Block";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TitleBlockForm_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TitleBlockForm_Paint);
            this.dockGroupBox.ResumeLayout(false);
            this.dockGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleBlockDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #endregion
    }
}
