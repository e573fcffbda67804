/*
 * Lets the user pick a source drawing and target drawings, then copies the chosen borders, title
 * blocks and sketched symbols from the source into each target. ButtonSource_Click opens the
 * source into InvSrcDrw and builds a tree whose leaf Tags hold the source definitions.
 * ButtonAddTarget_Click checks each picked target and keeps the list view and Table, keyed by full
 * path, in step. CopyResources then goes through checked targets and checked leaves, calling
 * PauseTest between steps. A per-target skip flag, once set, turns the remaining copies and the
 * save into log entries only.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Inventor;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using RxInventorUtilitiesInterop;
using Drawing_Resource_Transfer_Wizard;
using File = System.IO.File;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using Application = System.Windows.Forms.Application;
using TextBox = System.Windows.Forms.TextBox;
using _InventorDrawingDocument = Inventor._DrawingDocument;

namespace Drawing_Resource_Transfer_Wizard
{
	public partial class DRTransferWizard : Form
	{
		/// <summary>
		/// Builds a root with three category children in a fixed order: borders, title blocks,
		/// sketched symbols. CopyResources reads them back by position as Nodes[0], [1] and [2], so
		/// the order must stay. ResourceAdded comes out true only if at least one leaf was added.
		/// </summary>
		private void InsertDrwResourcesToTreeCtrl(ref _InventorDrawingDocument DrwDoc, ref bool ResourceAdded)
		{
			TreeViewDrwRes.Nodes.Clear();
			TreeViewDrwRes.BeginUpdate();
			// Reset first so the caller sees false when nothing qualifies or an exception cuts the
			// walk short.
			ResourceAdded = false;
			try
			{
				TreeNode TreeNodeDrwRes = TreeViewDrwRes.Nodes.Add(this.WizardResources.GetString("IDS_DR_DRAWING_RESOURCES"));
				TreeNodeDrwRes.Checked = true;
				// Image indices pick icons from the tree's image list: 0 for the root, 1 to 3 for
				// the categories, 4 to 6 for their leaves.
				TreeNodeDrwRes.ImageIndex = 0;
				TreeNodeDrwRes.SelectedImageIndex = 0;
				TreeNode TreeNodeDrwBorders = TreeNodeDrwRes.Nodes.Add(this.WizardResources.GetString("IDS_DR_BORDERS"));
				TreeNodeDrwBorders.Checked = true;
				TreeNodeDrwBorders.ImageIndex = 1;
				TreeNodeDrwBorders.SelectedImageIndex = 1;
				TreeNode TreeNodeDrwTBlocks = TreeNodeDrwRes.Nodes.Add(this.WizardResources.GetString("IDS_DR_TITLE_BLOCKS"));
				TreeNodeDrwTBlocks.Checked = true;
				TreeNodeDrwTBlocks.ImageIndex = 2;
				TreeNodeDrwTBlocks.SelectedImageIndex = 2;
				TreeNode TreeNodeDrwSketchedSymbols = TreeNodeDrwRes.Nodes.Add(this.WizardResources.GetString("IDS_DR_SKETCHED_SYMBOLS"));
				TreeNodeDrwSketchedSymbols.Checked = true;
				TreeNodeDrwSketchedSymbols.ImageIndex = 3;
				TreeNodeDrwSketchedSymbols.SelectedImageIndex = 3;
				IEnumerator borderDefs = null;
				try
				{
					borderDefs = DrwDoc.BorderDefinitions.GetEnumerator();
					while (borderDefs.MoveNext())
					{
						BorderDefinition Def = (BorderDefinition)borderDefs.Current;
						// Only borders exclude the default definition; title blocks and sketched
						// symbols have no such test.
						if (!Def.IsDefault)
						{
							DrawingSketch Sketch = Def.Sketch;
							if (this.IsSketchTransferable(ref Sketch, Def.Name))
							{
								TreeNode TBNode = new TreeNode();
								TBNode.Text = Def.Name;
								TBNode.Checked = true;
								// The definition object rides in Tag so the copy loop can cast it
								// back without looking it up by name again.
								TBNode.Tag = Def;
								TBNode.ImageIndex = 4;
								TBNode.SelectedImageIndex = 4;
								TreeNodeDrwBorders.Nodes.Add(TBNode);
								ResourceAdded = true;
							}
						}
					}
				}
				finally
				{
					// The enumerator is disposed only if it implements IDisposable, since the `as`
					// cast would otherwise yield null.
					if (borderDefs is IDisposable)
					{
						(borderDefs as IDisposable).Dispose();
					}
				}

				IEnumerator titleBlockDefs = null;
				try
				{
					titleBlockDefs = DrwDoc.TitleBlockDefinitions.GetEnumerator();
					while (titleBlockDefs.MoveNext())
					{
						TitleBlockDefinition Def = (TitleBlockDefinition)titleBlockDefs.Current;
						DrawingSketch Sketch = Def.Sketch;
						if (this.IsSketchTransferable(ref Sketch, Def.Name))
						{
							TreeNode TBNode = new TreeNode();
							TBNode.Text = Def.Name;
							TBNode.Checked = true;
							TBNode.Tag = Def;
							TBNode.ImageIndex = 5;
							TBNode.SelectedImageIndex = 5;
							TreeNodeDrwTBlocks.Nodes.Add(TBNode);
							ResourceAdded = true;
						}
					}
				}
				finally
				{
					if (titleBlockDefs is IDisposable)
					{
						(titleBlockDefs as IDisposable).Dispose();
					}
				}
				IEnumerator symbolDefs = null;
				try
				{
					symbolDefs = DrwDoc.SketchedSymbolDefinitions.GetEnumerator();
					while (symbolDefs.MoveNext())
					{
						SketchedSymbolDefinition Def = (SketchedSymbolDefinition)symbolDefs.Current;
						DrawingSketch Sketch = Def.Sketch;
						if (this.IsSketchTransferable(ref Sketch, Def.Name))
						{
							TreeNode TBNode = new TreeNode();
							TBNode.Text = Def.Name;
							TBNode.Checked = true;
							TBNode.Tag = Def;
							TBNode.ImageIndex = 6;
							TBNode.SelectedImageIndex = 6;
							TreeNodeDrwSketchedSymbols.Nodes.Add(TBNode);
							ResourceAdded = true;
						}
					}
				}
				finally
				{
					if (symbolDefs is IDisposable)
					{
						(symbolDefs as IDisposable).Dispose();
					}
				}
				// Runs only after all leaves exist, so TViewUtil sees the complete tree.
				this.TViewUtil.Initialize(TreeNodeDrwRes);
			}
			catch (Exception exception)
			{
				// Any exception is recorded and cleared at once, so the method returns normally
				// with whatever nodes were added before the failure.
				ProjectData.SetProjectError(exception);
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Runs on every path so EndUpdate always pairs with BeginUpdate and the tree is
				// shown fully expanded.
				TreeViewDrwRes.ExpandAll();
				TreeViewDrwRes.EndUpdate();
			}
		}

		/// <summary>
		/// Returns false when InvAppr yields no thumbnail or the conversion throws; in both cases
		/// PictureBoxPreview keeps its current image.
		/// </summary>
		private bool InsertPreview(ref string FileName)
		{
			bool result = false;
			try
			{
				stdole.IPictureDisp pictureDisp = null;
				if (!this.InvAppr.GetThumbnail(FileName, ref pictureDisp))
				{
					result = false;
					return result;
				}
				ConvertImage oIObjectConverter = new ConvertImage();
				PictureBoxPreview.Image = ConvertImage.IPictureToImage(pictureDisp);
				result = true;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private void ClearPreview()
		{
			PictureBoxPreview.Image = this.ImagePreviewNotAvailable;
		}

		private void InitSourceControls()
		{
			TextBoxSrcDrw.Text = string.Empty;
			TreeViewDrwRes.Nodes.Clear();
			this.ClearPreview();
		}

		/// <summary>
		/// GetDirectoryName returns null for a root path, so the root itself is used:
		/// "C:\parts\a.idw" gives "C:\parts", while "C:\" gives "C:\".
		/// </summary>
		private string GetDirectory(string path)
		{
			string result;
			if ((result = Path.GetDirectoryName(path)) == null)
			{
				result = Path.GetPathRoot(path);
			}
			return result;
		}

		/// <summary>
		/// Opens a newly chosen source drawing into InvSrcDrw and fills the resource tree. Every
		/// failure branch resets status text, controls and cursor before returning.
		/// </summary>
		private void ButtonSource_Click(object sender, EventArgs e)
		{
			this.OpenSourceFileDialog.FileName = this.RegUtil.ReadSourceFilename();
			this.OpenSourceFileDialog.InitialDirectory = this.RegUtil.ReadSourceInitialFolder();
			// A remembered folder that no longer exists is cleared, so the dialog opens in its
			// default place.
			if (!Directory.Exists(this.OpenSourceFileDialog.InitialDirectory))
			{
				this.OpenSourceFileDialog.InitialDirectory = string.Empty;
			}
			// Nothing happens unless the user confirms a file whose name differs, by binary
			// comparison, from the one already shown.
			if (this.OpenSourceFileDialog.ShowDialog(this) == DialogResult.OK && Operators.CompareString(TextBoxSrcDrw.Text, this.OpenSourceFileDialog.FileName, false) != 0)
			{
				string Filename = this.OpenSourceFileDialog.FileName;
				// IsInventorFile takes the name by ref, so the possibly changed name is written
				// back to the dialog.
				bool IsInvFile = this.InvAppr.IsInventorFile(ref Filename);
				this.OpenSourceFileDialog.FileName = Filename;
				if (!IsInvFile)
				{
					string Message = this.WizardResources.GetString("IDS_SOURCE_FILES_SELECT_WARNING_MSG");
					MsgDialogs.WarningDlg(ref Message);
					this.ProcessEvents();
					return;
				}
				else
				{
					this.SetCursor(true);
					this.ProcessEvents();
					this.InitSourceControls();
					// The name and folder are stored so the next open reads them back as the
					// dialog's defaults.
					if (!this.RegUtil.WriteSourceFilename(Path.GetFileName(this.OpenSourceFileDialog.FileName)))
					{
					}
					if (!this.RegUtil.WriteSourceInitialFolder(this.GetDirectory(this.OpenSourceFileDialog.FileName)))
					{
					}
					// The earlier source is closed before the new one is opened, so only one
					// source drawing is held at a time.
					if (this.InvSrcDrw != null)
					{
						this.InvUtil.CloseDrawing(ref this.InvSrcDrw);
						this.InvSrcDrw = null;
					}
					if (!this.RWCheckUtil.CanRead(this.OpenSourceFileDialog.FileName))
					{
						string ErrorText = this.WizardResources.GetString("IDS_OPEN_FOR_READ_FAILED");
						this.MsgDialogs.ErrorDlg(ref ErrorText);
						this.ClearStatusText();
						this.UpdateControls();
						this.SetCursor(false);
						return;
					}
					else
					{
						this.ProcessEvents();
						// Inventor is started only when it is not already running, passing whether
						// the LT edition is in use.
						if (!this.InvUtil.IsInventorRunning())
						{
							string StatusText = this.WizardResources.GetString("IDS_STATUS_INITIALIZING_INVENTOR");
							this.SetStatusText(ref StatusText);
							this.InvUtil.InitInventor(this.InvAppr.IsInventorLT());
							this.ClearStatusText();
							this.ProcessEvents();
						}
						string FileName = this.OpenSourceFileDialog.FileName;
						// The result is not checked; without a thumbnail, the placeholder set by
						// InitSourceControls stays.
						this.InsertPreview(ref FileName);
						this.OpenSourceFileDialog.FileName = FileName;
						string OpeningText = this.WizardResources.GetString("IDS_STATUS_OPENING_SOURCE_DRAWING");
						this.SetStatusText(ref OpeningText);
						this.InvSrcDrw = this.InvUtil.OpenDrawing(this.OpenSourceFileDialog.FileName);
						if (this.InvSrcDrw == null)
						{
							string ErrorText;
							if (this.InvAppr.IsInventorLT())
							{
								// The LT message takes no file name argument.
								ErrorText = string.Format(this.WizardResources.GetString("IDS_OPEN_FAILED_LT"), new object[0]);
							}
							else
							{
								ErrorText = string.Format(this.WizardResources.GetString("IDS_OPEN_FAILED"), this.OpenSourceFileDialog.FileName);
							}
							this.MsgDialogs.ErrorDlg(ref ErrorText);
							this.ClearPreview();
							this.ClearStatusText();
							this.UpdateControls();
							this.SetCursor(false);
							return;
						}
						else
						{
							TextBoxSrcDrw.Text = this.OpenSourceFileDialog.FileName;
							bool ResourceAdded = false;
							// A fresh skipped-resources dialog is made for each source. Its item
							// count is read after the tree is filled, and it is shown only if it
							// has entries.
							this.SkippedResourcesDlg = new FileListDlg();
							this.SkippedResourcesDlg.SetInvAppr(this.InvAppr);
							this.SkippedResourcesDlg.SetDlgType(FileListDlg.ListDlgType.eResourceList);
							this.SkippedResourcesDlg.SetHelpFile(this.HelpFile);
							if (this.GlobFontUpdated)
							{
								this.SkippedResourcesDlg.SetFont(this.Font);
							}
							this.InsertDrwResourcesToTreeCtrl(ref this.InvSrcDrw, ref ResourceAdded);
							int num_skipped = this.SkippedResourcesDlg.ListViewSkippedFiles.Items.Count;
							if (num_skipped > 0)
							{
								this.SkippedResourcesDlg.ShowDialog(this);
							}
							// A source with no transferable resource is closed and every source
							// control reset, leaving the wizard as if no source was chosen.
							if (!ResourceAdded)
							{
								string ErrorText = this.WizardResources.GetString("IDS_OPEN_NO_DRW_RESOURCES");
								this.MsgDialogs.ErrorDlg(ref ErrorText);
								this.InvUtil.CloseDrawing(ref this.InvSrcDrw);
								this.InvSrcDrw = null;
								this.InitSourceControls();
								this.ClearPreview();
								this.ClearStatusText();
								this.SetCursor(false);
								this.UpdateControls();
								return;
							}
							else
							{
								this.ClearStatusText();
								this.SetCursor(false);
								this.UpdateControls();
								this.ControlSetFocus(this.NextButton);
							}
						}
					}
				}
			}
			this.ProcessEvents();
		}

		/// <summary>
		/// Table maps the full path to its list item. Hashtable.Add throws on a duplicate key, so
		/// callers test FindInTargetListView first.
		/// </summary>
		private void AddFileToFileList(ref string FullFilename)
		{
			ListViewItem Item = new ListViewItem(Path.GetFileName(FullFilename));
			Item.Checked = true;
			Item.Tag = FullFilename;
			Item.SubItems.Add(Path.GetDirectoryName(FullFilename));
			ListViewTargets.Items.Add(Item);
			Table.Add(FullFilename, Item);
		}

		private void AutosizeColumns(ref ListView.ColumnHeaderCollection Columns)
		{
			IEnumerator enumerator = Columns.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ColumnHeader CH = (ColumnHeader)enumerator.Current;
				// Width -2 asks the list view to size each column to fit its header.
				CH.Width = -2;
			}
		}

		/// <summary>
		/// Hashtable returns null for a missing key, so this is an exact string match on the full
		/// path; a path differing only in letter case counts as new.
		/// </summary>
		private bool FindInTargetListView(string Filename)
		{
			return Table[Filename] != null;
		}

		/// <summary>
		/// Adds the picked files to the target list. Each file is either added or reported in one
		/// skipped-files dialog, shown once at the end with its reason.
		/// </summary>
		private void ButtonAddTarget_Click(object sender, EventArgs e)
		{
			this.OpenTargetFilesDialog.InitialDirectory = this.RegUtil.ReadTargetInitialFolder();
			if (!Directory.Exists(this.OpenTargetFilesDialog.InitialDirectory))
			{
				this.OpenTargetFilesDialog.InitialDirectory = string.Empty;
			}
			int dir_len = 1000000;
			ArrayList FNames = new ArrayList();
			string dir_name = string.Empty;
			WinAPIUtil WAPI;
			try
			{
				WAPI = new WinAPIUtil();
				// WinAPIUtil fills dir_name and FNames; on failure or cancel, only the controls
				// are refreshed.
				if (!WAPI.OpenFileDialog(this.OpenTargetFilesDialog, this.Handle, dir_len, ref dir_name, ref FNames))
				{
					this.ProcessEvents();
					this.UpdateControls();
					return;
				}
			}
			catch (Exception exception)
			{
				// An exception here ends the handler without touching the list or the stored
				// folder.
				ProjectData.SetProjectError(exception);
				ProjectData.ClearProjectError();
				return;
			}
			if (!this.RegUtil.WriteTargetInitialFolder(dir_name))
			{
			}
			this.ProcessEvents();
			this.SetCursor(true);
			FileListDlg SkippedTargetsDlg = new FileListDlg();
			SkippedTargetsDlg.SetHelpFile(this.HelpFile);
			if (this.GlobFontUpdated)
			{
				SkippedTargetsDlg.SetFont(this.Font);
			}
			string StatusText = this.WizardResources.GetString("IDS_STATUS_ADDING_TARGET_DRAWINGS");
			this.SetStatusText(ref StatusText);
			int num_added = 0;
			ListViewTargets.BeginUpdate();
			IEnumerator enumerator = FNames.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string fn=Conversions.ToString(enumerator.Current);
				// The full path is plain concatenation, so it relies on dir_name already ending in
				// a separator.
				string longfn = dir_name + fn;
				string Reason;
				// Checks run in order: same as source, already listed, writable, then
				// CheckDrawing; only the first failing reason is recorded. This needs InvSrcDrw to
				// be open.
				if (Operators.CompareString(longfn, this.InvSrcDrw.FullFileName, false) == 0)
				{
					Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_SAME_AS_SOURCE");
					SkippedTargetsDlg.Add(ref longfn, ref Reason);
				}
				else
				{
					if (this.FindInTargetListView(longfn))
					{
						Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_ALREADY_SELECTED");
						SkippedTargetsDlg.Add(ref longfn, ref Reason);
					}
					else
					{
						if (!this.RWCheckUtil.CanWrite(longfn))
						{
							Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_CANNOT_OPEN_FOR_WRITE");
							SkippedTargetsDlg.Add(ref longfn, ref Reason);
						}
						else
						{
							// Only eOK adds the file; a result outside the listed cases is neither
							// added nor reported.
							switch (this.InvAppr.CheckDrawing(ref longfn))
							{
							case ApprenticeUtil.CheckResult.eOK:
								this.AddFileToFileList(ref longfn);
								num_added = checked(num_added + 1);
								break;
							case ApprenticeUtil.CheckResult.eOpenFailed:
								Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_OPEN_FAILED");
								SkippedTargetsDlg.Add(ref longfn, ref Reason);
								break;
							case ApprenticeUtil.CheckResult.eNotDrawingDocument:
								Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_NOT_DRAWING");
								SkippedTargetsDlg.Add(ref longfn, ref Reason);
								break;
							case ApprenticeUtil.CheckResult.eNotModifiable:
								Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_NOT_MODIFIABLE");
								SkippedTargetsDlg.Add(ref longfn, ref Reason);
								break;
							case ApprenticeUtil.CheckResult.eUnsupportedVersion:
								Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_UNSUPPORTED_VERSION");
								SkippedTargetsDlg.Add(ref longfn, ref Reason);
								break;
							case ApprenticeUtil.CheckResult.eNotInventorDWG:
								Reason = this.WizardResources.GetString("IDS_CHECK_RESULT_NOT_INVDWG");
								SkippedTargetsDlg.Add(ref longfn, ref Reason);
								break;
							}
						}
					}
				}
			}
			int num_skipped = SkippedTargetsDlg.ListViewSkippedFiles.Items.Count;
			if (num_skipped > 0)
			{
				SkippedTargetsDlg.ShowDialog(this);
			}
			// Sorting and autosizing happen only when something was added, using the last
			// remembered column and order.
			if (num_added > 0)
			{
				this.SortListViewTargets(this.lastColumnSorted, this.lastColumnSortedOrder);
				ListView.ColumnHeaderCollection Columns = ListViewTargets.Columns;
				this.AutosizeColumns(ref Columns);
			}
			ListViewTargets.EndUpdate();
			this.ClearStatusText();
			this.UpdateControls();
			this.NextButton.Focus();
			this.SetCursor(false);
		}

		/// <summary>
		/// Delete removes each selected item from both Table and the list view, so a removed path
		/// can be added again later.
		/// </summary>
		private void ListViewTargets_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.SetCursor(true);
				ListViewTargets.BeginUpdate();
				IEnumerator enumerator = ListViewTargets.SelectedItems.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ListViewItem I = (ListViewItem)enumerator.Current;
						string Id = Conversions.ToString(I.Tag);
						ListViewItem TableItem = (ListViewItem)Table[Id];
						Table.Remove(Id);
						ListViewTargets.Items.Remove(I);
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				ListViewTargets.EndUpdate();
				this.SetCursor(false);
				this.UpdateControls();
			}
		}

		/// <summary>
		/// Logs the resource and target first. If skip is already set, it only logs the outcome, as
		/// failed under LT and as skipped otherwise. Otherwise it copies through InvUtil and steps
		/// the progress bar once. A null result logs failure and sets skip, so later resources for
		/// this target are only logged and its save is not done.
		/// </summary>
		private void CopyBorder(ref BorderDefinition Def, ref _InventorDrawingDocument TargetDrawing, string FullFilename, bool DoReplace, ref bool skip, PropertySet CustomPropSet, ref Hashtable CustomDrwPropsTable)
		{
			this.log.WriteResources(Def.Name, FullFilename);
			if (skip)
			{
				if (this.InvAppr.IsInventorLT())
				{
					this.log.WriteResultOkOrFailed(!skip);
				}
				else
				{
					this.log.WriteResultSkipped();
				}
			}
			else
			{
				string StatusText = this.WizardResources.GetString("IDS_STATUS_COPYING_BORDER");
				this.SetStatusText(ref StatusText);
				BorderDefinition new_def = null;
				new_def = this.InvUtil.CopyBorderTo(Def, ref TargetDrawing, DoReplace, CustomPropSet, ref CustomDrwPropsTable);
				// The bar steps only for attempted copies. With 3 resources, 2 targets and the
				// first target failing to open, the bar ends at 3 of 6.
				this.ProgressBar1.PerformStep();
				if (new_def == null)
				{
					this.log.WriteResultOkOrFailed(false);
					skip = true;
				}
				else
				{
					this.log.WriteResultOkOrFailed(true);
				}
				this.ProcessEvents();
			}
		}

		/// <summary>
		/// Same log, copy and skip pattern as CopyBorder, applied to a title block definition.
		/// </summary>
		private void CopyTitleBlock(ref TitleBlockDefinition Def, ref _InventorDrawingDocument TargetDrawing, string FullFilename, bool DoReplace, ref bool skip, PropertySet CustomPropSet, ref Hashtable CustomDrwPropsTable)
		{
			this.log.WriteResources(Def.Name, FullFilename);
			if (skip)
			{
				if (this.InvAppr.IsInventorLT())
				{
					this.log.WriteResultOkOrFailed(!skip);
				}
				else
				{
					this.log.WriteResultSkipped();
				}
			}
			else
			{
				string StatusText = this.WizardResources.GetString("IDS_STATUS_COPYING_TITLE_BLOCK");
				this.SetStatusText(ref StatusText);
				TitleBlockDefinition new_def = this.InvUtil.CopyTitleBlockTo(Def, ref TargetDrawing, DoReplace, CustomPropSet, ref CustomDrwPropsTable);
				this.ProgressBar1.PerformStep();
				if (new_def == null)
				{
					this.log.WriteResultOkOrFailed(false);
					skip = true;
				}
				else
				{
					this.log.WriteResultOkOrFailed(true);
				}
				this.ProcessEvents();
			}
		}

		/// <summary>
		/// Same log, copy and skip pattern as CopyBorder, applied to a sketched symbol definition.
		/// </summary>
		private void CopyUDS(ref SketchedSymbolDefinition Def, ref _InventorDrawingDocument TargetDrawing, string FullFilename, bool DoReplace, ref bool skip, PropertySet CustomPropSet, ref Hashtable CustomDrwPropsTable)
		{
			this.log.WriteResources(Def.Name, FullFilename);
			if (skip)
			{
				if (this.InvAppr.IsInventorLT())
				{
					this.log.WriteResultOkOrFailed(!skip);
				}
				else
				{
					this.log.WriteResultSkipped();
				}
			}
			else
			{
				string StatusText = this.WizardResources.GetString("IDS_STATUS_COPYING_SKETCHED_SYMBOL");
				this.SetStatusText(ref StatusText);
				SketchedSymbolDefinition new_def = null;
				new_def = this.InvUtil.CopySketchedSymbolTo(Def, ref TargetDrawing, DoReplace, CustomPropSet, ref CustomDrwPropsTable);
				this.ProgressBar1.PerformStep();
				if (new_def == null)
				{
					this.log.WriteResultOkOrFailed(false);
					skip = true;
				}
				else
				{
					this.log.WriteResultOkOrFailed(true);
				}
				this.ProcessEvents();
			}
		}

		/// <summary>
		/// With skip already set, the drawing is not saved and only a failed or skipped line is
		/// logged. A failed save sets skip, so the caller counts the file as skipped. Returns true
		/// only after a successful save.
		/// </summary>
		private bool SaveAndClose(_InventorDrawingDocument TargetDrawing, string TargetFullFileName, ref bool skip)
		{
			bool result;
			if (skip)
			{
				if (this.InvAppr.IsInventorLT())
				{
					this.log.WriteSaveAndCloseFailed(TargetFullFileName);
				}
				else
				{
					this.log.WriteSaveAndCloseSkipped(TargetFullFileName);
				}
				result = false;
			}
			else
			{
				string StatusText = this.WizardResources.GetString("IDS_STATUS_SAVING_DRAWING");
				this.SetStatusText(ref StatusText);
				if (!this.InvUtil.SaveAndCloseDrawing(ref TargetDrawing))
				{
					this.log.WriteSaveAndCloseFailed(TargetFullFileName);
					skip = true;
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Pumping messages during the long synchronous copy loop is how pause and exit clicks
		/// reach ProcessStatus.
		/// </summary>
		private void ProcessEvents()
		{
			Application.DoEvents();
		}

		/// <summary>
		/// Called after every resource, so it counts resources handled while skip is set, not
		/// files.
		/// </summary>
		private void UpdateNumResSkipped(ref int Num, bool skipped)
		{
			if (skipped)
			{
				Num = checked(Num + 1);
			}
		}

		/// <summary>
		/// Between steps, refreshes the progress dialog and handles pause and exit. A pending exit
		/// forces Skip; with Skip already set, no pause check is done.
		/// </summary>
		private void PauseTest(ref bool Skip, ref bool DoExit)
		{
			if (!this.bDisabledPauseDlg)
			{
				this.TDlg.UpdateThreadProcess(this.NumResourcesProcessed, this.NumSelectedResources, false, false, this);
			}
			if (DoExit)
			{
				Skip = true;
			}
			else
			{
				if (!Skip)
				{
					// A pause request becomes sPaused here, with the status bar and label updated
					// to match.
					if (this.ProcessStatus == DRTransferWizard.ProcessStatusEnum.sPausing)
					{
						string StatusText = this.WizardResources.GetString("IDS_STATUS_PAUSED");
						this.SetStatusText(ref StatusText);
						this.LabelStatus.Text = this.WizardResources.GetString("IDS_LABEL_STATUS_PAUSED");
						this.ProcessStatus = DRTransferWizard.ProcessStatusEnum.sPaused;
					}
					this.UpdateControls();
					// The do-while pumps messages at least once, so an exit request is noticed at
					// every step even without a pause.
					do
					{
						this.ProcessEvents();
						if (this.ProcessStatus == DRTransferWizard.ProcessStatusEnum.sExiting)
						{
							// Exit sets both flags, which makes every later PauseTest set Skip for
							// the rest of the run.
							DoExit = true;
							Skip = true;
							return;
						}
					}
					while (this.ProcessPaused);
					// Status is set back to sProcessing on every non-skipping pass, whether or not
					// a pause occurred.
					this.ProcessStatus = DRTransferWizard.ProcessStatusEnum.sProcessing;
					this.LabelStatus.Text = this.WizardResources.GetString("IDS_LABEL_STATUS_PROCESSING");
					this.UpdateControls();
				}
			}
		}

		/// <summary>
		/// With bDisabledPauseDlg set, TDlg is never created, and every other TDlg call is guarded
		/// by the same flag.
		/// </summary>
		private void StartPauseableThread()
		{
			if (!this.bDisabledPauseDlg)
			{
				this.TDlg = new ThreadDlg();
				if (this.GlobFontUpdated)
				{
					this.TDlg.SetFont(this.Font);
				}
				this.TDlg.UpdateThreadProcess(this.NumResourcesProcessed, this.NumSelectedResources, true, false, this);
			}
		}

		/// <summary>
		/// Runs the transfer for every checked target, then always closes the log, the source,
		/// Apprentice and Inventor, and shows the complete page.
		/// </summary>
		public void CopyResources()
		{
			this.SetCursor(true);
			this.ExitButton.Text = this.WizardResources.GetString("IDS_DONE_BUTTON");
			this.ProcessEvents();
			TextBox ProgressTextBox = TextBoxProgress;
			// The log writes into the progress text box; the ref round trip stores back any
			// replaced box.
			DRTransferWizardLogFile ac = new DRTransferWizardLogFile(ref ProgressTextBox);
			TextBoxProgress = ProgressTextBox;
			log = ac;
			// A log that failed to open only shows its file name; processing still goes on.
			if (!this.log.LogOk())
			{
				Interaction.MsgBox(this.log.GetLogFilename(), MsgBoxStyle.OkOnly, null);
			}
			this.log.WriteHeader();
			string SourceName = this.InvSrcDrw.FullFileName;
			this.log.WriteInput(ref SourceName, this.StrBorders, this.StrTitleBlocks, this.StrSketchedSymbols, this.ReplaceExisting);
			this.ProgressBar1.Minimum = 0;
			// Maximum is resources times targets, for example (2 + 1 + 0) x 4 = 12. Checked
			// arithmetic throws on overflow before the try, so the finally cleanup would not run.
			this.NumSelectedResources = checked(this.NumSelectedBorders + this.NumSelectedTitleBlocks + this.NumSelectedSketchedSymbols);
			this.ProgressBar1.Maximum = checked(this.NumSelectedResources * this.NumTargets());
			this.ProgressBar1.Value = 0;
			this.ProcessEvents();
			int num_processed = 0;
			LabelFileProcessed.Text = num_processed.ToString();
			int num_skipped = 0;
			LabelFilesSkipped.Text = num_skipped.ToString();
			string StatusText = this.WizardResources.GetString("IDS_STATUS_PROCESSING");
			this.SetStatusText(ref StatusText);
			this.StartPauseableThread();
			try
			{
				// Both are made once per run: CustomDrwProperties is shared by all targets and is
				// not reset between them.
				PropertySet CustProps = this.InvUtil.GetCustomPropertySet(this.InvSrcDrw);
				this.CustomDrwProperties = new Hashtable();
				IEnumerator targetItems = ListViewTargets.CheckedItems.GetEnumerator();
				while (targetItems.MoveNext())
				{
					ListViewItem Item = (ListViewItem)targetItems.Current;
					// Reset per target, so the pause dialog shows progress within the current
					// file.
					this.NumResourcesProcessed = 0;
					bool skip = false;
					bool DoExit = false;
					this.PauseTest(ref skip, ref DoExit);
					string TargetName = Conversions.ToString(Item.Tag);
					LabelCurrentFile.Text = TargetName;
					StatusText = this.WizardResources.GetString("IDS_STATUS_OPENING_DRAWING");
					this.SetStatusText(ref StatusText);
					// An open failure is logged only outside LT. Setting skip makes every resource
					// below log-only and skips the save.
					_InventorDrawingDocument DrawingToOpen = this.InvUtil.OpenDrawing(TargetName);
					if (DrawingToOpen == null)
					{
						if (!this.InvAppr.IsInventorLT())
						{
							this.log.WriteOpenFailed(TargetName);
						}
						skip = true;
					}
					// Positional access relies on the category order built by
					// InsertDrwResourcesToTreeCtrl; only checked leaves are copied.
					TreeNode RootNode = TreeViewDrwRes.Nodes[0];
					TreeNode NodeDrwBorders = RootNode.Nodes[0];
					TreeNode NodeDrwTblocks = RootNode.Nodes[1];
					TreeNode NodeDrwSketchedSymbols = RootNode.Nodes[2];
					IEnumerator borderNodes = NodeDrwBorders.Nodes.GetEnumerator();
					while (borderNodes.MoveNext())
					{
						TreeNode B = (TreeNode)borderNodes.Current;
						if (B.Checked)
						{
							this.NumResourcesProcessed = checked(this.NumResourcesProcessed + 1);
							this.PauseTest(ref skip, ref DoExit);
							BorderDefinition Border = ((BorderDefinition)B.Tag);
							this.CopyBorder(ref Border, ref DrawingToOpen, TargetName, this.ReplaceExisting, ref skip, CustProps, ref this.CustomDrwProperties);
							this.UpdateNumResSkipped(ref this.NumResSkipped, skip);
						}
					}
					IEnumerator titleBlockNodes = NodeDrwTblocks.Nodes.GetEnumerator();
					while (titleBlockNodes.MoveNext())
					{
						TreeNode B = (TreeNode)titleBlockNodes.Current;
						if (B.Checked)
						{
							this.NumResourcesProcessed = checked(this.NumResourcesProcessed + 1);
							this.PauseTest(ref skip, ref DoExit);
							TitleBlockDefinition TBlock = ((TitleBlockDefinition)B.Tag);
							this.CopyTitleBlock(ref TBlock, ref DrawingToOpen, TargetName, this.ReplaceExisting, ref skip, CustProps, ref this.CustomDrwProperties);
							this.UpdateNumResSkipped(ref this.NumResSkipped, skip);
						}
					}
					IEnumerator symbolNodes = NodeDrwSketchedSymbols.Nodes.GetEnumerator();
					while (symbolNodes.MoveNext())
					{
						TreeNode B = (TreeNode)symbolNodes.Current;
						if (B.Checked)
						{
							this.NumResourcesProcessed = checked(this.NumResourcesProcessed + 1);
							this.PauseTest(ref skip, ref DoExit);
							SketchedSymbolDefinition SketchedSymbol = ((SketchedSymbolDefinition)B.Tag);
							this.CopyUDS(ref SketchedSymbol, ref DrawingToOpen, TargetName, this.ReplaceExisting, ref skip, CustProps, ref this.CustomDrwProperties);
							this.UpdateNumResSkipped(ref this.NumResSkipped, skip);
						}
					}
					// Runs for every target, whatever skip holds, before the save step.
					this.InvUtil.AddCustomDrwPropertiesToDrawing(ref this.CustomDrwProperties, ref DrawingToOpen);
					// The return value is unused; skip carries the outcome into the file counters
					// below.
					this.SaveAndClose(DrawingToOpen, TargetName, ref skip);
					num_processed = checked(num_processed + 1);
					LabelFileProcessed.Text = num_processed.ToString();
					if (skip)
					{
						num_skipped = checked(num_skipped + 1);
						LabelFilesSkipped.Text = num_skipped.ToString();
					}
					this.log.WriteCrLf();
					// Exit is checked only after a target is fully handled, so the loop stops
					// between files.
					if (this.ProcessStatus == DRTransferWizard.ProcessStatusEnum.sExiting)
					{
						this.ClearStatusText();
						break;
					}
				}
			}
			finally
			{
				// Runs even if an exception escapes the loop. The completion text depends on
				// NumResSkipped, which counts resources rather than files.
				this.ProcessStatus = DRTransferWizard.ProcessStatusEnum.sFinished;
				if (!this.bDisabledPauseDlg)
				{
					this.TDlg.UpdateThreadProcess(this.NumResourcesProcessed, this.NumSelectedResources, false, true, this);
					this.ProcessEvents();
				}
				if (this.NumResSkipped == 0)
				{
					this.LabelProcessCompleted.Text = this.WizardResources.GetString("IDS_LOG_PROCESS_COMPLETED_SUCCESSFULLY");
				}
				else
				{
					this.LabelProcessCompleted.Text = this.WizardResources.GetString("IDS_LOG_PROCESS_COMPLETED_WITH_SKIPPED_FILES");
				}
				this.ClearStatusText();
				this.log.WriteFooter();
				this.log.Close();
				this.InvAppr.Close();
				this.InvUtil.CloseDrawing(ref this.InvSrcDrw);
				this.InvUtil.CloseInventor();
				this.NextButton.Text = this.WizardResources.GetString("IDS_NEXT_BUTTON");
				this.ExitButton.Text = this.WizardResources.GetString("IDS_EXIT_BUTTON");
				this.ActivatePage(DRTransferWizard.TabPageEnum.CompletePage, true);
				TextBoxComplete.Lines = TextBoxProgress.Lines;
				// A start past the text end is placed after the last character, so ScrollToCaret
				// shows the final log lines.
				TextBoxComplete.SelectionStart = 10000000;
				TextBoxComplete.SelectionLength = 0;
				TextBoxComplete.ScrollToCaret();
				this.SetCursor(false);
			}
		}

		private void RadioButtonYes_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio handlers derive the same value, so whichever fires last agrees with the
			// other.
			ReplaceExisting = RadioButtonYes.Checked;
			this.UpdateControls();
		}

		private void RadioButtonNo_CheckedChanged(object sender, EventArgs e)
		{
			ReplaceExisting = !RadioButtonNo.Checked;
			this.UpdateControls();
		}

		private void ListViewTargets_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		/// <summary>
		/// ItemCheck fires before the change, so CheckedItems still includes the item. A count of 1
		/// with a change from checked to unchecked means the last target is being cleared, which
		/// disables Next.
		/// </summary>
		private void ListViewTargets_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (ListViewTargets.CheckedItems.Count == 1 && e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
			{
				NextButton.Enabled = false;
			}
			else
			{
				NextButton.Enabled = true;
			}
		}

		private int NumTargets()
		{
			return ListViewTargets.CheckedItems.Count;
		}

		private void InitSummaryControls()
		{
			LabelSelectedBorders.Text = this.NumSelectedBorders.ToString();
			LabelSelectedTitleBlocks.Text = this.NumSelectedTitleBlocks.ToString();
			LabelSelectedSketchedSymbols.Text = this.NumSelectedSketchedSymbols.ToString();
			LabelTargetDrawings.Text = this.NumTargets().ToString();
			if (this.ReplaceExisting)
			{
				LabelReplaceExisting.Text = this.WizardResources.GetString("IDS_YES");
			}
			else
			{
				LabelReplaceExisting.Text = this.WizardResources.GetString("IDS_NO");
			}
		}

		private void TabControlWizard_GotFocus(object sender, EventArgs e)
		{
			this.MoveFocusFromTabCtrl(true);
		}

		private void TabControlWizard_Enter(object sender, EventArgs e)
		{
			this.MoveFocusFromTabCtrl(true);
		}
	}
}
