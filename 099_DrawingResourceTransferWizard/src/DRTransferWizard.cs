/*
 * Declares the state, entry point, constructor, disposal and control properties of a Windows Forms
 * wizard form, written as a partial class. Main runs the message loop on the form. The constructor
 * attaches the form's Load, HelpRequested and Closed handlers, enables visual styles and sets both
 * thread cultures from a locale name, and only then builds the controls. Each control is reached
 * through a property. For buttons, the target list view and the tab control, the property's setter
 * moves event handlers from the old control to the new one, so handlers follow whichever control
 * is assigned. The remaining fields start at fixed values: counters at zero, flags false, the
 * process status not started, and several helpers null until assigned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using RxInventorUtilitiesInterop;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace Drawing_Resource_Transfer_Wizard
{
	public partial class DRTransferWizard : System.Windows.Forms.Form
	{
		// Figure out the location of the Wizard's HTML help file
		string HelpFile;
		
		//Page names for help
		private const string c_HelpIntroPage = "DrawingResourceTransferWizard_Wizard_IntroPage.htm";
		/// <summary>
		/// Each constant is a bare page file name with no folder. HelpFile above has no
		/// initializer, so it is null until something assigns it.
		/// </summary>
		private const string c_HelpSourceSelectionPage = "DrawingResourceTransferWizard_Wizard_SourceSelectionPage.htm";
		private const string c_HelpTargetSelectionPage = "DrawingResourceTransferWizard_Wizard_TargetSelectionPage.htm";
		private const string c_HelpOptionsPage = "DrawingResourceTransferWizard_Wizard_OptionsPage.htm";
		private const string c_HelpSummaryPage = "DrawingResourceTransferWizard_Wizard_SummaryPage.htm";
		private const string c_HelpProgressPage = "DrawingResourceTransferWizard_Wizard_ProgressPage.htm";
		private const string c_HelpCompletePage = "DrawingResourceTransferWizard_Wizard_CompletePage.htm";
		
		/// <summary>
		/// Windows Forms treats a ListView column width of -2 as a request to size the column to
		/// its header text, so this constant names that value.
		/// </summary>
		private const int AutosizeColumnWidth = -2;
		
		/// <summary>
		/// Both start cleared: the flag is false and the counter is zero.
		/// </summary>
		private bool bDisabledPauseDlg = false;
		private int cTimeout = 0;
		/// <summary>
		/// The font size has no initializer, so it reads 0 until assigned, and the update flag
		/// starts false.
		/// </summary>
		private float GlobDefautFontSize;
		private bool GlobFontUpdated = false;

		/// <summary>
		/// InvUtil, MsgDialogs, TDlg, RegUtil, log and TViewUtil stay null until assigned. InvAppr,
		/// RWCheckUtil and LViewUtil are built by field initializers, which run before the
		/// constructor body and so before the thread cultures are changed.
		/// </summary>
		private InventorUtil InvUtil;
		private ApprenticeUtil InvAppr = new ApprenticeUtil();
		private MessageDialogs MsgDialogs;
		private ReadWriteCheckUtil RWCheckUtil = new ReadWriteCheckUtil();
		private ThreadDlg TDlg;
		private RegistryUtil RegUtil;
		private ListViewUtil LViewUtil = new ListViewUtil();
		private DRTransferWizardLogFile log;
		private System.Drawing.Image ImagePreviewNotAvailable;
		private TreeViewUtil TViewUtil;
		
		/// <summary>
		/// Lookups through this manager that give no explicit culture use the thread's
		/// CurrentUICulture, which the constructor sets from the locale name. Strings therefore
		/// come from resources matching that locale when they exist, and otherwise from the neutral
		/// ones. The base name must match the embedded resource's full name, or lookups throw
		/// MissingManifestResourceException.
		/// </summary>
		public System.Resources.ResourceManager WizardResources = new System.Resources.ResourceManager("Drawing_Resource_Transfer_Wizard.WizardResource", System.Reflection.Assembly.GetExecutingAssembly());
		
		/// <summary>
		/// Null until a drawing is assigned.
		/// </summary>
		private Inventor._DrawingDocument InvSrcDrw;
		
		/// <summary>
		/// Per-kind selection counts all start at zero. The three strings below have no initializer
		/// and start null.
		/// </summary>
		private int NumSelectedBorders = 0;
		private int NumSelectedTitleBlocks = 0;
		private int NumSelectedSketchedSymbols = 0;
		
		private string StrBorders;
		private string StrTitleBlocks;
		private string StrSketchedSymbols;
		
		/// <summary>
		/// Starts false until changed.
		/// </summary>
		private bool IsTargetSelected = false;
		
		/// <summary>
		/// The initial sort state is column 0, ascending. ListViewTargets_ColumnClick is the
		/// handler attached to header clicks on the target list.
		/// </summary>
		private bool SortOrderAscending = true;
		private int lastColumnSorted = 0;
		private System.Windows.Forms.SortOrder lastColumnSortedOrder = System.Windows.Forms.SortOrder.Ascending;
		
		/// <summary>
		/// Table is created empty along with the form. CustomDrwProperties is null until a
		/// Hashtable is assigned to it, so member access on it before then throws
		/// NullReferenceException.
		/// </summary>
		private Hashtable Table = new Hashtable();
		private Hashtable CustomDrwProperties;
		
		/// <summary>
		/// Starts false, so nothing is replaced unless it is set.
		/// </summary>
		private bool ReplaceExisting = false;

		
		// Process status
		private ProcessStatusEnum ProcessStatus = ProcessStatusEnum.sNotStarted;
		
		//Counter to know how many resources were skipped
		private int NumResSkipped = 0;
		
		//Counter to know how many resources were selected
		private int NumSelectedResources = 0;
		
		//Counter to know how many resources were processed
		private int NumResourcesProcessed = 0;
		
		//Variable that stores the process status
		private bool ProcessPausedVal = false;
		
		//Object used to list the skipped resources at the end of the process
		private FileListDlg SkippedResourcesDlg;
		
		/// <summary>
		/// Windows Forms needs its UI thread to be a single-threaded COM apartment for common
		/// dialogs such as OpenFileDialog, and for clipboard and drag-and-drop.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// Run shows the form reached through My.MyProject.Forms and pumps messages until that
			// form closes. Main then returns and the process ends.
			System.Windows.Forms.Application.Run(My.MyProject.Forms.DRTransferWizard);
		}
		
		/// <summary>
		/// Attaches the form-level handlers, prepares styles and culture, then creates the
		/// controls. The order of the last three steps matters, as noted below.
		/// </summary>
		public DRTransferWizard() : base()
		{
			// Load fires when the form is first shown, after this constructor has finished.
			// HelpRequested goes to MyBase_HelpRequested, separately from the help button's own
			// Click handler.
			Load += Wizard_Load;
			HelpRequested += MyBase_HelpRequested;
			Closed += Wizard_Closed;
			
			// Visual styles only affect controls whose handles are created after this call, so it
			// has to come before InitializeComponent.
			System.Windows.Forms.Application.EnableVisualStyles();
			
			//Set the culture information and culture info for unmanaged code
			RxInventorUtilitiesInterop.Utilities RxObject = new RxInventorUtilitiesInterop.Utilities();
			// CurrentCulture drives number and date formatting, and CurrentUICulture drives
			// resource lookup. Both are set before InitializeComponent so localized text loaded
			// there follows the locale. CultureInfo throws if the name is not a recognised
			// culture, which aborts construction of the form.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(RxObject.CurrentLocaleName);
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(RxObject.CurrentLocaleName);
			
			// Creates the controls and assigns them through the properties below, which is where
			// their event handlers get attached.
			InitializeComponent();
			
			//Add any initialization after the InitializeComponent() call.
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true, that is from an
			// explicit Dispose and not from a finalizer. components stays null if no component
			// needing disposal was added.
			if (disposing && components != null) {
				components.Dispose();
			}
			// Always runs, whatever the branch above did, so the base form releases its own handle
			// and controls.
			base.Dispose(disposing);
		}
		/// <summary>
		/// Container for non-control components; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The setter removes NextButton_Click from the current button before storing the new one,
		/// then adds it to the new one. Reassigning a button therefore moves the handler instead of
		/// doubling it, and assigning null leaves it detached. Synchronized locks the instance for
		/// the whole swap.
		/// </summary>
		internal virtual System.Windows.Forms.Button NextButton {
			get { return _NextButton; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_NextButton != null) {
					_NextButton.Click -= NextButton_Click;
				}
				_NextButton = value;
				if (_NextButton != null) {
					_NextButton.Click += NextButton_Click;
				}
			}
		}
		private System.Windows.Forms.Button _NextButton;
		/// <summary>
		/// Same swap as NextButton, for BackButton_Click.
		/// </summary>
		internal virtual System.Windows.Forms.Button BackButton {
			get { return _BackButton; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_BackButton != null) {
					_BackButton.Click -= BackButton_Click;
				}
				_BackButton = value;
				if (_BackButton != null) {
					_BackButton.Click += BackButton_Click;
				}
			}
		}
		private System.Windows.Forms.Button _BackButton;

		/// <summary>
		/// This property and others like it only store the control; their setters wire no event
		/// handlers.
		/// </summary>
		internal virtual System.Windows.Forms.PictureBox Banner {
			get { return _Banner; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Banner = value; }
		}
		private System.Windows.Forms.PictureBox _Banner;

		internal virtual System.Windows.Forms.ToolTip ToolTip1 {
			get { return _ToolTip1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ToolTip1 = value; }
		}
		private System.Windows.Forms.ToolTip _ToolTip1;

		internal virtual System.Windows.Forms.TabPage TabPageWelcome {
			get { return _TabPageWelcome; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageWelcome = value; }
		}
		private System.Windows.Forms.TabPage _TabPageWelcome;

		internal virtual System.Windows.Forms.Label LabelProcessCompleted {
			get { return _LabelProcessCompleted; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelProcessCompleted = value; }
		}
		private System.Windows.Forms.Label _LabelProcessCompleted;

		internal virtual System.Windows.Forms.TabPage TabPageProgress {
			get { return _TabPageProgress; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageProgress = value; }
		}
		private System.Windows.Forms.TabPage _TabPageProgress;

		internal virtual System.Windows.Forms.Label LabelCurrentFile {
			get { return _LabelCurrentFile; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelCurrentFile = value; }
		}
		private System.Windows.Forms.Label _LabelCurrentFile;

		internal virtual System.Windows.Forms.Label LabelFilesSkipped {
			get { return _LabelFilesSkipped; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelFilesSkipped = value; }
		}
		private System.Windows.Forms.Label _LabelFilesSkipped;

		internal virtual System.Windows.Forms.Label LabelStatus {
			get { return _LabelStatus; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelStatus = value; }
		}
		private System.Windows.Forms.Label _LabelStatus;

		internal virtual System.Windows.Forms.ProgressBar ProgressBar1 {
			get { return _ProgressBar1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ProgressBar1 = value; }
		}
		private System.Windows.Forms.ProgressBar _ProgressBar1;

		internal virtual System.Windows.Forms.TabPage TabPageTarget {
			get { return _TabPageTarget; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageTarget = value; }
		}
		private System.Windows.Forms.TabPage _TabPageTarget;

		/// <summary>
		/// Four handlers move together: column clicks, item check changes, selection changes and
		/// key presses. The remove and add lists must stay identical, or a handler would be left on
		/// an old list view or attached twice to the new one.
		/// </summary>
		internal virtual System.Windows.Forms.ListView ListViewTargets {
			get { return _ListViewTargets; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_ListViewTargets != null) {
					_ListViewTargets.ColumnClick -= ListViewTargets_ColumnClick;
					_ListViewTargets.ItemCheck -= ListViewTargets_ItemCheck;
					_ListViewTargets.SelectedIndexChanged -= ListViewTargets_SelectedIndexChanged;
					_ListViewTargets.KeyDown -= ListViewTargets_KeyDown;
				}
				_ListViewTargets = value;
				if (_ListViewTargets != null) {
					_ListViewTargets.ColumnClick += ListViewTargets_ColumnClick;
					_ListViewTargets.ItemCheck += ListViewTargets_ItemCheck;
					_ListViewTargets.SelectedIndexChanged += ListViewTargets_SelectedIndexChanged;
					_ListViewTargets.KeyDown += ListViewTargets_KeyDown;
				}
			}
		}
		private System.Windows.Forms.ListView _ListViewTargets;
		/// <summary>
		/// Wires ButtonAddTarget_Click with the same remove-then-add swap, so only one subscription
		/// exists at a time.
		/// </summary>
		internal virtual System.Windows.Forms.Button ButtonAddFiles {
			get { return _ButtonAddFiles; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_ButtonAddFiles != null) {
					_ButtonAddFiles.Click -= ButtonAddTarget_Click;
				}
				_ButtonAddFiles = value;
				if (_ButtonAddFiles != null) {
					_ButtonAddFiles.Click += ButtonAddTarget_Click;
				}
			}
		}
		private System.Windows.Forms.Button _ButtonAddFiles;

		internal virtual System.Windows.Forms.TabPage TabPageOptions {
			get { return _TabPageOptions; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageOptions = value; }
		}
		private System.Windows.Forms.TabPage _TabPageOptions;

		internal virtual System.Windows.Forms.PictureBox PictureBoxOptions {
			get { return _PictureBoxOptions; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _PictureBoxOptions = value; }
		}
		private System.Windows.Forms.PictureBox _PictureBoxOptions;

		internal virtual System.Windows.Forms.TabPage TabPageSummary {
			get { return _TabPageSummary; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageSummary = value; }
		}
		private System.Windows.Forms.TabPage _TabPageSummary;

		internal virtual System.Windows.Forms.TabPage TabPageComplete {
			get { return _TabPageComplete; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageComplete = value; }
		}
		private System.Windows.Forms.TabPage _TabPageComplete;

		internal virtual System.Windows.Forms.PictureBox PictureBoxComplete {
			get { return _PictureBoxComplete; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _PictureBoxComplete = value; }
		}
		private System.Windows.Forms.PictureBox _PictureBoxComplete;

		internal virtual System.Windows.Forms.TextBox TextBoxComplete {
			get { return _TextBoxComplete; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TextBoxComplete = value; }
		}
		private System.Windows.Forms.TextBox _TextBoxComplete;

		internal virtual System.Windows.Forms.TabPage TabPageSource {
			get { return _TabPageSource; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TabPageSource = value; }
		}
		private System.Windows.Forms.TabPage _TabPageSource;

		internal virtual System.Windows.Forms.PictureBox PictureBoxPreview {
			get { return _PictureBoxPreview; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _PictureBoxPreview = value; }
		}
		private System.Windows.Forms.PictureBox _PictureBoxPreview;

		internal virtual System.Windows.Forms.TreeView TreeViewDrwRes {
			get { return _TreeViewDrwRes; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TreeViewDrwRes = value; }
		}
		private System.Windows.Forms.TreeView _TreeViewDrwRes;

		internal virtual System.Windows.Forms.TextBox TextBoxSrcDrw {
			get { return _TextBoxSrcDrw; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TextBoxSrcDrw = value; }
		}
		private System.Windows.Forms.TextBox _TextBoxSrcDrw;

		internal virtual System.Windows.Forms.Label LabelSourceDrawing {
			get { return _LabelSourceDrawing; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelSourceDrawing = value; }
		}
		private System.Windows.Forms.Label _LabelSourceDrawing;

		/// <summary>
		/// The help button has its own Click handler, WizardHelpButton_Click, apart from the
		/// form-wide HelpRequested handler attached in the constructor.
		/// </summary>
		internal virtual System.Windows.Forms.Button WizardHelpButton {
			get { return _WizardHelpButton; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_WizardHelpButton != null) {
					_WizardHelpButton.Click -= WizardHelpButton_Click;
				}
				_WizardHelpButton = value;
				if (_WizardHelpButton != null) {
					_WizardHelpButton.Click += WizardHelpButton_Click;
				}
			}
		}
		private System.Windows.Forms.Button _WizardHelpButton;

		/// <summary>
		/// Two separate dialogs, so settings such as filters or the last folder chosen for the
		/// source do not affect the one for targets.
		/// </summary>
		internal virtual System.Windows.Forms.OpenFileDialog OpenSourceFileDialog {
			get { return _OpenSourceFileDialog; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _OpenSourceFileDialog = value; }
		}
		private System.Windows.Forms.OpenFileDialog _OpenSourceFileDialog;

		internal virtual System.Windows.Forms.OpenFileDialog OpenTargetFilesDialog {
			get { return _OpenTargetFilesDialog; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _OpenTargetFilesDialog = value; }
		}
		private System.Windows.Forms.OpenFileDialog _OpenTargetFilesDialog;

		/// <summary>
		/// Swaps ButtonSource_Click between the old and new button in the same way as the other
		/// buttons.
		/// </summary>
		internal virtual System.Windows.Forms.Button ButtonSource {
			get { return _ButtonSource; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_ButtonSource != null) {
					_ButtonSource.Click -= ButtonSource_Click;
				}
				_ButtonSource = value;
				if (_ButtonSource != null) {
					_ButtonSource.Click += ButtonSource_Click;
				}
			}
		}
		private System.Windows.Forms.Button _ButtonSource;

		/// <summary>
		/// Both Enter and GotFocus handlers are moved on reassignment. Enter is raised when focus
		/// moves into the control from outside it, while GotFocus is raised when the control itself
		/// receives focus.
		/// </summary>
		internal virtual System.Windows.Forms.TabControl TabControlWizard {
			get { return _TabControlWizard; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_TabControlWizard != null) {
					_TabControlWizard.Enter -= TabControlWizard_Enter;
					_TabControlWizard.GotFocus -= TabControlWizard_GotFocus;
				}
				_TabControlWizard = value;
				if (_TabControlWizard != null) {
					_TabControlWizard.Enter += TabControlWizard_Enter;
					_TabControlWizard.GotFocus += TabControlWizard_GotFocus;
				}
			}
		}
		private System.Windows.Forms.TabControl _TabControlWizard;

		internal virtual System.Windows.Forms.TextBox TextBoxProgress {
			get { return _TextBoxProgress; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TextBoxProgress = value; }
		}
		private System.Windows.Forms.TextBox _TextBoxProgress;

		internal virtual System.Windows.Forms.Label LabelTargetDrawings {
			get { return _LabelTargetDrawings; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelTargetDrawings = value; }
		}
		private System.Windows.Forms.Label _LabelTargetDrawings;

		internal virtual System.Windows.Forms.Label LabelSelectedSketchedSymbols {
			get { return _LabelSelectedSketchedSymbols; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelSelectedSketchedSymbols = value; }
		}
		private System.Windows.Forms.Label _LabelSelectedSketchedSymbols;

		internal virtual System.Windows.Forms.Label LabelSelectedTitleBlocks {
			get { return _LabelSelectedTitleBlocks; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelSelectedTitleBlocks = value; }
		}
		private System.Windows.Forms.Label _LabelSelectedTitleBlocks;

		internal virtual System.Windows.Forms.Label LabelSelectedBorders {
			get { return _LabelSelectedBorders; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelSelectedBorders = value; }
		}
		private System.Windows.Forms.Label _LabelSelectedBorders;

		internal virtual System.Windows.Forms.Label LabelFileProcessed {
			get { return _LabelFileProcessed; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelFileProcessed = value; }
		}
		private System.Windows.Forms.Label _LabelFileProcessed;

		internal virtual System.Windows.Forms.Label LabelWizardTitle {
			get { return _LabelWizardTitle; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelWizardTitle = value; }
		}
		private System.Windows.Forms.Label _LabelWizardTitle;

		/// <summary>
		/// Swaps ExitButton_Click. Closing the form also raises Closed, which the constructor
		/// routes to Wizard_Closed.
		/// </summary>
		internal virtual System.Windows.Forms.Button ExitButton {
			get { return _ExitButton; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_ExitButton != null) {
					_ExitButton.Click -= ExitButton_Click;
				}
				_ExitButton = value;
				if (_ExitButton != null) {
					_ExitButton.Click += ExitButton_Click;
				}
			}
		}
		private System.Windows.Forms.Button _ExitButton;

		internal virtual System.Windows.Forms.StatusBar WizardStatusBar {
			get { return _WizardStatusBar; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _WizardStatusBar = value; }
		}
		private System.Windows.Forms.StatusBar _WizardStatusBar;

		internal virtual System.Windows.Forms.Label LabelPreview {
			get { return _LabelPreview; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelPreview = value; }
		}
		private System.Windows.Forms.Label _LabelPreview;

		internal virtual System.Windows.Forms.Label LabelPressNext {
			get { return _LabelPressNext; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelPressNext = value; }
		}
		private System.Windows.Forms.Label _LabelPressNext;

		internal virtual System.Windows.Forms.Label LabelReplaceExisting {
			get { return _LabelReplaceExisting; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelReplaceExisting = value; }
		}
		private System.Windows.Forms.Label _LabelReplaceExisting;

		internal virtual System.Windows.Forms.ImageList ImageListSourceTree {
			get { return _ImageListSourceTree; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ImageListSourceTree = value; }
		}
		private System.Windows.Forms.ImageList _ImageListSourceTree;

		internal virtual System.Windows.Forms.GroupBox GroupBox1 {
			get { return _GroupBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _GroupBox1 = value; }
		}
		private System.Windows.Forms.GroupBox _GroupBox1;

		internal virtual System.Windows.Forms.GroupBox GroupBox2 {
			get { return _GroupBox2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _GroupBox2 = value; }
		}
		private System.Windows.Forms.GroupBox _GroupBox2;

		internal virtual System.Windows.Forms.StatusBarPanel StatusBarPanel1 {
			get { return _StatusBarPanel1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _StatusBarPanel1 = value; }
		}
		private System.Windows.Forms.StatusBarPanel _StatusBarPanel1;

		internal virtual System.Windows.Forms.PictureBox PictureBoxWelcome {
			get { return _PictureBoxWelcome; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _PictureBoxWelcome = value; }
		}
		private System.Windows.Forms.PictureBox _PictureBoxWelcome;

		/// <summary>
		/// These controls are held only in plain fields, without the handler-swapping properties,
		/// so assigning them wires no handlers.
		/// </summary>
		private System.Windows.Forms.Label _LabelWelcomeSubtitle;
		private System.Windows.Forms.Label _LabelWelcomeText;
		private System.Windows.Forms.Label _LabelProcessCompleteSubtitle;
		private System.Windows.Forms.Label _LabelFinalResults;
		private System.Windows.Forms.Label _LabelProgressOverall;
		private System.Windows.Forms.Label _LabelProgressStatus;
		private System.Windows.Forms.Label _LabelFileProcessedText;
		private System.Windows.Forms.Label _LabelFileSkippedText;
		private System.Windows.Forms.Label _LabelCurrentFileText;
		private System.Windows.Forms.Label _LabelLog;
		private System.Windows.Forms.Label _LabelOptionsComment;
		private System.Windows.Forms.Label _LabelOptionsNote;
		private System.Windows.Forms.Label _LabelSourceResource;
		private System.Windows.Forms.Label _LabelStartSubtitle;
		private System.Windows.Forms.Label _LabelStartComment;
		private System.Windows.Forms.Label _LabelNumSSymbols;
		private System.Windows.Forms.Label _LabelNumTBlocks;
		private System.Windows.Forms.Label _LabelNumBorders;
		private System.Windows.Forms.Label _LabelNumTargetDrawings;
		private System.Windows.Forms.Label _LabelReplaceExistingResource;
		private System.Windows.Forms.RadioButton _RadioButtonYes;
		private System.Windows.Forms.RadioButton _RadioButtonNo;
		private System.Windows.Forms.PictureBox _PictureBoxSummary;
		private System.Windows.Forms.ImageList _ImageListTreeStates;
	}
}
