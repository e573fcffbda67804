/*
 * Dialog that sets the pixel width, height and PPI of a published image, taken from the current
 * window size, a predefined resolution or custom values typed in inches or pixels. Text-change
 * handlers on the width, height and PPI boxes check input against regexes, convert inches to
 * pixels through the PPI, and show the pixel result in the value labels. When the aspect ratio is
 * locked, they also rewrite the other dimension under the mChangeByInternal guard. The value
 * labels and the three validity flags are the shared state: UpdateOptions copies them into the
 * options only when all three hold, and records them as the last valid values. OK validates,
 * writes the options and saves the settings; Cancel reverts invalid fields before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Localization;
using Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects;
using Autodesk.Catalyst.Freeway.UI.PublishCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource
{
    /// <summary>
    /// Modal dialog that also serves as an option panel, so the publish flow can use it through
    /// IOptionPanel as well as through its own OK and Cancel buttons.
    /// </summary>
    public class ImageOptionPanel : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog, IOptionPanel
    {
        #region Designer

        private IContainer components;
        private GroupBox groupResolution;
        private TextBox textBoxImageHeight;
        private TextBox textBoxImageWidth;
        private CheckBox checkBoxLockRatio;
        private CheckBox TransparentCheckBox;
        private CheckBox antiAliasing;
        private ComboBox comboBoxImageHeightUnit;
        private ComboBox comboBoxImageWidthUnit;
        private TextBox textBoxImagePPI;
        private Label label2;
        private Label labelPPI;
        private Label labelResolution;
        private Label label5;
        private Label labelHeight;
        private Label labelWidth;
        private Label labelHeightValue;
        private Label labelWidthValue;
        private ComboBox comboBoxResolutions;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Disposes the designer container along with the form's other resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: localized text, sizes and positions come from the resource file through
        /// ApplyResources, and this is where every change handler below is wired to its control.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ImageOptionPanel));
            groupResolution = new GroupBox();
            comboBoxResolutions = new ComboBox();
            labelHeightValue = new Label();
            labelWidthValue = new Label();
            labelPPI = new Label();
            labelResolution = new Label();
            label5 = new Label();
            textBoxImageHeight = new TextBox();
            textBoxImageWidth = new TextBox();
            labelHeight = new Label();
            labelWidth = new Label();
            comboBoxImageHeightUnit = new ComboBox();
            comboBoxImageWidthUnit = new ComboBox();
            textBoxImagePPI = new TextBox();
            label2 = new Label();
            checkBoxLockRatio = new CheckBox();
            TransparentCheckBox = new CheckBox();
            antiAliasing = new CheckBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            groupResolution.SuspendLayout();
            SuspendLayout();

            // groupResolution
            groupResolution.Controls.Add(comboBoxResolutions);
            groupResolution.Controls.Add(labelHeightValue);
            groupResolution.Controls.Add(labelWidthValue);
            groupResolution.Controls.Add(labelPPI);
            groupResolution.Controls.Add(labelResolution);
            groupResolution.Controls.Add(label5);
            groupResolution.Controls.Add(textBoxImageHeight);
            groupResolution.Controls.Add(textBoxImageWidth);
            groupResolution.Controls.Add(labelHeight);
            groupResolution.Controls.Add(labelWidth);
            groupResolution.Controls.Add(comboBoxImageHeightUnit);
            groupResolution.Controls.Add(comboBoxImageWidthUnit);
            groupResolution.Controls.Add(textBoxImagePPI);
            groupResolution.Controls.Add(label2);
            groupResolution.Controls.Add(checkBoxLockRatio);
            resources.ApplyResources(groupResolution, "groupResolution");
            groupResolution.ForeColor = SystemColors.ControlText;
            groupResolution.Name = "groupResolution";
            groupResolution.TabStop = false;

            // comboBoxResolutions
            comboBoxResolutions.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxResolutions.FormattingEnabled = true;
            resources.ApplyResources(comboBoxResolutions, "comboBoxResolutions");
            comboBoxResolutions.Name = "comboBoxResolutions";
            comboBoxResolutions.SelectedIndexChanged += comboBoxResolutions_SelectedIndexChanged;

            // labelHeightValue
            resources.ApplyResources(labelHeightValue, "labelHeightValue");
            labelHeightValue.Name = "labelHeightValue";

            // labelWidthValue
            resources.ApplyResources(labelWidthValue, "labelWidthValue");
            labelWidthValue.Name = "labelWidthValue";

            // labelPPI
            resources.ApplyResources(labelPPI, "labelPPI");
            labelPPI.Name = "labelPPI";

            // labelResolution
            resources.ApplyResources(labelResolution, "labelResolution");
            labelResolution.Name = "labelResolution";

            // label5
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";

            // textBoxImageHeight
            resources.ApplyResources(textBoxImageHeight, "textBoxImageHeight");
            textBoxImageHeight.Name = "textBoxImageHeight";
            textBoxImageHeight.TextChanged += textBoxImageHeight_TextChanged;

            // textBoxImageWidth
            resources.ApplyResources(textBoxImageWidth, "textBoxImageWidth");
            textBoxImageWidth.Name = "textBoxImageWidth";
            textBoxImageWidth.TextChanged += textBoxImageWidth_TextChanged;

            // labelHeight
            resources.ApplyResources(labelHeight, "labelHeight");
            labelHeight.Name = "labelHeight";

            // labelWidth
            resources.ApplyResources(labelWidth, "labelWidth");
            labelWidth.Name = "labelWidth";

            // comboBoxImageHeightUnit
            comboBoxImageHeightUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxImageHeightUnit.FormattingEnabled = true;
            resources.ApplyResources(comboBoxImageHeightUnit, "comboBoxImageHeightUnit");
            comboBoxImageHeightUnit.Name = "comboBoxImageHeightUnit";
            comboBoxImageHeightUnit.SelectedIndexChanged += comboBoxImageHeightUnit_SelectedIndexChanged;

            // comboBoxImageWidthUnit
            comboBoxImageWidthUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxImageWidthUnit.FormattingEnabled = true;
            resources.ApplyResources(comboBoxImageWidthUnit, "comboBoxImageWidthUnit");
            comboBoxImageWidthUnit.Name = "comboBoxImageWidthUnit";
            comboBoxImageWidthUnit.SelectedIndexChanged += comboBoxImageWidthUnit_SelectedIndexChanged;

            // textBoxImagePPI
            resources.ApplyResources(textBoxImagePPI, "textBoxImagePPI");
            textBoxImagePPI.Name = "textBoxImagePPI";
            textBoxImagePPI.TextChanged += textBoxImagePPI_TextChanged;

            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            // checkBoxLockRatio
            resources.ApplyResources(checkBoxLockRatio, "checkBoxLockRatio");
            checkBoxLockRatio.Name = "checkBoxLockRatio";
            checkBoxLockRatio.UseVisualStyleBackColor = true;
            checkBoxLockRatio.CheckedChanged += checkBoxLockRatio_CheckedChanged;

            // TransparentCheckBox
            resources.ApplyResources(TransparentCheckBox, "TransparentCheckBox");
            TransparentCheckBox.Name = "TransparentCheckBox";
            TransparentCheckBox.UseVisualStyleBackColor = true;

            // antiAliasing
            resources.ApplyResources(antiAliasing, "antiAliasing");
            antiAliasing.Name = "antiAliasing";
            antiAliasing.UseVisualStyleBackColor = true;

            // buttonOK
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;

            // buttonCancel
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;

            // ImageOptionPanel
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(antiAliasing);
            Controls.Add(TransparentCheckBox);
            Controls.Add(groupResolution);
            Name = "ImageOptionPanel";
            groupResolution.ResumeLayout(false);
            groupResolution.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Field assignment must come before the combo boxes are filled, because selecting
        /// resolution index 0 fires comboBoxResolutions_SelectedIndexChanged, which reads
        /// mCurrentWindowSize.
        /// </summary>
        public ImageOptionPanel(Size currentWindowSize, PublishOptions publishOptions, CachedSettings settings)
        {
            InitializeComponent();

            mCurrentWindowSize = currentWindowSize;
            mSettings = settings;
            mPublishOptions = publishOptions;

            // Items are added inches first, then pixels, and the unit handlers below treat index 1
            // as pixels, so this order must match them.
            comboBoxImageWidthUnit.Items.Add(Resources.UnitInches);
            comboBoxImageWidthUnit.Items.Add(Resources.UnitPixels);
            comboBoxImageWidthUnit.SelectedIndex = (int)Units.Inches;

            comboBoxImageHeightUnit.Items.Add(Resources.UnitInches);
            comboBoxImageHeightUnit.Items.Add(Resources.UnitPixels);
            comboBoxImageHeightUnit.SelectedIndex = (int)Units.Inches;

            comboBoxResolutions.Items.Add(Resources.CurrentWindowSizeOption);
            comboBoxResolutions.Items.Add(Resources.CustomResolutions);
            // Index 0 is the current-window-size entry and index 1 is the custom entry; every
            // later index is a predefined resolution, which is how the resolution handler tells
            // the three cases apart.
            comboBoxResolutions.Items.AddRange(PredefinedResolutions.Instance.ToArray());
            comboBoxResolutions.SelectedIndex = 0;

            mDefaultForeColor = textBoxImageWidth.ForeColor;
            mErrorForeColor = Color.Red;

            // Cached settings override the defaults set above; each restored value fires the same
            // change handlers a user edit would.
            LoadSettings(mSettings);

            // Seeds the publish options and the last-valid fields from whatever state the dialog
            // now shows.
            UpdateOptions(mPublishOptions);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fallback values that Cancel restores into invalid fields; UpdateOptions and
        /// RevertInvalidOptions refresh them. mLastValidPPI is also the PPI used when switching to
        /// window-size mode.
        /// </summary>
        int mLastValidWidth = 640;
        int mLastValidHeight = 480;
        int mLastValidPPI = 72;

        /// <summary>
        /// Validity flags are what ValidateOptions and UpdateOptions read; each setter also colours
        /// its text box red when false, so the flag and the colour always change together.
        /// </summary>
        bool mWidthValid = true;
        bool WidthValid 
        {
            get
            {
                return mWidthValid;
            }
            set
            {
                mWidthValid = value;
                if(mWidthValid)
                {
                    textBoxImageWidth.ForeColor = mDefaultForeColor;
                }
                else
                {
                    textBoxImageWidth.ForeColor = mErrorForeColor;
                }
            }
        }

        bool mHeightValid = true;
        bool HeightValid
        {
            get
            {
                return mHeightValid;
            }
            set
            {
                mHeightValid = value;
                if (mHeightValid)
                {
                    textBoxImageHeight.ForeColor = mDefaultForeColor;
                }
                else
                {
                    textBoxImageHeight.ForeColor = mErrorForeColor;
                }
            }
        }

        bool mPPIValid = true;
        bool PPIValid
        {
            get
            {
                return mPPIValid;
            }
            set
            {
                mPPIValid = value;
                if (mPPIValid)
                {
                    textBoxImagePPI.ForeColor = mDefaultForeColor;
                }
                else
                {
                    textBoxImagePPI.ForeColor = mErrorForeColor;
                }
            }
        }

        /// <summary>
        /// True while the current-window-size entry is selected; the width and height text handlers
        /// then return at once, so the value labels keep the window size.
        /// </summary>
        bool mPublishAsCurrentWindowSize = true;
        /// <summary>
        /// Width divided by height in pixels, captured when the ratio lock is turned on or a
        /// predefined resolution is picked, e.g. 640 by 480 gives 1.333.
        /// </summary>
        double mLastRatio;

        /// <summary>
        /// Accepts whole pixel counts from 16 to 6000 with optional leading zeros: "0016" and
        /// "6000" pass, while "15", "6001" and an empty box fail.
        /// </summary>
        Regex mRegexForPixels = new Regex(@"^(0*1[6-9]|0*[2-9]\d|0*[1-9]\d{2}|0*[1-5]\d{3}|0*6000)$");
        /// <summary>
        /// Accepts digits followed, optionally, by the current culture's decimal separator and one
        /// or two digits, e.g. "4", "2.5" or "13.89" with a period separator. A leading separator
        /// such as ".5" fails.
        /// </summary>
        Regex mRegexForInches = new Regex(@"^[0-9]+(" + Regex.Escape(LocalizationUtils.CurrentCulture.NumberFormat.NumberDecimalSeparator) + @"[0-9]{1,2})?$");
        /// <summary>
        /// Accepts PPI values from 1 to 2000 with optional leading zeros; "0" fails.
        /// </summary>
        Regex mRegexForPPI = new Regex(@"^(0*[1-9]|0*[1-9]\d|0*[1-9]\d{2}|0*1\d{3}|0*2000)$");

        Units mWidthUnit;
        Units mHeightUnit;

        /// <summary>
        /// Set while one handler writes into another box, so the receiving handler skips its own
        /// ratio update and the two boxes do not keep rewriting each other.
        /// </summary>
        bool mChangeByInternal = false;

        Color mDefaultForeColor;
        Color mErrorForeColor;

        Size mCurrentWindowSize;

        PublishOptions mPublishOptions;
        CachedSettings mSettings;
        #endregion

        #region Methods

        #region Common Methods

        /// <summary>
        /// Validates the width in its current unit and computes the pixel width. With the ratio
        /// locked, it then rewrites the height box, which runs the height handler with
        /// mChangeByInternal set.
        /// </summary>
        private void textBoxImageWidth_TextChanged(object sender, EventArgs e)
        {
            if (mPublishAsCurrentWindowSize)
            {
                return;
            }

            if (mWidthUnit == Units.Inches)
            {
                WidthValid = mRegexForInches.IsMatch(textBoxImageWidth.Text);
            }
            else if (mWidthUnit == Units.Pixels)
            {
                WidthValid = mRegexForPixels.IsMatch(textBoxImageWidth.Text);
            }

            // The pixel label is only recomputed when the PPI is also valid; otherwise the label
            // keeps its old value.
            if (WidthValid)
            {
                if (mRegexForPPI.IsMatch(textBoxImagePPI.Text))
                {
                    if (mWidthUnit == Units.Inches)
                    {
                        var widthInches = Convert.ToDouble(textBoxImageWidth.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        // Example: 4 inches at 72 PPI gives 288 pixels.
                        var widthPixels = (int)Math.Round(widthInches * ppi);
                        labelWidthValue.Text = widthPixels.ToString();

                        // The inch text can be valid while the product falls outside 16 to 6000,
                        // e.g. 100 inches at 72 PPI is 7200 pixels, so both the width and the PPI
                        // box are flagged.
                        PPIValid = WidthValid = mRegexForPixels.IsMatch(labelWidthValue.Text);
                    }
                    else if (mWidthUnit == Units.Pixels)
                    {
                        labelWidthValue.Text = textBoxImageWidth.Text;
                        // A pixel width does not depend on the PPI, so any earlier PPI flag raised
                        // by the inch check is cleared.
                        PPIValid = true;
                    }

                    if (checkBoxLockRatio.Checked && !mChangeByInternal)
                    {
                        int width = Convert.ToInt32(labelWidthValue.Text);
                        // Example: with a ratio of 640/480, a width of 288 gives round(288 /
                        // 1.333) = 216 pixels.
                        int height = (int)Math.Round(width / mLastRatio);

                        mChangeByInternal = true;

                        if (mHeightUnit == Units.Pixels)
                        {
                            textBoxImageHeight.Text = height.ToString();
                        }
                        else if (mHeightUnit == Units.Inches)
                        {
                            // 216 pixels at 72 PPI is written as 3 inches, rounded to two decimals
                            // in the current culture so the inches regex accepts it.
                            double heightInches = Math.Round((double)height / (double)Convert.ToInt32(textBoxImagePPI.Text), 2);
                            textBoxImageHeight.Text = heightInches.ToString(LocalizationUtils.CurrentCulture);
                        }

                        // Reset even after the height handler has run, so the next user edit
                        // updates the ratio again.
                        mChangeByInternal = false;
                    }
                }
            }
            else
            {
                // An invalid width shows 0 pixels in the label.
                labelWidthValue.Text = "0";
            }
        }

        /// <summary>
        /// Same steps as the width handler with the roles of width and height swapped; a locked
        /// ratio multiplies instead of divides, e.g. 216 × 1.333 gives 288.
        /// </summary>
        private void textBoxImageHeight_TextChanged(object sender, EventArgs e)
        {
            if (mPublishAsCurrentWindowSize)
            {
                return;
            }

            if (mHeightUnit == Units.Inches)
            {
                HeightValid = mRegexForInches.IsMatch(textBoxImageHeight.Text);
            }
            else if (mHeightUnit == Units.Pixels)
            {
                HeightValid = mRegexForPixels.IsMatch(textBoxImageHeight.Text);
            }

            if (HeightValid)
            {
                if (mRegexForPPI.IsMatch(textBoxImagePPI.Text))
                {
                    if (mHeightUnit == Units.Inches)
                    {
                        var heightInches = Convert.ToDouble(textBoxImageHeight.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var heightPixels = (int)Math.Round(heightInches * ppi);
                        labelHeightValue.Text = heightPixels.ToString();

                        // Flags both the height and the PPI box when the inch height times PPI
                        // leaves the 16 to 6000 pixel range.
                        PPIValid = HeightValid = mRegexForPixels.IsMatch(labelHeightValue.Text);
                    }
                    else if (mHeightUnit == Units.Pixels)
                    {
                        labelHeightValue.Text = textBoxImageHeight.Text;
                        PPIValid = true;
                    }

                    // When this handler was reached from the width handler, the flag is set and
                    // the width box is left alone.
                    if (checkBoxLockRatio.Checked && !mChangeByInternal)
                    {
                        int height = Convert.ToInt32(labelHeightValue.Text);
                        int width = (int)Math.Round(height * mLastRatio);

                        mChangeByInternal = true;

                        if (mWidthUnit == Units.Pixels)
                        {
                            textBoxImageWidth.Text = width.ToString();
                        }
                        else if (mWidthUnit == Units.Inches)
                        {
                            double widthInches = Math.Round((double)width / (double)Convert.ToInt32(textBoxImagePPI.Text), 2);
                            textBoxImageWidth.Text = widthInches.ToString(LocalizationUtils.CurrentCulture);
                        }

                        mChangeByInternal = false;
                    }
                }
            }
            else
            {
                labelHeightValue.Text = "0";
            }        
        }

        /// <summary>
        /// Not gated by window-size mode: a PPI change always recomputes both pixel labels from the
        /// current box texts. A box whose text fails its regex keeps its old label.
        /// </summary>
        private void textBoxImagePPI_TextChanged(object sender, EventArgs e)
        {
            PPIValid = mRegexForPPI.IsMatch(textBoxImagePPI.Text);
            
            if(PPIValid)
            {
                if (mWidthUnit == Units.Inches)
                {
                    if (mRegexForInches.IsMatch(textBoxImageWidth.Text))
                    {
                        var widthInches = Convert.ToDouble(textBoxImageWidth.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var widthPixels = (int)Math.Round(widthInches * ppi);
                        labelWidthValue.Text = widthPixels.ToString();

                        // Only inch values can go out of range through a PPI change; a pixel width
                        // in range stays in range at any PPI.
                        WidthValid = mRegexForPixels.IsMatch(labelWidthValue.Text);
                    }
                }
                else if (mWidthUnit == Units.Pixels)
                {
                    if (mRegexForPixels.IsMatch(textBoxImageWidth.Text))
                    {
                        labelWidthValue.Text = textBoxImageWidth.Text;
                    }
                }

                if (mHeightUnit == Units.Inches)
                {
                    if (mRegexForInches.IsMatch(textBoxImageHeight.Text))
                    {
                        var heightInches = Convert.ToDouble(textBoxImageHeight.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var heightPixels = (int)Math.Round(heightInches * ppi);
                        labelHeightValue.Text = heightPixels.ToString();

                        HeightValid = mRegexForPixels.IsMatch(labelHeightValue.Text);
                    }
                }
                else if (mHeightUnit == Units.Pixels)
                {
                    if (mRegexForPixels.IsMatch(textBoxImageHeight.Text))
                    {
                        labelHeightValue.Text = textBoxImageHeight.Text;
                    }
                }

                // After a valid PPI entry, the PPI box stays marked valid only if both resulting
                // pixel sizes are in range.
                PPIValid = WidthValid & HeightValid;
            }
            else
            {
                // An invalid PPI zeroes both labels because no pixel size can be derived.
                labelWidthValue.Text = "0";
                labelHeightValue.Text = "0";
            }
        }

        /// <summary>
        /// Records the ratio from the pixel labels only when both sizes are valid; turning the lock
        /// off leaves mLastRatio unchanged.
        /// </summary>
        private void checkBoxLockRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLockRatio.Checked && WidthValid && HeightValid)
            {
                int width = Convert.ToInt32(labelWidthValue.Text);
                int height = Convert.ToInt32(labelHeightValue.Text);

                mLastRatio = (double)width / (double)height;
            }
        }

        /// <summary>
        /// Index 0 locks the size to the current window, index 1 opens width and height for custom
        /// entry, and higher indices apply a predefined resolution with all three boxes disabled.
        /// </summary>
        private void comboBoxResolutions_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxResolutions.SelectedIndex;
            if (selectedIndex == 0)
            {
                mPublishAsCurrentWindowSize = true;

                // Window mode shows sizes at the last accepted PPI, not at the PPI currently in
                // the box.
                var ppi = Convert.ToDouble(mLastValidPPI);

                textBoxImageWidth.Enabled = false;
                textBoxImageHeight.Enabled = false;
                textBoxImagePPI.Enabled = true;

                double widthInches = 0;
                double heightInches = 0;

                // The labels take the window size directly; the box texts set below do not change
                // them, because the width and height handlers return early in this mode.
                labelWidthValue.Text = mCurrentWindowSize.Width.ToString();
                labelHeightValue.Text = mCurrentWindowSize.Height.ToString();

                if (mWidthUnit == Units.Inches)
                {
                    // Example: a 1000-pixel-wide window at 72 PPI shows 13.89 inches.
                    widthInches = Math.Round(mCurrentWindowSize.Width / ppi, 2);
                    textBoxImageWidth.Text = widthInches.ToString(LocalizationUtils.CurrentCulture);
                }
                else
                {
                    textBoxImageWidth.Text = mCurrentWindowSize.Width.ToString();
                }

                if (mHeightUnit == Units.Inches)
                {
                    heightInches = Math.Round(mCurrentWindowSize.Height / ppi, 2);
                    textBoxImageHeight.Text = heightInches.ToString(LocalizationUtils.CurrentCulture);
                }
                else
                {
                    textBoxImageHeight.Text = mCurrentWindowSize.Height.ToString();
                }

                WidthValid = true;
                HeightValid = true;
                PPIValid = true;

                // Setting the PPI box last runs the PPI handler, which recomputes the labels from
                // the rounded inch texts written above.
                textBoxImagePPI.Text = Convert.ToString(mLastValidPPI);
            }
            else if (selectedIndex == 1)
            {
                mPublishAsCurrentWindowSize = false;
                textBoxImageWidth.Enabled = true;
                textBoxImageHeight.Enabled = true;
                textBoxImagePPI.Enabled = true;
            }
            else
            {
                mPublishAsCurrentWindowSize = false;
                textBoxImageWidth.Enabled = false;
                textBoxImageHeight.Enabled = false;
                textBoxImagePPI.Enabled = false;

                var resolution = comboBoxResolutions.Items[selectedIndex] as PredefinedResolution;
                if (resolution != null)
                {
                    // Switching both units to pixels first lets the unit handlers convert the old
                    // texts, so the predefined pixel counts are then entered into pixel boxes.
                    comboBoxImageWidthUnit.SelectedIndex = 1;
                    comboBoxImageHeightUnit.SelectedIndex = 1;

                    // Suppresses the ratio update so the predefined width and height are both kept
                    // as given.
                    mChangeByInternal = true;
                    textBoxImageWidth.Text = resolution.Width.ToString();
                    textBoxImageHeight.Text = resolution.Height.ToString();
                    mChangeByInternal = false;

                    if (checkBoxLockRatio.Checked)
                    {
                        mLastRatio = (double)resolution.Width / (double)resolution.Height;
                    }
                    // Setting the PPI runs the PPI handler, which copies the pixel texts into the
                    // value labels.
                    textBoxImagePPI.Text = resolution.PPI.ToString();

                    WidthValid = true;
                    HeightValid = true;
                    PPIValid = true;
                }
            }
        }

        /// <summary>
        /// Converts the width text when its unit changes. mWidthUnit is updated before the text is
        /// rewritten, so the width handler then checks the new text against the new unit's regex.
        /// </summary>
        private void comboBoxImageWidthUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Units preUnit = mWidthUnit;
            Units curUnit = Units.Inches;

            if (comboBoxImageWidthUnit.SelectedIndex == (int)Units.Inches)
            {
                curUnit = Units.Inches;
            }
            else if (comboBoxImageWidthUnit.SelectedIndex == 1)
            {
                curUnit = Units.Pixels;
            }

            mWidthUnit = curUnit;

            if (mRegexForPPI.IsMatch(textBoxImagePPI.Text) && WidthValid)
            {
                if (curUnit == Units.Inches)
                {
                    if (preUnit == Units.Pixels)
                    {
                        double widthPixels = 0;
                        if (mPublishAsCurrentWindowSize)
                        {
                            // In window mode the conversion starts from the exact window width,
                            // not from the rounded text in the box.
                            widthPixels = Convert.ToDouble(mCurrentWindowSize.Width);
                        }
                        else
                        {
                            widthPixels = Convert.ToDouble(textBoxImageWidth.Text);
                        }

                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        // Example: 288 pixels at 72 PPI becomes 4 inches.
                        var widthInches = Math.Round(widthPixels / ppi, 2);
                        textBoxImageWidth.Text = widthInches.ToString(LocalizationUtils.CurrentCulture);
                    }
                }
                else if (curUnit == Units.Pixels)
                {
                    if (preUnit == Units.Inches)
                    {
                        if (mPublishAsCurrentWindowSize)
                        {
                            // Returning here writes the exact window width back, so converting to
                            // inches and back loses nothing to rounding.
                            textBoxImageWidth.Text = mCurrentWindowSize.Width.ToString(LocalizationUtils.CurrentCulture);
                            return;
                        }

                        var widthInches = Convert.ToDouble(textBoxImageWidth.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var widthPixels = Math.Round(widthInches * ppi);
                        textBoxImageWidth.Text = widthPixels.ToString();
                    }
                }
            }
            else
            {
                // An invalid width or PPI replaces the text with "0", which the width handler then
                // judges in the new unit, except in window mode, where that handler returns early.
                textBoxImageWidth.Text = "0";
            }
        }

        /// <summary>
        /// Same conversion as the width unit handler, applied to the height box and mHeightUnit.
        /// </summary>
        private void comboBoxImageHeightUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Units preUnit = mHeightUnit;
            Units curUnit = Units.Inches;

            if (comboBoxImageHeightUnit.SelectedIndex == (int)Units.Inches)
            {
                curUnit = Units.Inches;
            }
            else if (comboBoxImageHeightUnit.SelectedIndex == 1)
            {
                curUnit = Units.Pixels;
            }

            mHeightUnit = curUnit;

            if (mRegexForPPI.IsMatch(textBoxImagePPI.Text) && HeightValid)
            {
                if (curUnit == Units.Inches)
                {
                    if (preUnit == Units.Pixels)
                    {
                        double heightPixels = 0;
                        if (mPublishAsCurrentWindowSize)
                        {
                            heightPixels = Convert.ToDouble(mCurrentWindowSize.Height);
                        }
                        else
                        {
                            heightPixels = Convert.ToDouble(textBoxImageHeight.Text);
                        }

                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var heightInches = Math.Round(heightPixels / ppi, 2);
                        textBoxImageHeight.Text = heightInches.ToString(LocalizationUtils.CurrentCulture);
                    }
                }
                else if (curUnit == Units.Pixels)
                {
                    if (preUnit == Units.Inches)
                    {
                        if (mPublishAsCurrentWindowSize)
                        {
                            textBoxImageHeight.Text = mCurrentWindowSize.Height.ToString(LocalizationUtils.CurrentCulture);
                            return;
                        }

                        var heightInches = Convert.ToDouble(textBoxImageHeight.Text, LocalizationUtils.CurrentCulture);
                        var ppi = Convert.ToDouble(textBoxImagePPI.Text);
                        var heightPixels = Math.Round(heightInches * ppi);
                        textBoxImageHeight.Text = heightPixels.ToString();
                    }
                }
            }
            else
            {
                textBoxImageHeight.Text = "0";
            }
        }

        #endregion

        #region IOptionPanel Methods
        /// <summary>
        /// The panel itself is the control the option flow shows.
        /// </summary>
        Control IOptionPanel.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Writes pixel sizes from the labels and the PPI from the box only when all three flags
        /// hold; otherwise the options and the last-valid fields keep their previous values.
        /// </summary>
        public void UpdateOptions(PublishOptions options)
        {
            var imagePublishOptions = options as ImagePublishOptions;
            if (WidthValid && HeightValid && PPIValid)
            {
                imagePublishOptions.ImageWidth = Convert.ToInt32(labelWidthValue.Text);
                imagePublishOptions.ImageHeight = Convert.ToInt32(labelHeightValue.Text);
                imagePublishOptions.ImagePPI = Convert.ToInt32(textBoxImagePPI.Text);
                imagePublishOptions.TransparentBackgroud = TransparentCheckBox.Checked;
                imagePublishOptions.AntiAliasing = antiAliasing.Checked;

                // These become the values RevertInvalidOptions restores into invalid fields.
                mLastValidWidth = imagePublishOptions.ImageWidth;
                mLastValidHeight = imagePublishOptions.ImageHeight;
                mLastValidPPI = imagePublishOptions.ImagePPI;
            }
        }

        /// <summary>
        /// Checks width, then height, then PPI, and stops at the first failure. It warns the user,
        /// then focuses and selects the bad box so it can be retyped.
        /// </summary>
        public bool ValidateOptions()
        {
            if (!WidthValid)
            {
                MessageBox.Show(Resources.InvalidWidth, Resources.InvalidInputTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxImageWidth.Focus();
                textBoxImageWidth.SelectAll();
                return false;
            }

            if (!HeightValid)
            {
                MessageBox.Show(Resources.InvalidHeight, Resources.InvalidInputTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxImageHeight.Focus();
                textBoxImageHeight.SelectAll();
                return false;
            }

            if (!PPIValid)
            {
                MessageBox.Show(Resources.InvalidPPI, Resources.InvalidInputTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxImagePPI.Focus();
                textBoxImagePPI.SelectAll();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Units are reset to pixels before the last accepted values are written back. The
        /// last-valid values are then re-taken from the pixel labels and the PPI box.
        /// </summary>
        public void RevertInvalidOptions()
        {
            // Switching units fires the unit handlers first, so the pixel values restored below go
            // into pixel boxes.
            comboBoxImageWidthUnit.SelectedIndex = 1;
            comboBoxImageHeightUnit.SelectedIndex = 1;

            if (!WidthValid)
            {
                textBoxImageWidth.Text = mLastValidWidth.ToString();
            }

            if (!HeightValid)
            {
                textBoxImageHeight.Text = mLastValidHeight.ToString();
            }

            if (!PPIValid)
            {
                textBoxImagePPI.Text = mLastValidPPI.ToString();
            }

            // Re-reading from the labels relies on the text handlers having refreshed them from
            // the restored texts.
            mLastValidWidth = Convert.ToInt32(labelWidthValue.Text);
            mLastValidHeight = Convert.ToInt32(labelHeightValue.Text);
            mLastValidPPI = Convert.ToInt32(textBoxImagePPI.Text);
        }

        /// <summary>
        /// Saves the raw box texts and selected indices, valid or not, under fixed keys that
        /// LoadSettings reads back.
        /// </summary>
        public void SaveSettings(CachedSettings settings)
        {
            if(settings == null)
            {
                return;
            }
            settings.SaveInt32("ResolutionIndex", comboBoxResolutions.SelectedIndex);
            settings.SaveString("PPI", textBoxImagePPI.Text);
            settings.SaveInt32("WidthUnitIndex", comboBoxImageWidthUnit.SelectedIndex);
            settings.SaveString("Width", textBoxImageWidth.Text);
            settings.SaveInt32("HeightUnitIndex", comboBoxImageHeightUnit.SelectedIndex);
            settings.SaveString("Height", textBoxImageHeight.Text);
            settings.SaveBoolean("LockAspectRatio", checkBoxLockRatio.Checked);
            settings.SaveBoolean("TransparentBackground", TransparentCheckBox.Checked);
            settings.SaveBoolean("Anti-Aliasing", antiAliasing.Checked);
        }

        /// <summary>
        /// Restore order matters because each assignment fires its handler: resolution first, which
        /// may disable the boxes or switch to window mode, then PPI before the units and sizes, and
        /// each unit before its size, so every conversion uses the loaded PPI and unit.
        /// </summary>
        public void LoadSettings(CachedSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            if(settings.HasSettings)
            {
                comboBoxResolutions.SelectedIndex = settings.LoadInt32("ResolutionIndex");
                textBoxImagePPI.Text = settings.LoadString("PPI");
                comboBoxImageWidthUnit.SelectedIndex = settings.LoadInt32("WidthUnitIndex");
                textBoxImageWidth.Text = settings.LoadString("Width");
                comboBoxImageHeightUnit.SelectedIndex = settings.LoadInt32("HeightUnitIndex");
                textBoxImageHeight.Text = settings.LoadString("Height");
                // A restored checked state runs checkBoxLockRatio_CheckedChanged, which captures
                // the ratio from the labels just restored.
                checkBoxLockRatio.Checked = settings.LoadBoolean("LockAspectRatio");
                TransparentCheckBox.Checked = settings.LoadBoolean("TransparentBackground");
                antiAliasing.Checked = settings.LoadBoolean("Anti-Aliasing");
            }
        }

        /// <summary>
        /// Blocks until OK or Cancel sets DialogResult.
        /// </summary>
        public void ShowPanel()
        {
            ShowDialog();
        }

        #endregion
        /// <summary>
        /// Invalid input leaves the dialog open; otherwise the options are written before the
        /// settings are saved, and setting DialogResult closes the modal dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!ValidateOptions())
            {
                return;
            }

            UpdateOptions(mPublishOptions);
            SaveSettings(mSettings);

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Invalid fields go back to the last accepted values, so the dialog next shows a usable
        /// state; the publish options are not written.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            RevertInvalidOptions();

            DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
