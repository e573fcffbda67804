/*
 * Hosts a modal dialog that creates a new style library folder, either by copying a library chosen
 * in a style-library combo box or by copying the host's Design Data folder and then the template
 * style library over it. The constructor sets the thread cultures, wires form events and builds
 * the controls. Each control is held in a field reached through a same-named property whose setter
 * moves event handlers to the new control. The work happens when the form is closing with an OK
 * result: the creation-method index picks CopyExistingLibrary or CreateNewLibrary, and a false
 * result cancels the close so the user can correct the input.
 */
namespace StyleControlLibrary
{

	#region Imports

	using Autodesk.JalbeMex.StyleManager;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using System.Threading;
	using System.Windows.Forms;

	#endregion


	public partial class CreateStyleLibraryDialog : Form
	{

		private const string HelpPage = "StyleControlLibrary_CreateStyleLibraryDialog_Dialog.htm";


		/// <summary>
		/// Each control field is reached only through the property of the same name. For controls
		/// that raise events, the setter detaches the handler from the old control and attaches it
		/// to the new one. The handler is a fresh delegate each time, but removal still works
		/// because delegates with the same target and method compare equal.
		/// </summary>
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("CreationMethodLabel")]
		private Label _CreationMethodLabel;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("HelpButton")]
		private Button _HelpButton;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("OKButton")]
		private Button _OKButton;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("CancelButton")]
		private Button _CancelButton;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("CreationMethodComboBox")]
		private ComboBox _CreationMethodComboBox;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("NewLibraryLabel")]
		private Label _NewLibraryLabel;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("NewLibraryButton")]
		private Button _NewLibraryButton;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("SourceLibraryLabel")]
		private Label _SourceLibraryLabel;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("SourceLibraryButton")]
		private Button _SourceLibraryButton;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("SourceLibraryBrowserDialog")]
		private FolderBrowserDialog _SourceLibraryBrowserDialog;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("SourceLibraryComboBox")]
		private StyleLibraryComboBox _SourceLibraryComboBox;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("NewLibraryTextBox")]
		private TextBox _NewLibraryTextBox;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("ToolTip1")]
		private ToolTip _ToolTip1;
		private IContainer components;

		/// <summary>
		/// Load, HelpRequested and Closing are subscribed before the controls exist. The cultures
		/// are set before InitializeComponent because ApplyResources reads CurrentUICulture, so the
		/// texts and layout are loaded for the host's locale.
		/// </summary>
		public CreateStyleLibraryDialog()
		{
			this.Load += new global::System.EventHandler(this.Dialog_Load);
			this.HelpRequested += new global::System.Windows.Forms.HelpEventHandler(this.MyBase_HelpRequested);
			base.Closing += new global::System.ComponentModel.CancelEventHandler(this.CreateStyleLibraryDialog_Closing);

			// Since the inventor runtime needed for creating the Utilities object and calling GetLocaleName is not available at design-time, 
			// Services.ActiveInstall is not available and hence setting the Current Culture to GetLocaleName returns an exception.  If the exception is caught when 
			// we are at design-time, then the UI in the VS will be off.
			RxInventorUtilitiesInterop.Utilities oUtilities = new RxInventorUtilitiesInterop.Utilities();
			// If CurrentLocaleName is not a culture name .NET recognises, the CultureInfo
			// constructor throws and the dialog is never built.
			Thread.CurrentThread.CurrentCulture = new global::System.Globalization.CultureInfo(oUtilities.CurrentLocaleName);
			Thread.CurrentThread.CurrentUICulture = new global::System.Globalization.CultureInfo(oUtilities.CurrentLocaleName);

			InitializeComponent();
		}


		/// <summary>
		/// Disposes the designer container, which owns ToolTip1, before the base Form releases the
		/// controls it holds.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		internal virtual Label CreationMethodLabel
		{
			get
			{
				return this._CreationMethodLabel;
			}
			// Synchronized makes the setter lock on the dialog instance while the field is
			// replaced.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._CreationMethodLabel = value;
			}
		}


		internal virtual Button HelpButton
		{
			get
			{
				return this._HelpButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new global::System.EventHandler(this.HelpButton_Click);
				if (this._HelpButton != null)
				{
					this._HelpButton.Click -= handler;
				}
				this._HelpButton = value;
				if (this._HelpButton != null)
				{
					this._HelpButton.Click += handler;
				}
			}
		}


		internal virtual Button OKButton
		{
			get
			{
				return this._OKButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._OKButton = value;
			}
		}


		internal virtual Button CancelButton
		{
			get
			{
				return this._CancelButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._CancelButton = value;
			}
		}


		internal virtual ComboBox CreationMethodComboBox
		{
			get
			{
				return this._CreationMethodComboBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new global::System.EventHandler(this.CreationMethodComboBox_SelectedIndexChanged);
				if (this._CreationMethodComboBox != null)
				{
					this._CreationMethodComboBox.SelectedIndexChanged -= handler;
				}
				this._CreationMethodComboBox = value;
				if (this._CreationMethodComboBox != null)
				{
					this._CreationMethodComboBox.SelectedIndexChanged += handler;
				}
			}
		}


		internal virtual Label NewLibraryLabel
		{
			get
			{
				return this._NewLibraryLabel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._NewLibraryLabel = value;
			}
		}


		internal virtual Button NewLibraryButton
		{
			get
			{
				return this._NewLibraryButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new global::System.EventHandler(this.NewLibraryButton_Click);
				if (this._NewLibraryButton != null)
				{
					this._NewLibraryButton.Click -= handler;
				}
				this._NewLibraryButton = value;
				if (this._NewLibraryButton != null)
				{
					this._NewLibraryButton.Click += handler;
				}
			}
		}


		internal virtual Label SourceLibraryLabel
		{
			get
			{
				return this._SourceLibraryLabel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SourceLibraryLabel = value;
			}
		}


		internal virtual Button SourceLibraryButton
		{
			get
			{
				return this._SourceLibraryButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new global::System.EventHandler(this.SourceLibraryButton_Click);
				if (this._SourceLibraryButton != null)
				{
					this._SourceLibraryButton.Click -= handler;
				}
				this._SourceLibraryButton = value;
				if (this._SourceLibraryButton != null)
				{
					this._SourceLibraryButton.Click += handler;
				}
			}
		}


		internal virtual FolderBrowserDialog SourceLibraryBrowserDialog
		{
			get
			{
				return this._SourceLibraryBrowserDialog;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SourceLibraryBrowserDialog = value;
			}
		}


		internal virtual StyleLibraryComboBox SourceLibraryComboBox
		{
			get
			{
				return this._SourceLibraryComboBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new global::System.EventHandler(this.SourceLibraryComboBox_MouseEnter);
				if (this._SourceLibraryComboBox != null)
				{
					this._SourceLibraryComboBox.MouseEnter -= handler;
				}
				this._SourceLibraryComboBox = value;
				if (this._SourceLibraryComboBox != null)
				{
					this._SourceLibraryComboBox.MouseEnter += handler;
				}
			}
		}


		public virtual TextBox NewLibraryTextBox
		{
			get
			{
				return this._NewLibraryTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._NewLibraryTextBox = value;
			}
		}


		internal virtual ToolTip ToolTip1
		{
			get
			{
				return this._ToolTip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolTip1 = value;
			}
		}


		/// <summary>
		/// Each control is assigned through its property, so the event wiring in the setters runs
		/// here. Texts, positions and tooltips come from the resource file. CreationMethodComboBox
		/// gets exactly two items, and their order must match the CreationMethodEnum values. The
		/// source combo box is owner-drawn, read-only items are enabled in it, and the form's
		/// AcceptButton is OKButton.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(StyleControlLibrary.CreateStyleLibraryDialog));
			this.CreationMethodLabel = new global::System.Windows.Forms.Label();
			this.CreationMethodComboBox = new global::System.Windows.Forms.ComboBox();
			this.NewLibraryLabel = new global::System.Windows.Forms.Label();
			this.NewLibraryTextBox = new global::System.Windows.Forms.TextBox();
			this.NewLibraryButton = new global::System.Windows.Forms.Button();
			this.SourceLibraryLabel = new global::System.Windows.Forms.Label();
			this.SourceLibraryButton = new global::System.Windows.Forms.Button();
			this.HelpButton = new global::System.Windows.Forms.Button();
			this.OKButton = new global::System.Windows.Forms.Button();
			this.CancelButton = new global::System.Windows.Forms.Button();
			this.SourceLibraryBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
			this.SourceLibraryComboBox = new StyleLibraryComboBox();
			this.ToolTip1 = new global::System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// CreationMethodLabel
			// 
			resources.ApplyResources(this.CreationMethodLabel, "CreationMethodLabel");
			this.CreationMethodLabel.CausesValidation = false;
			this.CreationMethodLabel.Name = "CreationMethodLabel";
			this.ToolTip1.SetToolTip(this.CreationMethodLabel, resources.GetString("CreationMethodLabel.ToolTip"));
			// 
			// CreationMethodComboBox
			// 
			this.CreationMethodComboBox.CausesValidation = false;
			this.CreationMethodComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CreationMethodComboBox.Items.AddRange(new object[] { resources.GetString("CreationMethodComboBox.Items"), resources.GetString("CreationMethodComboBox.Items1") });
			resources.ApplyResources(this.CreationMethodComboBox, "CreationMethodComboBox");
			this.CreationMethodComboBox.Name = "CreationMethodComboBox";
			this.ToolTip1.SetToolTip(this.CreationMethodComboBox, resources.GetString("CreationMethodComboBox.ToolTip"));
			// 
			// NewLibraryLabel
			// 
			resources.ApplyResources(this.NewLibraryLabel, "NewLibraryLabel");
			this.NewLibraryLabel.CausesValidation = false;
			this.NewLibraryLabel.Name = "NewLibraryLabel";
			this.ToolTip1.SetToolTip(this.NewLibraryLabel, resources.GetString("NewLibraryLabel.ToolTip"));
			// 
			// NewLibraryTextBox
			// 
			this.NewLibraryTextBox.CausesValidation = false;
			this.NewLibraryTextBox.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			resources.ApplyResources(this.NewLibraryTextBox, "NewLibraryTextBox");
			this.NewLibraryTextBox.Name = "NewLibraryTextBox";
			this.ToolTip1.SetToolTip(this.NewLibraryTextBox, resources.GetString("NewLibraryTextBox.ToolTip"));
			// 
			// NewLibraryButton
			// 
			this.NewLibraryButton.CausesValidation = false;
			resources.ApplyResources(this.NewLibraryButton, "NewLibraryButton");
			this.NewLibraryButton.Name = "NewLibraryButton";
			this.ToolTip1.SetToolTip(this.NewLibraryButton, resources.GetString("NewLibraryButton.ToolTip"));
			// 
			// SourceLibraryLabel
			// 
			resources.ApplyResources(this.SourceLibraryLabel, "SourceLibraryLabel");
			this.SourceLibraryLabel.CausesValidation = false;
			this.SourceLibraryLabel.Name = "SourceLibraryLabel";
			this.ToolTip1.SetToolTip(this.SourceLibraryLabel, resources.GetString("SourceLibraryLabel.ToolTip"));
			// 
			// SourceLibraryButton
			// 
			this.SourceLibraryButton.CausesValidation = false;
			resources.ApplyResources(this.SourceLibraryButton, "SourceLibraryButton");
			this.SourceLibraryButton.Name = "SourceLibraryButton";
			this.ToolTip1.SetToolTip(this.SourceLibraryButton, resources.GetString("SourceLibraryButton.ToolTip"));
			// 
			// HelpButton
			// 
			this.HelpButton.CausesValidation = false;
			resources.ApplyResources(this.HelpButton, "HelpButton");
			this.HelpButton.Name = "HelpButton";
			this.ToolTip1.SetToolTip(this.HelpButton, resources.GetString("HelpButton.ToolTip"));
			// 
			// OKButton
			// 
			this.OKButton.CausesValidation = false;
			this.OKButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.ToolTip1.SetToolTip(this.OKButton, resources.GetString("OKButton.ToolTip"));
			// 
			// CancelButton
			// 
			this.CancelButton.CausesValidation = false;
			this.CancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.ToolTip1.SetToolTip(this.CancelButton, resources.GetString("CancelButton.ToolTip"));
			// 
			// SourceLibraryBrowserDialog
			// 
			resources.ApplyResources(this.SourceLibraryBrowserDialog, "SourceLibraryBrowserDialog");
			this.SourceLibraryBrowserDialog.ShowNewFolderButton = false;
			// 
			// SourceLibraryComboBox
			// 
			this.SourceLibraryComboBox.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.SourceLibraryComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.SourceLibraryComboBox, "SourceLibraryComboBox");
			this.SourceLibraryComboBox.Name = "SourceLibraryComboBox";
			this.SourceLibraryComboBox.ReadOnlyItemsEnabled = true;
			this.ToolTip1.SetToolTip(this.SourceLibraryComboBox, resources.GetString("SourceLibraryComboBox.ToolTip"));
			// 
			// CreateStyleLibraryDialog
			// 
			this.AcceptButton = this.OKButton;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			this.CausesValidation = false;
			this.Controls.Add(this.SourceLibraryComboBox);
			this.Controls.Add(this.NewLibraryTextBox);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.HelpButton);
			this.Controls.Add(this.SourceLibraryButton);
			this.Controls.Add(this.SourceLibraryLabel);
			this.Controls.Add(this.NewLibraryButton);
			this.Controls.Add(this.NewLibraryLabel);
			this.Controls.Add(this.CreationMethodComboBox);
			this.Controls.Add(this.CreationMethodLabel);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateStyleLibraryDialog";
			this.ShowInTaskbar = false;
			this.ToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}


		#region Generated Event Wrappers

		/// <summary>
		/// Shows the folder picker owned by this dialog. Only an OK result writes the chosen path
		/// into NewLibraryTextBox; any other result leaves the typed text as it was.
		/// </summary>
		private void NewLibraryButton_Click(object sender, EventArgs e)
		{
			OpenDialog dialog = new OpenDialog();
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.NewLibraryTextBox.Text = dialog.SelectedPath;
			}
		}

		#endregion

		/// <summary>
		/// Loops until the picker returns Cancel, so each rejected folder reopens the picker. Every
		/// pick is first registered with StyleManager.AddNamedUserStyleLibrary, and the library is
		/// then loaded from the path that registration returns. Its version status chooses the
		/// outcome. The only way out other than Cancel is a current-version, writable library,
		/// which is added to the combo box and selected.
		/// </summary>
		private void SourceLibraryButton_Click(object sender, EventArgs e)
		{
			OpenDialog dialog = new OpenDialog();

			// Any result other than Cancel, not only OK, is treated as a selection.
			while (dialog.ShowDialog(this) != DialogResult.Cancel)
			{
				string styleLibraryPath = dialog.SelectedPath;
				StyleLibraryNameMapItem oStyleLibraryNameMapItem = StyleManager.AddNamedUserStyleLibrary(ref styleLibraryPath);
				// The path from the map item replaces the picked path, so the library is loaded
				// from the registered location and not from the raw dialog value.
				styleLibraryPath = oStyleLibraryNameMapItem.StyleLibraryPath;
				StyleLibrary oStyleLibrary = StyleManager.GetStyleLibrary(ref styleLibraryPath);

				switch (oStyleLibrary.VersionStatus)
				{
					// Mixed, too-new and old libraries only show a warning; after the break the
					// loop shows the picker again. A status not matched by any case also falls
					// through to another pass without a message.
					case StyleLibrary.VersionStatusEnum.StyleLibraryFileVersionMixed:
						{
							string strErrorMessageText = StyleLibraryCommon.StyleResources.GetString("IDS_MIXED_FILE_VERSIONS_TEXT");
							string strErrorMessageCaption = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_WARNING_CAPTION");
							MessageBox.Show(strErrorMessageText, strErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

							break;
						}
					case StyleLibrary.VersionStatusEnum.StyleLibraryFileVersionNew:
						{
							string strErrorMessageText;

							strErrorMessageText = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_IS_TOO_NEW_TEXT_1");
							string strErrorMessageCaption = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_WARNING_CAPTION");
							MessageBox.Show(strErrorMessageText, strErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
					case StyleLibrary.VersionStatusEnum.StyleLibraryFileVersionOld:
						{
							string strErrorMessageText;

							strErrorMessageText = StyleLibraryCommon.StyleResources.GetString("IDS_CONFIRM_MIGRATE_STYLE_LIBRARY_TEXT_1");
							// The blank line puts the migrate notice and the short Style Library
							// Manager text in separate paragraphs of one message box.
							strErrorMessageText = strErrorMessageText + Environment.NewLine + Environment.NewLine;
							strErrorMessageText = strErrorMessageText + StyleLibraryCommon.StyleResources.GetString("IDS_USE_STYLE_LIBRARY_MANAGER_SHORT_TEXT");

							string strErrorMessageCaption = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_WARNING_CAPTION");
							MessageBox.Show(strErrorMessageText, strErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

							break;
						}
					case StyleLibrary.VersionStatusEnum.StyleLibraryFileVersionCurrent:
						{
							// A current library at a read-only path gets the invalid-path warning,
							// and the picker reopens.
							if (oStyleLibrary.ReadWriteStatus == StyleLibrary.ReadWriteStatusEnum.StyleLibraryPathReadOnly)
							{
								string strErrorMessageText = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_READ_ONLY_TEXT");
								string strErrorMessageCaption = StyleLibraryCommon.StyleResources.GetString("IDS_INVALID_STYLE_LIBRARY_PATH_CAPTION");
								MessageBox.Show(strErrorMessageText, strErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								// AddUserLibrary and LastAddedUserLibrary are static members of
								// StyleLibraryComboBox, so the library just added is the item
								// selected here.
								StyleLibraryComboBox.AddUserLibrary(oStyleLibraryNameMapItem.StyleLibraryPath);
								this.SourceLibraryComboBox.SelectedItem = StyleLibraryComboBox.LastAddedUserLibrary;
								return;
							}
							break;
						}
				}
			}
		}

		/// <summary>
		/// Forwards to Utilities.SafeLoadString, passing StyleLibraryCommon.StyleResources as the
		/// resource source along with the name and three extra strings, which default to empty.
		/// </summary>
		private static string SafeLoadString(ref string strName, [Optional, DefaultParameterValue("")] ref string item0, [Optional, DefaultParameterValue("")] ref string item1, [Optional, DefaultParameterValue("")] ref string item2)
		{
			return Utilities.SafeLoadString(ref StyleLibraryCommon.StyleResources, ref strName, ref item0, ref item1, ref item2);
		}

		
		/// <summary>
		/// Resets the tooltip to the combo's current text each time the mouse enters, so it follows
		/// whatever is selected now.
		/// </summary>
		private void SourceLibraryComboBox_MouseEnter(object sender, EventArgs e)
		{
			this.ToolTip1.SetToolTip(this.SourceLibraryComboBox, this.SourceLibraryComboBox.Text);
		}

		/// <summary>
		/// Runs only when DialogResult is OK, which the OK button sets. A failed create sets
		/// e.Cancel, so the dialog stays open with the user's input intact. A SelectedIndex of -1
		/// matches neither case, and the dialog closes with OK without creating anything.
		/// </summary>
		private void CreateStyleLibraryDialog_Closing(object sender, CancelEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
			{
				return;
			}

			int option = this.CreationMethodComboBox.SelectedIndex;
			switch(option)
			{
				case (int)CreationMethodEnum.CopyExistingLibrary:
				{
					if (!this.CopyExistingLibrary())
					{
						e.Cancel = true;
						return;
					}
					break;
				}
				case (int)CreationMethodEnum.CreateNewLibrary:
				{
					if (!this.CreateNewLibrary())
					{
						e.Cancel = true;
						return;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Validates the target folder, rejects a target inside the source library, and copies the
		/// source with overwrite. It then clears read-only flags and removes DesignData.exe. It
		/// returns true on success; on any failure it shows a warning and returns false.
		/// </summary>
		private bool CopyExistingLibrary()
		{
			string warningKey;

			try
			{

				// The trailing separator is trimmed and the case kept, so the folder is made where
				// the caller opens it, e.g. "C:\Libs\New\" becomes "C:\Libs\New".
				string designDataFolderPath = this.NewLibraryTextBox.Text.TrimEnd(Path.DirectorySeparatorChar);
				// An empty or whitespace-only path throws so that the catch reports it with the
				// generic copy-failed message.
				if (designDataFolderPath.Trim() == string.Empty)
				{
					throw new ArgumentNullException();
				}

				// Check whether the folder exists and whether it is empty
				if (Directory.Exists(designDataFolderPath))
				{
					// A folder that already exists must have no files or subfolders; a folder that
					// does not exist passes this check.
					if (Directory.GetFileSystemEntries(designDataFolderPath).GetLength(0) != 0)
					{
						warningKey = "IDS_INVALID_STYLE_LIBRARY_PATH_NOT_EMPTY_FOLDER_TEXT";
						this.ShowWarningMessage(ref warningKey);
						return false;
					}
				}

				// ItemPath is read late-bound from the selected item through
				// Interaction.CallByName; any exception here ends in the catch as a copy failure.
				string strSourceDesignDataPath = Conversions.ToString(Interaction.CallByName(this.SourceLibraryComboBox.SelectedItem, "ItemPath", CallType.Get));

				// The source path is the first argument, so the check is whether the new folder
				// lies within the source library.
				if (Utilities.IsSubDirectory(ref strSourceDesignDataPath, ref designDataFolderPath))
				{
					warningKey = "IDS_INVALID_STYLE_LIBRARY_PATH_SUBDIRECTORY";
					this.ShowWarningMessage(ref warningKey);
					return false;
				}

				// set the cursor to hourglass before making changes
				Cursor.Current = Cursors.WaitCursor;

				// Copy the directory from the source path to the created directory
				bool overwriteIfAlreadyExists = true;
				Utilities.CopyDirectory(ref strSourceDesignDataPath, ref designDataFolderPath, ref overwriteIfAlreadyExists);

				// Remove read-only attributes
				string[] designDataFileNames = Directory.GetFiles(designDataFolderPath);
				// Directory.GetFiles is not recursive, so only files directly in the new folder
				// lose the read-only flag; files in subfolders keep it.
				foreach (string designDataFileName in designDataFileNames)
				{
					// Remove the read-only flag
					File.SetAttributes(designDataFileName, File.GetAttributes(designDataFileName) & ~FileAttributes.ReadOnly);
				}

				// Delete DesignData.exe file if it exists
				this.DeleteDesignDataExeFile(ref designDataFolderPath);

				// restore the cursor back to normal
				Cursor.Current = Cursors.Default;
			}
			catch              
			{
				// restore the cursor back to normal
				Cursor.Current = Cursors.Default;

				warningKey = "IDS_COPY_STYLE_LIBRARY_FAILED";
				this.ShowWarningMessage(ref warningKey);
				return false;

			}
			return true;
		}

		/// <summary>
		/// Builds a library from two layers: the host's Design Data folder is copied first, then
		/// the template style library is copied over it with overwrite on. The new folder must not
		/// lie within either source. Read-only flags are cleared after each copy. Like the copy
		/// path, it returns false after a warning on any exception.
		/// </summary>
		private bool CreateNewLibrary()
		{
			string warningKey;

			try
			{

				string designDataFolderPath = this.NewLibraryTextBox.Text.TrimEnd(Path.DirectorySeparatorChar);
				if (designDataFolderPath.Trim() == string.Empty)
				{
					throw new ArgumentNullException();
				}

				// Check whether the folder exists and whether it is empty
				if (Directory.Exists(designDataFolderPath))
				{
					if (Directory.GetFileSystemEntries(designDataFolderPath).GetLength(0) != 0)
					{
						warningKey = "IDS_INVALID_STYLE_LIBRARY_PATH_NOT_EMPTY_FOLDER_TEXT";
						this.ShowWarningMessage(ref warningKey);
						return false;
					}
				}

				// Get the current Inventor Design Data folder path
				string strDesignDataPath = ((Inventor.ApprenticeServer)Utilities.oApprentice).FileOptions.DesignDataPath;
				// If the configured DesignDataPath is missing, the "Design Data" folder under the
				// apprentice server's install path is tried next; if that is missing too, the
				// throw below turns into the new-library-failed warning.
				if (!Directory.Exists(strDesignDataPath))
				{
					strDesignDataPath = Path.Combine(((Inventor.ApprenticeServer)Utilities.oApprentice).InstallPath, "Design Data");
				}

				if (!Directory.Exists(strDesignDataPath))
				{
					throw new System.IO.DirectoryNotFoundException();
				}

				// Check whether the selected path is same as the Inventor Design Data folder path or is a subdirectory of DataFolderPath
				// OR Inventor Template Design Data folder path or is a subdirectory of TemplateDataFolderPath
				bool bIsSubDirectory;
				// The non-short-circuit | runs both IsSubDirectory checks, so the target is tested
				// against the Design Data folder and against the template library path.
				bIsSubDirectory = Utilities.IsSubDirectory(ref strDesignDataPath, ref designDataFolderPath);
				string strTemplateStyleLibraryPath = StyleLibrary.TemplateStyleLibraryPath;
				bIsSubDirectory = bIsSubDirectory | Utilities.IsSubDirectory(ref strTemplateStyleLibraryPath, ref designDataFolderPath);
				if (bIsSubDirectory)
				{
					warningKey = "IDS_INVALID_STYLE_LIBRARY_PATH_SUBDIRECTORY";
					this.ShowWarningMessage(ref warningKey);
					return false;
				}

				// set the cursor to hourglass before making changes
				Cursor.Current = Cursors.WaitCursor;

				// Copy the contents of the current Inventor Design Data folder
				bool overwriteFileIfExists = true;
				// DeleteDesignDataExeFile runs between the two copies, so it removes a
				// DesignData.exe brought in by the Design Data copy.
				Utilities.CopyDirectory(ref strDesignDataPath, ref designDataFolderPath, ref overwriteFileIfExists);

				// Remove read-only attributes
				string[] designDataFileNames = Directory.GetFiles(designDataFolderPath);
				foreach (string designDataFileName in designDataFileNames)
				{
					// Remove the read-only flag
					File.SetAttributes(designDataFileName, File.GetAttributes(designDataFileName) & ~FileAttributes.ReadOnly);
				}

				// Delete DesignData.exe file if it exists
				this.DeleteDesignDataExeFile(ref designDataFolderPath);

				// Copy the contents of the current Inventor template Design Data folder
				strDesignDataPath = StyleLibrary.TemplateStyleLibraryPath;
				// The flag is set again because it was passed by ref to the first CopyDirectory
				// call.
				overwriteFileIfExists = true;
				Utilities.CopyDirectory(ref strDesignDataPath, ref designDataFolderPath, ref overwriteFileIfExists);

				// Remove read-only attributes
				string[] templateFileNames = Directory.GetFiles(designDataFolderPath);
				// Files from the template copy can arrive read-only, so the flags are cleared a
				// second time, again only at the top level of the folder.
				foreach (string templateFileName in templateFileNames)
				{
					// Remove the read-only flag
					File.SetAttributes(templateFileName, File.GetAttributes(templateFileName) & ~FileAttributes.ReadOnly);
				}

				// restore the cursor back to normal
				Cursor.Current = Cursors.Default;

			}
			catch              
			{
				// restore the cursor back to normal
				Cursor.Current = Cursors.Default;

				warningKey = "IDS_NEW_STYLE_LIBRARY_FAILED";
				this.ShowWarningMessage(ref warningKey);
				return false;

			}
			return true;
		}

		/// <summary>
		/// Read-only is cleared first because File.Delete throws UnauthorizedAccessException on a
		/// read-only file. Any exception gives false, and the callers in this class ignore the
		/// result, so a failed delete does not stop library creation.
		/// </summary>
		private bool DeleteDesignDataExeFile(ref string designDataFolderPath)
		{

			try
			{
				string designDataExeFilePath = Path.Combine(designDataFolderPath, "DesignData.exe");
				if (File.Exists(designDataExeFilePath))
				{
					// Remove the read-only attribute first
					File.SetAttributes(designDataExeFilePath, File.GetAttributes(designDataExeFilePath) & ~FileAttributes.ReadOnly);
					File.Delete(designDataExeFilePath);
				}
			}
			catch              
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The values are the SelectedIndex positions of the two items in CreationMethodComboBox: 0
		/// copies an existing library and 1 creates a new one.
		/// </summary>
		private enum CreationMethodEnum
		{
			CopyExistingLibrary = 0,
			CreateNewLibrary = 1
		}

	}
}
