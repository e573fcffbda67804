/*
 * Edits a drawing border's horizontal and vertical zone counts, label types and four margins as a
 * live preview. Every control change writes straight into the border object, refreshes it and
 * redraws the document's default window. A modify request is created when the form is built. OK
 * asks it to collect the border data and passes it to the document only if something really
 * changed; a Cancel close clears the request's transaction, discards the preview and redraws. The
 * active sheet is marked as editing from construction until the form closes, and a flag mutes the
 * label radio handler while the stored values are being loaded.
 */
using System.Windows.Forms;
using CommonDialog = Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog;
using Autodesk.Catalyst.UI.Controls.Common;
using Autodesk.Catalyst.UI.Controls.Dialog;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;
using ACComponents = Autodesk.Catalyst.Components;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Dialog for editing the zones, labels and margins of a drawing border.
    /// </summary>
    public class BorderPropsForm : CommonDialog
    {
        #region Constructors.

        /// <summary>
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This override releases only the designer container, and only on explicit disposal;
            // the border, command, document and request are left alone here.
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Designer Generated Code.

        //NOTE: The following procedure is required by the Windows Form Designer
        //      It can be modified using the Windows Form Designer.  
        //      Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.hZonesGroupBox = new System.Windows.Forms.GroupBox();
            this.hLabelGroupBox = new System.Windows.Forms.GroupBox();
            this.hLabelNoneRadio = new System.Windows.Forms.RadioButton();
            this.hLabelNumericRadio = new System.Windows.Forms.RadioButton();
            this.hLabelAlphabeticalRadio = new System.Windows.Forms.RadioButton();
            this.numOfHZonesLabel = new System.Windows.Forms.Label();
            this.numberOfZonesH = new System.Windows.Forms.NumericUpDown();
            this.vZonesGroupBox = new System.Windows.Forms.GroupBox();
            this.vLabelGroupBox = new System.Windows.Forms.GroupBox();
            this.vLabelNoneRadio = new System.Windows.Forms.RadioButton();
            this.vLabelNumericRadio = new System.Windows.Forms.RadioButton();
            this.vLabelAlphabeticalRadio = new System.Windows.Forms.RadioButton();
            this.numOfVZonesLabel = new System.Windows.Forms.Label();
            this.numberOfZonesV = new System.Windows.Forms.NumericUpDown();
            this.marginsGroupBox = new System.Windows.Forms.GroupBox();
            this.marginLeftTextBox = new System.Windows.Forms.TextBox();
            this.marginBottomTextBox = new System.Windows.Forms.TextBox();
            this.marginRightTextBox = new System.Windows.Forms.TextBox();
            this.marginTopTextBox = new System.Windows.Forms.TextBox();
            this.marginLeftLabel = new System.Windows.Forms.Label();
            this.marginRightLabel = new System.Windows.Forms.Label();
            this.marginBottomLabel = new System.Windows.Forms.Label();
            this.marginTopLabel = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.hZonesGroupBox.SuspendLayout();
            this.hLabelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfZonesH)).BeginInit();
            this.vZonesGroupBox.SuspendLayout();
            this.vLabelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfZonesV)).BeginInit();
            this.marginsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // hZonesGroupBox
            // 
            this.hZonesGroupBox.Controls.Add(this.hLabelGroupBox);
            this.hZonesGroupBox.Controls.Add(this.numOfHZonesLabel);
            this.hZonesGroupBox.Controls.Add(this.numberOfZonesH);
            this.hZonesGroupBox.Location = new System.Drawing.Point(12, 12);
            this.hZonesGroupBox.Name = "hZonesGroupBox";
            this.hZonesGroupBox.Size = new System.Drawing.Size(152, 167);
            this.hZonesGroupBox.TabIndex = 0;
            this.hZonesGroupBox.TabStop = false;
            this.hZonesGroupBox.Text = "Horizontal Zones";
            // 
            // hLabelGroupBox
            // 
            this.hLabelGroupBox.Controls.Add(this.hLabelNoneRadio);
            this.hLabelGroupBox.Controls.Add(this.hLabelNumericRadio);
            this.hLabelGroupBox.Controls.Add(this.hLabelAlphabeticalRadio);
            this.hLabelGroupBox.Location = new System.Drawing.Point(8, 69);
            this.hLabelGroupBox.Name = "hLabelGroupBox";
            this.hLabelGroupBox.Size = new System.Drawing.Size(136, 88);
            this.hLabelGroupBox.TabIndex = 1;
            this.hLabelGroupBox.TabStop = false;
            this.hLabelGroupBox.Text = "Label";
            // 
            // hLabelNoneRadio
            // 
            this.hLabelNoneRadio.AutoSize = true;
            this.hLabelNoneRadio.Location = new System.Drawing.Point(6, 64);
            this.hLabelNoneRadio.Name = "hLabelNoneRadio";
            this.hLabelNoneRadio.Size = new System.Drawing.Size(47, 16);
            this.hLabelNoneRadio.TabIndex = 2;
            this.hLabelNoneRadio.Text = "None";
            this.hLabelNoneRadio.UseVisualStyleBackColor = true;
            this.hLabelNoneRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // hLabelNumericRadio
            // 
            this.hLabelNumericRadio.AutoSize = true;
            this.hLabelNumericRadio.Checked = true;
            this.hLabelNumericRadio.Location = new System.Drawing.Point(6, 42);
            this.hLabelNumericRadio.Name = "hLabelNumericRadio";
            this.hLabelNumericRadio.Size = new System.Drawing.Size(65, 16);
            this.hLabelNumericRadio.TabIndex = 1;
            this.hLabelNumericRadio.TabStop = true;
            this.hLabelNumericRadio.Text = "Numeric";
            this.hLabelNumericRadio.UseVisualStyleBackColor = true;
            this.hLabelNumericRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // hLabelAlphabeticalRadio
            // 
            this.hLabelAlphabeticalRadio.AutoSize = true;
            this.hLabelAlphabeticalRadio.Location = new System.Drawing.Point(6, 20);
            this.hLabelAlphabeticalRadio.Name = "hLabelAlphabeticalRadio";
            this.hLabelAlphabeticalRadio.Size = new System.Drawing.Size(95, 16);
            this.hLabelAlphabeticalRadio.TabIndex = 0;
            this.hLabelAlphabeticalRadio.Text = "Alphabetical";
            this.hLabelAlphabeticalRadio.UseVisualStyleBackColor = true;
            this.hLabelAlphabeticalRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // numOfHZonesLabel
            // 
            this.numOfHZonesLabel.AutoSize = true;
            this.numOfHZonesLabel.Location = new System.Drawing.Point(12, 17);
            this.numOfHZonesLabel.Name = "numOfHZonesLabel";
            this.numOfHZonesLabel.Size = new System.Drawing.Size(95, 12);
            this.numOfHZonesLabel.TabIndex = 1;
            this.numOfHZonesLabel.Text = "Number of Zones";
            // 
            // numberOfZonesH
            // 
            this.numberOfZonesH.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numberOfZonesH.Location = new System.Drawing.Point(14, 32);
            this.numberOfZonesH.Maximum = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.numberOfZonesH.Name = "numberOfZonesH";
            this.numberOfZonesH.Size = new System.Drawing.Size(93, 21);
            this.numberOfZonesH.TabIndex = 0;
            this.numberOfZonesH.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numberOfZonesH.ValueChanged += new System.EventHandler(numberOfZonesH_ValueChanged);
            // 
            // vZonesGroupBox
            // 
            this.vZonesGroupBox.Controls.Add(this.vLabelGroupBox);
            this.vZonesGroupBox.Controls.Add(this.numOfVZonesLabel);
            this.vZonesGroupBox.Controls.Add(this.numberOfZonesV);
            this.vZonesGroupBox.Location = new System.Drawing.Point(181, 12);
            this.vZonesGroupBox.Name = "vZonesGroupBox";
            this.vZonesGroupBox.Size = new System.Drawing.Size(152, 167);
            this.vZonesGroupBox.TabIndex = 1;
            this.vZonesGroupBox.TabStop = false;
            this.vZonesGroupBox.Text = "Vertical Zones";
            // 
            // vLabelGroupBox
            // 
            this.vLabelGroupBox.Controls.Add(this.vLabelNoneRadio);
            this.vLabelGroupBox.Controls.Add(this.vLabelNumericRadio);
            this.vLabelGroupBox.Controls.Add(this.vLabelAlphabeticalRadio);
            this.vLabelGroupBox.Location = new System.Drawing.Point(8, 69);
            this.vLabelGroupBox.Name = "vLabelGroupBox";
            this.vLabelGroupBox.Size = new System.Drawing.Size(136, 88);
            this.vLabelGroupBox.TabIndex = 1;
            this.vLabelGroupBox.TabStop = false;
            this.vLabelGroupBox.Text = "Label";
            // 
            // vLabelNoneRadio
            // 
            this.vLabelNoneRadio.AutoSize = true;
            this.vLabelNoneRadio.Location = new System.Drawing.Point(6, 64);
            this.vLabelNoneRadio.Name = "vLabelNoneRadio";
            this.vLabelNoneRadio.Size = new System.Drawing.Size(47, 16);
            this.vLabelNoneRadio.TabIndex = 2;
            this.vLabelNoneRadio.Text = "None";
            this.vLabelNoneRadio.UseVisualStyleBackColor = true;
            this.vLabelNoneRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // vLabelNumericRadio
            // 
            this.vLabelNumericRadio.AutoSize = true;
            this.vLabelNumericRadio.Location = new System.Drawing.Point(6, 42);
            this.vLabelNumericRadio.Name = "vLabelNumericRadio";
            this.vLabelNumericRadio.Size = new System.Drawing.Size(65, 16);
            this.vLabelNumericRadio.TabIndex = 1;
            this.vLabelNumericRadio.Text = "Numeric";
            this.vLabelNumericRadio.UseVisualStyleBackColor = true;
            this.vLabelNumericRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // vLabelAlphabeticalRadio
            // 
            this.vLabelAlphabeticalRadio.AutoSize = true;
            this.vLabelAlphabeticalRadio.Checked = true;
            this.vLabelAlphabeticalRadio.Location = new System.Drawing.Point(6, 20);
            this.vLabelAlphabeticalRadio.Name = "vLabelAlphabeticalRadio";
            this.vLabelAlphabeticalRadio.Size = new System.Drawing.Size(95, 16);
            this.vLabelAlphabeticalRadio.TabIndex = 0;
            this.vLabelAlphabeticalRadio.TabStop = true;
            this.vLabelAlphabeticalRadio.Text = "Alphabetical";
            this.vLabelAlphabeticalRadio.UseVisualStyleBackColor = true;
            this.vLabelAlphabeticalRadio.CheckedChanged += new System.EventHandler(LabelCheckedChanged);
            // 
            // numOfVZonesLabel
            // 
            this.numOfVZonesLabel.AutoSize = true;
            this.numOfVZonesLabel.Location = new System.Drawing.Point(12, 17);
            this.numOfVZonesLabel.Name = "numOfVZonesLabel";
            this.numOfVZonesLabel.Size = new System.Drawing.Size(95, 12);
            this.numOfVZonesLabel.TabIndex = 1;
            this.numOfVZonesLabel.Text = "Number of Zones";
            // 
            // numberOfZonesV
            // 
            this.numberOfZonesV.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numberOfZonesV.Location = new System.Drawing.Point(14, 32);
            this.numberOfZonesV.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numberOfZonesV.Name = "numberOfZonesV";
            this.numberOfZonesV.Size = new System.Drawing.Size(93, 21);
            this.numberOfZonesV.TabIndex = 0;
            this.numberOfZonesV.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numberOfZonesV.ValueChanged += new System.EventHandler(numberOfZonesV_ValueChanged);
            // 
            // marginsGroupBox
            // 
            this.marginsGroupBox.Controls.Add(this.marginLeftTextBox);
            this.marginsGroupBox.Controls.Add(this.marginBottomTextBox);
            this.marginsGroupBox.Controls.Add(this.marginRightTextBox);
            this.marginsGroupBox.Controls.Add(this.marginTopTextBox);
            this.marginsGroupBox.Controls.Add(this.marginLeftLabel);
            this.marginsGroupBox.Controls.Add(this.marginRightLabel);
            this.marginsGroupBox.Controls.Add(this.marginBottomLabel);
            this.marginsGroupBox.Controls.Add(this.marginTopLabel);
            this.marginsGroupBox.Location = new System.Drawing.Point(12, 189);
            this.marginsGroupBox.Name = "marginsGroupBox";
            this.marginsGroupBox.Size = new System.Drawing.Size(321, 70);
            this.marginsGroupBox.TabIndex = 2;
            this.marginsGroupBox.TabStop = false;
            this.marginsGroupBox.Text = "Margins";
            // 
            // marginLeftTextBox
            // 
            this.marginLeftTextBox.Location = new System.Drawing.Point(263, 35);
            this.marginLeftTextBox.Name = "marginLeftTextBox";
            this.marginLeftTextBox.Size = new System.Drawing.Size(48, 21);
            this.marginLeftTextBox.TabIndex = 3;
            this.marginLeftTextBox.Text = "0.750";
            this.marginLeftTextBox.TextChanged += new System.EventHandler(marginLeftTextBox_TextChanged);
            // 
            // marginBottomTextBox
            // 
            this.marginBottomTextBox.Location = new System.Drawing.Point(178, 35);
            this.marginBottomTextBox.Name = "marginBottomTextBox";
            this.marginBottomTextBox.Size = new System.Drawing.Size(48, 21);
            this.marginBottomTextBox.TabIndex = 2;
            this.marginBottomTextBox.Text = "0.500";
            this.marginBottomTextBox.TextChanged += new System.EventHandler(marginBottomTextBox_TextChanged);
            // 
            // marginRightTextBox
            // 
            this.marginRightTextBox.Location = new System.Drawing.Point(93, 35);
            this.marginRightTextBox.Name = "marginRightTextBox";
            this.marginRightTextBox.Size = new System.Drawing.Size(48, 21);
            this.marginRightTextBox.TabIndex = 1;
            this.marginRightTextBox.Text = "0.750";
            this.marginRightTextBox.TextChanged += new System.EventHandler(marginRightTextBox_TextChanged);
            // 
            // marginTopTextBox
            // 
            this.marginTopTextBox.Location = new System.Drawing.Point(8, 35);
            this.marginTopTextBox.Name = "marginTopTextBox";
            this.marginTopTextBox.Size = new System.Drawing.Size(48, 21);
            this.marginTopTextBox.TabIndex = 0;
            this.marginTopTextBox.Text = "0.500";
            this.marginTopTextBox.TextChanged += new System.EventHandler(marginTopTextBox_TextChanged);
            // 
            // marginLeftLabel
            // 
            this.marginLeftLabel.AutoSize = true;
            this.marginLeftLabel.Location = new System.Drawing.Point(261, 20);
            this.marginLeftLabel.Name = "marginLeftLabel";
            this.marginLeftLabel.Size = new System.Drawing.Size(29, 12);
            this.marginLeftLabel.TabIndex = 0;
            this.marginLeftLabel.Text = "Left";
            // 
            // marginRightLabel
            // 
            this.marginRightLabel.AutoSize = true;
            this.marginRightLabel.Location = new System.Drawing.Point(91, 20);
            this.marginRightLabel.Name = "marginRightLabel";
            this.marginRightLabel.Size = new System.Drawing.Size(35, 12);
            this.marginRightLabel.TabIndex = 0;
            this.marginRightLabel.Text = "Right";
            // 
            // marginBottomLabel
            // 
            this.marginBottomLabel.AutoSize = true;
            this.marginBottomLabel.Location = new System.Drawing.Point(176, 20);
            this.marginBottomLabel.Name = "marginBottomLabel";
            this.marginBottomLabel.Size = new System.Drawing.Size(41, 12);
            this.marginBottomLabel.TabIndex = 0;
            this.marginBottomLabel.Text = "Bottom";
            // 
            // marginTopLabel
            // 
            this.marginTopLabel.AutoSize = true;
            this.marginTopLabel.Location = new System.Drawing.Point(6, 20);
            this.marginTopLabel.Name = "marginTopLabel";
            this.marginTopLabel.Size = new System.Drawing.Size(23, 12);
            this.marginTopLabel.TabIndex = 0;
            this.marginTopLabel.Text = "Top";
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(154, 274);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(258, 274);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(cancelBtn_Click);
            // 
            // BorderPropsForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(347, 310);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.marginsGroupBox);
            this.Controls.Add(this.vZonesGroupBox);
            this.Controls.Add(this.hZonesGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BorderPropsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Border Properties";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(BorderPropsForm_FormClosed);
            this.hZonesGroupBox.ResumeLayout(false);
            this.hZonesGroupBox.PerformLayout();
            this.hLabelGroupBox.ResumeLayout(false);
            this.hLabelGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfZonesH)).EndInit();
            this.vZonesGroupBox.ResumeLayout(false);
            this.vZonesGroupBox.PerformLayout();
            this.vLabelGroupBox.ResumeLayout(false);
            this.vLabelGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfZonesV)).EndInit();
            this.marginsGroupBox.ResumeLayout(false);
            this.marginsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors.

        /// <summary>
        /// Initalize all of the form settings.
        /// </summary>
        public BorderPropsForm(FreewayDrawingBorder drawingBorder, FreewayCommand command, ACComponents.Framework.Objects.Document doc)
        {
            InitializeComponent();

            // These three fields must be set before SetInitialValues runs. Loading values into the
            // controls can raise their change handlers, which write to mDrawingBorder and redraw
            // through mDocument.
            mDrawingBorder = drawingBorder;
            mCommand = command;
            mDocument = doc;
            // Resource text replaces the designer captions before the form is shown.
            SetControlText();
            SetInitialValues();
            // The request is built only after the controls hold the border's current values. The
            // `as` cast yields null when doc is not a FreewayDocument, and that null is passed on
            // unchanged.
            mModifyRequest = new Freeway.Components.ViewLayoutRequests.ModifyDrawingBorderRequest(doc as Freeway.PlugIns.Objects.FreewayDocument, drawingBorder);

            (mDocument.ActiveSheet as FreewaySheet2D).IsEditing = true;
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Set resource text to every UI.
        /// </summary>
        private void SetControlText()
        {
            // Some resource strings are shared: both zone-count labels, both Label group boxes,
            // and each horizontal/vertical pair of radio captions use one string apiece.
            this.Text                       = ViewLayoutCommandsRes.IDS_BORDERPROPS_TEXT;
            hZonesGroupBox.Text             = ViewLayoutCommandsRes.IDS_HORI_ZONES_TEXT;
            vZonesGroupBox.Text             = ViewLayoutCommandsRes.IDS_VERT_ZONES_TEXT;
            numOfHZonesLabel.Text           = ViewLayoutCommandsRes.IDS_NUM_ZONES_TEXT;
            numOfVZonesLabel.Text           = ViewLayoutCommandsRes.IDS_NUM_ZONES_TEXT;
            hLabelGroupBox.Text             = ViewLayoutCommandsRes.IDS_BORDER_LABEL_TEXT;
            vLabelGroupBox.Text             = ViewLayoutCommandsRes.IDS_BORDER_LABEL_TEXT;
            hLabelAlphabeticalRadio.Text    = ViewLayoutCommandsRes.IDS_LABELTYPE_ALPH_TEXT;
            hLabelNumericRadio.Text         = ViewLayoutCommandsRes.IDS_LABELTYPE_NUM_TEXT;
            hLabelNoneRadio.Text            = ViewLayoutCommandsRes.IDS_LABELTYPE_NONE_TEXT;
            vLabelAlphabeticalRadio.Text    = ViewLayoutCommandsRes.IDS_LABELTYPE_ALPH_TEXT;
            vLabelNumericRadio.Text         = ViewLayoutCommandsRes.IDS_LABELTYPE_NUM_TEXT;
            vLabelNoneRadio.Text            = ViewLayoutCommandsRes.IDS_LABELTYPE_NONE_TEXT;
            marginsGroupBox.Text            = ViewLayoutCommandsRes.IDS_MARGINS_TEXT;
            marginTopLabel.Text             = ViewLayoutCommandsRes.IDS_MARGIN_TOP_TEXT;
            marginRightLabel.Text           = ViewLayoutCommandsRes.IDS_MARGIN_RIGHT_TEXT;
            marginBottomLabel.Text          = ViewLayoutCommandsRes.IDS_MARGIN_BOTTOM_TEXT;
            marginLeftLabel.Text            = ViewLayoutCommandsRes.IDS_MARGIN_LEFT_TEXT;
            okBtn.Text                      = ViewLayoutCommandsRes.IDS_OK_CONTROL_TEXT;
            cancelBtn.Text                  = ViewLayoutCommandsRes.IDS_CANCEL_CONTROL_TEXT;
        }
        
        /// <summary>
        /// Get Initial values from drawing border object and update controls.
        /// </summary>
        private void SetInitialValues()
        {
            // The flag guards only LabelCheckedChanged. The zone and margin handlers still fire
            // while loading, so each one writes the value just read back into the border and
            // redraws.
            mIsSettingInitValues = true;
            // NumericUpDown throws if the value lies outside Minimum (default 0) to Maximum (22
            // here, 16 for vertical). Increment 2 affects only the arrows, so an odd count such as
            // 5 loads as is.
            numberOfZonesH.Value = mDrawingBorder.NumberOfHZone;
            numberOfZonesV.Value = mDrawingBorder.NumberOfVZone;
            // ToString here and float.Parse in GetMarginValue both use the current culture, so the
            // shown text is read back by the same rules.
            marginBottomTextBox.Text = mDrawingBorder.MarginBottom.ToString();
            marginTopTextBox.Text = mDrawingBorder.MarginTop.ToString();
            marginLeftTextBox.Text = mDrawingBorder.MarginLeft.ToString();
            marginRightTextBox.Text = mDrawingBorder.MarginRight.ToString();
            // Radio states are set while the flag is still true, so their CheckedChanged events do
            // not write to the border.
            SetDockPanelControl();
            mIsSettingInitValues = false;
        }

        /// <summary>
        /// Check the label radio buttons that match the label types of the drawing border.
        /// </summary>
        private void SetDockPanelControl()
        {
            // A label type with no matching case leaves the designer default checked: Numeric for
            // horizontal, Alphabetical for vertical.
            switch(mDrawingBorder.LabelTypeOfH)
            {
                case DrawingBorderLabelType.Alphabetical:
                    // Checking one radio in a group box unchecks its siblings, and each of them
                    // raises CheckedChanged; all of these are ignored while loading.
                    hLabelAlphabeticalRadio.Checked = true;
                    break;
                case DrawingBorderLabelType.Numeric:
                    hLabelNumericRadio.Checked = true;
                    break;
                case DrawingBorderLabelType.None:
                    hLabelNoneRadio.Checked = true;
                    break;
            }

            switch(mDrawingBorder.LabelTypeOfV)
            {
                case DrawingBorderLabelType.Alphabetical:
                    vLabelAlphabeticalRadio.Checked = true;
                    break;
                case DrawingBorderLabelType.Numeric:
                    vLabelNumericRadio.Checked = true;
                    break;
                case DrawingBorderLabelType.None:
                    vLabelNoneRadio.Checked = true;
                    break;
            }
        }
        
        /// <summary>
        /// Update drawing border and redraw all models when user change NumberofZonesH.
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void numberOfZonesH_ValueChanged(object sender, System.EventArgs e)
        {
            // The control keeps its value within 0 to 22 with no decimals, so the conversion is
            // exact. For example, clicking up from 4 gives 6, and the border gets 6.
            mDrawingBorder.NumberOfHZone = decimal.ToInt32(numberOfZonesH.Value);
            UpdateBorderForPreview();
        }

        /// <summary>
        /// Update drawing border and redraw all models when user change NumberofZonesV
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void numberOfZonesV_ValueChanged(object sender, System.EventArgs e)
        {
            // Same as the horizontal handler, but with a maximum of 16.
            mDrawingBorder.NumberOfVZone = decimal.ToInt32(numberOfZonesV.Value);
            UpdateBorderForPreview();
        }

        /// <summary>
        /// Update drawing border and redraw all models when user change Top margin of drawing border.
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of margin top for drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void marginTopTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float newMarginTop;
            // Text that fails GetMarginValue, such as an empty box mid-edit, "0" or "-1", is
            // skipped. The border then keeps its last accepted margin while the box shows the new
            // text.
            if(GetMarginValue(marginTopTextBox.Text, out newMarginTop))
            {
                mDrawingBorder.MarginTop = newMarginTop;
                UpdateBorderForPreview();
            }
            // else we do not care about too short to type
        }

        /// <summary>
        /// Update drawing border and redraw all models when user change right margin of drawing border.
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of margin right for drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void marginRightTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float newMarginRight;
            // Same acceptance rule as the top margin.
            if(GetMarginValue(marginRightTextBox.Text, out newMarginRight))
            {
                mDrawingBorder.MarginRight = newMarginRight;
                UpdateBorderForPreview();
            }
            // else we do not care about too short to type
        }

        /// <summary>
        /// Update drawing border and redraw all models when user change bottom margin of drawing border.
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of margin bottom for drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void marginBottomTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float newMarginBottom;
            // Same acceptance rule as the top margin.
            if(GetMarginValue(marginBottomTextBox.Text, out newMarginBottom))
            {
                mDrawingBorder.MarginBottom = newMarginBottom;
                UpdateBorderForPreview();
            }
            // else we do not care about too short to type   
        }

        /// <summary>
        /// Update drawing border and redraw all models when user change left margin of drawing border.
        /// </summary>
        /// <remarks>
        /// NOTE FOR DEVELOPERS:
        /// 1. Set initial values of margin left for drawing border from user input.
        /// 2. Refresh drawing border.
        /// 3. Notify any models within the document that they need to be redrawn ( based on this change).
        /// </remarks>
        private void marginLeftTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float newMarginLeft;
            // Same acceptance rule as the top margin.
            if(GetMarginValue(marginLeftTextBox.Text, out newMarginLeft))
            {
                mDrawingBorder.MarginLeft = newMarginLeft;
                UpdateBorderForPreview();
            }
            // else we do not care about too short to type 
        }

        /// <summary>
        /// Check whether valText is float and larger than 0.
        /// </summary>
        private bool GetMarginValue(string valText, out float val)
        {
            // The out value means something only when the method returns true. After a parse
            // failure it keeps this start value; after a non-positive number it holds that number.
            val = 5f;
            try
            {
                // Examples: "0.75" gives 0.75 and true, "abc" throws and yields false, and "0"
                // parses but fails the > 0 test. Any exception is swallowed by the empty catch.
                val = float.Parse(valText);
                if (val > 0)
                    return true;
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Refresh Drwaing Border and Redraw Window.
        /// </summary>
        private void UpdateBorderForPreview()
        {
            // The border is refreshed before the window draws, so the redraw shows the new
            // geometry. Every accepted keystroke, spin or radio change redraws the whole default
            // window.
            mDrawingBorder.Refresh();
            mDocument.DefaultWindow.Draw();
        }

        /// <summary>
        /// Set the label types of borders when user changed one of the radio buttons.
        /// </summary>
        private void LabelCheckedChanged(object sender, System.EventArgs e)
        {
            // This skips the events raised by SetDockPanelControl during loading.
            if(mIsSettingInitValues)
                return;

            if(sender is RadioButton)
            {
                RadioButton rButton = sender as RadioButton;
                // The mapping relies on the Name strings set in InitializeComponent and does not
                // read Checked. A renamed control matches no case, leaves the type unchanged, yet
                // still redraws.
                switch(rButton.Name)
                {
                    case "hLabelAlphabeticalRadio":
                        mDrawingBorder.LabelTypeOfH = DrawingBorderLabelType.Alphabetical;
                        break;
                    case "hLabelNumericRadio":
                        mDrawingBorder.LabelTypeOfH = DrawingBorderLabelType.Numeric;
                        break;
                    case "hLabelNoneRadio":
                        mDrawingBorder.LabelTypeOfH = DrawingBorderLabelType.None;
                        break;
                    case "vLabelAlphabeticalRadio":
                        mDrawingBorder.LabelTypeOfV = DrawingBorderLabelType.Alphabetical;
                        break;
                    case "vLabelNumericRadio":
                        mDrawingBorder.LabelTypeOfV = DrawingBorderLabelType.Numeric;
                        break;
                    case "vLabelNoneRadio":
                        mDrawingBorder.LabelTypeOfV = DrawingBorderLabelType.None;
                        break;
                }
                
                UpdateBorderForPreview();
            }
        }

        /// <summary>
        /// Close form and confirm changes done with this dialog.
        /// </summary>
        private void okBtn_Click(object sender, System.EventArgs e)
        {
            // OK is set before Close because BorderPropsForm_FormClosed discards the preview only
            // when the result is Cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
            if (mModifyRequest != null)
            {
                // UpdateBorderData runs first so IsReallyChanged can compare the updated data.
                // When nothing differs, the transaction is cleared instead of being submitted.
                mModifyRequest.UpdateBorderData();
                if (mModifyRequest.IsReallyChanged())
                {
                    // If the document is not a FreewayDocument, nothing is submitted and the
                    // transaction is not cleared.
                    Freeway.PlugIns.Objects.FreewayDocument doc = mDocument as Freeway.PlugIns.Objects.FreewayDocument;
                    if (doc != null)
                    {
                        // The status is passed by reference, but its result is not read here.
                        FreewayStatus status = new FreewayStatus();
                        doc.ProcessChangeRequest(mModifyRequest, ref status);
                    }
                }
                else
                {
                    mModifyRequest.ClearTransaction();
                }
            }

        }
        
        /// <summary>
        /// Close form and don't confirm changes done with this dialog.
        /// </summary>
        private void cancelBtn_Click(object sender, System.EventArgs e)
        {
            // A Cancel result makes BorderPropsForm_FormClosed clear the request and undo the
            // preview.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        
        /// <summary>
        /// End editing of the sheet; when cancelled, discard the changes done with this dialog.
        /// ( Also called when user click X button )
        /// </summary>
        private void BorderPropsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            (mDocument.ActiveSheet as FreewaySheet2D).IsEditing = false;
            (mCommand as ACComponents.Framework.Objects.Command).Application.CommandManager.UpdateUI();
            // The result is what matters here, not which button closed the form, so the OK path
            // skips the rollback.
            if (DialogResult.Cancel == DialogResult)
            {
                if (mModifyRequest != null)
                {
                    // The transaction is cleared first, then the previewed border changes are
                    // reverted.
                    mModifyRequest.ClearTransaction();
                    mModifyRequest.DiscardPreviewChange();
                }
                // The redraw shows the restored border in place of the last preview.
                UpdateBorderForPreview();
            }
        }

        #endregion

        /// <summary>
        /// Revert the preview changes made to the border so far.
        /// </summary>        
        public void DiscardPreviewChange()
        {
            // Unlike the Cancel close path, this clears no transaction and does not redraw the
            // window.
            if (mModifyRequest != null)
            {
                mModifyRequest.DiscardPreviewChange();
            }
        }
        
        #region Member Variables.

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox hZonesGroupBox;
        private System.Windows.Forms.Label numOfHZonesLabel;
        /// <summary>
        /// Horizontal zone count: 0 to 22, arrows step by 2, designer default 4.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numberOfZonesH;
        private System.Windows.Forms.GroupBox hLabelGroupBox;
        private System.Windows.Forms.RadioButton hLabelNoneRadio;
        private System.Windows.Forms.RadioButton hLabelNumericRadio;
        private System.Windows.Forms.RadioButton hLabelAlphabeticalRadio;
        private System.Windows.Forms.GroupBox vZonesGroupBox;
        private System.Windows.Forms.GroupBox vLabelGroupBox;
        private System.Windows.Forms.RadioButton vLabelNoneRadio;
        private System.Windows.Forms.RadioButton vLabelNumericRadio;
        private System.Windows.Forms.RadioButton vLabelAlphabeticalRadio;
        private System.Windows.Forms.Label numOfVZonesLabel;
        /// <summary>
        /// Vertical zone count: 0 to 16, arrows step by 2, designer default 4.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numberOfZonesV;
        private System.Windows.Forms.GroupBox marginsGroupBox;
        /// <summary>
        /// The four margin boxes are parsed as float, and only positive values reach the border.
        /// </summary>
        private System.Windows.Forms.TextBox marginLeftTextBox;
        private System.Windows.Forms.TextBox marginBottomTextBox;
        private System.Windows.Forms.TextBox marginRightTextBox;
        private System.Windows.Forms.TextBox marginTopTextBox;
        private System.Windows.Forms.Label marginLeftLabel;
        private System.Windows.Forms.Label marginRightLabel;
        private System.Windows.Forms.Label marginBottomLabel;
        private System.Windows.Forms.Label marginTopLabel;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;

        // Local memebers.
        private FreewayDrawingBorder mDrawingBorder;
        /// <summary>
        /// Used only on close, cast to Command, to reach the application's CommandManager and
        /// refresh the UI.
        /// </summary>
        private FreewayCommand mCommand;
        /// <summary>
        /// Supplies the active sheet whose editing flag is set and cleared, and the default window
        /// redrawn on each preview.
        /// </summary>
        private ACComponents.Framework.Objects.Document mDocument;
        /// <summary>
        /// Created once in the constructor, then either committed or cleared by OK, or rolled back
        /// when the form closes with Cancel.
        /// </summary>
        private Freeway.Components.ViewLayoutRequests.ModifyDrawingBorderRequest mModifyRequest;
        /// <summary>
        /// True only inside SetInitialValues. It mutes LabelCheckedChanged, not the zone or margin
        /// handlers.
        /// </summary>
        private bool mIsSettingInitValues;
        #endregion
        
    }
}
