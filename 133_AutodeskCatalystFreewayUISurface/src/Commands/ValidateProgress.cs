/*
 * Progress dialog for a validate run, with six label lines, an OK button and a Stop button that
 * starts hidden. Text updates and closing are marshalled onto the form's UI thread, so code on
 * other threads can call them. A Stop click only records a flag on the interactor passed to the
 * constructor; it does not close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Commands
{
    public class ValidateProgress : Form
    {
        public ValidateProgress(ValidateCmdInteractor validateCmdInteractor)
        {
            this.mValidateCmdInteractor = validateCmdInteractor;

            InitializeComponent();

            // InitializeComponent fills the labels with placeholder texts, so the labels must be
            // cleared after it runs.
            this.Textfield1.Text = "";
            this.Textfield2.Text = "";
            this.Textfield3.Text = "";
            this.Textfield4.Text = "";
            this.Textfield5.Text = "";
            this.Textfield6.Text = "";
        }

        public void CloseForm()
        {
            // On a non-UI thread this calls itself again on the UI thread through a blocking
            // Invoke, then returns so Close runs only once.
            if (this.InvokeRequired) { Action func = () => CloseForm(); this.Invoke(func); return; }

            Close();
        }
        /// <summary>
        /// Makes the stop button visible to the dialog.
        /// </summary>
        public void ShowStopButton()
        {            
            this.StopBtn.Visible = true;            
        }

        public void SetTextField(int index, string text)
        {
            // Uses the same marshalling as CloseForm, passing index and text through to the
            // UI-thread call.
            if (this.InvokeRequired) { Action<int, string> func = (i, t) => SetTextField(i, t); this.Invoke(func, index, text); return; }
            // Only 1 to 5 pick their own label; any other index, such as 0 or 7, writes
            // Textfield6.
            if (index == 1) Textfield1.Text = text;
            else if (index == 2) Textfield2.Text = text;
            else if (index == 3) Textfield3.Text = text;
            else if (index == 4) Textfield4.Text = text;
            else if (index == 5) Textfield5.Text = text;
            else Textfield6.Text = text;
        }

        public Button OK_button
        {
            get { return OKbutton; }
        }

        public void SetPosition(int left, int top)
        {
            this.Left = left;
            this.Top = top;
        }

        void InitializeComponent()
        {
            this.Textfield1 = new System.Windows.Forms.Label();
            this.Textfield2 = new System.Windows.Forms.Label();
            this.Textfield3 = new System.Windows.Forms.Label();
            this.OKbutton = new System.Windows.Forms.Button();
            this.Textfield4 = new System.Windows.Forms.Label();
            this.Textfield5 = new System.Windows.Forms.Label();
            this.Textfield6 = new System.Windows.Forms.Label();
            this.StopBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Textfield1
            // 
            this.Textfield1.Location = new System.Drawing.Point(33, 23);
            this.Textfield1.Name = "Textfield1";
            this.Textfield1.Size = new System.Drawing.Size(502, 17);
            this.Textfield1.TabIndex = 2;
            this.Textfield1.Text = "text1";
            // 
            // Textfield2
            // 
            this.Textfield2.Location = new System.Drawing.Point(33, 54);
            this.Textfield2.Name = "Textfield2";
            this.Textfield2.Size = new System.Drawing.Size(502, 17);
            this.Textfield2.TabIndex = 3;
            this.Textfield2.Text = "text2";
            // 
            // Textfield3
            // 
            this.Textfield3.Location = new System.Drawing.Point(33, 81);
            this.Textfield3.Name = "Textfield3";
            this.Textfield3.Size = new System.Drawing.Size(502, 17);
            this.Textfield3.TabIndex = 5;
            this.Textfield3.Text = "text3";
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Location = new System.Drawing.Point(495, 181);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 33);
            this.OKbutton.TabIndex = 4;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            // 
            // Textfield4
            // 
            this.Textfield4.Location = new System.Drawing.Point(33, 107);
            this.Textfield4.Name = "Textfield4";
            this.Textfield4.Size = new System.Drawing.Size(502, 17);
            this.Textfield4.TabIndex = 6;
            this.Textfield4.Text = "text4";
            // 
            // Textfield5
            // 
            this.Textfield5.Location = new System.Drawing.Point(33, 134);
            this.Textfield5.Name = "Textfield5";
            this.Textfield5.Size = new System.Drawing.Size(502, 17);
            this.Textfield5.TabIndex = 7;
            this.Textfield5.Text = "text5";
            // 
            // Textfield6
            // 
            this.Textfield6.Location = new System.Drawing.Point(33, 162);
            this.Textfield6.Name = "Textfield6";
            this.Textfield6.Size = new System.Drawing.Size(502, 17);
            this.Textfield6.TabIndex = 9;
            this.Textfield6.Text = "text6";
            // 
            // StopBtn
            // 
            this.StopBtn.Location = new System.Drawing.Point(368, 182);
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Size = new System.Drawing.Size(121, 32);
            this.StopBtn.TabIndex = 8;
            this.StopBtn.Text = Properties.Resources.IDS_VALIDATE_DIALOG_STOP;
            this.StopBtn.UseVisualStyleBackColor = true;
            this.StopBtn.Visible = false;
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // ValidateProgress
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 226);
            this.ControlBox = false;
            this.Controls.Add(this.StopBtn);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Textfield6);
            this.Controls.Add(this.Textfield5);
            this.Controls.Add(this.Textfield4);
            this.Controls.Add(this.Textfield3);
            this.Controls.Add(this.Textfield2);
            this.Controls.Add(this.Textfield1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = Properties.Resources.IDS_VALIDATE_DIALOG_TITLE;
            this.Load += new System.EventHandler(this.ValidateProgress_Load);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Textfield1;
        private System.Windows.Forms.Label Textfield2;
        private  System.Windows.Forms.Button OKbutton;
        private  System.Windows.Forms.Label Textfield3;
        private System.Windows.Forms.Label Textfield4;
        private System.Windows.Forms.Label Textfield5;
        private System.Windows.Forms.Label Textfield6;
        private System.Windows.Forms.Button StopBtn;
        private ValidateCmdInteractor mValidateCmdInteractor;
        private void ValidateProgress_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Only the interactor's StopButtonPressed is set to true here.
        /// </summary>
        private void StopBtn_Click(object sender, EventArgs e)
        {
            // save stop flag in interactor attribute
            mValidateCmdInteractor.StopButtonPressed = true;
        }




    }
}
