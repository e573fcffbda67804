/*
 * Runs a two-pane form that compares the styles of two style libraries, one style collection at a
 * time, and lets the user copy, delete, rename and migrate styles. Startup checks that this
 * program's major file version equals the host's, sets the thread cultures and builds the
 * controls. Main_Load then creates the StyleManager, fills the collection list from the template
 * library and selects its first entry. Any change of the selected collection or of either library
 * goes through property setters that rerun StyleLibrary.DetermineDifferences and
 * RefreshLibraryListBoxes. That refill applies the radio-button filter to both owner-drawn list
 * boxes and then calls UpdateControls to enable buttons and menu items. Copies first gather
 * differing sub-styles into m_DeepStylesArray through PromptForDeepStyles, and import them after
 * the shallow copies.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;


namespace StyleLibraryManager
{
    /// <summary>
    /// Holds two library selections (_styleLibrary1 and _styleLibrary2) and one selected
    /// collection. The two list boxes always show that collection's styles in those libraries, each
    /// marked by the MatchStatus from the last DetermineDifferences call. Handlers for one side
    /// mirror the other with 1 and 2 swapped.
    /// </summary>
    public class StyleLibraryManager : System.Windows.Forms.Form
{

#region "Public Subroutines"

        /// <summary>
        /// WinForms needs a single-threaded apartment for OLE-dependent features such as the folder
        /// browser and the clipboard. Application.Run shows the form instance returned by
        /// My.MyProject.Forms and returns when that form closes.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(global::StyleLibraryManager.My.MyProject.Forms.StyleLibraryManager);
        }

#endregion

#region "Constructor"

        /// <summary>
        /// Sub-styles the user opted into during the last deep-copy prompt. PromptForDeepStyles
        /// clears and fills it, and the copy handlers import its contents and clear it again, so it
        /// is empty between copy operations.
        /// </summary>
        private ArrayList m_DeepStylesArray;

        /// <summary>
        /// Order matters here. The handlers are attached and m_DeepStylesArray is created before
        /// the version check. On a mismatch the constructor returns early without building the
        /// controls, and Main_Load must still run to report the problem and close the form.
        /// </summary>
        public StyleLibraryManager()
            : base()
        {
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(MyBase_HelpRequested);
            Load += new System.EventHandler(Main_Load);

            m_DeepStylesArray = new ArrayList();

            // Make sure this program matches the installed Inventor version.
            RxInventorUtilitiesInterop.Utilities inventorUtilities;
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (versionInfo.FileMajorPart != ((Inventor.ApprenticeServer)Autodesk.JalbeMex.StyleManager.Utilities.oApprentice).SoftwareVersion.Major)
            {
                // Read by Main_Load, which shows the mismatch message and closes the form.
                // InitializeComponent is skipped on this path, so code reached after this return
                // must not assume the controls exist.
                _jalbeMexVersionMismatch = true;
                return;
            }

            // Use the locale Inventor is running in.
            Guid utilitiesClassId = new Guid("E1C85E9F-60B2-4007-80C3-2C5E09474C3B");
            // The utilities object reports the host's locale name. The name must be one
            // CultureInfo accepts, or the CultureInfo constructor below throws.
            inventorUtilities = new RxInventorUtilitiesInterop.Utilities();
            // Both cultures are set before InitializeComponent.
            // ComponentResourceManager.ApplyResources looks up localized values for the current UI
            // culture, and CurrentCulture governs number and date formatting in string.Format.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(inventorUtilities.CurrentLocaleName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(inventorUtilities.CurrentLocaleName);

            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

#endregion

#region "Component Designer defined code"

        //Notice: The following procedure is required by the Windows Form Designer
        //Do not modify it using the code editor.

	//Form overrides dispose to clean up the component list
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal; it owns the
            // ImageList and ToolTip created with it in InitializeComponent. The finalizer path
            // (disposing false) skips managed members and goes straight to the base class.
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container passed to the ImageList and ToolTip constructors so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox _FilterGroupBox;
        /// <summary>
        /// Wrapper properties like this one keep a control in a private field, and
        /// InitializeComponent assigns through them. Setters marked Synchronized lock on the form
        /// instance while they run.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox FilterGroupBox {
            get {
                return this._FilterGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._FilterGroupBox = value;
            }
        }

        private System.Windows.Forms.RadioButton _NoFilterButton;
        /// <summary>
        /// Each setter with events removes the handler from the old control and adds it to the new
        /// one. A freshly created delegate still works for removal, because delegates with the same
        /// target and method compare equal. Reassigning the same control therefore leaves exactly
        /// one subscription. NoFilterButton's Click refreshes both lists.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton NoFilterButton {
            get {
                return this._NoFilterButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler NoFilterButton_ClickEventHandler = new System.EventHandler(NoFilterButton_Click);
                if (this._NoFilterButton != null) {
                    this._NoFilterButton.Click -= NoFilterButton_ClickEventHandler;
                }
                this._NoFilterButton = value;
                if (this._NoFilterButton != null) {
                    this._NoFilterButton.Click += NoFilterButton_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.RadioButton _MismatchFilterButton;
        /// <summary>
        /// Clicking selects the mismatch filter. The handler only refreshes, because
        /// RefreshLibraryListBoxes reads the Checked states itself.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton MismatchFilterButton {
            get {
                return this._MismatchFilterButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler MismatchFilterButton_ClickEventHandler = new System.EventHandler(MismatchFilterButton_Click);
                if (this._MismatchFilterButton != null) {
                    this._MismatchFilterButton.Click -= MismatchFilterButton_ClickEventHandler;
                }
                this._MismatchFilterButton = value;
                if (this._MismatchFilterButton != null) {
                    this._MismatchFilterButton.Click += MismatchFilterButton_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.RadioButton _UniqueFilterButton;
        /// <summary>
        /// Clicking selects the unique filter; as with the other filter buttons, only a refresh is
        /// triggered.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton UniqueFilterButton {
            get {
                return this._UniqueFilterButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler UniqueFilterButton_ClickEventHandler = new System.EventHandler(UniqueFilterButton_Click);
                if (this._UniqueFilterButton != null) {
                    this._UniqueFilterButton.Click -= UniqueFilterButton_ClickEventHandler;
                }
                this._UniqueFilterButton = value;
                if (this._UniqueFilterButton != null) {
                    this._UniqueFilterButton.Click += UniqueFilterButton_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _HelpButton;
        /// <summary>
        /// HelpButton's Click opens the same help page that MyBase_HelpRequested opens when help is
        /// requested on the form.
        /// </summary>
        internal virtual System.Windows.Forms.Button HelpButton {
            get {
                return this._HelpButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler HelpButton_ClickEventHandler = new System.EventHandler(HelpButton_Click);
                if (this._HelpButton != null) {
                    this._HelpButton.Click -= HelpButton_ClickEventHandler;
                }
                this._HelpButton = value;
                if (this._HelpButton != null) {
                    this._HelpButton.Click += HelpButton_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _Copy2To1Button;
        /// <summary>
        /// Copy2To1Button imports the selected styles from library 2 into library 1. UpdateControls
        /// decides when it is enabled.
        /// </summary>
        internal virtual System.Windows.Forms.Button Copy2To1Button {
            get {
                return this._Copy2To1Button;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Copy2To1Button_ClickEventHandler = new System.EventHandler(Copy2To1Button_Click);
                if (this._Copy2To1Button != null) {
                    this._Copy2To1Button.Click -= Copy2To1Button_ClickEventHandler;
                }
                this._Copy2To1Button = value;
                if (this._Copy2To1Button != null) {
                    this._Copy2To1Button.Click += Copy2To1Button_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _Copy1To2Button;
        /// <summary>
        /// Copy1To2Button imports the selected styles from library 1 into library 2, under the
        /// enabling rules in UpdateControls.
        /// </summary>
        internal virtual System.Windows.Forms.Button Copy1To2Button {
            get {
                return this._Copy1To2Button;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Copy1To2Button_ClickEventHandler = new System.EventHandler(Copy1To2Button_Click);
                if (this._Copy1To2Button != null) {
                    this._Copy1To2Button.Click -= Copy1To2Button_ClickEventHandler;
                }
                this._Copy1To2Button = value;
                if (this._Copy1To2Button != null) {
                    this._Copy1To2Button.Click += Copy1To2Button_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.GroupBox _Library1GroupBox;
        internal virtual System.Windows.Forms.GroupBox Library1GroupBox {
            get {
                return this._Library1GroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._Library1GroupBox = value;
            }
        }

        private System.Windows.Forms.Button _OpenLibrary1Button;
        /// <summary>
        /// OpenLibrary1Button lets the user add a library folder and then selects it in
        /// Library1ComboBox through OpenLibraryHelper.
        /// </summary>
        internal virtual System.Windows.Forms.Button OpenLibrary1Button {
            get {
                return this._OpenLibrary1Button;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler OpenLibrary1Button_ClickEventHandler = new System.EventHandler(OpenLibrary1Button_Click);
                if (this._OpenLibrary1Button != null) {
                    this._OpenLibrary1Button.Click -= OpenLibrary1Button_ClickEventHandler;
                }
                this._OpenLibrary1Button = value;
                if (this._OpenLibrary1Button != null) {
                    this._OpenLibrary1Button.Click += OpenLibrary1Button_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.GroupBox _Library2GroupBox;
        internal virtual System.Windows.Forms.GroupBox Library2GroupBox {
            get {
                return this._Library2GroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._Library2GroupBox = value;
            }
        }

        private System.Windows.Forms.Button _NewLibrary2Button;
        /// <summary>
        /// Only the second side has a New button. Its handler creates a library and selects it in
        /// Library2ComboBox.
        /// </summary>
        internal virtual System.Windows.Forms.Button NewLibrary2Button {
            get {
                return this._NewLibrary2Button;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler NewLibrary2Button_ClickEventHandler = new System.EventHandler(NewLibrary2Button_Click);
                if (this._NewLibrary2Button != null) {
                    this._NewLibrary2Button.Click -= NewLibrary2Button_ClickEventHandler;
                }
                this._NewLibrary2Button = value;
                if (this._NewLibrary2Button != null) {
                    this._NewLibrary2Button.Click += NewLibrary2Button_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _OpenLibrary2Button;
        /// <summary>
        /// OpenLibrary2Button adds a library folder and selects it in Library2ComboBox through
        /// OpenLibraryHelper.
        /// </summary>
        internal virtual System.Windows.Forms.Button OpenLibrary2Button {
            get {
                return this._OpenLibrary2Button;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler OpenLibrary2Button_ClickEventHandler = new System.EventHandler(OpenLibrary2Button_Click);
                if (this._OpenLibrary2Button != null) {
                    this._OpenLibrary2Button.Click -= OpenLibrary2Button_ClickEventHandler;
                }
                this._OpenLibrary2Button = value;
                if (this._OpenLibrary2Button != null) {
                    this._OpenLibrary2Button.Click += OpenLibrary2Button_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _ExitButton;
        /// <summary>
        /// ExitButton's Click closes the form, which ends the application.
        /// </summary>
        internal virtual System.Windows.Forms.Button ExitButton {
            get {
                return this._ExitButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler ExitButton_ClickEventHandler = new System.EventHandler(ExitButton_Click);
                if (this._ExitButton != null) {
                    this._ExitButton.Click -= ExitButton_ClickEventHandler;
                }
                this._ExitButton = value;
                if (this._ExitButton != null) {
                    this._ExitButton.Click += ExitButton_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.ListBox _Library1ListBox;
        /// <summary>
        /// Library1ListBox is owner drawn, so DrawItem paints every row. SelectedIndexChanged
        /// re-evaluates which actions are enabled, and MouseDown adjusts the selection before the
        /// context menu opens. All three handlers move together when the list box is replaced.
        /// </summary>
        internal virtual System.Windows.Forms.ListBox Library1ListBox {
            get {
                return this._Library1ListBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                DrawItemEventHandler Library1ListBox_DrawItemEventHandler = new System.Windows.Forms.DrawItemEventHandler(Library1ListBox_DrawItem);
                EventHandler Library1ListBox_SelectedIndexChangedEventHandler = new System.EventHandler(Library1ListBox_SelectedIndexChanged);
                MouseEventHandler Library1ListBox_MouseDownEventHandler = new System.Windows.Forms.MouseEventHandler(Library1ListBox_MouseDown);
                if (this._Library1ListBox != null) {
                    this._Library1ListBox.DrawItem -= Library1ListBox_DrawItemEventHandler;
                    this._Library1ListBox.SelectedIndexChanged -= Library1ListBox_SelectedIndexChangedEventHandler;
                    this._Library1ListBox.MouseDown -= Library1ListBox_MouseDownEventHandler;
                }
                this._Library1ListBox = value;
                if (this._Library1ListBox != null) {
                    this._Library1ListBox.DrawItem += Library1ListBox_DrawItemEventHandler;
                    this._Library1ListBox.SelectedIndexChanged += Library1ListBox_SelectedIndexChangedEventHandler;
                    this._Library1ListBox.MouseDown += Library1ListBox_MouseDownEventHandler;
                }
            }
        }

        private System.Windows.Forms.ListBox _Library2ListBox;
        /// <summary>
        /// Same wiring as Library1ListBox for the right-hand list: drawing, enabling and
        /// right-click selection.
        /// </summary>
        internal virtual System.Windows.Forms.ListBox Library2ListBox {
            get {
                return this._Library2ListBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                DrawItemEventHandler Library2ListBox_DrawItemEventHandler = new System.Windows.Forms.DrawItemEventHandler(Library2ListBox_DrawItem);
                EventHandler Library2ListBox_SelectedIndexChangedEventHandler = new System.EventHandler(Library2ListBox_SelectedIndexChanged);
                MouseEventHandler Library2ListBox_MouseDownEventHandler = new System.Windows.Forms.MouseEventHandler(Library2ListBox_MouseDown);
                if (this._Library2ListBox != null) {
                    this._Library2ListBox.DrawItem -= Library2ListBox_DrawItemEventHandler;
                    this._Library2ListBox.SelectedIndexChanged -= Library2ListBox_SelectedIndexChangedEventHandler;
                    this._Library2ListBox.MouseDown -= Library2ListBox_MouseDownEventHandler;
                }
                this._Library2ListBox = value;
                if (this._Library2ListBox != null) {
                    this._Library2ListBox.DrawItem += Library2ListBox_DrawItemEventHandler;
                    this._Library2ListBox.SelectedIndexChanged += Library2ListBox_SelectedIndexChangedEventHandler;
                    this._Library2ListBox.MouseDown += Library2ListBox_MouseDownEventHandler;
                }
            }
        }

        private System.Windows.Forms.ToolTip _ToolTip1;
        internal virtual System.Windows.Forms.ToolTip ToolTip1 {
            get {
                return this._ToolTip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._ToolTip1 = value;
            }
        }

        private System.Windows.Forms.ListView _StyleCollectionListView;
        /// <summary>
        /// Selecting a row here drives SelectedStyleCollection, which recomputes differences and
        /// refills both list boxes.
        /// </summary>
        internal virtual System.Windows.Forms.ListView StyleCollectionListView {
            get {
                return this._StyleCollectionListView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler StyleCollectionListView_SelectedIndexChangedEventHandler = new System.EventHandler(StyleCollectionListView_SelectedIndexChanged);
                if (this._StyleCollectionListView != null) {
                    this._StyleCollectionListView.SelectedIndexChanged -= StyleCollectionListView_SelectedIndexChangedEventHandler;
                }
                this._StyleCollectionListView = value;
                if (this._StyleCollectionListView != null) {
                    this._StyleCollectionListView.SelectedIndexChanged += StyleCollectionListView_SelectedIndexChangedEventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _ChooseStyleCollectionLabel;
        internal virtual System.Windows.Forms.Label ChooseStyleCollectionLabel {
            get {
                return this._ChooseStyleCollectionLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._ChooseStyleCollectionLabel = value;
            }
        }

        private System.Windows.Forms.ImageList _StyleCollectionIcons;
        internal virtual System.Windows.Forms.ImageList StyleCollectionIcons {
            get {
                return this._StyleCollectionIcons;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._StyleCollectionIcons = value;
            }
        }

        private System.Windows.Forms.ColumnHeader _StyleCollectionListViewColumnHeader;
        internal virtual System.Windows.Forms.ColumnHeader StyleCollectionListViewColumnHeader {
            get {
                return this._StyleCollectionListViewColumnHeader;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._StyleCollectionListViewColumnHeader = value;
            }
        }

        private System.Windows.Forms.FolderBrowserDialog _OpenLibraryBrowser;
        internal virtual System.Windows.Forms.FolderBrowserDialog OpenLibraryBrowser {
            get {
                return this._OpenLibraryBrowser;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._OpenLibraryBrowser = value;
            }
        }

        private System.Windows.Forms.ContextMenu _Library1ContextMenu;
        internal virtual System.Windows.Forms.ContextMenu Library1ContextMenu {
            get {
                return this._Library1ContextMenu;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._Library1ContextMenu = value;
            }
        }

        private System.Windows.Forms.MenuItem _Rename1MenuItem;
        /// <summary>
        /// Context menu item on Library1ListBox. UpdateControls enables it only when exactly one
        /// style is selected and library 1 is writable and version-matching.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem Rename1MenuItem {
            get {
                return this._Rename1MenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Rename1MenuItem_ClickEventHandler = new System.EventHandler(Rename1MenuItem_Click);
                if (this._Rename1MenuItem != null) {
                    this._Rename1MenuItem.Click -= Rename1MenuItem_ClickEventHandler;
                }
                this._Rename1MenuItem = value;
                if (this._Rename1MenuItem != null) {
                    this._Rename1MenuItem.Click += Rename1MenuItem_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.MenuItem _Delete1MenuItem;
        /// <summary>
        /// Context menu item on Library1ListBox. UpdateControls enables it for one or more selected
        /// styles in a writable, version-matching library 1.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem Delete1MenuItem {
            get {
                return this._Delete1MenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Delete1MenuItem_ClickEventHandler = new System.EventHandler(Delete1MenuItem_Click);
                if (this._Delete1MenuItem != null) {
                    this._Delete1MenuItem.Click -= Delete1MenuItem_ClickEventHandler;
                }
                this._Delete1MenuItem = value;
                if (this._Delete1MenuItem != null) {
                    this._Delete1MenuItem.Click += Delete1MenuItem_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.ContextMenu _Library2ContextMenu;
        internal virtual System.Windows.Forms.ContextMenu Library2ContextMenu {
            get {
                return this._Library2ContextMenu;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._Library2ContextMenu = value;
            }
        }

        private System.Windows.Forms.MenuItem _Rename2MenuItem;
        /// <summary>
        /// Rename item for the right-hand list, enabled under the same single-selection rule as
        /// Rename1MenuItem.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem Rename2MenuItem {
            get {
                return this._Rename2MenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Rename2MenuItem_ClickEventHandler = new System.EventHandler(Rename2MenuItem_Click);
                if (this._Rename2MenuItem != null) {
                    this._Rename2MenuItem.Click -= Rename2MenuItem_ClickEventHandler;
                }
                this._Rename2MenuItem = value;
                if (this._Rename2MenuItem != null) {
                    this._Rename2MenuItem.Click += Rename2MenuItem_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.MenuItem _Delete2MenuItem;
        /// <summary>
        /// Delete item for the right-hand list, enabled under the same rule as Delete1MenuItem but
        /// checked against library 2.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem Delete2MenuItem {
            get {
                return this._Delete2MenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Delete2MenuItem_ClickEventHandler = new System.EventHandler(Delete2MenuItem_Click);
                if (this._Delete2MenuItem != null) {
                    this._Delete2MenuItem.Click -= Delete2MenuItem_ClickEventHandler;
                }
                this._Delete2MenuItem = value;
                if (this._Delete2MenuItem != null) {
                    this._Delete2MenuItem.Click += Delete2MenuItem_ClickEventHandler;
                }
            }
        }

        private Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox _Library1ComboBox;
        /// <summary>
        /// SelectedIndexChanged loads the chosen library into side 1, and MouseEnter sets a tooltip
        /// showing the library's name and path. OpenLibraryHelper changes the selection by index,
        /// which also goes through SelectedIndexChanged.
        /// </summary>
        internal virtual Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox Library1ComboBox {
            get {
                return this._Library1ComboBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Library1ComboBox_MouseEnterEventHandler = new System.EventHandler(Library1ComboBox_MouseEnter);
                EventHandler Library1ComboBox_SelectedIndexChangedEventHandler = new System.EventHandler(Library1ComboBox_SelectedIndexChanged);
                if (this._Library1ComboBox != null) {
                    this._Library1ComboBox.MouseEnter -= Library1ComboBox_MouseEnterEventHandler;
                    this._Library1ComboBox.SelectedIndexChanged -= Library1ComboBox_SelectedIndexChangedEventHandler;
                }
                this._Library1ComboBox = value;
                if (this._Library1ComboBox != null) {
                    this._Library1ComboBox.MouseEnter += Library1ComboBox_MouseEnterEventHandler;
                    this._Library1ComboBox.SelectedIndexChanged += Library1ComboBox_SelectedIndexChangedEventHandler;
                }
            }
        }

        private Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox _Library2ComboBox;
        /// <summary>
        /// Same as Library1ComboBox for side 2. NewLibrary2Button_Click also selects into this
        /// combo by index.
        /// </summary>
        internal virtual Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox Library2ComboBox {
            get {
                return this._Library2ComboBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler Library2ComboBox_MouseEnterEventHandler = new System.EventHandler(Library2ComboBox_MouseEnter);
                EventHandler Library2ComboBox_SelectedIndexChangedEventHandler = new System.EventHandler(Library2ComboBox_SelectedIndexChanged);
                if (this._Library2ComboBox != null) {
                    this._Library2ComboBox.MouseEnter -= Library2ComboBox_MouseEnterEventHandler;
                    this._Library2ComboBox.SelectedIndexChanged -= Library2ComboBox_SelectedIndexChangedEventHandler;
                }
                this._Library2ComboBox = value;
                if (this._Library2ComboBox != null) {
                    this._Library2ComboBox.MouseEnter += Library2ComboBox_MouseEnterEventHandler;
                    this._Library2ComboBox.SelectedIndexChanged += Library2ComboBox_SelectedIndexChangedEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _MigrateButton1;
        /// <summary>
        /// Enabled from StyleLibrary1.MigrationAllowed. Its handler migrates library 1 and
        /// refreshes.
        /// </summary>
        internal virtual System.Windows.Forms.Button MigrateButton1 {
            get {
                return this._MigrateButton1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler MigrateButton1_ClickEventHandler = new System.EventHandler(MigrateButton1_Click);
                if (this._MigrateButton1 != null) {
                    this._MigrateButton1.Click -= MigrateButton1_ClickEventHandler;
                }
                this._MigrateButton1 = value;
                if (this._MigrateButton1 != null) {
                    this._MigrateButton1.Click += MigrateButton1_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _MigrateButton2;
        /// <summary>
        /// Enabled from StyleLibrary2.MigrationAllowed. Its handler migrates library 2 and
        /// refreshes.
        /// </summary>
        internal virtual System.Windows.Forms.Button MigrateButton2 {
            get {
                return this._MigrateButton2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler MigrateButton2_ClickEventHandler = new System.EventHandler(MigrateButton2_Click);
                if (this._MigrateButton2 != null) {
                    this._MigrateButton2.Click -= MigrateButton2_ClickEventHandler;
                }
                this._MigrateButton2 = value;
                if (this._MigrateButton2 != null) {
                    this._MigrateButton2.Click += MigrateButton2_ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _StatusText1;
        /// <summary>
        /// UpdateControls copies StyleLibrary1.StatusText here on every refresh; StatusText2 gets
        /// library 2's text the same way.
        /// </summary>
        internal virtual System.Windows.Forms.Label StatusText1 {
            get {
                return this._StatusText1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._StatusText1 = value;
            }
        }

        private System.Windows.Forms.Label _StatusText2;
        internal virtual System.Windows.Forms.Label StatusText2 {
            get {
                return this._StatusText2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                this._StatusText2 = value;
            }
        }

            /// <summary>
            /// Designer-built layout. Every control is assigned through its wrapper property so the
            /// setters attach the event handlers, and layout is suspended while properties are
            /// applied and resumed at the end. Text, positions and tooltips come from the form's
            /// resources for the current UI culture. NoFilterButton starts checked. Both style list
            /// boxes are owner drawn with fixed-height rows, extended multi-selection and sorting.
            /// The collection list view allows one selected row, sorted ascending, in details view
            /// without a header.
            /// </summary>
            [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleLibraryManager));
        this.ChooseStyleCollectionLabel = new System.Windows.Forms.Label();
        this.StyleCollectionIcons = new System.Windows.Forms.ImageList(this.components);
        this.Library1GroupBox = new System.Windows.Forms.GroupBox();
        this.MigrateButton1 = new System.Windows.Forms.Button();
        this.OpenLibrary1Button = new System.Windows.Forms.Button();
        this.Library1ListBox = new System.Windows.Forms.ListBox();
        this.Library1ContextMenu = new System.Windows.Forms.ContextMenu();
        this.Rename1MenuItem = new System.Windows.Forms.MenuItem();
        this.Delete1MenuItem = new System.Windows.Forms.MenuItem();
        this.Library1ComboBox = new Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox();
        this.StatusText1 = new System.Windows.Forms.Label();
        this.FilterGroupBox = new System.Windows.Forms.GroupBox();
        this.UniqueFilterButton = new System.Windows.Forms.RadioButton();
        this.MismatchFilterButton = new System.Windows.Forms.RadioButton();
        this.NoFilterButton = new System.Windows.Forms.RadioButton();
        this.Library2GroupBox = new System.Windows.Forms.GroupBox();
        this.MigrateButton2 = new System.Windows.Forms.Button();
        this.Library2ListBox = new System.Windows.Forms.ListBox();
        this.Library2ContextMenu = new System.Windows.Forms.ContextMenu();
        this.Rename2MenuItem = new System.Windows.Forms.MenuItem();
        this.Delete2MenuItem = new System.Windows.Forms.MenuItem();
        this.OpenLibrary2Button = new System.Windows.Forms.Button();
        this.NewLibrary2Button = new System.Windows.Forms.Button();
        this.Library2ComboBox = new Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox();
        this.StatusText2 = new System.Windows.Forms.Label();
        this.HelpButton = new System.Windows.Forms.Button();
        this.ExitButton = new System.Windows.Forms.Button();
        this.Copy2To1Button = new System.Windows.Forms.Button();
        this.Copy1To2Button = new System.Windows.Forms.Button();
        this.StyleCollectionListView = new System.Windows.Forms.ListView();
        this.StyleCollectionListViewColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.OpenLibraryBrowser = new System.Windows.Forms.FolderBrowserDialog();
        this.Library1GroupBox.SuspendLayout();
        this.FilterGroupBox.SuspendLayout();
        this.Library2GroupBox.SuspendLayout();
        this.SuspendLayout();
        //
        //ChooseStyleCollectionLabel
        //
        resources.ApplyResources(this.ChooseStyleCollectionLabel, "ChooseStyleCollectionLabel");
        this.ChooseStyleCollectionLabel.CausesValidation = false;
        this.ChooseStyleCollectionLabel.Name = "ChooseStyleCollectionLabel";
        this.ToolTip1.SetToolTip(this.ChooseStyleCollectionLabel, resources.GetString("ChooseStyleCollectionLabel.ToolTip"));
        //
        //StyleCollectionIcons
        //
        resources.ApplyResources(this.StyleCollectionIcons, "StyleCollectionIcons");
        this.StyleCollectionIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("StyleCollectionIcons.ImageStream");
        this.StyleCollectionIcons.TransparentColor = System.Drawing.Color.Magenta;
        //
        //Library1GroupBox
        //
        resources.ApplyResources(this.Library1GroupBox, "Library1GroupBox");
        this.Library1GroupBox.CausesValidation = false;
        this.Library1GroupBox.Controls.Add(this.MigrateButton1);
        this.Library1GroupBox.Controls.Add(this.OpenLibrary1Button);
        this.Library1GroupBox.Controls.Add(this.Library1ListBox);
        this.Library1GroupBox.Controls.Add(this.Library1ComboBox);
        this.Library1GroupBox.Controls.Add(this.StatusText1);
        this.Library1GroupBox.Name = "Library1GroupBox";
        this.Library1GroupBox.TabStop = false;
        this.ToolTip1.SetToolTip(this.Library1GroupBox, resources.GetString("Library1GroupBox.ToolTip"));
        //
        //MigrateButton1
        //
        resources.ApplyResources(this.MigrateButton1, "MigrateButton1");
        this.MigrateButton1.Name = "MigrateButton1";
        this.ToolTip1.SetToolTip(this.MigrateButton1, resources.GetString("MigrateButton1.ToolTip"));
        //
        //OpenLibrary1Button
        //
        resources.ApplyResources(this.OpenLibrary1Button, "OpenLibrary1Button");
        this.OpenLibrary1Button.Name = "OpenLibrary1Button";
        this.ToolTip1.SetToolTip(this.OpenLibrary1Button, resources.GetString("OpenLibrary1Button.ToolTip"));
        //
        //Library1ListBox
        //
        resources.ApplyResources(this.Library1ListBox, "Library1ListBox");
        this.Library1ListBox.CausesValidation = false;
        this.Library1ListBox.ContextMenu = this.Library1ContextMenu;
        this.Library1ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.Library1ListBox.Name = "Library1ListBox";
        this.Library1ListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.Library1ListBox.Sorted = true;
        this.ToolTip1.SetToolTip(this.Library1ListBox, resources.GetString("Library1ListBox.ToolTip"));
        //
        //Library1ContextMenu
        //
        this.Library1ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.Rename1MenuItem, this.Delete1MenuItem});
        resources.ApplyResources(this.Library1ContextMenu, "Library1ContextMenu");
        //
        //Rename1MenuItem
        //
        resources.ApplyResources(this.Rename1MenuItem, "Rename1MenuItem");
        //
        //Delete1MenuItem
        //
        resources.ApplyResources(this.Delete1MenuItem, "Delete1MenuItem");
        //
        //Library1ComboBox
        //
        this.Library1ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.Library1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.Library1ComboBox.DropDownWidth = 600;
        resources.ApplyResources(this.Library1ComboBox, "Library1ComboBox");
        this.Library1ComboBox.Name = "Library1ComboBox";
        this.ToolTip1.SetToolTip(this.Library1ComboBox, resources.GetString("Library1ComboBox.ToolTip"));
        //
        //StatusText1
        //
        resources.ApplyResources(this.StatusText1, "StatusText1");
        this.StatusText1.Name = "StatusText1";
        this.ToolTip1.SetToolTip(this.StatusText1, resources.GetString("StatusText1.ToolTip"));
        //
        //FilterGroupBox
        //
        resources.ApplyResources(this.FilterGroupBox, "FilterGroupBox");
        this.FilterGroupBox.CausesValidation = false;
        this.FilterGroupBox.Controls.Add(this.UniqueFilterButton);
        this.FilterGroupBox.Controls.Add(this.MismatchFilterButton);
        this.FilterGroupBox.Controls.Add(this.NoFilterButton);
        this.FilterGroupBox.Name = "FilterGroupBox";
        this.FilterGroupBox.TabStop = false;
        this.ToolTip1.SetToolTip(this.FilterGroupBox, resources.GetString("FilterGroupBox.ToolTip"));
        //
        //UniqueFilterButton
        //
        resources.ApplyResources(this.UniqueFilterButton, "UniqueFilterButton");
        this.UniqueFilterButton.CausesValidation = false;
        this.UniqueFilterButton.Name = "UniqueFilterButton";
        this.UniqueFilterButton.TabStop = true;
        this.ToolTip1.SetToolTip(this.UniqueFilterButton, resources.GetString("UniqueFilterButton.ToolTip"));
        //
        //MismatchFilterButton
        //
        resources.ApplyResources(this.MismatchFilterButton, "MismatchFilterButton");
        this.MismatchFilterButton.CausesValidation = false;
        this.MismatchFilterButton.Name = "MismatchFilterButton";
        this.MismatchFilterButton.TabStop = true;
        this.ToolTip1.SetToolTip(this.MismatchFilterButton, resources.GetString("MismatchFilterButton.ToolTip"));
        //
        //NoFilterButton
        //
        resources.ApplyResources(this.NoFilterButton, "NoFilterButton");
        this.NoFilterButton.CausesValidation = false;
        this.NoFilterButton.Checked = true;
        this.NoFilterButton.Name = "NoFilterButton";
        this.NoFilterButton.TabStop = true;
        this.ToolTip1.SetToolTip(this.NoFilterButton, resources.GetString("NoFilterButton.ToolTip"));
        //
        //Library2GroupBox
        //
        resources.ApplyResources(this.Library2GroupBox, "Library2GroupBox");
        this.Library2GroupBox.CausesValidation = false;
        this.Library2GroupBox.Controls.Add(this.MigrateButton2);
        this.Library2GroupBox.Controls.Add(this.Library2ListBox);
        this.Library2GroupBox.Controls.Add(this.OpenLibrary2Button);
        this.Library2GroupBox.Controls.Add(this.NewLibrary2Button);
        this.Library2GroupBox.Controls.Add(this.Library2ComboBox);
        this.Library2GroupBox.Controls.Add(this.StatusText2);
        this.Library2GroupBox.Name = "Library2GroupBox";
        this.Library2GroupBox.TabStop = false;
        this.ToolTip1.SetToolTip(this.Library2GroupBox, resources.GetString("Library2GroupBox.ToolTip"));
        //
        //MigrateButton2
        //
        resources.ApplyResources(this.MigrateButton2, "MigrateButton2");
        this.MigrateButton2.Name = "MigrateButton2";
        this.ToolTip1.SetToolTip(this.MigrateButton2, resources.GetString("MigrateButton2.ToolTip"));
        //
        //Library2ListBox
        //
        resources.ApplyResources(this.Library2ListBox, "Library2ListBox");
        this.Library2ListBox.CausesValidation = false;
        this.Library2ListBox.ContextMenu = this.Library2ContextMenu;
        this.Library2ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.Library2ListBox.Name = "Library2ListBox";
        this.Library2ListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.Library2ListBox.Sorted = true;
        this.ToolTip1.SetToolTip(this.Library2ListBox, resources.GetString("Library2ListBox.ToolTip"));
        //
        //Library2ContextMenu
        //
        this.Library2ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.Rename2MenuItem, this.Delete2MenuItem});
        resources.ApplyResources(this.Library2ContextMenu, "Library2ContextMenu");
        //
        //Rename2MenuItem
        //
        resources.ApplyResources(this.Rename2MenuItem, "Rename2MenuItem");
        //
        //Delete2MenuItem
        //
        resources.ApplyResources(this.Delete2MenuItem, "Delete2MenuItem");
        //
        //OpenLibrary2Button
        //
        resources.ApplyResources(this.OpenLibrary2Button, "OpenLibrary2Button");
        this.OpenLibrary2Button.Name = "OpenLibrary2Button";
        this.ToolTip1.SetToolTip(this.OpenLibrary2Button, resources.GetString("OpenLibrary2Button.ToolTip"));
        //
        //NewLibrary2Button
        //
        resources.ApplyResources(this.NewLibrary2Button, "NewLibrary2Button");
        this.NewLibrary2Button.Name = "NewLibrary2Button";
        this.ToolTip1.SetToolTip(this.NewLibrary2Button, resources.GetString("NewLibrary2Button.ToolTip"));
        //
        //Library2ComboBox
        //
        this.Library2ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.Library2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.Library2ComboBox.DropDownWidth = 600;
        resources.ApplyResources(this.Library2ComboBox, "Library2ComboBox");
        this.Library2ComboBox.Name = "Library2ComboBox";
        this.ToolTip1.SetToolTip(this.Library2ComboBox, resources.GetString("Library2ComboBox.ToolTip"));
        //
        //StatusText2
        //
        resources.ApplyResources(this.StatusText2, "StatusText2");
        this.StatusText2.Name = "StatusText2";
        this.ToolTip1.SetToolTip(this.StatusText2, resources.GetString("StatusText2.ToolTip"));
        //
        //HelpButton
        //
        resources.ApplyResources(this.HelpButton, "HelpButton");
        this.HelpButton.CausesValidation = false;
        this.HelpButton.Name = "HelpButton";
        this.ToolTip1.SetToolTip(this.HelpButton, resources.GetString("HelpButton.ToolTip"));
        //
        //ExitButton
        //
        resources.ApplyResources(this.ExitButton, "ExitButton");
        this.ExitButton.CausesValidation = false;
        this.ExitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.ExitButton.Name = "ExitButton";
        this.ToolTip1.SetToolTip(this.ExitButton, resources.GetString("ExitButton.ToolTip"));
        //
        //Copy2To1Button
        //
        resources.ApplyResources(this.Copy2To1Button, "Copy2To1Button");
        this.Copy2To1Button.CausesValidation = false;
        this.Copy2To1Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.Copy2To1Button.Name = "Copy2To1Button";
        this.ToolTip1.SetToolTip(this.Copy2To1Button, resources.GetString("Copy2To1Button.ToolTip"));
        //
        //Copy1To2Button
        //
        resources.ApplyResources(this.Copy1To2Button, "Copy1To2Button");
        this.Copy1To2Button.CausesValidation = false;
        this.Copy1To2Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.Copy1To2Button.Name = "Copy1To2Button";
        this.ToolTip1.SetToolTip(this.Copy1To2Button, resources.GetString("Copy1To2Button.ToolTip"));
        //
        //StyleCollectionListView
        //
        resources.ApplyResources(this.StyleCollectionListView, "StyleCollectionListView");
        this.StyleCollectionListView.CausesValidation = false;
        this.StyleCollectionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.StyleCollectionListViewColumnHeader});
        this.StyleCollectionListView.FullRowSelect = true;
        this.StyleCollectionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.StyleCollectionListView.HideSelection = false;
        this.StyleCollectionListView.LargeImageList = this.StyleCollectionIcons;
        this.StyleCollectionListView.MultiSelect = false;
        this.StyleCollectionListView.Name = "StyleCollectionListView";
        this.StyleCollectionListView.SmallImageList = this.StyleCollectionIcons;
        this.StyleCollectionListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.ToolTip1.SetToolTip(this.StyleCollectionListView, resources.GetString("StyleCollectionListView.ToolTip"));
        this.StyleCollectionListView.View = System.Windows.Forms.View.Details;
        //
        //StyleCollectionListViewColumnHeader
        //
        resources.ApplyResources(this.StyleCollectionListViewColumnHeader, "StyleCollectionListViewColumnHeader");
        //
        //OpenLibraryBrowser
        //
        resources.ApplyResources(this.OpenLibraryBrowser, "OpenLibraryBrowser");
        this.OpenLibraryBrowser.ShowNewFolderButton = false;
        //
        //StyleLibraryManager
        //
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.StyleCollectionListView);
        this.Controls.Add(this.ExitButton);
        this.Controls.Add(this.HelpButton);
        this.Controls.Add(this.Library2GroupBox);
        this.Controls.Add(this.FilterGroupBox);
        this.Controls.Add(this.Library1GroupBox);
        this.Controls.Add(this.ChooseStyleCollectionLabel);
        this.Controls.Add(this.Copy1To2Button);
        this.Controls.Add(this.Copy2To1Button);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.Name = "StyleLibraryManager";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.ToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.Library1GroupBox.ResumeLayout(false);
        this.FilterGroupBox.ResumeLayout(false);
        this.Library2GroupBox.ResumeLayout(false);
        this.ResumeLayout(false);
    }


#endregion

#region "Public Properties"

        /// <summary>
        /// Resource manager for the embedded StyleLibraryManager.Resources set in this assembly,
        /// created once per process when the class is first used. The SafeLoadString helper below
        /// reads StyleManager.StyleResources, not this manager.
        /// </summary>
        private static System.Resources.ResourceManager _slmResources = new System.Resources.ResourceManager("StyleLibraryManager.Resources", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Static accessor so other code can read this assembly's resources without a form
        /// instance.
        /// </summary>
        public static System.Resources.ResourceManager SlmResources
        {
            get
            {
                return _slmResources;
            }
        }

#endregion

#region "Private Properties"

        /// <summary>
        /// Created in Main_Load. A failure there closes the form before any library is loaded.
        /// </summary>
        private Autodesk.JalbeMex.StyleManager.StyleManager _styleManager;

        private Autodesk.JalbeMex.StyleManager.StyleCollection _selectedStyleCollection;
        /// <summary>
        /// Setting a different collection recomputes match status for both libraries and refills
        /// both list boxes; assigning the same reference does nothing. The libraries are copied
        /// into locals because properties cannot be passed by ref. Writing them back through the
        /// properties has no effect when DetermineDifferences returns the same objects; otherwise
        /// each setter runs its own recompute and refresh. Setting null throws on InternalName
        /// after the field has already changed.
        /// </summary>
        private Autodesk.JalbeMex.StyleManager.StyleCollection SelectedStyleCollection
        {
            get
            {
                return _selectedStyleCollection;
            }
            set
            {
                if ((value != _selectedStyleCollection))
                {
                    _selectedStyleCollection = value;

                    // Update the VersionStatus.
                    string sCollectionName = SelectedStyleCollection.InternalName;
                    Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                    Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                    Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
                    StyleLibrary2 = styleLibrary2;
                    StyleLibrary1 = styleLibrary1;

                    RefreshLibraryListBoxes();
                }
            }
        }

        private Autodesk.JalbeMex.StyleManager.StyleLibrary _styleLibrary1;

        /// <summary>
        /// Switching library 1 recomputes differences against library 2 for the current collection
        /// and refreshes both lists. The backing fields are passed by ref, so any replacement
        /// DetermineDifferences makes lands directly in the fields without re-entering these
        /// setters. SelectedStyleCollection must already be set, which is why Main_Load fills the
        /// fields directly before selecting a collection.
        /// </summary>
        private Autodesk.JalbeMex.StyleManager.StyleLibrary StyleLibrary1
        {
            get
            {
                return _styleLibrary1;
            }
            set
            {
                if ((value != _styleLibrary1))
                {
                    _styleLibrary1 = value;

                    // Update the VersionStatus.
                    string sCollectionName = SelectedStyleCollection.InternalName;
                    Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref _styleLibrary1, ref _styleLibrary2);

                    RefreshLibraryListBoxes();
                }
            }
        }

        private Autodesk.JalbeMex.StyleManager.StyleLibrary _styleLibrary2;
        /// <summary>
        /// Mirrors StyleLibrary1 for the right-hand side. Both sides may hold the same library, in
        /// which case UpdateControls keeps both copy buttons disabled.
        /// </summary>
        private Autodesk.JalbeMex.StyleManager.StyleLibrary StyleLibrary2
        {
            get
            {
                return _styleLibrary2;
            }
            set
            {
                if ((value != _styleLibrary2))
                {
                    _styleLibrary2 = value;

                    // Update the VersionStatus.
                    string sCollectionName = SelectedStyleCollection.InternalName;
                    Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref _styleLibrary1, ref _styleLibrary2);

                    RefreshLibraryListBoxes();
                }
            }
        }

        /// <summary>
        /// Set only by the constructor, when the major versions differ.
        /// </summary>
        private bool _jalbeMexVersionMismatch;

        /// <summary>
        /// Page name passed to Utilities.DisplayHelpTopic by both the Help button and the
        /// HelpRequested handler.
        /// </summary>
        private const string _helpPage = "StyleLibraryManager_StyleLibraryManager_Dialog.htm";

#endregion

#region "Private Subroutines"

        /// <summary>
        /// NoInlining and NoOptimization keep this handler as its own unoptimized frame. It runs
        /// each startup step in order and closes the form at the first failure: version mismatch,
        /// StyleManager creation, or a missing template library. Each failure shows a localized
        /// message from SafeLoadString. On success it builds the collection list and seeds both
        /// sides with the first known library. It then selects the first collection to trigger the
        /// first comparison and refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void Main_Load(object sender, System.EventArgs e)
        {

            string sReleaseYear;
            string sExceptionMessage;
            string sExceptionCaption;
            string sResourceName;

            // Show application is busy.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.AppStarting;

            // Get the version of the SLM from resources.
            sResourceName = "ProductReleaseYear";
            // The year is loaded first because both the mismatch message and the window title use
            // it. The title uses the designer-set base.Text as a format string, so a {0} in it
            // becomes the year. An unmatched brace in that text would make string.Format throw.
            sReleaseYear = SafeLoadString(ref sResourceName);

            // If a version mismatch (SLM versus Inventor version), show an error message.
            if (_jalbeMexVersionMismatch)
            {
                sResourceName = "JalbeMexVersionMismatchMessageN";
                // The year fills the first format item of the mismatch message.
                sExceptionMessage = SafeLoadString(ref sResourceName, sReleaseYear);
                sResourceName = "StyleManagerErrorCaption";
                sExceptionCaption = SafeLoadString(ref sResourceName);
                System.Windows.Forms.MessageBox.Show(sExceptionMessage, sExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // This is the main form, so closing it from inside Load ends Application.Run and
                // the program.
                this.Close();
                return;
            }
            
            // Initialize the user interface.

            // Get the version and product name.
            Text = string.Format(base.Text, sReleaseYear);


            // Create the StyleManager.
            try
            {
                // Any exception while constructing StyleManager is treated alike: its details are
                // dropped and a generic initialization message is shown.
                _styleManager = new Autodesk.JalbeMex.StyleManager.StyleManager();
            }
            catch (Exception)
            {
                sResourceName = "StyleManagerInitializationFailedMessage";
                sExceptionMessage = SafeLoadString(ref sResourceName);
                sResourceName = "StyleManagerErrorCaption";
                sExceptionCaption = SafeLoadString(ref sResourceName);
                System.Windows.Forms.MessageBox.Show(sExceptionMessage, sExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Close();
                return;
            }

            // Make sure the Template library exists.
            Autodesk.JalbeMex.StyleManager.StyleLibrary templateStyleLibrary;
            // TemplateStyleLibrary supplies the style collections listed on the left. A null value
            // stops startup, and the message includes TemplateStyleLibraryPath so the user sees
            // where the template was expected.
            templateStyleLibrary = Autodesk.JalbeMex.StyleManager.StyleLibrary.TemplateStyleLibrary;

            if (templateStyleLibrary == null)
            {
                sResourceName = "TemplateStyleLibraryMissingMessageN";
                sExceptionMessage = SafeLoadString(ref sResourceName, Autodesk.JalbeMex.StyleManager.StyleLibrary.TemplateStyleLibraryPath);
                sResourceName = "StyleManagerErrorCaption";
                sExceptionCaption = SafeLoadString(ref sResourceName);

                System.Windows.Forms.MessageBox.Show(sExceptionMessage, sExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Close();
                return;
            }

            // Set up the StyleCollectionListView.
            // First set the icons in the header so it shows up initially.
            StyleCollectionListView.LargeImageList = Autodesk.JalbeMex.StyleManager.StyleManager.Icons;
            // The list view's image lists are replaced with StyleManager.Icons, so the IconIndex
            // values below index into that list rather than into the designer's
            // StyleCollectionIcons.
            StyleCollectionListView.SmallImageList = Autodesk.JalbeMex.StyleManager.StyleManager.Icons;

            // Adds one row per template collection, labelled with its first entry's text. The Tag
            // keeps the StyleCollection so StyleCollectionListView_SelectedIndexChanged can
            // recover it. Sorting is ascending, so row order follows the labels, not the
            // template's order.
            foreach (Autodesk.JalbeMex.StyleManager.StyleCollection styleCollection in Autodesk.JalbeMex.StyleManager.StyleLibrary.TemplateStyleLibrary.StyleCollections)
            {
                System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(styleCollection[0].Text);
                listItem.ImageIndex = styleCollection.IconIndex;
                listItem.Tag = styleCollection;
                StyleCollectionListView.Items.Add(listItem);
            }

            // Initialize the StyleLibraryListBox & VersionList.
            if (Autodesk.JalbeMex.StyleManager.StyleManager.AllStyleLibraries.Count > 0)
            {
                // Update the first library.
                object StyleLibraryNameItem = Autodesk.JalbeMex.StyleManager.StyleManager.StyleLibraryNameMap[0];
                // The name map entry is read late-bound: StyleLibraryPath is fetched by name at
                // run time and converted to string with Visual Basic conversion rules.
                string StyleLibraryPath = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {}, null, null, null));

                // GetStyleLibrary takes the path by ref and may change it, so the possibly updated
                // path is written back to the map entry afterwards. The fields are set rather than
                // the properties, because the setters read SelectedStyleCollection, which is still
                // unset here.
                _styleLibrary1 = Autodesk.JalbeMex.StyleManager.StyleManager.GetStyleLibrary(ref StyleLibraryPath);
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSetComplex(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {StyleLibraryPath}, null, null, true, true);
                // Both sides start on the same library, so the copy buttons stay disabled until
                // one side changes. Selecting the first list view row next raises
                // SelectedIndexChanged, which sets SelectedStyleCollection and performs the first
                // comparison and refresh. If the template has no collections, that Items[0] access
                // throws.
                _styleLibrary2 = _styleLibrary1;
            }

            // Select the first style collection just to initialize everything correctly.
            StyleCollectionListView.Items[0].Selected = true;
            
            // Initialization done.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// With MultiSelect off, the count is 0 or 1. A count of 0 occurs while the selection moves
        /// between rows; that intermediate event is ignored, so the previous collection stays in
        /// place.
        /// </summary>
        private void StyleCollectionListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (StyleCollectionListView.SelectedItems.Count == 1)
                SelectedStyleCollection = (Autodesk.JalbeMex.StyleManager.StyleCollection)StyleCollectionListView.SelectedItems[0].Tag;
        }

        private void Library1ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected item is read late-bound for its StyleLibraryPath. GetStyleLibrary may
            // rewrite the path through its ref parameter, and the result is copied back into the
            // item. Assigning StyleLibrary1 then recomputes differences only if a different
            // library object comes back.
            object StyleLibraryNameItem = Library1ComboBox.SelectedItem;
            string StyleLibraryPath = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {}, null, null, null));

            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary = Autodesk.JalbeMex.StyleManager.StyleManager.GetStyleLibrary(ref StyleLibraryPath);
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSetComplex(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {StyleLibraryPath}, null, null, true, true);
            StyleLibrary1 = styleLibrary;
        }

        private void Library2ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same sequence as the library 1 combo, ending in the StyleLibrary2 setter.
            object StyleLibraryNameItem = Library2ComboBox.SelectedItem;
            string StyleLibraryPath = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {}, null, null, null));

            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary = Autodesk.JalbeMex.StyleManager.StyleManager.GetStyleLibrary(ref StyleLibraryPath);
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSetComplex(StyleLibraryNameItem, null, "StyleLibraryPath", new object[] {StyleLibraryPath}, null, null, true, true);
            StyleLibrary2 = styleLibrary;
        }

        private void Library1ComboBox_MouseEnter(object sender, System.EventArgs e)
        {
            // Builds the tooltip as name followed by the path in parentheses; for example, name
            // Main and path P give "Main (P)". The cast is direct, so SelectedItem must be a
            // StyleLibraryNameMapItem, and with no selection the member access throws.
            Autodesk.JalbeMex.StyleManager.StyleLibraryNameMapItem styleLibraryNameItem = ((Autodesk.JalbeMex.StyleManager.StyleLibraryNameMapItem)Library1ComboBox.SelectedItem);

            string ToolTipString = string.Format("{0} ({1})", styleLibraryNameItem.Name, styleLibraryNameItem.StyleLibraryPath);
            ToolTip1.SetToolTip(Library1ComboBox, ToolTipString);
        }

        private void Library2ComboBox_MouseEnter(object sender, System.EventArgs e)
        {
            // Same tooltip format for the second combo box.
            Autodesk.JalbeMex.StyleManager.StyleLibraryNameMapItem styleLibraryNameItem = ((Autodesk.JalbeMex.StyleManager.StyleLibraryNameMapItem)Library2ComboBox.SelectedItem);

            string ToolTipString = string.Format("{0} ({1})", styleLibraryNameItem.Name, styleLibraryNameItem.StyleLibraryPath);
            ToolTip1.SetToolTip(Library2ComboBox, ToolTipString);
        }

        /// <summary>
        /// The hit test uses the current cursor position converted to client coordinates. A click
        /// on empty space (index -1) clears every selection. A right click on a row outside the
        /// current selection makes that row the only selection, so the context menu acts on what
        /// was clicked. A right click inside an existing multi-selection leaves it intact, and left
        /// clicks on rows are left to the list box.
        /// </summary>
        private void Library1ListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int nIndex;

            System.Drawing.Point mp = Library1ListBox.PointToClient(System.Windows.Forms.Cursor.Position);
            nIndex = Library1ListBox.IndexFromPoint(mp);

            if (nIndex == -1)
            {
                for (int i = 0; i <= Library1ListBox.Items.Count - 1; i++)
                {
                    if (Library1ListBox.GetSelected(i))
                        Library1ListBox.SetSelected(i, false);
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Example: with rows 2 and 5 selected, a right click on row 7 clears 2 and 5 and
                // selects 7. A right click on row 5 changes nothing.
                if (!Library1ListBox.SelectedIndices.Contains(nIndex))
                {
                    for (int i = 0; i <= Library1ListBox.Items.Count - 1; i++)
                    {
                        // The & operator evaluates both operands, but both are plain booleans, so
                        // the result is the same as with &&.
                        if (Library1ListBox.GetSelected(i) & i != nIndex)
                            Library1ListBox.SetSelected(i, false);
                    }
                    if ((!Library1ListBox.GetSelected(nIndex)))
                        Library1ListBox.SetSelected(nIndex, true);
                }
            }
        }

        /// <summary>
        /// Same selection rules as Library1ListBox_MouseDown, applied to the right-hand list.
        /// </summary>
        private void Library2ListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int nIndex;

            System.Drawing.Point mp = Library2ListBox.PointToClient(System.Windows.Forms.Cursor.Position);
            nIndex = Library2ListBox.IndexFromPoint(mp);

            if (nIndex == -1)
            {
                for (int i = 0; i <= Library2ListBox.Items.Count - 1; i++)
                {
                    if (Library2ListBox.GetSelected(i))
                        Library2ListBox.SetSelected(i, false);
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (!Library2ListBox.SelectedIndices.Contains(nIndex))
                {
                    for (int i = 0; i <= Library2ListBox.Items.Count - 1; i++)
                    {
                        if (Library2ListBox.GetSelected(i) & i != nIndex)
                            Library2ListBox.SetSelected(i, false);
                    }
                    if ((!Library2ListBox.GetSelected(nIndex)))
                        Library2ListBox.SetSelected(nIndex, true);
                }
            }
        }

        /// <summary>
        /// A selection change only affects which actions are available, so the lists are not
        /// rebuilt here.
        /// </summary>
        private void Library1ListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        private void Library2ListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }


        /// <summary>
        /// All three filter buttons respond the same way; RefreshLibraryListBoxes reads which one
        /// is checked.
        /// </summary>
        private void NoFilterButton_Click(object sender, System.EventArgs e)
        {
            RefreshLibraryListBoxes();
        }

        private void MismatchFilterButton_Click(object sender, System.EventArgs e)
        {
            RefreshLibraryListBoxes();
        }

        private void UniqueFilterButton_Click(object sender, System.EventArgs e)
        {
            RefreshLibraryListBoxes();
        }

        /// <summary>
        /// Runs a modal CreateStyleLibraryDialog. On OK, the typed name is passed by ref to
        /// AddNamedUserStyleLibrary, which may change it, and the result is written back into the
        /// dialog's text box.
        /// </summary>
        private void NewLibrary2Button_Click(object sender, System.EventArgs e)
        {
            StyleControlLibrary.CreateStyleLibraryDialog createStyleDlg = new StyleControlLibrary.CreateStyleLibraryDialog();

            if (createStyleDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.TextBox currentNameTextBox = createStyleDlg.NewLibraryTextBox;
                string newLibraryName = currentNameTextBox.Text;

                // Create the new library.
                Autodesk.JalbeMex.StyleManager.StyleManager.AddNamedUserStyleLibrary(ref newLibraryName);

                // Show the new style library.
                currentNameTextBox.Text = newLibraryName;
                // Setting SelectedIndex raises Library2ComboBox_SelectedIndexChanged, which loads
                // the library at that position as library 2. The last item is the new library only
                // if AddNamedUserStyleLibrary appended it at the end.
                Library2ComboBox.SelectedIndex = Library2ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// The help file name and page are copied into locals because DisplayHelpTopic takes both
        /// by ref.
        /// </summary>
        private void HelpButton_Click(object sender, System.EventArgs e)
        {
            string helpFileName = Autodesk.JalbeMex.StyleManager.Utilities.HelpFileName;
            string helpPage = _helpPage;
            Autodesk.JalbeMex.StyleManager.Utilities.DisplayHelpTopic(ref helpFileName, ref helpPage);
        }

        // Window event support
        private void MyBase_HelpRequested(object sender, HelpEventArgs e)
        {
            string helpFileName = Autodesk.JalbeMex.StyleManager.Utilities.HelpFileName;
            string helpPage = _helpPage;
            Autodesk.JalbeMex.StyleManager.Utilities.DisplayHelpTopic(ref helpFileName, ref helpPage);
            // Marking the event handled stops WinForms from passing the help request on to the
            // parent control.
            e.Handled = true;
        }

        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            // Closing the main form ends Application.Run and so the program.
            this.Close();
        }

        /// <summary>
        /// Deletes the selected styles from library 1 one by one and stops at the first DeleteStyle
        /// that returns false; later selected styles are left untouched. Whatever was deleted, the
        /// comparison is recomputed and both lists rebuilt, which also clears the selection.
        /// </summary>
        private void Delete1MenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (Autodesk.JalbeMex.StyleManager.Style selectedStyle in Library1ListBox.SelectedItems)
            {
                Autodesk.JalbeMex.StyleManager.Style currentStyle = selectedStyle;
                if (!StyleLibrary1.DeleteStyle(ref currentStyle))
                    break;
            }
            // Refresh the library list boxes.
            string sCollectionName = SelectedStyleCollection.InternalName;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
            // Deleted styles change which styles in library 2 count as unique or mismatched, so
            // differences are recomputed for the current collection before the rebuild.
            Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
            StyleLibrary2 = styleLibrary2;
            StyleLibrary1 = styleLibrary1;

            // If DetermineDifferences handed back other objects, the setters above have already
            // refreshed, and this call rebuilds the lists once more.
            RefreshLibraryListBoxes();
        }

        /// <summary>
        /// Same as Delete1MenuItem_Click but deletes from library 2, again stopping at the first
        /// failed DeleteStyle.
        /// </summary>
        private void Delete2MenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (Autodesk.JalbeMex.StyleManager.Style selectedStyle in Library2ListBox.SelectedItems)
            {
                Autodesk.JalbeMex.StyleManager.Style currentStyle = selectedStyle;
                if (!StyleLibrary2.DeleteStyle(ref currentStyle))
                    break;
            }

            // Refresh the library list boxes.
            string sCollectionName = SelectedStyleCollection.InternalName;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
            Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
            StyleLibrary2 = styleLibrary2;
            StyleLibrary1 = styleLibrary1;

            RefreshLibraryListBoxes();
        }

        /// <summary>
        /// Draw requests can arrive with index -1 or for a row removed during a refresh. These are
        /// skipped so DrawItemHelper always indexes an existing item.
        /// </summary>
        private void Library1ListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Only draw items that still exist in the list box.
            if (0 <= e.Index & e.Index < Library1ListBox.Items.Count)
            {
                DrawItemHelper(ref sender, ref e);
            }
        }

        private void Library2ListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Only draw items that still exist in the list box.
            if (0 <= e.Index & e.Index < Library2ListBox.Items.Count)
            {
                DrawItemHelper(ref sender, ref e);
            }
        }

        /// <summary>
        /// Needs the warning to be accepted, then renames the single selected style. The loop
        /// reshows RenameStyleDialog until RenameStyle succeeds or the user cancels. An unchanged
        /// name ends the loop with no rename.
        /// </summary>
        private void Rename1MenuItem_Click(object sender, System.EventArgs e)
        {
            // Warn the user before renaming; stop unless confirmed.
            if (!ShowRenameWarningDialog())
                return;

            // Rename1MenuItem is enabled only when exactly one style is selected, so SelectedItem
            // is that style.
            Autodesk.JalbeMex.StyleManager.Style currentStyle = (Autodesk.JalbeMex.StyleManager.Style)Library1ListBox.SelectedItem;
            RenameStyleDialog renameStyleDlg = new RenameStyleDialog();
            renameStyleDlg.CurrentNameTextBox.Text = currentStyle[0].Text;

            bool bSuccess = false;
            while ((!bSuccess && renameStyleDlg.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel))
            {
                // The binary comparison is case-sensitive: "Wall" to "wall" differs and is
                // attempted as a rename, while "Wall" to "Wall" returns 0 and exits the loop.
                if (Microsoft.VisualBasic.Strings.StrComp(renameStyleDlg.CurrentNameTextBox.Text, renameStyleDlg.NewNameTextBox.Text, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                    break;
                System.Windows.Forms.TextBox currentNameTextBox = renameStyleDlg.NewNameTextBox;
                string newName = currentNameTextBox.Text;
                // RenameStyle may adjust newName through its ref parameter. The adjusted name is
                // shown in the text box so a retry starts from it, and a false result loops back
                // to show the dialog again.
                bSuccess = StyleLibrary1.RenameStyle(ref currentStyle, ref newName);
                currentNameTextBox.Text = newName;
            }

            // Only a successful rename triggers the recompute and refresh. Cancelling or keeping
            // the old name leaves the lists as they were.
            if (bSuccess)
            {
                // Refresh the library list boxes.
                string sCollectionName = SelectedStyleCollection.InternalName;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
                StyleLibrary2 = styleLibrary2;
                StyleLibrary1 = styleLibrary1;

                RefreshLibraryListBoxes();
            }
        }

        /// <summary>
        /// Static, so choosing not to be asked again lasts for the rest of the process and applies
        /// to every instance of the form.
        /// </summary>
        private static bool _renameWarningEnabled = true;

        /// <summary>
        /// Returns true without asking once the warning is turned off; otherwise it shows
        /// RenameWarningDialog. The checkbox turns the warning off whichever button closed the
        /// dialog, and only Yes allows the rename. For example, ticking the box and pressing No
        /// cancels this rename, and the next rename proceeds without a prompt.
        /// </summary>
        private bool ShowRenameWarningDialog()
        {
            if (_renameWarningEnabled == false)
                return true;

            RenameWarningDialog renameWarningDlg = new RenameWarningDialog();

            System.Windows.Forms.DialogResult retVal = renameWarningDlg.ShowDialog(this);
            if (renameWarningDlg.DoNotAskCheckBox.Checked)
                _renameWarningEnabled = false;
            return (retVal == System.Windows.Forms.DialogResult.Yes) ? true : false;
        }

        /// <summary>
        /// Mirror of Rename1MenuItem_Click for library 2: same warning, dialog loop and refresh.
        /// </summary>
        private void Rename2MenuItem_Click(object sender, System.EventArgs e)
        {
            // Warn the user before renaming; stop unless confirmed.
            if (!ShowRenameWarningDialog())
                return;

            Autodesk.JalbeMex.StyleManager.Style currentStyle = (Autodesk.JalbeMex.StyleManager.Style)Library2ListBox.SelectedItem;
            RenameStyleDialog renameStyleDlg = new RenameStyleDialog();
            renameStyleDlg.CurrentNameTextBox.Text = currentStyle[0].Text;

            bool bSuccess = false;
            while ((!bSuccess && renameStyleDlg.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel))
            {
                if (Microsoft.VisualBasic.Strings.StrComp(renameStyleDlg.CurrentNameTextBox.Text, renameStyleDlg.NewNameTextBox.Text, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                    break;
                System.Windows.Forms.TextBox currentNameTextBox = renameStyleDlg.NewNameTextBox;
                string newName = currentNameTextBox.Text;
                bSuccess = StyleLibrary2.RenameStyle(ref currentStyle, ref newName);
                currentNameTextBox.Text = newName;
            }

            if (bSuccess)
            {
                // Refresh the library list boxes.
                string sCollectionName = SelectedStyleCollection.InternalName;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
                StyleLibrary2 = styleLibrary2;
                StyleLibrary1 = styleLibrary1;

                RefreshLibraryListBoxes();
            }
        }

        /// <summary>
        /// Migrates library 1 under a wait cursor, then recomputes the comparison and refreshes.
        /// UpdateControls reads MigrationAllowed, VersionStatus and StatusText from the library
        /// again afterwards.
        /// </summary>
        private void MigrateButton1_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            StyleLibrary1.Migrate();

            // Refresh the library list boxes.
            string sCollectionName = SelectedStyleCollection.InternalName;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
            Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
            StyleLibrary2 = styleLibrary2;
            StyleLibrary1 = styleLibrary1;

            RefreshLibraryListBoxes();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same migration sequence for library 2.
        /// </summary>
        private void MigrateButton2_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            StyleLibrary2.Migrate();

            // Refresh the library list boxes.
            string sCollectionName = SelectedStyleCollection.InternalName;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
            Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
            Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
            StyleLibrary2 = styleLibrary2;
            StyleLibrary1 = styleLibrary1;

            RefreshLibraryListBoxes();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Rebuilds both list boxes from the selected collection of each library, filtered by the
        /// checked radio button. No filter adds every style, the mismatch filter only kMismatch
        /// styles and the unique filter only kUnique styles. For example, with styles in kMatch,
        /// kMismatch and kUnique and the mismatch filter checked, only the second is listed.
        /// Clearing the items drops the selection, so UpdateControls sees empty selections and
        /// disables copy, delete and rename.
        /// </summary>
        private void RefreshLibraryListBoxes(bool recursing = false)
        {
            string sCollectionName;

            // Fill in the first library's list box.
            Library1ListBox.BeginUpdate();
            // Both list boxes are Sorted, so items appear in the list box's sort order regardless
            // of the order they are added.
            Library1ListBox.Items.Clear();
            sCollectionName = SelectedStyleCollection.InternalName;
            // GetStyleCollection takes the name by ref, so the name is reloaded before the second
            // list box is filled, in case the call changed it.
            foreach (Autodesk.JalbeMex.StyleManager.Style currentStyle in StyleLibrary1.GetStyleCollection(ref sCollectionName).Styles)
            {
                if (NoFilterButton.Checked)
                {
                    Library1ListBox.Items.Add(currentStyle);
                }
                else if (MismatchFilterButton.Checked & currentStyle.MatchStatus == Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMismatch)
                {
                    Library1ListBox.Items.Add(currentStyle);
                }
                else if (UniqueFilterButton.Checked & currentStyle.MatchStatus == Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kUnique)
                {
                    Library1ListBox.Items.Add(currentStyle);
                }
            }
            // If there is only one item in the list box, it does not get drawn because BeginUpdate and EndUpdate are getting confused.
            // So we do a workaround and fix it here.
            if (Library1ListBox.Items.Count == 1)
            {
                Library1ListBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
                Library1ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            }
            Library1ListBox.EndUpdate();

            // Now fill in the second library list box.
            Library2ListBox.BeginUpdate();
            Library2ListBox.Items.Clear();
            sCollectionName = SelectedStyleCollection.InternalName;
            foreach (Autodesk.JalbeMex.StyleManager.Style currentStyle in StyleLibrary2.GetStyleCollection(ref sCollectionName).Styles)
            {
                if (NoFilterButton.Checked)
                {
                    Library2ListBox.Items.Add(currentStyle);
                }
                else if (MismatchFilterButton.Checked & currentStyle.MatchStatus == Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMismatch)
                {
                    Library2ListBox.Items.Add(currentStyle);
                }
                else if (UniqueFilterButton.Checked & currentStyle.MatchStatus == Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kUnique)
                {
                    Library2ListBox.Items.Add(currentStyle);
                }
            }
            // If there is only one item in the list box, it does not get drawn because BeginUpdate and EndUpdate are getting confused.
            // So we do a work around and fix it here.
            if (Library2ListBox.Items.Count == 1)
            {
                Library2ListBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
                Library2ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            }
            
            Library2ListBox.EndUpdate();

            // Update enabling of the buttons and menu items.
            UpdateControls();
        }

        /// <summary>
        /// Recomputes enabled states from the current selections and library flags. A copy is
        /// allowed only if some selected style differs from the other side, the source's
        /// VersionStatus is kMatch, the target allows editing and the two sides hold different
        /// library objects. Delete needs at least one selected style, rename exactly one, and both
        /// need a writable, version-matching library. With two styles selected in such a library,
        /// Delete is enabled and Rename disabled.
        /// </summary>
        private void UpdateControls()
        {
            // See if at least one of the selected styles are different.
            bool CanCopyTo2 = false;
            // The scan stops at the first style that is not kMatch; kMismatch and kUnique both
            // count as copyable.
            foreach (Autodesk.JalbeMex.StyleManager.Style currentStyle in Library1ListBox.SelectedItems)
            {
                if (currentStyle.MatchStatus != Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch)
                {
                    CanCopyTo2 = true;
                    break;
                }
            }
            bool CanCopyTo1 = false;
            foreach (Autodesk.JalbeMex.StyleManager.Style currentStyle in Library2ListBox.SelectedItems)
            {
                if (currentStyle.MatchStatus != Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch)
                {
                    CanCopyTo1 = true;
                    break;
                }
            }

            // Don't allow copy if versions don't match, or selection is empty
            Copy1To2Button.Enabled = ((Library1ListBox.SelectedIndices.Count != 0) && StyleLibrary1.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch && StyleLibrary2.EditingAllowed && StyleLibrary1 != StyleLibrary2 && CanCopyTo2 == true);
            // && stops at the first false condition, so with an empty selection the library
            // properties are not read.
            Copy2To1Button.Enabled = ((Library2ListBox.SelectedIndices.Count != 0) && StyleLibrary2.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch && StyleLibrary1.EditingAllowed && StyleLibrary2 != StyleLibrary1 && CanCopyTo1 == true);

            Delete1MenuItem.Enabled = ((Library1ListBox.SelectedIndices.Count != 0) && StyleLibrary1.ReadWriteStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.ReadWriteStatusEnum.kWritable && StyleLibrary1.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch);
            Delete2MenuItem.Enabled = ((Library2ListBox.SelectedIndices.Count != 0) && StyleLibrary2.ReadWriteStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.ReadWriteStatusEnum.kWritable && StyleLibrary2.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch);

            Rename1MenuItem.Enabled = ((Library1ListBox.SelectedIndices.Count == 1) && StyleLibrary1.ReadWriteStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.ReadWriteStatusEnum.kWritable && StyleLibrary1.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch);
            Rename2MenuItem.Enabled = ((Library2ListBox.SelectedIndices.Count == 1) && StyleLibrary2.ReadWriteStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.ReadWriteStatusEnum.kWritable && StyleLibrary2.VersionStatus == Autodesk.JalbeMex.StyleManager.StyleLibrary.VersionStatusEnum.kMatch);

            // Migration is enabled from the library's own flag, independent of the selection.
            MigrateButton1.Enabled = StyleLibrary1.MigrationAllowed;
            MigrateButton2.Enabled = StyleLibrary2.MigrationAllowed;

            // And the status texts.
            StatusText1.Text = StyleLibrary1.StatusText;
            StatusText2.Text = StyleLibrary2.StatusText;
        }

        /// <summary>
        /// Paints one row: the background for the item's state, then the style's first name in a
        /// font and colour chosen by MatchStatus. Matching and other statuses use the normal font
        /// in black, mismatches bold underlined red, and unique styles bold italic blue. A selected
        /// row uses the highlight text colour so it stays readable on the selection background.
        /// </summary>
        private void DrawItemHelper(ref System.Object sender, ref System.Windows.Forms.DrawItemEventArgs e)
        {
            System.Drawing.SolidBrush myBrush;
            System.Drawing.Font style;

            // The list box comes from sender, so one helper serves both lists; the caller has
            // already range-checked e.Index.
            Autodesk.JalbeMex.StyleManager.Style viewStyle = (Autodesk.JalbeMex.StyleManager.Style)((System.Windows.Forms.ListBox)sender).Items[e.Index];

            // DrawBackground fills selected rows with the highlight colour, which is why selected
            // text is drawn in HighlightText.
            e.DrawBackground();

            // Depending on the state of the style draw it appropriately.
            switch (viewStyle.MatchStatus)
            {
                case Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch:
                    style = e.Font;
                    if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
                    else
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    break;

                case Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMismatch:
                    style = new System.Drawing.Font(e.Font, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                    if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
                    else
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                    break;

                case Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kUnique:
                    style = new System.Drawing.Font(e.Font, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                    if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
                    else
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
                    break;

                default:
                    style = e.Font;
                    if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
                    else
                        myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    break;
            }

            // Display the text.
            e.Graphics.DrawString(viewStyle[0].Text, style, myBrush, new System.Drawing.RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
        }

        /// <summary>
        /// The combo box is passed by ref and assigned back through the property. Reassigning the
        /// same control makes the setter detach and reattach its handlers, leaving one subscription
        /// each.
        /// </summary>
        private void OpenLibrary1Button_Click(object sender, System.EventArgs e)
        {
            Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox libraryComboBox = Library1ComboBox;
            OpenLibraryHelper(ref libraryComboBox);
            Library1ComboBox = libraryComboBox;
        }

        private void OpenLibrary2Button_Click(object sender, System.EventArgs e)
        {
            Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox libraryComboBox = Library2ComboBox;
            OpenLibraryHelper(ref libraryComboBox);
            Library2ComboBox = libraryComboBox;
        }

        /// <summary>
        /// Shows StyleManager.OpenDialog until the user cancels or a folder is added. Any exception
        /// while adding the folder or selecting it reopens the dialog so the user can pick again.
        /// On success it selects the last combo item, which raises the combo's SelectedIndexChanged
        /// and loads that library into its side, then leaves the loop.
        /// </summary>
        public void OpenLibraryHelper(ref Autodesk.JalbeMex.StyleManager.StyleLibraryComboBox libraryComboBox)
        {
            while (Autodesk.JalbeMex.StyleManager.StyleManager.OpenDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
            {
                try
                {
                    string StyleLibraryPath = Autodesk.JalbeMex.StyleManager.StyleManager.OpenDialog.SelectedPath;
                    Autodesk.JalbeMex.StyleManager.StyleManager.AddNamedUserStyleLibrary(ref StyleLibraryPath);
                    libraryComboBox.SelectedIndex = libraryComboBox.Items.Count - 1;
                }
                // If the library to open isn't a valid library, let the user retry.
                catch (Exception)
                {
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Copies from library 1 to library 2 in two passes after PromptForDeepStyles returns OK.
        /// First, each selected style that is not kMatch is imported without deep copy. Then each
        /// sub-style the user opted into is imported with deep copy. On any other result nothing is
        /// imported, and in every case m_DeepStylesArray is cleared at the end.
        /// </summary>
        private void Copy1To2Button_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // See if we need to perform a Deep Copy the the user approves.
            bool copyFromLibrary1 = true;
            // true selects Library1ListBox as the side whose sub-styles are examined.
            if (PromptForDeepStyles(ref copyFromLibrary1) == System.Windows.Forms.DialogResult.OK)
            {
                foreach (Autodesk.JalbeMex.StyleManager.Style selectedStyle in Library1ListBox.SelectedItems)
                {
                    Autodesk.JalbeMex.StyleManager.Style currentStyle = selectedStyle;
                    // Since in SLM.Style, show the matching styles are
                    // greyed out, okay to import all. Any styles not found
                    // in the other library will get imported.
                    // The selected style is imported once; the opted-in sub-styles follow below.
                    if (currentStyle.MatchStatus != Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch)
                    {
                        // deepCopy false imports only the selected style. Its differing sub-styles
                        // are imported by the second loop if the user chose them.
                        bool deepCopy = false;
                        StyleLibrary2.ImportStyle(ref currentStyle, ref deepCopy);
                    }
                }

                // All true matches have been removed from the list already
                // so no matching styles should end up being copied.
                foreach (Autodesk.JalbeMex.StyleManager.Style theStyle in m_DeepStylesArray)
                {
                    Autodesk.JalbeMex.StyleManager.Style deepStyle = theStyle;
                    bool deepCopy = true;
                    // Sub-styles are imported with deepCopy true. ImportStyle receives both the
                    // style and the flag by ref.
                    StyleLibrary2.ImportStyle(ref deepStyle, ref deepCopy);
                }

                // Refresh the library list boxes.
                string sCollectionName = SelectedStyleCollection.InternalName;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                // The imports changed library 2, so the comparison is recomputed before the lists
                // are rebuilt.
                Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
                StyleLibrary2 = styleLibrary2;
                StyleLibrary1 = styleLibrary1;

                RefreshLibraryListBoxes();
            }

            // Delete the structure since done.
            m_DeepStylesArray.Clear();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Mirror of Copy1To2Button_Click: the prompt examines library 2's selection and both
        /// passes import into library 1.
        /// </summary>
        private void Copy2To1Button_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // See if we need to perform a Deep Copy the the user approves.
            bool copyFromLibrary1 = false;
            if (PromptForDeepStyles(ref copyFromLibrary1) == System.Windows.Forms.DialogResult.OK)
            {
                foreach (Autodesk.JalbeMex.StyleManager.Style selectedStyle in Library2ListBox.SelectedItems)
                {
                    Autodesk.JalbeMex.StyleManager.Style currentStyle = selectedStyle;
                    // Since in SLM.Style, show the matching styles are
                    // greyed out, okay to import all. Any styles not found
                    // in the other library will get imported.
                    // The selected style is imported once; the opted-in sub-styles follow below.
                    if (currentStyle.MatchStatus != Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch)
                    {
                        bool deepCopy = false;
                        StyleLibrary1.ImportStyle(ref currentStyle, ref deepCopy);
                    }
                }

                // All true matches have been removed from the list already
                // so no matching styles should end up being copied.
                foreach (Autodesk.JalbeMex.StyleManager.Style theStyle in m_DeepStylesArray)
                {
                    Autodesk.JalbeMex.StyleManager.Style deepStyle = theStyle;
                    bool deepCopy = true;
                    StyleLibrary1.ImportStyle(ref deepStyle, ref deepCopy);
                }

                // Refresh the library list boxes.
                string sCollectionName = SelectedStyleCollection.InternalName;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref sCollectionName, ref styleLibrary1, ref styleLibrary2);
                StyleLibrary2 = styleLibrary2;
                StyleLibrary1 = styleLibrary1;

                RefreshLibraryListBoxes();
            }

            // Delete the structure since done.
            m_DeepStylesArray.Clear();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Clears m_DeepStylesArray, then collects the differing sub-styles of the selected,
        /// non-matching styles on the chosen side into a DeepStylesDialog. The dialog is shown only
        /// if at least one sub-style was found; otherwise OK is returned without it. On OK,
        /// m_DeepStylesArray receives the style of every row whose ListAction is eYesAction. Rows
        /// start as eNoAction in FillDeepStyles, so a sub-style is included only when the dialog
        /// switched it.
        /// </summary>
        private System.Windows.Forms.DialogResult PromptForDeepStyles(ref bool eDirection)
        {
            // Make sure the array is empty.
            m_DeepStylesArray.Clear();

            DeepStylesDialog aDeepStylesDialog = new DeepStylesDialog();

            System.Windows.Forms.DialogResult retDialogResult = System.Windows.Forms.DialogResult.OK;
            string displayMessageName = "NoLiteral";
            string displayMessageStr = SafeLoadString(ref displayMessageName);

            System.Windows.Forms.ListBox.SelectedObjectCollection theStyles;
            // eDirection true reads library 1's selection, false reads library 2's.
            if (eDirection)
            {
                theStyles = Library1ListBox.SelectedItems;
            }
            else
            {
                theStyles = Library2ListBox.SelectedItems;
            }

            // For each selected item, recursively create list from cascading conditions.
            foreach (Autodesk.JalbeMex.StyleManager.Style selectedStyle in theStyles)
            {
                Autodesk.JalbeMex.StyleManager.Style currentStyle = selectedStyle;
                if (currentStyle.MatchStatus != Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMatch)
                {
                    string absolutePath = string.Empty;
                    System.Windows.Forms.ListView.ListViewItemCollection deepItems = aDeepStylesDialog.DeepStylesListView.Items;
                    // Each call starts with an empty path, so the paths in the dialog are relative
                    // to the selected style.
                    FillDeepStyles(ref currentStyle, ref absolutePath, ref deepItems);
                }
            }

            // Assume dialog result of yes until dialog tells us otherwise.
            retDialogResult = System.Windows.Forms.DialogResult.OK;

            // Only show deep copy dialog if Deep copies will occur.
            if (aDeepStylesDialog.DeepStylesListView.Items.Count > 0)
            {
                // Build the list for display.
                retDialogResult = aDeepStylesDialog.ShowDialog();

                if (retDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Build the results list of styles to be copied.
                    foreach (System.Windows.Forms.ListViewItem theDeepItem in aDeepStylesDialog.DeepStylesListView.Items)
                    {
                        StyleListData styleListData = (StyleListData)theDeepItem.Tag;
                        if (styleListData.ListAction == DeepStylesDialog.eListActions.eYesAction)
                            m_DeepStylesArray.Add(styleListData.Style);
                    }
                }
            }

            // The caller skips both import passes unless this is OK.
            return retDialogResult;
        }

        /// <summary>
        /// Walks the sub-style tree depth first. For each sub-style it recomputes differences for
        /// that sub-style's own collection, since a parent's status says nothing about its
        /// children. It lists the sub-style if it is kMismatch and not already listed, then
        /// recurses into it whether or not it was listed.
        /// </summary>
        private void FillDeepStyles(ref Autodesk.JalbeMex.StyleManager.Style theStyle, ref string absolutePath, ref System.Windows.Forms.ListView.ListViewItemCollection theDeepItems)
        {
            // Recursively look through all styles under this style for differences.
            foreach (Autodesk.JalbeMex.StyleManager.Style theSubStyle in theStyle.Substyles)
            {
                Autodesk.JalbeMex.StyleManager.Style subStyle = theSubStyle;

                // (make sure there are no duplicate entries based on relative path)
                // Force the checking of the children, their MatchStatus may not have been
                // calculated since the parent is set to kMatch by default.
                string tmpNamespaceStr = subStyle.StyleCollection.InternalName;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary1 = StyleLibrary1;
                Autodesk.JalbeMex.StyleManager.StyleLibrary styleLibrary2 = StyleLibrary2;
                // Runs once for every sub-style visited. When the same library objects come back,
                // the writes through the properties below do nothing.
                Autodesk.JalbeMex.StyleManager.StyleLibrary.DetermineDifferences(ref tmpNamespaceStr, ref styleLibrary1, ref styleLibrary2);
                StyleLibrary2 = styleLibrary2;
                StyleLibrary1 = styleLibrary1;

                if (subStyle.MatchStatus == Autodesk.JalbeMex.StyleManager.Style.MatchStatusEnum.kMismatch)
                {
                    // The path column value is the parent's path, then the parent's first name and
                    // a directory separator. For example, a selected style A with sub-style B
                    // gives B the path "A\", and B's own sub-style C gets "A\B\".
                    string newPath = absolutePath + theStyle[0].Text + System.IO.Path.DirectorySeparatorChar;

                    // Check the list to prevent duplicate listing.
                    bool newItem = true;
                    foreach (System.Windows.Forms.ListViewItem theDeepItem in theDeepItems)
                    {
                        // An existing row's key is its path column joined with its name, compared
                        // case-sensitively with newPath. An equal string marks the sub-style as
                        // already present.
                        string itemPath = theDeepItem.SubItems[1].Text + theDeepItem.Text;
                        if (Microsoft.VisualBasic.Strings.StrComp(itemPath, newPath, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                            newItem = false;
                    }

                    // Only add new items.
                    if (newItem)
                    {
                        // Columns in order: the sub-style's name, its path, its collection's name,
                        // and a localized string from the NoLiteral resource.
                        System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(subStyle[0].Text);

                        listItem.SubItems.Add(newPath);
                        listItem.SubItems.Add(subStyle.StyleCollection[0].Text);
                        string tmpFirstStr = "NoLiteral";
                        listItem.SubItems.Add(SafeLoadString(ref tmpFirstStr));

                        // Stored in the Tag with eNoAction so PromptForDeepStyles can map each row
                        // back to its Style and to the user's choice.
                        StyleListData styleListData = new StyleListData(ref subStyle, DeepStylesDialog.eListActions.eNoAction);

                        listItem.Tag = styleListData;

                        theDeepItems.Add(listItem);
                    }
                }
                // subPath has the same value as newPath. The recursion ends at styles with no
                // sub-styles.
                string subPath = absolutePath + theStyle[0].Text + System.IO.Path.DirectorySeparatorChar;
                FillDeepStyles(ref subStyle, ref subPath, ref theDeepItems);
            }
        }

#endregion

#region "Private Helper Methods"

        /// <summary>
        /// Forwards to Utilities.SafeLoadString with StyleManager.StyleResources and up to three
        /// format items, which default to empty strings. The locals exist because the target takes
        /// every argument by ref.
        /// </summary>
        private static string SafeLoadString(ref string strName, string item0 = "", string item1 = "", string item2 = "")
        {
            var strBinding = Autodesk.JalbeMex.StyleManager.StyleManager.StyleResources;
            return Autodesk.JalbeMex.StyleManager.Utilities.SafeLoadString(ref strBinding, ref strName, ref item0, ref item1, ref item2);
        }

#endregion


    }
}
