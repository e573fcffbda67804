/*
 * Model objects for ribbon pages, buttons, drop-down buttons, sub-groups, categories, tooltips and
 * task dialogs. Most of these classes only keep settings in fields. Live state such as visibility,
 * pressed state, enabled state and showing a dialog is handed to a support object, found either
 * through the inherited Support property or through the application singleton's MDI parent
 * ControlSupport. When no support object is found, the code falls back to a stored value or a
 * fixed default. Handlers are attached with Advise when they are assigned and detached with
 * UnAdvise when they are replaced.
 */
using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class OrderedControl : Control, Interfaces.Controls.Objects.IOrderedControl
    {
        /// <summary>
        /// This is 999 unless the two-argument constructor supplies another order.
        /// </summary>
        private uint mOrder = 999;

        internal OrderedControl(string uniqueIdentifier) : base(uniqueIdentifier) { }
        internal OrderedControl(string uniqueIdentifier, uint order) : base(uniqueIdentifier) { mOrder = order; }
            
        public uint Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }
    }

    /// <summary>
    /// A ribbon tab holding its page groups and flags. It also keeps its own visibility value,
    /// which is used until underlying controls exist.
    /// </summary>
    public class RibbonPage : OrderedControl, Interfaces.Controls.Objects.IRibbonPage
    {
        private RibbonPageGroups mGroups;
        private bool mIsContextualPage;
        private bool mIsMergedContextualPage;
        private bool mIsVisible = true;

        internal RibbonPage(string uniqueIdentifier) : base(uniqueIdentifier) 
        { 
            mGroups = new RibbonPageGroups(); 
        }

        /// <summary>
        /// Walks from the application singleton through ClientApplication and MDIParent to
        /// ControlSupport, and returns null if any link in that chain is missing. The lookup is
        /// repeated on every read and the result is not cached.
        /// </summary>
        private Interfaces.Controls.Support.ISupportForRibbonPage SupportForRibbonPage
        {
            get
            {
                Interfaces.Controls.Support.ISupportForRibbonPage ribbonSupport = null;
                Interfaces.Framework.IApplication app = Interfaces.Core.Singletons.Application;
                if (app != null && app.ClientApplication != null && app.ClientApplication.MDIParent != null && app.ClientApplication.MDIParent.ControlSupport != null)
                {
                    ribbonSupport = app.ClientApplication.MDIParent.ControlSupport.SupportForRibbonPage;
                }
                return ribbonSupport;
            }
        }

        public RibbonPageGroups Groups
        {
            get { return mGroups; }
        }

        public bool IsContextualPage
        {
            get { return mIsContextualPage; }
            set { mIsContextualPage = value; }
        }

        /// <summary>
        /// The getter asks the page support only once at least one underlying control exists and
        /// Support is an ISupportForRibbonPage. Before that it returns the local value, which
        /// starts as true. For example, a page with no underlying controls that is set to false
        /// reads back false from mIsVisible.
        /// </summary>
        public override bool Visible
        {
            get 
            {
                Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonPage ribbonPageSupport = Support as Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonPage;
                if (this.UnderlyingControls.Count > 0 && ribbonPageSupport != null)
                {
                    return ribbonPageSupport.GetVisible(this);
                }
                else
                {
                    return mIsVisible; 
                }
            }
            set
            {
                Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonPage ribbonPageSupport = Support as Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonPage;
                // Once underlying controls exist, the value is written only to the support object
                // and mIsVisible is left unchanged. Before that, it is stored locally.
                if (this.UnderlyingControls.Count > 0)
                {
                    ribbonPageSupport.SetVisible(this, value);
                }
                else
                {
                    mIsVisible = value; 
                }
                
            }
            
        }

        public bool IsMergedContextualPage
        {
            get { return mIsMergedContextualPage; }
            set { mIsMergedContextualPage = value; }
        }
    }

    /// <summary>
    /// Extended tooltip data for ribbon controls: an expanded body, an image, a shortcut, a command
    /// and a mouse hint.
    /// </summary>
    public class RibbonControlToolTip : RibbonControlToolTipBase
    {
        private object mExpandedContent;
        private System.Drawing.Bitmap mExpandedImage;
        /// <summary>
        /// Progressive display is on by default. The other settings start as null.
        /// </summary>
        private bool mIsProgressive = true;
        private string mShortcut;
        private string mCommand;
        private string mMouse;

        public RibbonControlToolTip(string uniqueIdentifier) : base(uniqueIdentifier) 
        {
            //Ribbon Tool Tips for now are hardcoding to either show help or not show help.
            this.IsHelpEnabled = false;
        }

        public object ExpandedContent
        {
            get { return mExpandedContent; }
            set { mExpandedContent = value; }
        }

        public System.Drawing.Bitmap ExpandedImage 
        {
            get { return mExpandedImage; }
            set { mExpandedImage = value; }
        }

        public bool IsProgressive
        {
            get { return mIsProgressive; }
            set { mIsProgressive = value; }
        }

        public string Shortcut
        {
            get { return mShortcut; }
            set { mShortcut = value; }
        }

        public string Command
        {
            get { return mCommand; }
            set { mCommand = value; }
        }
        public string Mouse
        {
            get { return mMouse; }
            set { mMouse = value; }
        }
    }

    /// <summary>
    /// Typed collection of gallery groups. The internal constructor means only this assembly can
    /// create one.
    /// </summary>
    public class RibbonControlGalleryGroups : Controls<RibbonControlGalleryGroup>
    {
        internal RibbonControlGalleryGroups() { }
    }

    /// <summary>
    /// A ribbon button that holds icons, a checked flag, a layout orientation and an attached
    /// handler. Its pressed state is kept by the button support object, not in this class.
    /// </summary>
    public class RibbonControlButton : RibbonControl, Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IRibbonControlButton
    {
        private System.Drawing.Bitmap mSmallIcon;
        private System.Drawing.Bitmap mLargeIcon;
        private Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlButtonHandler mHandler;
        private bool mIsChecked;
        /// <summary>
        /// Buttons are laid out vertically unless this is changed.
        /// </summary>
        private LayOutOrientation mOrientation = LayOutOrientation.Vertical;

        /// <summary>
        /// Every button starts with both its image and its text shown. Its resize style is set so
        /// that the text is hidden when space runs short.
        /// </summary>
        internal RibbonControlButton(string uniqueIdentifier) : base(uniqueIdentifier) 
        {
            this.ShowImage = true;
            this.ShowText = true;
            this.ResizeStyle = RibbonItemResizeStyles.HideText;
        }

        [Obsolete("Use the RibbonControlSize property instead")]
        public ImageSize Size
        {
            get;
            set;
        }

        public LayOutOrientation Orientation
        {
            get { return mOrientation; }
            set { mOrientation = value; }
        }

        [Obsolete("Use the Icon Property instead")]
        public System.Drawing.Bitmap SmallIcon
        {
            get { return mSmallIcon; }
            set { mSmallIcon = value; }
        }

        [Obsolete("Use the Icon Property instead")]
        public System.Drawing.Bitmap LargeIcon
        {
            get { return mLargeIcon; }
            set { mLargeIcon = value; }
        }

        /// <summary>
        /// The setter detaches the old handler before storing the new one and then attaches it.
        /// Assigning null only detaches. Assigning the handler that is already set calls UnAdvise
        /// and then Advise on that same object.
        /// </summary>
        public Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlButtonHandler Handler
        {
            get { return mHandler; }
            set 
            {
                if (mHandler != null) mHandler.UnAdvise(this);
                mHandler = value;
                if (mHandler != null) mHandler.Advise(this); 
            }
        }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set { mIsChecked = value; }
        }

        /// <summary>
        /// Reachable only through the IRibbonControlButton interface. Reads return false when no
        /// button support is found, and writes are then ignored, since nothing is stored locally.
        /// </summary>
        bool Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IRibbonControlButton.Pressed
        {
            get 
            {
                Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonControlButton support = Support as Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonControlButton;
                return (support != null && support.GetPressed(this));
            }
            set 
            {
                Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonControlButton support = Support as Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonControlButton;
                if (support != null) support.SetPressed(this, value);
            }
        }

        /// <summary>
        /// Asks the button support to refresh this button's tooltips.
        /// </summary>
        public override void UpdateTooTip()
        {
            Interfaces.Controls.Support.ISupportForRibbonControlButton btn = Support as Interfaces.Controls.Support.ISupportForRibbonControlButton;
            // Does nothing when no button support is present.
            if (btn != null)
                btn.UpdateToolTips(this);
        }


        /// <summary>
        /// Small is declared as Standard, so both have the value 0 and ImageSize.Small ==
        /// ImageSize.Standard is true. Large is 1.
        /// </summary>
        [Obsolete("Use the RibbonControlSize enum type instead")]
        public enum ImageSize
        {
            Standard = 0,
            Large = 1,
            Small = Standard
        }

        public enum LayOutOrientation
        {
            Horizontal = 0,
            Vertical = 1
        }
    }

    public class RibbonControlComboBoxItems : Controls<RibbonControlComboBoxItem>
    {
        internal RibbonControlComboBoxItems() { }
    }

    /// <summary>
    /// Lists IRibbonControlButton again, so under C# interface re-implementation its own explicit
    /// Pressed is used for interface calls on a drop-down button instead of the base button's
    /// version.
    /// </summary>
    public class RibbonControlDropDownButton : RibbonControlButton, Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IRibbonControlButton
    {
        private Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlGalleryHandler mDropDownGalleryHandler;
        private RibbonControlGallery mDropDownGallery;
        internal RibbonControlDropDownButton(string uniqueIdentifier) : base(uniqueIdentifier) 
        {
            // The gallery is created up front with an empty identifier, so DropDownGallery is
            // never null.
            mDropDownGallery = new RibbonControlGallery("");
        }

        public RibbonControlGallery DropDownGallery
        {
            get { return mDropDownGallery; }
        }

        /// <summary>
        /// Uses the same detach-then-attach sequence as the button's Handler, this time for the
        /// gallery handler.
        /// </summary>
        public Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlGalleryHandler DropDownGalleryHandler
        {
            get { return mDropDownGalleryHandler; }
            set 
            {
                if (mDropDownGalleryHandler != null) mDropDownGalleryHandler.UnAdvise(this);
                mDropDownGalleryHandler = value;
                if (mDropDownGalleryHandler != null) mDropDownGalleryHandler.Advise(this); 
            }
        }

        /// <summary>
        /// Pressed state goes to the drop-down support type, not the plain button support. It
        /// returns false when no such support exists.
        /// </summary>
        bool Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IRibbonControlButton.Pressed
        {
            get 
            {
                Interfaces.Controls.Support.ISupportForRibbonControlDropDownButton ribbonDropDownSupport = Support as Interfaces.Controls.Support.ISupportForRibbonControlDropDownButton;

                return (ribbonDropDownSupport != null && ribbonDropDownSupport.GetPressed(this));
            }
            set 
            {
                Interfaces.Controls.Support.ISupportForRibbonControlDropDownButton ribbonDropDownSupport = Support as Autodesk.Catalyst.Components.Interfaces.Controls.Support.ISupportForRibbonControlDropDownButton;
                if (ribbonDropDownSupport != null) ribbonDropDownSupport.SetPressed(this, value);
            }
        }




    }

    /// <summary>
    /// A nested panel inside a ribbon group that holds its own control collection, a row-panel
    /// resize style and a resize priority.
    /// </summary>
    public class RibbonPageSubGroup : RibbonControl
    {

        private RibbonControls mControls;
        private RibbonRowPanelResizeStyle mSubPanelResizeStyle;
        /// <summary>
        /// Priority starts at 100 unless it is set.
        /// </summary>
        private int mResizePriority = 100;
        internal RibbonPageSubGroup(string uniqueIdentifier) : base(uniqueIdentifier) 
        {
            this.mControls = new RibbonControls();

            // Resize width will resize
            this.ResizeStyle = RibbonItemResizeStyles.ResizeWidth;
        }

        public RibbonControls Controls
        {
            get { return mControls; }
        }

        public RibbonRowPanelResizeStyle SubPanelResizeStyle
        {
            get { return mSubPanelResizeStyle; }
            set { mSubPanelResizeStyle = value; }
        }

        public int ResizePriority
        {
            get { return mResizePriority; }
            set { mResizePriority = value; }
        }
    }

    /// <summary>
    /// A settings bag for a task dialog. The Show overloads pass the dialog to
    /// ISupportForTaskDiaglog, resolved through the application's ControlSupport.GetSupport(this).
    /// When no support is found, nothing is shown and each Show overload returns the current
    /// DefaultRadioButton value.
    /// </summary>
    public class TaskDialog : Interfaces.Controls.Objects.ITaskDialog
    {
        /// <summary>
        /// Creates the button collection and the underlying control set. The public constructor
        /// chains here, so both exist for every instance.
        /// </summary>
        protected TaskDialog()
        {
            mButtons = new System.Collections.ObjectModel.Collection<TaskDialogButton>();
            mUnderlyingControls = new Set<object>();
        }

        public TaskDialog(string id) : this()
        {
            mId = id;
        }
        /// <summary>
        /// Holds the underlying controls created for this dialog. Only the collection itself is
        /// made here.
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Utility.Set<object> mUnderlyingControls;

        System.Collections.ObjectModel.Collection<TaskDialogButton> mButtons;
        private bool mAllowDialogCancellation;
        private bool mCanBeMinimized;
        private string mCollapsedControlText;
        private Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogCommonButtons mCommonButtons;
        private string mContentText;
        private System.Drawing.Icon mCustomFooterIcon;
        private System.Drawing.Icon mCustomMainIcon;
        private int mDefaultButton;
        private int mDefaultRadioButton;
        private bool mEnableHyperlinks;
        /// <summary>
        /// Verification handling and window-relative positioning both start as true. The other
        /// flags start as false.
        /// </summary>
        private bool mEnableVerificationHandler = true;
        private bool mExpandedByDefault;
        private string mExpandedControlText;
        private string mExpandedText;
        private bool mExpandFooterArea;
        private Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogIcon mFooterIcon;
        private string mFooterText;
        private Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogIcon mMainIcon;
        private string mMainInstruction;
        private bool mNoDefaultRadioButton;
        private bool mPositionRelativeToWindow = true;
        private bool mRightToLeftLayout;
        private System.Uri mSource;
        private bool mUseCommandLinks;
        private bool mUseCommandLinksNoIcon;
        private bool mVerificationFlagChecked;
        private string mVerificationText;
        private uint mWidth;
        private uint mWidthInXP;
        private System.Drawing.Icon mWindowIcon;
        private string mWindowTitle;
        private string mId;
        /// <summary>
        /// Starts as an empty string, not null, so readers can use it without a null check.
        /// </summary>
        private string mHelpTopic = string.Empty;

        public bool AllowDialogCancellation
        {
            get { return mAllowDialogCancellation; }
            set { mAllowDialogCancellation = value; }
        }

        public System.Collections.ObjectModel.Collection<TaskDialogButton> Buttons
        {
            get { return mButtons; }
        }

        public bool CanBeMinimized
        {
            get { return mCanBeMinimized; }
            set { mCanBeMinimized = value; }
        }

        public string CollapsedControlText
        {
            get { return mCollapsedControlText; }
            set { mCollapsedControlText = value; }
        }

        public Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogCommonButtons CommonButtons
        {
            get { return mCommonButtons; }
            set { mCommonButtons = value; }
        }

        public string ContentText
        {
            get { return mContentText; }
            set { mContentText = value; }
        }

        public System.Drawing.Icon CustomFooterIcon
        {
            get { return mCustomFooterIcon; }
            set { mCustomFooterIcon = value; }
        }

        public System.Drawing.Icon CustomMainIcon
        {
            get { return mCustomMainIcon; }
            set { mCustomMainIcon = value; }
        }

        public int DefaultButton
        {
            get { return mDefaultButton; }
            set { mDefaultButton = value; }
        }

        public int DefaultRadioButton
        {
            get { return mDefaultRadioButton; }
            set { mDefaultRadioButton = value; }
        }

        public bool EnableHyperlinks
        {
            get { return mEnableHyperlinks; }
            set { mEnableHyperlinks = value; }
        }

        public bool EnableVerificationHandler
        {
            get { return mEnableVerificationHandler; }
            set { mEnableVerificationHandler = value; }
        }

        public bool ExpandedByDefault
        {
            get { return mExpandedByDefault; }
            set { mExpandedByDefault = value; }
        }

        public string ExpandedControlText
        {
            get { return mExpandedControlText; }
            set { mExpandedControlText = value; }
        }

        public string ExpandedText
        {
            get { return mExpandedText; }
            set { mExpandedText = value; }
        }

        public bool ExpandFooterArea
        {
            get { return mExpandFooterArea; }
            set { mExpandFooterArea = value; }
        }

        public Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogIcon FooterIcon
        {
            get { return mFooterIcon; }
            set { mFooterIcon = value; }
        }

        public string FooterText
        {
            get { return mFooterText; }
            set { mFooterText = value; }
        }

        public Autodesk.Catalyst.Components.Interfaces.Controls.Objects.TaskDialogIcon MainIcon
        {
            get { return mMainIcon; }
            set { mMainIcon = value; }
        }

        public string MainInstruction
        {
            get { return mMainInstruction; }
            set { mMainInstruction = value; }
        }

        public bool NoDefaultRadioButton
        {
            get { return mNoDefaultRadioButton; }
            set { mNoDefaultRadioButton = value; }
        }

        public bool PositionRelativeToWindow
        {
            get { return mPositionRelativeToWindow; }
            set { mPositionRelativeToWindow = value; }
        }

        public bool RightToLeftLayout
        {
            get { return mRightToLeftLayout; }
            set { mRightToLeftLayout = value; }
        }

        public Uri Source
        {
            get { return mSource; }
            set { mSource = value; }
        }

        public bool UseCommandLinks
        {
            get { return mUseCommandLinks; }
            set { mUseCommandLinks = value; }
        }

        public bool UseCommandLinksNoIcon
        {
            get { return mUseCommandLinksNoIcon; }
            set { mUseCommandLinksNoIcon = value; }
        }

        public bool VerificationFlagChecked
        {
            get { return mVerificationFlagChecked; }
            set { mVerificationFlagChecked = value; }
        }

        public string VerificationText
        {
            get { return mVerificationText; }
            set { mVerificationText = value; }
        }

        public uint Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        public uint WidthInXP
        {
            get { return mWidthInXP; }
            set { mWidthInXP = value; }
        }

        public System.Drawing.Icon WindowIcon
        {
            get { return mWindowIcon; }
            set { mWindowIcon = value; }
        }

        public string WindowTitle
        {
            get { return mWindowTitle; }
            set { mWindowTitle = value; }
        }

        public string Id
        {
            get { return mId; }
        }

        /// <summary>
        /// Allows the user to override the help topic for this dialog when using the
        /// 'Help' feature. 
        /// </summary>
        public string HelpTopic
        {
            get { return mHelpTopic; }
            set { mHelpTopic = value; }
        }

        /// <summary>
        /// Returns whatever the support's Show returns. The overloads differ only in which owner
        /// they pass, if any.
        /// </summary>
        public int Show()
        {
            Interfaces.Controls.Support.ISupportForTaskDiaglog tdSupport = Support as Interfaces.Controls.Support.ISupportForTaskDiaglog;
            if (tdSupport != null)
                return tdSupport.Show(this);
            return DefaultRadioButton;
        }

        public int Show(System.Windows.Forms.IWin32Window owner)
        {
            Interfaces.Controls.Support.ISupportForTaskDiaglog tdSupport = Support as Interfaces.Controls.Support.ISupportForTaskDiaglog;
            if (tdSupport != null)
                return tdSupport.Show(this, owner);
            return DefaultRadioButton;
        }

        public int Show(IntPtr window)
        {
            Interfaces.Controls.Support.ISupportForTaskDiaglog tdSupport = Support as Interfaces.Controls.Support.ISupportForTaskDiaglog;
            if (tdSupport != null)
                return tdSupport.Show(this, window);
            return DefaultRadioButton;
        }

        /// <summary>
        /// C# requires the out values to be set on every path, so when no support exists they are
        /// set to false and 0 before returning.
        /// </summary>
        public int Show(IntPtr window, out bool verificationMarkChecked, out int radioButtonResult)
        {
            Interfaces.Controls.Support.ISupportForTaskDiaglog tdSupport = Support as Interfaces.Controls.Support.ISupportForTaskDiaglog;
            if (tdSupport != null)
                return tdSupport.Show(this, window, out verificationMarkChecked, out radioButtonResult);
            verificationMarkChecked = false;
            radioButtonResult = 0;
            return DefaultRadioButton;
        }

        /// <summary>
        /// Reads false when no support is found, and writes are then dropped, because no local
        /// value is kept.
        /// </summary>
        public bool Enabled
        {
            get
            {
                Interfaces.Controls.Support.ISupportForControl support = Support;
                return (support != null ? support.GetEnabled(this) : false);
            }
            set 
            {
                Interfaces.Controls.Support.ISupportForControl support = Support;
                if (support != null) support.SetEnabled(this, value);
            }
        }

        public bool Visible
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string Text
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Drawing.Icon Icon
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Each access walks from the application singleton to ControlSupport and asks it for this
        /// dialog's support. It returns null if any link in that chain is missing.
        /// </summary>
        public Interfaces.Controls.Support.ISupportForControl Support
        {
            get
            {
                Interfaces.Framework.IApplication app = Interfaces.Core.Singletons.Application;
                if (app != null && app.ClientApplication != null && app.ClientApplication.MDIParent != null && app.ClientApplication.MDIParent.ControlSupport != null)
                {
                    return app.ClientApplication.MDIParent.ControlSupport.GetSupport(this);
                }
                return null;
            }
        }

        public Autodesk.Catalyst.Components.Core.Utility.Set<object> UnderlyingControls
        {
            get { return mUnderlyingControls; }
        }
    }

    /// <summary>
    /// One custom button in a task dialog, identified by its numeric id and label.
    /// </summary>
    public class TaskDialogButton
    {
        public delegate void TaskDialogButtonClickEventHandler(object sender, TaskDialogEventArgs e);

        private int mButtonId;
        private string mButtonText;

        /// <summary>
        /// A public delegate field rather than an event, so any code holding the button can
        /// overwrite it or invoke it directly.
        /// </summary>
        public TaskDialogButtonClickEventHandler OnButtonClick;

        public TaskDialogButton(int id, string text)
        {
            mButtonId = id;
            mButtonText = text;
        }

        public int ButtonId
        {
            get { return mButtonId; }
            set { mButtonId = value; }
        }

        public string ButtonText
        {
            get { return mButtonText; }
            set { mButtonText = value; }
        }
    }

    /// <summary>
    /// Passed to button click handlers. AllowClose starts as false.
    /// </summary>
    public class TaskDialogEventArgs : EventArgs
    {
        private bool mAllowClose;

        public TaskDialogEventArgs()
        {
            mAllowClose = false;
        }

        public bool AllowClose
        {
            get { return mAllowClose; }
            set { mAllowClose = value; }
        }
    }

    /// <summary>
    /// A group of ribbon pages with a display color, which defaults to the system Info known color.
    /// </summary>
    public class RibbonPageCategory : OrderedControl, Interfaces.Controls.Objects.IRibbonPageCategory
    {
        private RibbonPages mPages;
        private System.Drawing.Color mColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
        internal RibbonPageCategory(string uniqueIdentifier) : base(uniqueIdentifier) 
        {
            mPages = new RibbonPages();
        }

        public RibbonPages Pages
        {
            get { return mPages; }
        }

        public System.Drawing.Color Color
        {
            get { return mColor; } 
            set { mColor = value; }
        }
    }

    //Contexts
    public class ControlContext
    {
        /// <summary>
        /// Collects control definitions under one identifier. The collection is created in the
        /// constructor, and the initial empty identifier is always replaced there.
        /// </summary>
        ControlDefinitions mControlDefinitions;
        string mUniqueIdentifier = "";
        internal ControlContext(string uniqueIdentifier)
        {
            mUniqueIdentifier = uniqueIdentifier;
            mControlDefinitions = new ControlDefinitions();
        }
        public string UniqueIdentifier
        {
            get { return mUniqueIdentifier; }
        }

        public ControlDefinitions ControlDefinitions
        {
            get { return mControlDefinitions; }
        }
    }
}
