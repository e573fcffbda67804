/*
 * Defines a ribbon page group that owns its own list of controls and an optional dialog launcher.
 * It also holds resize priorities and a resize style, which are only stored. DialogLauncher is a
 * plain holder for a button handler, an icon, a name and a description attached to a group.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonPageGroup : OrderedControl
    {
        internal RibbonPageGroup(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
            // Each group gets its own controls collection, separate from the registry in
            // ControlDefinitions. Creating a control there does not place it in any group.
            mControls = new RibbonControls();
        }

        private RibbonControls mControls;
        private DialogLauncher mDialogLauncher;

        #region For future use

        private RibbonResizeStyles mResizeStyle;
        /// <summary>
        /// All five priorities start at 100, and the resize style starts at its enum default.
        /// </summary>
        private int mResizeItemWidthPriority = 100;
        private int mHideTextPriority = 100;
        private int mChangeImageSizePriority = 100;
        private int mCollapseItemPriority = 100;
        private int mCollapsePanelPriority = 100;

        #endregion

        public RibbonControls Controls
        {
            get
            {
                return mControls;
            }
        }

        /// <summary>
        /// Null means the group has no launcher. The setter accepts null and replaces any earlier
        /// launcher without further action.
        /// </summary>
        public DialogLauncher DialogLauncher
        {
            get
            {
                return mDialogLauncher;
            }
            set
            {
                mDialogLauncher = value;
            }
        }


        #region for future use

        public int ResizeItemWidthPriority
        {
            get { return mResizeItemWidthPriority; }
            set { mResizeItemWidthPriority = value; }
        }

        public int HideTextPriority
        {
            get { return mHideTextPriority; }
            set { mHideTextPriority = value; }
        }

        public int ChangeImageSizePriority
        {
            get { return mChangeImageSizePriority; }
            set { mChangeImageSizePriority = value; }
        }

        public int CollapseItemPriority
        {
            get { return mCollapseItemPriority; }
            set { mCollapseItemPriority = value; }
        }

        public int CollapsePanelPriority
        {
            get { return mCollapsePanelPriority; }
            set { mCollapsePanelPriority = value; }
        }

        public RibbonResizeStyles ResizeStyle
        {
            get { return mResizeStyle; }
            set { mResizeStyle = value; }
        }
        #endregion
    }

    public class DialogLauncher
    {
        #region Private Members
        /// <summary>
        /// The handler is stored as given. Unlike the slider's Handler, nothing is advised or
        /// unadvised when it is assigned.
        /// </summary>
        private IRibbonControlButtonHandler mHandler;
        private System.Drawing.Icon mImage;
        private string mName;
        private string mDescription;
        #endregion

        #region Public Members

        public IRibbonControlButtonHandler Handler
        {
            get { return mHandler; }
            set { mHandler = value; }
        }

        public System.Drawing.Icon Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        #endregion
    }
}
