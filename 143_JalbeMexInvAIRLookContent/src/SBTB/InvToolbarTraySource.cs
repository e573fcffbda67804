/*
 * Builds the status bar's toolbar tray and keeps it in step with the active environment. Both the
 * tray source and its tray control are lazy static singletons, and reading ToolbarTrayControl also
 * creates the source. Setting Environment on the source swaps in the toolbar that Module maps to
 * that environment. Idle updates then refresh command states and item visibility. Each of these
 * changes re-measures the tray and reports the new size to the ribbon message handler.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

using Autodesk.Internal.Windows.ToolBars;
using Autodesk.Private.Windows.ToolBars;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

using InvIRLookResources  = JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources;

namespace JalbeMex.InvAIRLookContent.SBTB
{
    public class InvToolbarTraySource : ToolBarTraySource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public InvToolbarTraySource() : base()
        {
            // quickview toolbar theme 
            this.Theme = Module.Themes["PrimaryStatusBar"] as ToolBarTheme;
        }

        /// <summary>
        /// Initialization of UI content.
        /// </summary>
        /// <param name="clrTop"></param>
        /// <param name="clrBottom"></param>
        public void SetTheme(Color clrTop, Color clrBottom)
        {
            // The gradient runs vertically, from clrTop at the top edge to clrBottom at the bottom
            // edge. The same brush is used for both states, so the tray looks the same whether or
            // not it is active.
            LinearGradientBrush brush = new LinearGradientBrush(clrTop, clrBottom, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            this.Theme.ActiveBrush = brush;
            this.Theme.InactiveBrush = brush;
        }

        /// <summary>
        /// The active environment id of Statusbar toolbar.
        /// </summary>
        public string Environment
        {
            get { return mEnvId; }
            set
            {
                // The comparison ignores case, so changing "Part" to "PART" does not rebuild the
                // tray. Assigning null while mEnvId is still null does nothing, because
                // string.Equals treats two nulls as equal.
                if (!string.Equals(mEnvId, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    mEnvId = value;
                    ActivateEnvironmentToolbar();
                }
            }
        }

        /// <summary>
        /// Update command states when UI is idle
        /// </summary>
        /// <param name="helper"></param>
        public static void OnIdleUpdateUI(UpdateUIHelper helper)
        {
            // Until StatusbarToolbarTraySource has been read once, no instance exists and idle
            // updates are skipped.
            if (mStatusbarToolbarSource != null)
                mStatusbarToolbarSource.DoUpdateUI(helper);
        }

        #region Internal member

        private void DoUpdateUI(UpdateUIHelper helper)
        {
            bool visibilityUpdated = false;
            foreach (ToolBarSource toolbarSource in base.Items)
            {
                // The flag is reset for each toolbar, so only toolbars whose visibility actually
                // changed resync their items and re-measure.
                visibilityUpdated = false;
                helper.FindAndUpdateCmd(toolbarSource.Items, false, out visibilityUpdated);

                if (visibilityUpdated)
                {
                    foreach (RibbonItem child in toolbarSource.Items)
                    {
                        // IsVisible is only written when it differs from the item's availability,
                        // which avoids needless layout work on unchanged items.
                        if (InvControls.GetItemAvailable(child) != child.IsVisible)
                        {
                            child.IsVisible = InvControls.GetItemAvailable(child);   
                        }
                    }
                    UpdateStatusbarToolbarSize();
                }
            }
        }

        /// <summary>
        /// Update toolbar in statusbar when environment is changed.
        /// </summary>
        private void ActivateEnvironmentToolbar()
        {
            // The tray is cleared first. An environment with no mapping, a non-string spec or a
            // missing toolbar resource therefore leaves the tray empty, and it is still
            // re-measured.
            base.Items.Clear();

            if (Module.EnvironmentToToolbarMapping.Contains(mEnvId))
            {
                string toolbarSpec = Module.EnvironmentToToolbarMapping[mEnvId] as string;
                if (toolbarSpec != null)
                {
                    ToolBarSource toolbarSource = Module.StatusbarToolbarResources[toolbarSpec] as ToolBarSource;
                    if (toolbarSource != null)
                    {
                        foreach (RibbonItem item in toolbarSource.Items)
                        {
                            InvFlowRibbonUtil.InitializeButton(item, false);
                        }

                        base.Items.Add(toolbarSource);
                    }
                }
            }
            UpdateStatusbarToolbarSize();
        }

        /// <summary>
        /// Handle sys icon color change event.
        /// </summary>
        private static void OnSysIconColorChanged()
        {
            // Every toolbar in the resource table has its images reloaded, not just the one
            // currently shown. An inactive toolbar therefore has current icons when it is next
            // activated.
            foreach (ToolBarSource toolbarSource in Module.StatusbarToolbarResources.Values)
            {
                InvFlowRibbonUtil.ReLoadButtonImages(toolbarSource.Items);
            }
        }

        private static void UpdateStatusbarToolbarSize()
        {
            // RAB toolbar will be clipped when it is 
            // currently active window without width adjustmennt. (bugger# 396119)
            double actualWidth = ToolbarTrayControl.Width;
            // The width is set to NaN so that DesiredSize reflects the content's natural width.
            // The saved width is then restored, so the visible tray does not change size here.
            // Only the expected size is passed on.
            mToolbarTrayControl.Width = double.NaN;
            mToolbarTrayControl.UpdateLayout();
            System.Windows.Size newSize = mToolbarTrayControl.DesiredSize;
            mToolbarTrayControl.Width = actualWidth;

            ContentUtil.RibbonMessageHandler.UpdateStatusbarToolbarExpectedSize(newSize);
        }
        
        #endregion

        #region Internal static member

        /// <summary>
        /// The UI content for tray.
        /// </summary>
        public static InvToolbarTraySource StatusbarToolbarTraySource
        {
            get
            {
                if (mStatusbarToolbarSource == null)
                {
                    mStatusbarToolbarSource = new InvToolbarTraySource();
                }
                return mStatusbarToolbarSource;
            }
        }

        /// <summary>
        /// The UI Control for tray.
        /// </summary>
        public static ToolBarTrayControl ToolbarTrayControl
        {
            get
            {
                if (mToolbarTrayControl == null)
                {
                    mToolbarTrayControl = new ToolBarTrayControl();
                    // The control is bound to the singleton source, so both objects always share
                    // the same toolbar items.
                    mToolbarTrayControl.Source = StatusbarToolbarTraySource;
                }
                return mToolbarTrayControl;
            }
        }

        #endregion

        #region Member variables

        private static InvToolbarTraySource mStatusbarToolbarSource;
        private static ToolBarTrayControl mToolbarTrayControl;
        private string mEnvId;

        #endregion

        #region static constructor

        static InvToolbarTraySource()
        {
            // Subscribed once per type load, in the static constructor, so image reloads happen
            // even before any tray instance exists.
            CommonPage.SysIconColorChanged += OnSysIconColorChanged;
        }

        #endregion
    }
}
