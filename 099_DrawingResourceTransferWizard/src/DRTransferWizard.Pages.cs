using System;
using System.Windows.Forms;
using Inventor;

namespace Drawing_Resource_Transfer_Wizard
{
	public partial class DRTransferWizard
	{
		// Set while the wizard itself changes the page, so clicks on the tabs cannot skip steps.
		private bool ChangingPage = false;

		/// <summary>
		/// Setting it to true asks the copy loop to pause at its next check (sPausing); false lets
		/// a paused loop go on.
		/// </summary>
		public bool ProcessPaused
		{
			get { return ProcessPausedVal; }
			set
			{
				ProcessPausedVal = value;
				if (value && ProcessStatus != ProcessStatusEnum.sPaused)
					ProcessStatus = ProcessStatusEnum.sPausing;
			}
		}

		private void Wizard_Load(object sender, EventArgs e)
		{
			InvAppr.InitApprentice();
			RegUtil = new RegistryUtil(InvAppr.GetAppreticeVersionMajor(), InvAppr.GetAppreticeVersionMinor());
			InvUtil = new InventorUtil(RegUtil.ReadInitialWaitTime(), RegUtil.ReadMaxWaitTime());
			bDisabledPauseDlg = RegUtil.ReadDisabledPauseDialog();
			IWin32Window Owner = this;
			string Caption = this.Text;
			MsgDialogs = new MessageDialogs(ref Owner, ref Caption);
			TViewUtil = new TreeViewUtil(TreeViewDrwRes);
			HelpFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DRTransferWizard.chm");

			// Use the host modeller's application font when one is set.
			string FontName = string.Empty;
			int FontSize = 0;
			if (RegUtil.ReadInventorFont(ref FontName, ref FontSize) && FontName != string.Empty && FontSize > 0)
			{
				GlobDefautFontSize = this.Font.Size;
				this.Font = new System.Drawing.Font(FontName, FontSize);
				GlobFontUpdated = true;
			}
			LViewUtil.CreateHeaderSortImageList(ListViewTargets);
			ActivatePage(TabPageEnum.IntroPage, true);
		}

		private void Wizard_Closed(object sender, EventArgs e)
		{
			if (InvSrcDrw != null)
				InvUtil.CloseDrawing(ref InvSrcDrw);
			InvAppr.Close();
			InvUtil.CloseInventor();
		}

		private void NextButton_Click(object sender, EventArgs e)
		{
			switch ((TabPageEnum)TabControlWizard.SelectedIndex)
			{
				case TabPageEnum.SourceSelectionPage:
					CountSelectedResources();
					break;
				case TabPageEnum.OptionPage:
					InitSummaryControls();
					break;
				case TabPageEnum.SummaryPage:
					ActivatePage(TabPageEnum.ProgressPage, true);
					ProcessStatus = ProcessStatusEnum.sProcessing;
					CopyResources();
					return;
			}
			ActivatePage((TabPageEnum)(TabControlWizard.SelectedIndex + 1), true);
		}

		private void BackButton_Click(object sender, EventArgs e)
		{
			ActivatePage((TabPageEnum)(TabControlWizard.SelectedIndex - 1), true);
		}

		private void ActivatePage(TabPageEnum Page, bool Update)
		{
			ChangingPage = true;
			TabControlWizard.SelectedIndex = (int)Page;
			ChangingPage = false;
			if (Update)
				UpdateControls();
		}

		private void TabControlWizard_Selecting(object sender, TabControlCancelEventArgs e)
		{
			e.Cancel = !ChangingPage;
		}

		/// <summary>
		/// Back and Next follow the page and what has been chosen so far; while copying only a
		/// pause allows leaving.
		/// </summary>
		private void UpdateControls()
		{
			TabPageEnum Page = (TabPageEnum)TabControlWizard.SelectedIndex;
			bool Running = Page == TabPageEnum.ProgressPage;
			BackButton.Enabled = Page > TabPageEnum.IntroPage && Page < TabPageEnum.ProgressPage;
			switch (Page)
			{
				case TabPageEnum.SourceSelectionPage:
					NextButton.Enabled = InvSrcDrw != null && TreeViewDrwRes.Nodes.Count > 0 && TreeViewDrwRes.Nodes[0].Checked;
					break;
				case TabPageEnum.TargetSelectionPage:
					NextButton.Enabled = NumTargets() > 0;
					break;
				default:
					NextButton.Enabled = Page < TabPageEnum.ProgressPage;
					break;
			}
			ExitButton.Enabled = !Running || ProcessStatus == ProcessStatusEnum.sPaused;
		}

		private void CountSelectedResources()
		{
			TreeNode RootNode = TreeViewDrwRes.Nodes[0];
			NumSelectedBorders = CountChecked(RootNode.Nodes[0], ref StrBorders);
			NumSelectedTitleBlocks = CountChecked(RootNode.Nodes[1], ref StrTitleBlocks);
			NumSelectedSketchedSymbols = CountChecked(RootNode.Nodes[2], ref StrSketchedSymbols);
		}

		private int CountChecked(TreeNode Node, ref string Names)
		{
			int Count = 0;
			Names = string.Empty;
			foreach (TreeNode Child in Node.Nodes)
			{
				if (Child.Checked)
				{
					Names = Count == 0 ? Child.Text : Names + ", " + Child.Text;
					Count++;
				}
			}
			return Count;
		}

		/// <summary>
		/// A resource whose sketch text cannot be read is not offered; it goes to the skipped list.
		/// </summary>
		private bool IsSketchTransferable(ref DrawingSketch Sketch, string Name)
		{
			try
			{
				foreach (Inventor.TextBox TBox in Sketch.TextBoxes)
				{
					string Text = TBox.FormattedText;
				}
				return true;
			}
			catch (Exception)
			{
				string Reason = WizardResources.GetString("IDS_CHECK_RESULT_NOT_TRANSFERABLE");
				SkippedResourcesDlg.Add(ref Name, ref Reason);
				return false;
			}
		}

		private void ControlSetFocus(Control Ctrl)
		{
			Ctrl.Focus();
		}
	}
}
