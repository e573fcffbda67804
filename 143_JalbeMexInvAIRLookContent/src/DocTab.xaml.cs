/*
 * Defines a document record and the WPF tab control that shows it. DocItem holds a document's
 * name, project, path, display name, LOD name and window index. Those fields come from
 * constructors or from a DocTabItemData whose mask bits pick which fields to copy. DocTab keeps a
 * DocItem in its Tag and splits its name into the FileName and FileExt dependency properties. It
 * redraws its outline, background and tooltip text when those properties, the active state or the
 * hover state change, and forwards mouse, close, menu and tooltip events to the owning DocTabBar
 * when Owner is one. DocTabAutomationPeer exposes the tab's visible name to UI automation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Media.Imaging;
using static JalbeMex.InvAIRLookContent.ContentUtil;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Plain holder for one document's identity; every string field starts empty rather than null,
    /// so the string checks in DispNameAndLODName work on a default instance.
    /// </summary>
    public class DocItem
    {
        private string m_strName = "";
        private string m_strProject = "";
        private string m_strDesc = "";
        private string m_strFullPath = "";
        private string m_strDisplayName = "";
        /// <summary>
        /// Zero means no window number is shown; ParseDocItem appends ":n" to the extension only
        /// when this is above zero.
        /// </summary>
        private int    m_nWindowIndex = 0;
        private string m_strLODName = "";
        /// <summary>
        /// Caller-owned payload carried along with the document and copied from DocTabItemData.Tag
        /// by SetDoc.
        /// </summary>
        private Object m_tag;	

        public DocItem()
        {
        }

        public DocItem(string name, string desc)
        {
            m_strName = name;
            m_strDesc = desc;
            m_strDisplayName = "";
            m_strLODName = "";
        }

        public DocItem(string name, string desc, string disp_name)
        {
            m_strName = name;
            m_strDesc = desc;
            m_strDisplayName = disp_name;
            m_strLODName = "";
        }

        public DocItem(string name, string desc, string disp_name, string lod_name)
        {
            m_strName = name;
            m_strDesc = desc;
            m_strDisplayName = disp_name;
            m_strLODName = lod_name;
        }

        /// <summary>
        /// Leaves display and LOD names at their empty defaults, so DispNameAndLODName returns null
        /// for this item unless they are set later.
        /// </summary>
        public DocItem(string name, string desc, Object tag)
        {
            m_strName = name;
            m_strDesc = desc;
            m_tag = tag;
        }

        public DocItem(string name, string desc, string disp_name, string lod_name, Object tag)
        {
            m_strName = name;
            m_strDesc = desc;
            m_strDisplayName = disp_name;
            m_strLODName = lod_name;
            m_tag = tag;
        }

        public DocItem(string name, string project, string desc, string disp_name, string lod_name, Object tag)
        {
            m_strName = name;
            m_strProject = project;
            m_strDesc = desc;
            m_strDisplayName = disp_name;
            m_strLODName = lod_name;
            m_tag = tag;
        }

        /// <summary>
        /// Fills only the fields whose mask bits are set in data; the rest keep their empty or zero
        /// defaults.
        /// </summary>
        public DocItem(DocTabItemData data)
        {
            SetDoc(data);
        }

        /// <summary>
        /// Copies Tag unconditionally, then each other field only when its mask bit is set, so a
        /// partial update leaves unselected fields unchanged. Bits: 1 file name, 2 display name, 4
        /// path into Desc, 8 full path, 16 LOD name, 32 project, 64 window index. For example, mask
        /// 5 copies Name and Desc only.
        /// </summary>
        public void SetDoc(DocTabItemData data)
        {
            this.Tag = data.Tag;

            if (((uint)data.mask & 1u) == 1u)
            {
                Name  = data.FileName;
            }

            if (((uint)data.mask & 32u) == 32u)
            {
                Project  = data.Project;
            }

            if (((uint)data.mask & 2u) == 2u)
            {
                DisplayName = data.DisplayName;
            }

            // Bit 4 stores the file path in Desc, which SetupToolTipSyntax later splits into
            // folder and file name.
            if (((uint)data.mask & 4u) == 4u)
            {
                Desc  = data.FilePath;
            }

            if (((uint)data.mask & 8u) == 8u)
            {
                FullPath = data.FullPath;
            }

            if (((uint)data.mask & 16u) == 16u)
            {
                LODName = data.LODName;
            }

            if (((uint)data.mask & 64u) == 64u)
            {
                WindowIndex  = data.WindowIndex;
            }
        }

        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        public string Project
        {
            set { m_strProject = value; }
            get { return m_strProject; }
        }

        public string Desc
        {
            set { m_strDesc = value; }
            get { return m_strDesc; }
        }

        public string FullPath
        {
            set { m_strFullPath = value; }
            get { return m_strFullPath; }
        }

        public string DisplayName
        {
            set { m_strDisplayName = value; }
            get { return m_strDisplayName; }
        }

        public string LODName
        {
            set { m_strLODName = value; }
            get { return m_strLODName; }
        }

        public int WindowIndex
        {
            set { m_nWindowIndex = value; }
            get { return m_nWindowIndex; }
        }

        public Object Tag
        {
            set { m_tag = value; }
            get { return m_tag; }
        }

        /// <summary>
        /// Builds the extra label for the tooltip, or null when there is nothing beyond the file
        /// name. Name "a.ipt", display "Part1", LOD "" gives "Part1". Name and display both "a.ipt"
        /// with LOD "Master" gives " (Master)" with a leading space. Display and LOD both empty
        /// gives null, even when they differ from Name.
        /// </summary>
        public string DispNameAndLODName
        {
            get {
                // The first test needs a display name that differs from Name or a non-empty LOD
                // name; the second drops the case where both display and LOD names are empty.
                if ((!m_strName.Equals(m_strDisplayName) || m_strLODName.Length > 0)
                    && (m_strDisplayName.Length > 0 || m_strLODName.Length > 0))
                {
                    string strDisp = "";
                    // A display name equal to the file name is left out, so only the LOD suffix
                    // can remain.
                    if (!m_strName.Equals(m_strDisplayName))
                    {
                        strDisp += m_strDisplayName;
                    }

                    if (m_strLODName.Length > 0)
                    {
                        strDisp = strDisp + " (" + m_strLODName + ")";
                    }

                    return strDisp;
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Interaction logic for DocTab.xaml
    /// </summary>
    public partial class DocTab : UserControl
    {
        /// <summary>
        /// Holds the name part shown on the tab, including the trailing dot; its change callback
        /// copies it into FileNamePart and raises FileNameChanged.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty
            = DependencyProperty.Register(
                name: "FileName",
                propertyType: typeof(String),
                ownerType: typeof(DocTab),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: "FileName",
                    propertyChangedCallback: new PropertyChangedCallback(OnFileNameChanged)));

        public static readonly RoutedEvent FileNameChangedEvent = EventManager.RegisterRoutedEvent(
            name: "FileNameChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedPropertyChangedEventHandler<string>),
            ownerType: typeof(DocTab));


        /// <summary>
        /// Holds the extension part, plus any ":n" window suffix; its change callback copies it
        /// into FileExtPart, recomputes the name width limit and raises FileExtChanged.
        /// </summary>
        public static readonly DependencyProperty FileExtProperty
            = DependencyProperty.Register(
                name: "FileExt",
                propertyType: typeof(String),
                ownerType: typeof(DocTab),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: "FileExt",
                    propertyChangedCallback: new PropertyChangedCallback(OnFileExtChanged)));

        public static readonly RoutedEvent FileExtChangedEvent = EventManager.RegisterRoutedEvent(
            name: "FileExtChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedPropertyChangedEventHandler<string>),
            ownerType: typeof(DocTab));

        /// <summary>
        /// Drives the background brush, close-button visibility and outline height through
        /// OnActiveChanged.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty
            = DependencyProperty.Register(
                name: "IsActive",
                propertyType: typeof(Boolean),
                ownerType: typeof(DocTab),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: false,
                    propertyChangedCallback: new PropertyChangedCallback(OnActiveChanged)));

        public static readonly RoutedEvent ActiveChangedEvent = EventManager.RegisterRoutedEvent(
            name: "ActiveChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedPropertyChangedEventHandler<bool>),
            ownerType: typeof(DocTab));


        /// <summary>
        /// Set on mouse enter and leave; the hover brush takes priority over the active or inactive
        /// brush.
        /// </summary>
        public static readonly DependencyProperty IsHoverProperty
            = DependencyProperty.Register(
                name: "IsHover",
                propertyType: typeof(Boolean),
                ownerType: typeof(DocTab),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: false,
                    propertyChangedCallback: new PropertyChangedCallback(OnHoverChanged)));

        public static readonly RoutedEvent HoverChangedEvent = EventManager.RegisterRoutedEvent(
            name: "HoverChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedPropertyChangedEventHandler<bool>),
            ownerType: typeof(DocTab));


        private const char FILEEXT_MARK = '.';
        /// <summary>
        /// Total width budget in device-independent pixels for name plus extension; SetupMaxWidth
        /// subtracts the extension width from it.
        /// </summary>
        private const double MAXWIDTH_NAME = 120.0;       // タブに表示するファイルの最大CX
        /// <summary>
        /// Tab bar that receives forwarded clicks, menu commands, drag start and thumbnail
        /// requests; when it is not a DocTabBar those forwards are skipped.
        /// </summary>
        private UIElement m_owner = null;
        /// <summary>
        /// Separate preview popup created on each tooltip open and dropped on close.
        /// </summary>
        private ToolTip m_thumbnail = null;

        public UIElement Owner
        {
            set { m_owner = value; }
            get { return m_owner; }
        }

        /// <summary>
        /// Leaves Tag empty, so GetItem returns null; the UpdateDoc overloads and ParseDocItem need
        /// a DocItem and apply only to tabs built with one.
        /// </summary>
        public DocTab()
        {
            InitializeComponent();
            // This equals the property's default, so WPF raises no change callback and
            // FileNamePart keeps its initial text.
            FileName = "FileName";
            FileExt  = ".Ext";
        }

        /// <summary>
        /// Order matters: the item must be in Tag before ParseDocItem and CreateToolTip read it
        /// through GetItem.
        /// </summary>
        public DocTab(DocItem item)
        {
            InitializeComponent();
            this.Tag = item;
            ParseDocItem();
            // IsActive is already false by default, so this raises no change callback; the
            // inactive look comes from the initial template state.
            IsActive = false;
            CreateToolTip();
        }

        /// <summary>
        /// Refreshes only the tab caption; the tooltip text is not rebuilt here, which the
        /// four-argument overload adds.
        /// </summary>
        public void UpdateDoc(string file_name, string file_path)
        {
            DocItem item = GetItem();
            item.Name = file_name;
            item.Desc = file_path;
            ParseDocItem();
        }

        /// <summary>
        /// Display and LOD names are set after the base overload runs, and SetupToolTipSyntax comes
        /// last so the tooltip reads the new values.
        /// </summary>
        public void UpdateDoc(string file_name, string file_path, string display_name, string lod_name)
        {
            UpdateDoc(file_name, file_path);
            
            DocItem item = GetItem();
            item.DisplayName = display_name;
            item.LODName = lod_name;

            SetupToolTipSyntax();
        }

		/// <summary>
		/// Applies the masked update to the stored item, then refreshes both caption and tooltip
		/// text from it.
		/// </summary>
		public void UpdateDoc(DocTabItemData data)
        {
			DocItem item = GetItem();
			item.SetDoc(data);
			ParseDocItem();				
			SetupToolTipSyntax();
        }

        /// <summary>
        /// Returns null when Tag holds no DocItem, such as for a tab made with the default
        /// constructor.
        /// </summary>
        public DocItem GetItem()
        {
            return Tag as DocItem;
        }




        public String FileName
        {
            get { return (String)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the value actually changes; the visible text block is synced
        /// first so handlers of the routed event see the updated caption.
        /// </summary>
        private static void OnFileNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DocTab ctrl = (DocTab)(obj as DocTab);
            ctrl.FileNamePart.Text = ctrl.FileName;

            RoutedPropertyChangedEventArgs<string> e =
                new RoutedPropertyChangedEventArgs<string>(
                    (string)args.OldValue,
                    (string)args.NewValue,
                    DocTab.FileNameChangedEvent);
            ctrl.OnFileNameChanged(e);
        }

        public event RoutedPropertyChangedEventHandler<string> FileNameChanged
        {
            add { AddHandler(FileNameChangedEvent, value); }
            remove { RemoveHandler(FileNameChangedEvent, value); }
        }

        protected virtual void OnFileNameChanged(RoutedPropertyChangedEventArgs<string> args)
        {
            RaiseEvent(args);
        }



        public String FileExt
        {
            get { return (String)GetValue(FileExtProperty); }
            set { SetValue(FileExtProperty, value); }
        }

        /// <summary>
        /// Same flow as the name callback; the extension's width feeds the name width limit in
        /// OnFileExtChanged.
        /// </summary>
        private static void OnFileExtChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DocTab ctrl = (DocTab)(obj as DocTab);
            ctrl.FileExtPart.Text = ctrl.FileExt;

            RoutedPropertyChangedEventArgs<string> e =
                new RoutedPropertyChangedEventArgs<string>(
                    (string)args.OldValue,
                    (string)args.NewValue,
                    DocTab.FileExtChangedEvent);
            ctrl.OnFileExtChanged(e);
        }

        public event RoutedPropertyChangedEventHandler<string> FileExtChanged
        {
            add { AddHandler(FileExtChangedEvent, value); }
            remove { RemoveHandler(FileExtChangedEvent, value); }
        }

        /// <summary>
        /// The name width limit must be recomputed before raising the event, because it depends on
        /// the extension text just set.
        /// </summary>
        protected virtual void OnFileExtChanged(RoutedPropertyChangedEventArgs<string> args)
        {
			SetupMaxWidth();

            RaiseEvent(args);
        }



        public Boolean IsActive
        {
            get { return (Boolean)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// Casts the sender and forwards old and new values as a bubbling routed event through the
        /// overridable instance method.
        /// </summary>
        private static void OnActiveChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DocTab ctrl = (DocTab)(obj as DocTab);

            RoutedPropertyChangedEventArgs<bool> e =
                new RoutedPropertyChangedEventArgs<bool>(
                    (bool)args.OldValue,
                    (bool)args.NewValue,
                    DocTab.ActiveChangedEvent);
            ctrl.OnActiveChanged(e);
        }

        public event RoutedPropertyChangedEventHandler<bool> ActiveChanged
        {
            add { AddHandler(ActiveChangedEvent, value); }
            remove { RemoveHandler(ActiveChangedEvent, value); }
        }

        /// <summary>
        /// Restyles the tab in a fixed order: brush and close button first, then the border width,
        /// so that SetupPolyline draws from the recomputed border size.
        /// </summary>
        protected virtual void OnActiveChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            back.Fill = (LinearGradientBrush)_this.Resources[IsHover ? "HoverBackground" : (IsActive ? "ActiveBackground" : "InActiveBackground")];
			// The close button takes no layout space on inactive tabs, which changes the stack's
			// measured width.
			close.Visibility       = IsActive ? Visibility.Visible : Visibility.Collapsed;
			SetupBorderWidth();
			SetupPolyline();
            RaiseEvent(args);
        }



        public Boolean IsHover
        {
            get { return (Boolean)GetValue(IsHoverProperty); }
            set { SetValue(IsHoverProperty, value); }
        }

        private static void OnHoverChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DocTab ctrl = (DocTab)(obj as DocTab);

            RoutedPropertyChangedEventArgs<bool> e =
                new RoutedPropertyChangedEventArgs<bool>(
                    (bool)args.OldValue,
                    (bool)args.NewValue,
                    DocTab.HoverChangedEvent);
            ctrl.OnHoverChanged(e);
        }

        public event RoutedPropertyChangedEventHandler<bool> HoverChanged
        {
            add { AddHandler(HoverChangedEvent, value); }
            remove { RemoveHandler(HoverChangedEvent, value); }
        }

        /// <summary>
        /// Only the brush changes here; hovering does not affect width, close button or outline.
        /// </summary>
        protected virtual void OnHoverChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            back.Fill = (LinearGradientBrush)_this.Resources[IsHover ? "HoverBackground" : (IsActive ? "ActiveBackground" : "InActiveBackground")];
            RaiseEvent(args);
        }



        /// <summary>
        /// Returns the display-name and LOD label shown in the tooltip, which may be empty or null.
        /// </summary>
        public string ToolTipText
        {
            get { return _DisplayName.Text; }
        }

        /// <summary>
        /// Sums the text lengths of the four tooltip lines, giving a rough size of the tooltip's
        /// content.
        /// </summary>
        public int ToolTipNameLength
        {
            get { return _Project.Text.Length + _FilePath.Text.Length + _FileName.Text.Length + _DisplayName.Text.Length; }
        }

        /// <summary>
        /// The close button's click is passed to the bar with this tab as sender, so the bar knows
        /// which document to close.
        /// </summary>
        private void close_click(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.close_click(this, e);
            }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            IsHover = true;
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            IsHover = false;
        }

        /// <summary>
        /// A left press first activates or re-selects the tab through the bar, then captures the
        /// mouse and starts the drag-wait timer; other buttons get default handling.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            switch(e.ChangedButton)
            {
                case MouseButton.Left:
                    {
                        if (!IsActive)
                        {
                            DocTabBar bar = Owner as DocTabBar;
                            // Without a bar the tab activates itself; with a bar, a false return
                            // from OnTabClick vetoes activation.
                            if (bar == null || bar.OnTabClick(this))
                            {
                                // Activates only if the pointer is still over the tab after the
                                // bar's handler ran.
                                IsActive = IsMouseOver;
                            }
                        }
                        else
                        {
                            DocTabBar bar = Owner as DocTabBar;
                            if (bar != null)
                            {
                                // Already active: the bar is still told about the click, but its
                                // answer is ignored.
                                bar.OnTabClick(this);
                            }
                        }
                        // While the mouse is captured, a release anywhere reaches this tab's
                        // OnMouseUp, which cancels the drag wait.
                        if (CaptureMouse())
                        {
                            EnterTestDragDrop();
                            e.Handled = true;
                            break;
                        }
                        base.OnMouseDown(e);
                        break;
                    }
                default:
                    {
                        base.OnMouseDown(e);
                        break;
                    }
            }
        }

        protected override void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    {
                        // Releasing before the timer fires ends the press as a plain click:
                        // capture is dropped and the pending drag is cancelled.
                        if (IsMouseCaptured)
                        {
                            ReleaseMouseCapture();
                            LeaveTestDragDrop();
                            e.Handled = true;
                            break;
                        }
                        base.OnMouseUp(e);
                        break;
                    }
                default:
                    {
                        base.OnMouseUp(e);
                        break;
                    }
            }
        }

        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Static, so one timer reference is shared by every DocTab instance.
        /// </summary>
        static private DispatcherTimer timerTestDragDrop = null;        // ドラックアンドドロップ待ち時間

        private void EnterTestDragDrop()
        {
            timerTestDragDrop = new DispatcherTimer();
            // 5,000,000 ticks of 100 ns each is 0.5 seconds of holding the left button before a
            // drag starts.
            timerTestDragDrop.Interval = new TimeSpan(5000000);
            timerTestDragDrop.Tick += TimerEnterDragDrop;
            timerTestDragDrop.Start();
        }

        private void LeaveTestDragDrop()
        {
            if (timerTestDragDrop != null)
            {
                timerTestDragDrop.Stop();
                timerTestDragDrop.Tick -= TimerEnterDragDrop;
                timerTestDragDrop = null;
            }
        }

        /// <summary>
        /// Fires after the hold delay; a drag starts only if this tab still has capture, meaning
        /// the button was not released.
        /// </summary>
        private void TimerEnterDragDrop(object sender, EventArgs e)
        {
            if (IsMouseCaptured)
            {
                // Capture is released and the timer stopped before notifying the bar, so the bar's
                // drag handling starts with the mouse free.
                ReleaseMouseCapture();
                LeaveTestDragDrop();
                NotifyDragDrop();
            }
        }

        private void NotifyDragDrop()
        {
            DocTabBar bar = Owner as DocTabBar;
            if (bar != null)
            {
                bar.EnterDragDrop(this);
            }
        }

        /// <summary>
        /// Splits the name at its last dot, keeping the dot in FileName. "Part1.ipt" gives "Part1."
        /// and "ipt"; with WindowIndex 2 the extension becomes "ipt:2". A name with no dot gives
        /// the whole name and an empty extension. "archive.tar.gz" gives "archive.tar." and "gz".
        /// </summary>
        private void ParseDocItem()
        {
            DocItem item = GetItem();
            int nFileExtPos = item.Name.LastIndexOf(FILEEXT_MARK);
            if (nFileExtPos != -1)
            {
                FileName = item.Name.Substring(0, nFileExtPos + 1);
                FileExt  = item.Name.Substring(nFileExtPos + 1);
            }
            else
            {
                FileName = item.Name;
                FileExt  = "";
            }

            if (item.WindowIndex > 0)
            {
                FileExt = FileExt + ":" + item.WindowIndex.ToString();
            }

			// The caption may have changed width, so the border is resized to match the stack of
			// text parts.
			SetupBorderWidth();
        }

		/// <summary>
		/// A NaN Width is the only value that is unequal to itself, and WPF uses NaN for automatic
		/// sizing. In that case the stack is measured against a generous 2000 by 50 area to get its
		/// natural width; otherwise its fixed width is used.
		/// </summary>
		private void SetupBorderWidth()
		{
			if (_stack.Width != _stack.Width)
			{
				// Invalidating first forces Measure to recompute rather than return a cached size
				// from before the text change.
				_stack.InvalidateMeasure();
				_stack.Measure(new System.Windows.Size(2000,50));

				_border.Width = _stack.DesiredSize.Width;
			}
			else
			{
				_border.Width = _stack.Width;
			}
		}

		/// <summary>
		/// Caps the name part so name plus extension fit in MAXWIDTH_NAME, using the same NaN test
		/// for automatic width. An extension measuring 30 gives a name limit of 90; an empty
		/// extension measuring 0 leaves the full 120.
		/// </summary>
		private void SetupMaxWidth()
		{
			double ext_width = 0.0;
			if (FileExtPart.Width != FileExtPart.Width)
			{
                FileExtPart.Measure(new System.Windows.Size(2000, 50));
				ext_width = FileExtPart.DesiredSize.Width;
			}
			else
			{
				ext_width = FileExtPart.Width;
			}

			if (ext_width > 0.0)
			{
				FileNamePart.MaxWidth = MAXWIDTH_NAME - ext_width;
			}
			else
			{
				FileNamePart.MaxWidth = MAXWIDTH_NAME;
			}
		}

		/// <summary>
		/// Redraws the tab outline as seven points from the border's current ActualWidth: the top
		/// edge runs at y 0, and the bottom corners are cut by 4 pixels. Active tabs reach one
		/// pixel lower (y 18 instead of 17). For width 100 and active:
		/// (0,0),(0,14),(4,18),(96,18),(99,14),(99,0),(0,0). Assigning by index needs the point
		/// collection to already hold seven entries.
		/// </summary>
		private void SetupPolyline()
		{
            int nLineY = 17 + (IsActive ? 1 : 0);
			back.Points[0] = new System.Windows.Point(   0.0   , 0.0  );
			back.Points[1] = new System.Windows.Point(   0.0   , nLineY -  4);
			back.Points[2] = new System.Windows.Point(   4.0   , nLineY     );
			back.Points[3] = new System.Windows.Point(_border.ActualWidth -  4, nLineY     );
			back.Points[4] = new System.Windows.Point(_border.ActualWidth -  1, nLineY -  4);
            back.Points[5] = new System.Windows.Point(_border.ActualWidth -  1, 0.0);
			back.Points[6] = new System.Windows.Point(   0.0   , 0.0  );
		}

        /// <summary>
        /// Redrawn on size change because the outline's right-hand points depend on ActualWidth,
        /// which is only final after layout.
        /// </summary>
        private void OnSize(object sender, RoutedEventArgs e)
        {
            SetupPolyline();
        }

        /// <summary>
        /// Applies to the close button too, so its own tooltip follows the tab's setting.
        /// </summary>
        public void EnableToolTip(bool bEnable)
        {
            ToolTipService.SetIsEnabled(this, bEnable);
            ToolTipService.SetIsEnabled(close, bEnable);
        }

        public void ShowToolTip()
        {
            ToolTip tooltip = this.ToolTip as ToolTip;
            if (tooltip != null)
            {
                tooltip.HasDropShadow = false;
                tooltip.IsOpen = true;
            }
        }

        public void HideToolTip()
        {
            ToolTip tooltip = this.ToolTip as ToolTip;
            if (tooltip != null)
            {
                tooltip.IsOpen = false;
            }
        }

        /// <summary>
        /// Opened and Closed are hooked only when the ToolTip property holds a ToolTip object; the
        /// text is set up either way.
        /// </summary>
        private void CreateToolTip()
        {
            ToolTip tooltip = this.ToolTip as ToolTip;
            if (tooltip != null)
            {
                tooltip.Opened += new RoutedEventHandler(OnToolTipOpen);
                tooltip.Closed += new RoutedEventHandler(OnToolTipClose);
            }

            SetupToolTipSyntax();
        }

        /// <summary>
        /// Fills the tooltip lines from the item. Project and display-name lines collapse when
        /// empty. The path is split so the file name gets its own line. Example: Desc
        /// "C:\work\Part1.ipt" with Name "Part1.ipt" gives path "C:\work" and file "\Part1.ipt".
        /// </summary>
        private void SetupToolTipSyntax()
        {
            _Project.Text = GetItem().Project;
            if (_Project.Text != null && _Project.Text.Length > 0)
            {
                _Project.Visibility = Visibility.Visible;
            }
            else
            {
                _Project.Visibility = Visibility.Collapsed;
            }

            _FilePath.Text = GetItem().Desc;
            DocItem item = GetItem();
            if (item != null && item.Name != null)
            {
                string filepath = _FilePath.Text;
                // The path must end with the file name, ignoring case; if it does not, _FilePath
                // shows the whole Desc and _FileName keeps its previous text.
                if (filepath.Length >= item.Name.Length)
                {
                    string filepath_tail = filepath.Substring(filepath.Length - item.Name.Length);
                    if (filepath_tail.Equals(item.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        filepath = filepath.Substring(0, filepath.Length - filepath_tail.Length);
                        if (filepath.Length > 0)
                        {
                            // A single trailing separator moves to the file-name line, and TrimEnd
                            // then removes any remaining separators from the folder part.
                            if (filepath[filepath.Length-1] == '/' || filepath[filepath.Length-1] == '\\')
                            {
                                filepath_tail = filepath[filepath.Length-1] + filepath_tail;
                                filepath = filepath.TrimEnd('/', '\\');
                            }
                        }

                        _FilePath.Text = filepath;
                        _FileName.Text = filepath_tail;
                    }
                }
            }

            _DisplayName.Text = GetItem().DispNameAndLODName;
            if (_DisplayName.Text != null && _DisplayName.Text.Length > 0)
            {
                _DisplayName.Visibility = Visibility.Visible;
            }
            else
            {
                _DisplayName.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds a separate preview popup beside the tooltip each time it opens. The bar is asked
        /// for a bitmap 6 pixels smaller than the popup in each dimension, leaving room for the
        /// 1-pixel padding and border; a width of 200 requests 194. With no bar or no bitmap, the
        /// popup shows the path text instead.
        /// </summary>
        private void OnToolTipOpen(object sender, RoutedEventArgs e)
        {
            m_thumbnail = new ToolTip();
            m_thumbnail.HasDropShadow = false;
            m_thumbnail.Width         = Consts.THUMBNAIL_WIDTH;
            m_thumbnail.Height        = Consts.THUMBNAIL_HEIGHT;
            Thickness border_thickness = new Thickness(1);
            m_thumbnail.Padding       = border_thickness;

            DocTabToolTipAlignTool.SetupToolTipThumbnailPreviewAlign(sender as ToolTip, m_thumbnail);

            BitmapSource source = null;
            DocTabBar bar = Owner as DocTabBar;
            if (bar != null)
            {
                source = bar.OnGetDocThumbnailPreview(this, (int)m_thumbnail.Width-6, (int)m_thumbnail.Height-6);
            }
            if (source == null)
            {
                m_thumbnail.Content = GetItem().Desc;
            }
            else
            {
                Image image = new Image();
                image.Source = source;

                Border border = new Border();
                border.BorderThickness = border_thickness;
                border.BorderBrush     = Brushes.Black;
                border.Child = image;
                m_thumbnail.Content = border;
            }

            m_thumbnail.IsOpen = true;
        }

        /// <summary>
        /// Closes and forgets the preview so the next open builds a fresh one with a current
        /// thumbnail.
        /// </summary>
        private void OnToolTipClose(object sender, RoutedEventArgs e)
        {
            if (m_thumbnail != null)
            {
                m_thumbnail.IsOpen  = false;
                m_thumbnail         = null;
            }
        }

        /// <summary>
        /// Each context-menu handler below forwards the command to the bar with this tab as sender
        /// and does nothing without a bar.
        /// </summary>
        private void OnMenuClose(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuClose(this, e);
            }
        }

        private void OnMenuRestore(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuRestore(this, e);
            }
        }

        private void OnMenuMinimize(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuMinimize(this, e);
            }
        }

        private void OnMenuMaximize(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuMaximize(this, e);
            }
        }

        private void OnMenuSave(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuSave(this, e);
            }
        }

        private void OnMenuProperty(object sender, RoutedEventArgs e)
        {
            DocTabBar ctrl = Owner as DocTabBar;
            if (ctrl != null)
            {
                ctrl.OnMenuProperty(this, e);
            }
        }

        /// <summary>
        /// Menu item states are refreshed just before the menu shows, so they reflect the current
        /// window state and command availability.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            ContextMenu menu = _border.ContextMenu;
            if (menu != null)
            {
                UpdateUIContextMenu(menu);
            }
            base.OnContextMenuOpening(e);
        }

        /// <summary>
        /// Resets every item to enabled, then sets named items by rule. The bar's state value
        /// disables one item each: -1 Minimize, 0 Restore, 1 Maximize. Without a bar the value
        /// stays 2, so all three remain enabled. Close is always enabled; other named items ask
        /// RibbonMessageHandler by item name, and unnamed items stay enabled. Only top-level items
        /// are visited.
        /// </summary>
        private void UpdateUIContextMenu(ContextMenu menu)
        {
            EnableAllContextMenuItems(menu);

            int nMinMaxState = 2;
            DocTabBar bar = Owner as DocTabBar;
            if (bar != null)
            {
                nMinMaxState = bar.OnGetDocMinMaxState(this);
            }

            foreach (Object item in menu.Items)
            {
                MenuItem menu_item = item as MenuItem;
                if (menu_item != null)
                {
                    if (!string.IsNullOrEmpty(menu_item.Name))
                    {
                        if (string.Equals(menu_item.Name, "menuMinimize"))
                        {
                            menu_item.IsEnabled = !(nMinMaxState == -1);
                        }
                        else if (string.Equals(menu_item.Name, "menuRestore"))
                        {
                            menu_item.IsEnabled = !(nMinMaxState == 0);
                        }
                        else if (string.Equals(menu_item.Name, "menuMaximize"))
                        {
                            menu_item.IsEnabled = !(nMinMaxState == 1);
                        }
                        else if (string.Equals(menu_item.Name, "menuClose"))
                        {
                            menu_item.IsEnabled = true;
                        }
                        else
                        {
                            menu_item.IsEnabled = RibbonMessageHandler.IsCommandEnabled(menu_item.Name);
                        }
                    }
                }
            }
        }

        private void EnableAllContextMenuItems(ContextMenu menu)
        {
            foreach (Object item in menu.Items)
            {
                MenuItem menu_item = item as MenuItem;
                if (menu_item != null)
                {
                    menu_item.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Gives the tab its own automation peer so UI automation sees a name instead of a generic
        /// element.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new DocTabAutomationPeer(this);
        }
    }

    /// <summary>
    /// Reports class name "DocTab"; both the automation id and the name are the visible caption,
    /// FileName plus FileExt.
    /// </summary>
    public class DocTabAutomationPeer : FrameworkElementAutomationPeer
    {
        public DocTabAutomationPeer(DocTab control)
            :base(control)
        { }

        protected override string GetClassNameCore()
        {
           return "DocTab";
        }

        /// <summary>
        /// Because FileName keeps its trailing dot, "Part1." plus "ipt:2" yields "Part1.ipt:2"; two
        /// tabs with the same caption get the same id.
        /// </summary>
        protected override string GetAutomationIdCore()
        {
           DocTab docTab = this.Owner as DocTab;
           if (docTab != null)
           {
               return (docTab.FileName + docTab.FileExt);
           }

           return "";
        }

        protected override string GetNameCore()
        {
           DocTab docTab = this.Owner as DocTab;
           if (docTab != null)
           {
               return (docTab.FileName + docTab.FileExt);
           }

           return "";
        }
    }
}
