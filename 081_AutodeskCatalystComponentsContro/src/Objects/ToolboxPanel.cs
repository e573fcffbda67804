using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;

using System;


namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Class representing toolbox panel.
    /// </summary>
    public class ToolboxPanel : OrderedControl, IToolboxPanel, IDisposable
    {
        #region Private Members

        private string mDisplay = string.Empty;
        private string mIdentifier = string.Empty;
        private IApplication mApplication;
        private ToolboxPanes mToolboxPanes;
        private ToolboxPanels.DockStyle mDock;
        private ToolboxPanels mToolboxPanels;
        private bool mVisible = true;

        #endregion

        #region Public Constructor

        /// <summary>
        /// The pane collection is created here and belongs to this panel, which disposes it in
        /// Dispose.
        /// </summary>
        public ToolboxPanel(string identifier, ToolboxPanels toolboxPanels, uint order, ToolboxPanels.DockStyle dockStyle, IApplication application)
            : base(identifier, order)
        {
            this.mApplication = application;
            this.mToolboxPanes = new ToolboxPanes(application, this);
            mIdentifier = identifier;
            mToolboxPanels = toolboxPanels;
            mDock = dockStyle;
        }

        #endregion

        /// <summary>
        /// Gets or sets the display name of the pane.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public string Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// Gets or sets the name of the object.
        /// The identifier is unique.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Identifier
        {
            get { return mIdentifier; }
            set { mIdentifier = value; }
        }


        #region DisplayName - Caption for Docking Pane

        /// <summary>
        /// The caption lives only in the docking pane. Before an underlying control exists the
        /// getter returns an empty string and the setter discards the value.
        /// </summary>
        public string DisplayName
        {
            get
            {
                ISupportForToolboxPanel support = (this.Support as ISupportForToolboxPanel);
                if (this.UnderlyingControls.Count > 0 && support != null)
                {
                    return support.GetCaption(this);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ISupportForToolboxPanel support = (this.Support as ISupportForToolboxPanel);
                if (this.UnderlyingControls.Count > 0 && support != null)
                {
                    support.SetCaption(this, value);
                }
            }
        }

        #endregion DisplayName - Caption for Docking Pane

        #region Toolbox Panels

        /// <summary>
        /// Gets or sets the ToolboxPanels.
        /// </summary>
        /// <value>
        /// The ToolboxPanels.
        /// </value>
        public ToolboxPanels ToolboxPanels
        {
            get { return mToolboxPanels; }
            set { mToolboxPanels = value; }
        }

        #endregion Toolbox Panels

        #region Application

        /// <summary>
        /// Application.
        /// </summary>
        public IApplication Application
        {
            get
            {
                return mApplication;
            }
        }

        #endregion Application

        #region Toolbox Panes

        /// <summary>
        /// Gets a collection of panes that belong to this docking pane.
        /// </summary>
        public ToolboxPanes Panes
        {
            get
            {
                return mToolboxPanes;
            }
        }

        #endregion Toolbox Panes

        #region Access Methods

        /// <summary>
        /// Gets or sets the dock style.
        /// </summary>
        /// <value>
        /// The dock style.
        /// </value>
        public ToolboxPanels.DockStyle DockStyle
        {
            get { return mDock; }
            set { mDock = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by OnToolboxPaneDisplayModeChanged whenever the pane switches between display
        /// modes such as docked and auto-hide.
        /// </summary>
        public event PaneDisplayModeChangedHandler PaneDisplayModeChanged;

        /// <summary>
        /// Performing any operation related to datamodel management when switching state of a pane.
        /// </summary>
        /// <param name="mode">Docked or AutoHide?</param>
        public void OnToolboxPaneDisplayModeChanged(PaneDisplayMode mode)
        {
            // With no subscribers the event field is null, so it is checked before raising.
            if (PaneDisplayModeChanged != null)
            {
                PaneDisplayModeChanged(this, new PaneDisplayModeChangedEventArgs(mode));
            }
        }

        #endregion

        #region IControl

        /// <summary>
        /// Visibility is kept locally here and is not forwarded to the support layer, unlike the
        /// caption.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Only the owned pane collection is released; the application and the parent panel
        /// collection are shared and left alone.
        /// </summary>
        public void Dispose()
        {
            mToolboxPanes.Dispose();
        }
        #endregion
    }

    /// <summary>
    /// Carries the new display mode to PaneDisplayModeChanged subscribers.
    /// </summary>
    public class PaneDisplayModeChangedEventArgs : EventArgs
    {
        private PaneDisplayMode mDisplayMode;
        public PaneDisplayModeChangedEventArgs(PaneDisplayMode mode)
        {
            mDisplayMode = mode;
        }

        public PaneDisplayMode DisplayMode
        {
            get { return mDisplayMode; }
        }
    }

}
