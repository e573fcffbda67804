using System.Drawing;
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	public partial class DRTransferWizard
	{
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new ToolTip(this.components);
			this.ImageListSourceTree = new ImageList(this.components);
			this.ImageListTreeStates = new ImageList(this.components);
			this.OpenSourceFileDialog = new OpenFileDialog();
			this.OpenTargetFilesDialog = new OpenFileDialog();
			this.OpenSourceFileDialog.Filter = "Drawings (*.idw;*.dwg)|*.idw;*.dwg|All files (*.*)|*.*";
			this.OpenTargetFilesDialog.Filter = this.OpenSourceFileDialog.Filter;
			this.OpenTargetFilesDialog.Multiselect = true;

			this.LabelWizardTitle = NewLabel("Drawing Resource Transfer Wizard");
			this.LabelWizardTitle.Dock = DockStyle.Top;
			this.LabelWizardTitle.Font = new Font(this.Font, FontStyle.Bold);
			this.Banner = new PictureBox();
			this.Banner.Dock = DockStyle.Top;
			this.Banner.Height = 4;

			// Welcome
			this.TabPageWelcome = NewPage("Welcome", this.LabelWelcomeSubtitle = NewLabel("Welcome"),
				this.LabelWelcomeText = NewLabel("Copies borders, title blocks and sketched symbols from a source drawing into target drawings."),
				this.PictureBoxWelcome = new PictureBox());
			// Source
			this.TextBoxSrcDrw = new TextBox();
			this.TextBoxSrcDrw.ReadOnly = true;
			this.TextBoxSrcDrw.Width = 480;
			this.ButtonSource = new Button();
			this.ButtonSource.Text = "Browse...";
			this.TreeViewDrwRes = new TreeView();
			this.TreeViewDrwRes.CheckBoxes = true;
			this.TreeViewDrwRes.Size = new Size(320, 180);
			this.PictureBoxPreview = new PictureBox();
			this.PictureBoxPreview.Size = new Size(120, 120);
			this.TabPageSource = NewPage("Source", this.LabelSourceDrawing = NewLabel("Source drawing:"), this.TextBoxSrcDrw, this.ButtonSource,
				this.LabelSourceResource = NewLabel("Resources to copy:"), this.TreeViewDrwRes, this.LabelPreview = NewLabel("Preview:"), this.PictureBoxPreview,
				this.LabelPressNext = NewLabel("Press Next to choose the target drawings."));
			// Targets
			this.ListViewTargets = new ListView();
			this.ListViewTargets.View = View.Details;
			this.ListViewTargets.CheckBoxes = true;
			this.ListViewTargets.FullRowSelect = true;
			this.ListViewTargets.Size = new Size(580, 260);
			this.ListViewTargets.Columns.Add("Name", AutosizeColumnWidth);
			this.ListViewTargets.Columns.Add("Folder", AutosizeColumnWidth);
			this.ButtonAddFiles = new Button();
			this.ButtonAddFiles.Text = "Add...";
			this.TabPageTarget = NewPage("Targets", NewLabel("Target drawings:"), this.ListViewTargets, this.ButtonAddFiles);
			// Options
			this.RadioButtonYes = new RadioButton();
			this.RadioButtonYes.Text = "Yes";
			this.RadioButtonYes.Location = new Point(10, 20);
			this.RadioButtonNo = new RadioButton();
			this.RadioButtonNo.Text = "No";
			this.RadioButtonNo.Location = new Point(10, 45);
			this.GroupBox1 = new GroupBox();
			this.GroupBox1.Size = new Size(300, 75);
			this.GroupBox1.Controls.AddRange(new Control[] { this.RadioButtonYes, this.RadioButtonNo });
			this.TabPageOptions = NewPage("Options", this.LabelOptionsComment = NewLabel("Choose how resources that already exist in a target are handled."),
				this.LabelReplaceExistingResource = NewLabel("Replace existing resources:"), this.GroupBox1,
				this.LabelOptionsNote = NewLabel("Targets are saved after copying."), this.PictureBoxOptions = new PictureBox());
			// Summary
			this.GroupBox2 = new GroupBox();
			this.GroupBox2.Size = new Size(400, 140);
			Label[] SummaryLabels = { this.LabelNumBorders = NewLabel("Borders:"), this.LabelSelectedBorders = NewLabel("0"),
				this.LabelNumTBlocks = NewLabel("Title blocks:"), this.LabelSelectedTitleBlocks = NewLabel("0"),
				this.LabelNumSSymbols = NewLabel("Sketched symbols:"), this.LabelSelectedSketchedSymbols = NewLabel("0"),
				this.LabelNumTargetDrawings = NewLabel("Target drawings:"), this.LabelTargetDrawings = NewLabel("0"),
				NewLabel("Replace existing:"), this.LabelReplaceExisting = NewLabel("") };
			for (int i = 0; i < SummaryLabels.Length; i++)
			{
				SummaryLabels[i].Location = new Point(10 + (i % 2) * 200, 20 + (i / 2) * 23);
				this.GroupBox2.Controls.Add(SummaryLabels[i]);
			}
			this.TabPageSummary = NewPage("Summary", this.LabelStartSubtitle = NewLabel("Ready to copy"), this.GroupBox2,
				this.LabelStartComment = NewLabel("Press Next to start."), this.PictureBoxSummary = new PictureBox());
			// Progress
			this.ProgressBar1 = new ProgressBar();
			this.ProgressBar1.Width = 480;
			this.ProgressBar1.Step = 1;
			this.TextBoxProgress = NewLogBox();
			this.TabPageProgress = NewPage("Progress", this.LabelProgressStatus = NewLabel("Status:"), this.LabelStatus = NewLabel(""),
				this.LabelProgressOverall = NewLabel("Overall progress:"), this.ProgressBar1,
				this.LabelFileProcessedText = NewLabel("Drawings processed:"), this.LabelFileProcessed = NewLabel("0"),
				this.LabelFileSkippedText = NewLabel("Drawings skipped:"), this.LabelFilesSkipped = NewLabel("0"),
				this.LabelCurrentFileText = NewLabel("Current drawing:"), this.LabelCurrentFile = NewLabel(""),
				this.LabelLog = NewLabel("Log:"), this.TextBoxProgress);
			// Complete
			this.TextBoxComplete = NewLogBox();
			this.TabPageComplete = NewPage("Complete", this.LabelProcessCompleteSubtitle = NewLabel("Finished"),
				this.LabelProcessCompleted = NewLabel(""), this.LabelFinalResults = NewLabel("Results:"), this.TextBoxComplete,
				this.PictureBoxComplete = new PictureBox());

			this.TabControlWizard = new TabControl();
			this.TabControlWizard.Dock = DockStyle.Fill;
			this.TabControlWizard.TabPages.AddRange(new TabPage[] { this.TabPageWelcome, this.TabPageSource, this.TabPageTarget,
				this.TabPageOptions, this.TabPageSummary, this.TabPageProgress, this.TabPageComplete });
			this.TabControlWizard.Selecting += TabControlWizard_Selecting;

			FlowLayoutPanel ButtonPanel = new FlowLayoutPanel();
			ButtonPanel.Dock = DockStyle.Bottom;
			ButtonPanel.Height = 34;
			ButtonPanel.FlowDirection = FlowDirection.RightToLeft;
			ButtonPanel.Controls.Add(this.ExitButton = NewButton("Exit"));
			ButtonPanel.Controls.Add(this.NextButton = NewButton("Next >"));
			ButtonPanel.Controls.Add(this.BackButton = NewButton("< Back"));
			ButtonPanel.Controls.Add(this.WizardHelpButton = NewButton("Help"));
			this.StatusBarPanel1 = new StatusBarPanel();
			this.StatusBarPanel1.AutoSize = StatusBarPanelAutoSize.Spring;
			this.WizardStatusBar = new StatusBar();
			this.WizardStatusBar.ShowPanels = true;
			this.WizardStatusBar.Panels.Add(this.StatusBarPanel1);

			this.Controls.Add(this.TabControlWizard);
			this.Controls.Add(this.Banner);
			this.Controls.Add(this.LabelWizardTitle);
			this.Controls.Add(ButtonPanel);
			this.Controls.Add(this.WizardStatusBar);
			this.ClientSize = new Size(640, 500);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Text = "Drawing Resource Transfer Wizard";
			this.RadioButtonNo.Checked = true;
		}

		private static Label NewLabel(string Text)
		{
			Label NewLbl = new Label();
			NewLbl.AutoSize = true;
			NewLbl.Text = Text;
			return NewLbl;
		}

		private static Button NewButton(string Text)
		{
			Button NewBtn = new Button();
			NewBtn.Text = Text;
			return NewBtn;
		}

		private static TextBox NewLogBox()
		{
			TextBox LogBox = new TextBox();
			LogBox.Multiline = true;
			LogBox.ReadOnly = true;
			LogBox.ScrollBars = ScrollBars.Both;
			LogBox.Size = new Size(580, 160);
			return LogBox;
		}

		/// <summary>
		/// A wizard page lays its controls out from top to bottom.
		/// </summary>
		private static TabPage NewPage(string Text, params Control[] PageControls)
		{
			FlowLayoutPanel Flow = new FlowLayoutPanel();
			Flow.Dock = DockStyle.Fill;
			Flow.FlowDirection = FlowDirection.TopDown;
			Flow.WrapContents = false;
			Flow.AutoScroll = true;
			Flow.Controls.AddRange(PageControls);
			TabPage Page = new TabPage(Text);
			Page.Controls.Add(Flow);
			return Page;
		}
	}
}
