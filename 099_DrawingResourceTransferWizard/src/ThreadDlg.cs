using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	/// <summary>
	/// The small window shown while resources are copied: it shows the progress within the current
	/// drawing and lets the user pause and resume. The wizard's copy loop keeps it responsive.
	/// </summary>
	public class ThreadDlg : Form
	{
		private Label LabelProgress;
		private Button ButtonPause;
		private DRTransferWizard Wizard;

		public ThreadDlg()
		{
			this.LabelProgress = new Label();
			this.ButtonPause = new Button();
			this.LabelProgress.Dock = DockStyle.Fill;
			this.LabelProgress.TextAlign = ContentAlignment.MiddleCenter;
			this.ButtonPause.Dock = DockStyle.Bottom;
			this.ButtonPause.Text = "Pause";
			this.ButtonPause.Click += ButtonPause_Click;
			this.Controls.Add(this.LabelProgress);
			this.Controls.Add(this.ButtonPause);
			this.ClientSize = new Size(260, 90);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.ControlBox = false;
			this.Text = "Processing";
		}

		public void SetFont(Font NewFont)
		{
			this.Font = NewFont;
		}

		/// <summary>
		/// Start shows the window beside the wizard, Finished closes it; every call updates the
		/// count of resources done in the current drawing.
		/// </summary>
		public void UpdateThreadProcess(int NumProcessed, int NumTotal, bool Start, bool Finished, DRTransferWizard Owner)
		{
			this.Wizard = Owner;
			if (Finished)
			{
				this.Close();
				return;
			}
			this.LabelProgress.Text = string.Format("{0} / {1}", NumProcessed, NumTotal);
			this.ButtonPause.Text = Owner.ProcessPaused ? "Resume" : "Pause";
			if (Start)
			{
				this.Show(Owner);
			}
		}

		private void ButtonPause_Click(object sender, EventArgs e)
		{
			this.Wizard.ProcessPaused = !this.Wizard.ProcessPaused;
			this.ButtonPause.Text = this.Wizard.ProcessPaused ? "Resume" : "Pause";
		}
	}
}
