/*
 * Carries the ribbon control, tab and panel involved in a ribbon persistence event, so handlers
 * can reach the elements that were changed. All three are read and written through settable
 * properties.
 */
using System;
using System.Windows;

using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

using Autodesk.Ribbon;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Ribbon.FlowRibbon.Extensions;

namespace JalbeMex.InvAIRLookResources
{
    public class RibbonPersistEventArgs : EventArgs
    {
        private RibbonControl mRibbonControl;
        private RibbonTab mRibbonTab;
        private RibbonPanel mRibbonPanel;

        /// <summary>
        /// Leaves the control, tab and panel null until they are set through the properties.
        /// </summary>
        public RibbonPersistEventArgs()
        {
        }

        public RibbonPersistEventArgs(RibbonControl ctrl, RibbonTab tab, RibbonPanel panel)
        {
            this.mRibbonControl = ctrl;
            this.mRibbonTab = tab;
            this.mRibbonPanel = panel;
        }

        public RibbonControl RControl
        {
            get { return mRibbonControl; }
            set { mRibbonControl = value; }
        }

        public RibbonTab RTab
        {
            get { return mRibbonTab; }
            set { mRibbonTab = value; }
        }

        public RibbonPanel RPanel
        {
            get { return mRibbonPanel; }
            set { mRibbonPanel = value; }
        }
    }
}
