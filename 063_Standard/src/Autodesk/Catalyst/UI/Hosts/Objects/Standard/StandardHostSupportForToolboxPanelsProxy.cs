/*
 * Implements ISupportForToolboxPanels for docked toolbox panels backed by a native panel manager
 * pointer. Most control-state members return fixed values and ignore their arguments; setting
 * Visible to true calls UpdatePanels. The close and auto-hide button handlers turn a panel's
 * DockStyle into a native panel type, ask HostGlobals to pin or auto-hide that side, and update
 * the managed panel's IsAutoHide and CloseButtonVisible to match. Explicit disposal and the
 * finalizer both end in DeleteAllPanelsPointer.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.UI.Controls.Support;
using Autodesk.Catalyst.UI.Controls.Utility;
using Autodesk.Catalyst.UI.Hosts.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Panel = Autodesk.Catalyst.UI.Controls.Utility.Panel;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
    public partial class StandardHostSupportForToolboxPanelsProxy : ISupportForToolboxPanels, IDisposable
    {
        #region member variable

        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        private Autodesk.Catalyst.UI.Controls.Support.Support mSupport;

        Dictionary<string, Panel> mToolboxPanels;
        Dictionary<int, string> mPanelContainers;

        /// <summary>
        /// ToolboxPanel
        /// </summary>
        unsafe CStandardHostToolBoxPanelsManager* mpPanelMgr;

        unsafe NativePanelList* m_pPanels;

        #endregion

        /// <summary>
        /// Lets the panels be released even if Dispose is never called; Dispose() suppresses this
        /// finalizer afterwards.
        /// </summary>
        ~StandardHostSupportForToolboxPanelsProxy()
        {
            Dispose(false);
        }

        private void DestroyPanels()
        {
            DeleteAllPanelsPointer();
        }

        private void FinalizePanels()
        {
            DeleteAllPanelsPointer();
        }

        /// <summary>
        /// Fill and None dock styles map to eStandardHostPanel_None; the button handlers below
        /// repeat the same mapping inline.
        /// </summary>
        private _StandardHostPanelType GetStandHostPanelTypeFromDockStyle(DockStyle dockStyle)
        {
            _StandardHostPanelType nType = _StandardHostPanelType.eStandardHostPanel_None;
            switch (dockStyle)
            {
                case DockStyle.Top: nType = _StandardHostPanelType.eStandardHostPanel_Top; break;
                case DockStyle.Bottom: nType = _StandardHostPanelType.eStandardHostPanel_Bottom; break;
                case DockStyle.Left: nType = _StandardHostPanelType.eStandardHostPanel_Left; break;
                case DockStyle.Right: nType = _StandardHostPanelType.eStandardHostPanel_Right; break;
            }
            return nType;
        }

        #region ISupportForToolboxPanels

        #region Control state

        public virtual bool Visible
        {
            get
            {
                return (true);
            }

            set
            {
                // Setting false does nothing, and the getter always reports true.
                if (value)
                {
                    UpdatePanels();
                }
            }
        }

        /// <summary>
        /// These accessors return fixed values and ignore both the control and any value passed in.
        /// </summary>
        public virtual bool GetEnabled(IControl control)
        {
            return (false);
        }

        public virtual void SetEnabled(IControl control, bool bEnabled)
        {
            //None
        }

        public virtual bool GetVisible(IControl control)
        {
            return (true);
        }

        public virtual void SetVisible(IControl control, bool bVisibled)
        {
            //None
        }

        public virtual string GetText(IControl control)
        {
            return (string.Empty);
        }

        public virtual void SetText(IControl control, string text)
        {
            //None
        }

        public virtual void SetIcon(IControl control, Icon icon)
        {
            //not support
        }

        #endregion

        #region Panel

        /// <summary>
        /// The close button does not remove the panel: it auto-hides that side and hides the close
        /// button, the same result as the pinned branch of the auto-hide button.
        /// </summary>
        unsafe public void actualPanel_CloseButtonClick(object sender, EventArgs e)
        {
            // A sender that is not a Panel throws InvalidCastException; a null sender gets through
            // the cast and is skipped by the check.
            Panel xActualPanel = (Panel)sender;
            if (xActualPanel != null)
            {
                _StandardHostPanelType nType = _StandardHostPanelType.eStandardHostPanel_None;
                switch (xActualPanel.Dock)
                {
                    case DockStyle.Top: nType = _StandardHostPanelType.eStandardHostPanel_Top; break;
                    case DockStyle.Bottom: nType = _StandardHostPanelType.eStandardHostPanel_Bottom; break;
                    case DockStyle.Left: nType = _StandardHostPanelType.eStandardHostPanel_Left; break;
                    case DockStyle.Right: nType = _StandardHostPanelType.eStandardHostPanel_Right; break;
                }

                // A panel docked Fill or None sends the None type to the manager.
                HostGlobals.AutoHidePanel(mpPanelMgr, nType);
                xActualPanel.IsAutoHide = true;
                xActualPanel.CloseButtonVisible = false;
            }
        }

        unsafe public void actualPanel_AutoHideButtonClick(object sender, EventArgs e)
        {
            Panel xActualPanel = (Panel)sender;
            if (xActualPanel != null)
            {
                _StandardHostPanelType nType = _StandardHostPanelType.eStandardHostPanel_None;
                switch (xActualPanel.Dock)
                {
                    case DockStyle.Top: nType = _StandardHostPanelType.eStandardHostPanel_Top; break;
                    case DockStyle.Bottom: nType = _StandardHostPanelType.eStandardHostPanel_Bottom; break;
                    case DockStyle.Left: nType = _StandardHostPanelType.eStandardHostPanel_Left; break;
                    case DockStyle.Right: nType = _StandardHostPanelType.eStandardHostPanel_Right; break;
                }

                // Toggles the state: an auto-hidden panel is pinned and shows its close button,
                // and a pinned one is auto-hidden and hides it, so the close button is visible
                // only while the panel is pinned.
                if (xActualPanel.IsAutoHide == true)
                {
                    HostGlobals.PinPanel(mpPanelMgr, nType);
                    xActualPanel.CloseButtonVisible = true;
                    xActualPanel.IsAutoHide = false;
                }
                else
                {
                    HostGlobals.AutoHidePanel(mpPanelMgr, nType);
                    xActualPanel.IsAutoHide = true;
                    xActualPanel.CloseButtonVisible = false;
                }
            }
        }

        #endregion

        #endregion

        #region IDisposable

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches end in DeleteAllPanelsPointer, so native panels are released whether
            // disposal is explicit or comes from the finalizer.
            if (disposing)
            {
                DestroyPanels();
            }
            else
            {
                FinalizePanels();
            }
        }

        /// <summary>
        /// Suppressing finalization after Dispose(true) keeps the finalizer from releasing the
        /// panels a second time.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
