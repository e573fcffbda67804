/*
 * Provides a borderless, see-through pop-up form hosting one text box that widens as text is
 * typed. The form's fuchsia background is also its transparency key, so only the text box shows.
 * Key presses in the box are wrapped in the application's KeyboardEventContext and re-raised
 * through the two public events. A form outside the HUD gets no HUD keyboard events, so listeners
 * need this route to see those keys.
 */
using ACDisplay = Autodesk.Catalyst.Components.Display;
using CFAttributes = Autodesk.Catalyst.Components.Display.Attributes;
using CCMath = Autodesk.Catalyst.Components.Core.Math;
using CMObjects = Autodesk.Catalyst.Components.Model.Objects;
using CCUtilty = Autodesk.Catalyst.Components.Core.Utility;
using CFObjects = Autodesk.Catalyst.Components.Framework.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class TextField : System.Windows.Forms.Form
    {
        public delegate void TextFieldEditEventContextHandler(KeyboardEventContext context);
        /// <summary>
        /// Raised with a context built from each KeyDown of the text box; the KeyUp event below
        /// works the same way.
        /// </summary>
        public event TextFieldEditEventContextHandler mOnEditTextBoxKeyDownEvent;
        public event TextFieldEditEventContextHandler mOnEditTextBoxKeyUpEvent;

        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        /// <summary>
        /// Lower bound on width, in pixels, passed in as minsize.
        /// </summary>
        private int mMinWidth;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox editTextBox;

        public TextField(Autodesk.Catalyst.Components.Framework.Objects.Application application, int minsize)
        {
            mApplication = application;
            mMinWidth = minsize;
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Public properties

        public System.Windows.Forms.TextBox NameTextBox
        {
            get
            {
                return editTextBox;
            }
        }

        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            this.editTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // editTextBox
            // 
            this.editTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.editTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.editTextBox.Font = CCUtilty.FontUtility.CreateFont("Segoe UI", 14f, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.editTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editTextBox.Location = new System.Drawing.Point(0, 0);
            this.editTextBox.Name = "editTextBox";
            this.editTextBox.Size = new System.Drawing.Size(96, 19);
            this.editTextBox.TabIndex = 1;
            this.editTextBox.TextChanged += new System.EventHandler(this.editTextBox_TextChanged);
            this.editTextBox.KeyDown += new KeyEventHandler(editTextBox_KeyDown);
            this.editTextBox.KeyUp += new KeyEventHandler(editTextBox_KeyUp);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(125, 29);
            this.Controls.Add(this.editTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TextField";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.TextChanged += new EventHandler(editTextBox_TextChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FireOnEditTextBoxKeyDownEvent(KeyboardEventContext context)
        {
            // Checked for null so typing with no subscribers raises nothing.
            if (mOnEditTextBoxKeyDownEvent != null)
            {
                mOnEditTextBoxKeyDownEvent(context);
            }
        }

        private void FireEditTextBoxKeyUpEvent(KeyboardEventContext context)
        {
            if (mOnEditTextBoxKeyUpEvent != null)
            {
                mOnEditTextBoxKeyUpEvent(context);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        void editTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Import dia boxes created outside of the HUD do not receive events.  So
            // we have to go around the encapsulation.
            KeyboardEventContext context = new KeyboardEventContext(mApplication, sender, e);
            FireOnEditTextBoxKeyDownEvent(context);
        }

        void editTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Import dia boxes created outside of the HUD do not receive events.  So
            // we have to go around the encapsulation.
            KeyboardEventContext context = new KeyboardEventContext(mApplication, sender, e);
            FireEditTextBoxKeyUpEvent(context);
        }

        /// <summary>
        /// Both the text box's and the form's TextChanged land here, and both measure the text box
        /// text.
        /// </summary>
        private void editTextBox_TextChanged(object sender, EventArgs e)
        {
            // Resize the element based on text size
            Size size = TextRenderer.MeasureText(NameTextBox.Text, NameTextBox.Font);

            // Width is the larger of the measured text width and the minimum. With a minimum of
            // 100, text 60 wide gives 100 and text 140 wide gives 140. Height follows the text
            // box.
            this.Size = new System.Drawing.Size(Math.Max(size.Width, mMinWidth), NameTextBox.Size.Height);
            // The box is then stretched to the whole form so the two stay the same size.
            NameTextBox.Size = this.Size;
        }

        #endregion
    }
}
