// Stand-in for the framework host's user interface, in its plainest form: the main window's menu strip.
// The host keeps what the application menu and quick access toolbar hand it (the Options and Exit
// buttons' and the standard buttons' commands); once the application is ready the strip shows the
// application menu (its items and their sub-items), the quick access toolbar's standard buttons and the
// help menu, and each item runs its command with the item as what it acts on. The ribbon's support is
// MainWindowRibbon, the task dialogs' MainWindowTaskDialog; the other controls have no host support here.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainWindowMenu : IControlSupport, ISupportForApplicaitionMenu, ISupportForQuickAccessToolBar
    {
        private readonly Application mApplication;
        private readonly MainWindowRibbon mRibbon = new MainWindowRibbon();
        private readonly MainWindowTaskDialog mTaskDialog = new MainWindowTaskDialog();
        private readonly Dictionary<QuickAccessStandardCommands, IRibbonControlButtonHandler> mStandardCommands = new Dictionary<QuickAccessStandardCommands, IRibbonControlButtonHandler>();
        private readonly Dictionary<ApplicationMenuButtons, IRibbonControlButtonHandler> mButtons = new Dictionary<ApplicationMenuButtons, IRibbonControlButtonHandler>();
        private readonly Dictionary<ApplicationMenuButtons, string> mButtonTexts = new Dictionary<ApplicationMenuButtons, string> { { ApplicationMenuButtons.Options, "Options" }, { ApplicationMenuButtons.Exit, "Exit" } };
        private readonly List<ApplicationMenuButtons> mHiddenButtons = new List<ApplicationMenuButtons>();
        private bool mOpen;

        public MainWindowMenu(Application application)
        {
            mApplication = application;
            application.ApplicationEvents.OnApplicationEventReady += context => Show();
        }

        /// <summary>The strip on the main window, made again from the menus as they are now.</summary>
        public MenuStrip Show()
        {
            Form window = mApplication.MDIParent.Window;
            if (window.MainMenuStrip != null)
            {
                window.Controls.Remove(window.MainMenuStrip);
                window.MainMenuStrip.Dispose();
            }
            MenuStrip strip = new MenuStrip();
            ApplicationMenu menu = mApplication.ControlManager.ApplicationMenu;
            ToolStripMenuItem applicationMenu = new ToolStripMenuItem(mApplication.ApplicationInformation.ShortName);
            foreach (RibbonControl control in menu.ApplicationMenuItems)
                applicationMenu.DropDownItems.Add(Item(control));
            applicationMenu.DropDownItems.Add(new ToolStripSeparator());
            foreach (KeyValuePair<ApplicationMenuButtons, string> button in mButtonTexts)
            {
                if (mHiddenButtons.Contains(button.Key))
                    continue;
                IRibbonControlButtonHandler handler;
                mButtons.TryGetValue(button.Key, out handler);
                applicationMenu.DropDownItems.Add(Item(button.Value, handler, menu));
            }
            strip.Items.Add(applicationMenu);
            foreach (KeyValuePair<QuickAccessStandardCommands, IRibbonControlButtonHandler> standard in mStandardCommands)
                strip.Items.Add(Item(standard.Key.ToString(), standard.Value, mApplication.ControlManager.QuickAccessToolBar));
            ToolStripMenuItem help = new ToolStripMenuItem("Help");
            foreach (RibbonControl control in mApplication.ControlManager.HelpButtons)
                help.DropDownItems.Add(Item(control));
            strip.Items.Add(help);

            window.Text = mApplication.ApplicationInformation.Name;
            window.MainMenuStrip = strip;
            window.Controls.Add(strip);
            return strip;
        }

        private ToolStripItem Item(RibbonControl control)
        {
            if (control is RibbonControlSeperator)
                return new ToolStripSeparator();
            RibbonControlMenuItem menuItem = control as RibbonControlMenuItem;
            ApplicationMenuItem applicationMenuItem = control as ApplicationMenuItem;
            string text = control.Text ?? control.UniqueIdentifier;
            string description = applicationMenuItem != null ? applicationMenuItem.Description : null;
            // Of an application menu item's text and description the shorter is its label, the longer its tip
            if (!string.IsNullOrEmpty(description) && description.Length < text.Length)
            {
                description = text;
                text = applicationMenuItem.Description;
            }
            ToolStripMenuItem item = Item(text, menuItem != null ? menuItem.Handler : null, control);
            item.ToolTipText = description;
            if (menuItem != null)
                foreach (RibbonControl child in menuItem.Items)
                    item.DropDownItems.Add(Item(child));
            item.Enabled |= item.DropDownItems.Count > 0;
            return item;
        }

        // An item with sub-items opens them; one without runs its command.
        private static ToolStripMenuItem Item(string text, object handler, object context)
        {
            Command command = handler as Command;
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Enabled = command != null;
            item.Click += (sender, e) =>
            {
                if (command != null && item.DropDownItems.Count == 0)
                    command.Execute(context);
            };
            return item;
        }

        #region IControlSupport

        public ISupportForControl GetSupport(IControl control)
        {
            if (control is ITaskDialog)
                return mTaskDialog;
            return control is IApplicationMenu || control is IQuickAccessBar ? this : null;
        }

        public ISupportForRibbon SupportForRibbon
        {
            get { return mRibbon; }
        }

        public ISupportForRibbonPage SupportForRibbonPage
        {
            get { return null; }
        }

        public ISupportForToolTip SupportForToolTip
        {
            get { return null; }
        }

        public ISupportForToolboxPanels SupportForToolboxPanels
        {
            get { return null; }
        }

        public ISupportForStatusBar SupportForStatusBar
        {
            get { return null; }
        }

        #endregion

        #region ISupportForControl (the menus' own text, state and icon are the strip's)

        public void SetText(IControl control, string text)
        {
        }

        public bool GetEnabled(IControl control)
        {
            return true;
        }

        public void SetEnabled(IControl control, bool enabled)
        {
        }

        public void SetVisible(IControl control, bool visible)
        {
        }

        public void SetIcon(IControl control, Icon icon)
        {
        }

        #endregion

        #region ISupportForApplicaitionMenu

        public bool GetIsOpen(IApplicationMenu menu)
        {
            return mOpen;
        }

        public void SetIsOpen(IApplicationMenu menu, bool open)
        {
            mOpen = open;
        }

        public void SetCommandForApplicationMenuButtons(ApplicationMenuButtons button, IRibbonControlButtonHandler handler)
        {
            mButtons[button] = handler;
        }

        public void SetVisibilityForApplicationMenuButtons(ApplicationMenuButtons button, bool visible)
        {
            mHiddenButtons.Remove(button);
            if (!visible)
                mHiddenButtons.Add(button);
        }

        public void SetTextForApplicationMenuButtons(ApplicationMenuButtons button, string text)
        {
            mButtonTexts[button] = text;
        }

        public void InitializeOpenDocuments(IApplicationMenu menu)
        {
        }

        public void RefreshRecentDocuments(IApplicationMenu menu)
        {
        }

        public void RefreshOpenDocuments(IApplicationMenu menu)
        {
        }

        public void RefreshPinnedState(IApplicationMenu menu)
        {
        }

        #endregion

        #region ISupportForQuickAccessToolBar (standard buttons; items added beside them are not shown)

        public void SetStandardCommand(QuickAccessStandardCommands commandId, IRibbonControlButtonHandler handler)
        {
            mStandardCommands[commandId] = handler;
        }

        public void AddStandardItem(IRibbonControl item)
        {
        }

        public void InsertStandardItem(int index, IRibbonControl item)
        {
        }

        public void InsertStandardItem(QuickAccessStandardCommands commandId, IRibbonControl item)
        {
        }

        public void RemoveStandardItem(IRibbonControl item)
        {
        }

        public void RemoveStandardItemAt(int index)
        {
        }

        public void SetStandardItemTooltip(QuickAccessStandardCommands commandId, IToolTip toolTip)
        {
        }

        public IToolTip GetStandardItemTooltip(QuickAccessStandardCommands commandId)
        {
            return null;
        }

        public void UpdateUI()
        {
        }

        #endregion
    }
}
