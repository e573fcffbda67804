/*
 * Toolbox pane model wrapping a Windows Forms control inside a toolbox panel, with an icon,
 * display name, display mode and an optional document filter. The constructor subscribes to the
 * panel's display-mode event; each change is copied into DisplayMode and re-raised with this pane
 * as sender. IsAllowable checks the active document against the filter. Close disposes the control
 * and removes the pane from its panel's Panes, while Dispose releases the control and icon without
 * leaving the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Core.Draw;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ToolboxPane : OrderedControl, IDisposable
    {
        private IApplication mApplication;
        private System.Windows.Forms.Control mControl;
        private Bitmap mIcon;
        private bool mFilterDocuments;
        private Autodesk.Catalyst.Components.Core.Utility.Set<IDocument> mFilteredDocuments;
        private ToolboxPanel mToolboxPanel;
        private PaneDisplayMode mDisplayMode;
        public event PaneDisplayModeChangedHandler PaneDisplayModeChanged;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string mDisplayName = "";

        public ToolboxPane(IApplication application, System.Windows.Forms.Control control, string identifier, ToolboxPanel toolboxPanel, uint order) : base(identifier, order)
        {
            mApplication = application;
            mControl = control;  
            // Filtering starts off and the set starts empty, so a new pane is allowed for every
            // document until FilterDocuments is set.
            mFilterDocuments = false;
            mFilteredDocuments = new Set<IDocument>();
            mToolboxPanel = toolboxPanel;


          // The panel's event keeps a reference to this pane through this handler; no code in this
          // class unsubscribes it.
          mToolboxPanel.PaneDisplayModeChanged += new PaneDisplayModeChangedHandler(mToolboxPanel_DisplayModeChanged);
        }

        #region Implementation of IToolboxPane

        public IApplication Application
        {
            get
            {
                return mApplication;
            }
        }

        public System.Windows.Forms.Control Control
        {
            get
            {
                return mControl;
            }
        }

        public Bitmap Icon
        {
            get
            {
                return mIcon;
            }
            set
            {
                mIcon = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return mDisplayName;
            }
            set
            {
                mDisplayName = value;
            }
        }

        public bool FilterDocuments
        {
            get
            {
                return mFilterDocuments;
            }
            set
            {
                mFilterDocuments = value;
            }
        }

        public Autodesk.Catalyst.Components.Core.Utility.Set<IDocument> FilteredDocuments
        {
            get
            {
                return mFilteredDocuments;
            }
            set
            {
                mFilteredDocuments = value;
            }
        }

        public bool IsAllowable
        {
            get
            {
                // There are three cases. With the filter off, any document is allowed; with the
                // filter on and a null set, none is. Otherwise the active document must be in the
                // set, so with the filter on and an empty set, none is allowed either.
                if (FilterDocuments == false)
                {
                    return true;
                }
                else if (mFilteredDocuments == null)
                {
                    return false;
                }
                else
                {
                    return mFilteredDocuments.Contains(Application.ActiveDocument);
                }
            }
        }

        public ToolboxPanel ToolboxPanel
        {
            get
            {
                return mToolboxPanel;
            }
        }

        #endregion


        public PaneDisplayMode DisplayMode
        {
            get
            {
                return mDisplayMode;
            }
            set
            {
                mDisplayMode = value;
            }
        }

        public void Close()
        {
            if (mControl != null)
            {
                mControl.Dispose();
            }

            // Removing itself from the panel's Panes is what takes the pane out of the panel;
            // Dispose does not do this.
            mToolboxPanel.Panes.Remove(this);
        }


        public void mToolboxPanel_DisplayModeChanged(object sender, PaneDisplayModeChangedEventArgs e)
        {
            // The mode is copied whether or not someone listens, so DisplayMode follows the panel.
            mDisplayMode = e.DisplayMode;
            if (PaneDisplayModeChanged != null)
            {
                // Listeners receive the pane as sender together with the panel's original event
                // args.
                PaneDisplayModeChanged(this, e);
            }
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Unlike Close, this also disposes the icon and does not remove the pane from its panel.
        /// </summary>
        public void Dispose()
        {
            if (mControl != null)
            {
                mControl.Dispose();
            }

            if (mIcon != null)
            {
                mIcon.Dispose();
            }
        }

        #endregion
    }
}
