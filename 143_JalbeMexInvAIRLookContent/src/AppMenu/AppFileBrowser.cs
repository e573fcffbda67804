/*
 * Builds and maintains the host's application menu, with all state kept in static fields.
 * Initialize loads the menu content once from a XAML resource. It then sets icons, fixed button
 * IDs, the file-new submenu and search, and hooks the menu's Opening and Closing events. Each time
 * the menu opens, the recent-document list from the ribbon message handler and the open-window
 * list are rebuilt, AppMenuOpening subscribers run, and item enabled/visible states and shortcut
 * tooltips are refreshed. On closing, pinned recent documents are written back to the message
 * handler before AppMenuClosing fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using Autodesk.Windows;
using Autodesk.Internal.Windows;

using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Doc;
using JalbeMex.InvAIRLookResources.Util;
using JalbeMex.InvRibbonUIResources;
using JalbeMex.InvAIRLookContent.Doc;

namespace JalbeMex.InvAIRLookContent.AppMenu
{
    public class AppFileBrowser
    {
        #region Private Static Functions
        /// <summary>
        /// Runs once before the class is first used, so icon-color changes trigger ReloadImages
        /// from then on.
        /// </summary>
        static AppFileBrowser()
        {
            CommonPage.SysIconColorChanged += OnSysIconColorChanged;
        }

        /// <summary>
        /// Get the file controller.
        /// </summary>
        private static IRibbonMessages RibbonMessageHandler
        {
            get
            {
                // Read on every access rather than cached; it can be null, and each method here
                // that calls the handler checks for null first.
                return ContentUtil.RibbonMessageHandler;
            }
        }

        /// <summary>
        /// ID of the top-level menu item that SetupFileNewItems looks for to attach the file-new
        /// items to.
        /// </summary>
        private const string k_FileNewUID = "AppFileNewCmd";

        /// <summary>
        /// Initialize the application menu.
        /// </summary>
        public static void Initialize()
        {
            // Opening does the per-show refresh of document lists, states and tooltips; Closing
            // saves pinned documents.
            ComponentManager.ApplicationMenu.Opening += ApplicationMenu_Opening;
            ComponentManager.ApplicationMenu.Closing += ApplicationMenu_Closing;

            ComponentManager.ApplicationMenu.DocumentGroupByItems = DocumentGroupByItems.ByState;
            // Every menu item click is routed through this command target, which passes the
            // command ID to the host.
            mCmdTarget = new AppMenuCommandTarget();
            ComponentManager.ApplicationMenu.CommandHandler = mCmdTarget;

            // The content load and the setup steps below run only while no menu content has been
            // cached yet.
            if (mMenuContent == null)
            {
                LoadStaticMenuContent();
                // The content must be assigned to the menu before the setup calls below, because
                // they read menu.MenuContent.
                ComponentManager.ApplicationMenu.MenuContent = mMenuContent;
                SetupMenuIcons(ComponentManager.ApplicationMenu);
                SetupFixedButtons(ComponentManager.ApplicationMenu);
                // This does nothing if InitializeFileNewItems has not been called yet; that method
                // attaches the items itself when it runs later.
                SetupFileNewItems(ComponentManager.ApplicationMenu);
                SetupMenuSearch(ComponentManager.ApplicationMenu);
            }

            // The original labels and images are saved so UpdateAppMenuDocListControls can restore
            // them after hiding a button has blanked them.
            m_strRecentDocuments = ComponentManager.ApplicationMenu.RecentDocumentsButton.Text;
            m_strOpenDocuments = ComponentManager.ApplicationMenu.OpenDocumentsButton.Text;
            m_imageRecentDocuments = ComponentManager.ApplicationMenu.RecentDocumentsButton.Image;
            m_imageOpenDocuments = ComponentManager.ApplicationMenu.OpenDocumentsButton.Image;
        }

        /// <summary>
        /// Build the file new items and add them to the application menu.
        /// </summary>
        public static void InitializeFileNewItems(string[] strItemTypeKeys, string[] strNames, IntPtr[] smallImages, IntPtr[] images, string[] strInternalNames)
        {
            if (mFileNewItems != null)
            {
                mFileNewItems = null;
            }

            // The count comes from strNames, and the other arrays are indexed with the same i.
            // smallImages and images may be null, in which case both icon handles are IntPtr.Zero.
            int count = strNames.Length;
            mFileNewItems = new ApplicationMenuItem[count];
            for (int i = 0; i < count; i++)
            {
                IntPtr hIcon = (smallImages != null) ? smallImages[i] : IntPtr.Zero;
                IntPtr hLargeIcon = (images != null) ? images[i] : IntPtr.Zero;
                mFileNewItems[i] = BuildMenuItem(strItemTypeKeys[i], strNames[i], strInternalNames[i], hIcon, hLargeIcon);
            }

            // Attaches the newly built items under the file-new command item.
            SetupFileNewItems(ComponentManager.ApplicationMenu);
        }

        /// <summary>
        /// Create a copy from the static menu for the Application Menu.
        /// </summary>
        public static RibbonItemCollection FileNewItems
        {
            get
            {
                // Stays null until InitializeFileNewItems has run.
                if (mFileNewItems == null)
                {
                    return null;
                }

                // A new collection is returned, but it holds the same item objects. The cast holds
                // because BuildMenuItem creates InvApplicationMenuItem instances.
                RibbonItemCollection items = new RibbonItemCollection();
                InvApplicationMenuItem item;

                foreach (ApplicationMenuItem menuItem in mFileNewItems)
                {
                    item = (InvApplicationMenuItem)menuItem;
                    items.Add(item);
                }

                return items;
            }
        }

        /// <summary>
        /// Reload the icons with the latest files.
        /// </summary>
        private static void ReloadImages()
        {
            // Only mMenuContent.Items is passed, so it is the top-level menu items' images that
            // are reloaded.
            InvFlowRibbonUtil.ReLoadButtonImages(mMenuContent.Items);
        }

        /// <summary>
        /// Get the application menu MenuContent from the resource.
        /// </summary>
        private static bool LoadStaticMenuContent()
        {
            // It only needs to load once.
            if (mMenuContent != null)
            {
                return true;
            }

            object thing;

            try
            {
                // The relative pack URI points at the menu XAML compiled into this assembly, and
                // LoadComponent parses it into objects.
                Uri uri = new Uri(mAppMenuPath, UriKind.Relative);
                thing = Application.LoadComponent(uri);
            }
            catch (UriFormatException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (System.Exception)
            {
                // Any exception, whether caught above or here, ends the load with false and leaves
                // mMenuContent null.
                return false;
            }

            // A resource whose root object is not a MenuContent also yields false.
            if (thing is MenuContent)
            {
                mMenuContent = thing as MenuContent;
                return true;
            }

            return false;
        }

        private static void SetupFixedButtons(ApplicationMenu menu)
        {
            // These IDs are what the command target passes to the host when Options or Exit is
            // clicked. The Exit label comes from the "ExitInventor" string resource.
            menu.OptionsButton.Id = "AppApplicationOptionsCmd";
            menu.ExitButton.Text = ResourceModules.StringResources["ExitInventor"].ToString();
            menu.ExitButton.Id = "AppExitCmd";
        }

        /// <summary>
        /// Reset the recent document list.
        /// </summary>
        public static void ResetRecentDocuments()
        {
            if (null != RibbonMessageHandler)
            {
                RibbonMessageHandler.ClearMRUFiles();
            }
        }

        /// <summary>
        /// Update the "Recent Docs" label and the "Open Docs" label.
        /// </summary>
        public static void UpdateAppMenuDocListControls(Autodesk.Windows.DocumentListType listType, bool bDisplay)
        {
            // Showing a list's button makes that list the active one. Hiding it switches the menu
            // to the other list and blanks the button's text and image. For example, (Recent,
            // false) hides the recent button and sets the list type to Open. Other list types
            // change only the final visibility step.
            ApplicationMenu menu = ComponentManager.ApplicationMenu;
            if (listType == DocumentListType.Recent)
            {
                RibbonCommandItem button = menu.RecentDocumentsButton;
                button.IsVisible = bDisplay;
                if (bDisplay)
                {
                    menu.DocumentListType = DocumentListType.Recent;

                    button.Text = m_strRecentDocuments;
                    button.Image = m_imageRecentDocuments;
                }
                else
                {
                    menu.DocumentListType = DocumentListType.Open;

                    button.Text = string.Empty;
                    button.Image = null;
                }
            }
            else if (listType == DocumentListType.Open)
            {
                RibbonCommandItem button = menu.OpenDocumentsButton;
                button.IsVisible = bDisplay;
                if(bDisplay)
                {
                    menu.DocumentListType = DocumentListType.Open;

                    button.Text = m_strOpenDocuments;
                    button.Image = m_imageOpenDocuments;
                }
                else
                {
                    menu.DocumentListType = DocumentListType.Recent;

                    button.Text = string.Empty;
                    button.Image = null;
                }

            }
            // The group-by and view buttons stay visible while at least one of the two document
            // buttons is visible, and are hidden when both are hidden.
            if (menu.RecentDocumentsButton.IsVisible || menu.OpenDocumentsButton.IsVisible)
            {
                menu.IsDocumentGroupByButtonVisible = true;
                menu.IsDocumentViewButtonVisible = true;
            }
            else if(!menu.RecentDocumentsButton.IsVisible && !menu.OpenDocumentsButton.IsVisible)
            {
                menu.IsDocumentGroupByButtonVisible = false;
                menu.IsDocumentViewButtonVisible = false;
            }

        }

        private static void SetupMenuIcons(ApplicationMenu menu)
        {
            if (menu == null)
            {
                return;
            }

            RibbonItem item;
            ApplicationMenuItem sub;

            // Only top-level items and their direct children are visited. Children with a null Id
            // are skipped.
            foreach (RibbonItem menuItem in menu.MenuContent.Items)
            {
                item = menuItem;
                if (item != null)
                {
                    SetupMenuIcon(item);
                    sub = item as ApplicationMenuItem;
                    if (sub != null && sub.HasItems)
                    {
                        foreach (RibbonItem sub_item in sub.Items)
                        {
                            if (sub_item.Id != null)
                            {
                                SetupMenuIcon(sub_item);
                            }
                        }
                    }
                }
            }
        }

        private static void SetupMenuIcon(RibbonItem item)
        {
            // An InvApplicationMenuItem with an image ID gets file-icon images built from that ID
            // (true for large, false for small) and returns early. Other items with an Id get
            // images looked up by the item. Items with neither keep their images.
            InvApplicationMenuItem asItem = item as InvApplicationMenuItem;
            if (asItem != null)
            {
                string imageID = InvControls.GetImageId(asItem);

                if (!string.IsNullOrEmpty(imageID))
                {
                    asItem.LargeImage = InvFlowRibbonUtil.Image(InvFlowRibbonUtil.BuildFileIconName(imageID, true));
                    asItem.Image = InvFlowRibbonUtil.Image(InvFlowRibbonUtil.BuildFileIconName(imageID, false));
                    return;
                }
            }

            if (item.Id != null)
            {
                item.LargeImage = InvFlowRibbonUtil.Image(item, true);
                item.Image = InvFlowRibbonUtil.Image(item, false);
            }
        }

        private static ApplicationMenuItem BuildMenuItem(string typeKey, string text, string uid, IntPtr hIcon, IntPtr hLargeIcon)
        {
            InvApplicationMenuItem item = new InvApplicationMenuItem();
            ContentUtil.InitializeFileNewItem(item, typeKey, text, uid, hIcon, hLargeIcon);

            return item;
        }

        private static void SetupRecentDocuments(ApplicationMenu menu)
        {
            // Rebuilt from the host's MRU list on every open, so nothing from the previous show
            // remains.
            menu.MenuContent.RecentDocuments.Clear();

            if (RibbonMessageHandler != null)
            {
                bool isExplorerShowExt = RibbonMessageHandler.DoesWindowsExplorerShowExtension();
                string[] docNames = null;
                string[] pinedDocNames = null;
                // Fills the full MRU list and the pinned subset. Null or empty names are skipped
                // below.
                RibbonMessageHandler.MRUFiles(out docNames, out pinedDocNames);

                if (docNames != null)
                {
                    InvDocumentItem item = null;

                    foreach (string docName in docNames)
                    {
                        if (docName != null && docName.Length > 0)
                        {
                            item = new InvDocumentItem(docName, isExplorerShowExt);
                            // An entry is pinned only when its name exactly matches an entry in
                            // the pinned list; the comparison is ordinal and case-sensitive.
                            item.IsPinned = Exists(docName, pinedDocNames);
                            menu.MenuContent.RecentDocuments.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A linear scan that returns false for a null array. str must be non-null, and the single
        /// caller passes only non-empty names.
        /// </summary>
        private static bool Exists(string str, string[] strs)
        {
            if (strs == null)
            {
                return false;
            }

            foreach (string s in strs)
            {
                if (str.Equals(s))
                {
                    return true;
                }
            }

            return false;
        }

        private static void SetupOpenDocument(ApplicationMenu menu)
        {
            menu.MenuContent.OpenDocuments.Clear();

            // Windows in both open and hidden states are listed, and the list is refilled on every
            // open.
            IEnumerable<MDIWindowInfo> windows = DocWindowsManager.Instance.InvOpenWindowsSupplierInterface.GetOpenWindows(WindowStateFilter.OpenAndHidden);

            if (windows != null)
            {
                foreach (MDIWindowInfo winInfo in windows)
                {
                    InvWindowItem window_item = new InvWindowItem(winInfo);
                    menu.MenuContent.OpenDocuments.Add(window_item);
                }
            }
        }

        /// <summary>
        /// make the menu.MenuContent.Items correct 
        /// </summary>
        private static void SetupFileNewItems(ApplicationMenu menu)
        {
            // Returns early when no file-new items have been built yet or the menu has no content.
            if (mFileNewItems == null || menu.MenuContent == null)
            {
                return;
            }

            RibbonItem fileNewCmd = null;
            // The scan stops at the first top-level item whose Id equals k_FileNewUID.
            for (int i = 0; i < menu.MenuContent.Items.Count; i++)
            {
                fileNewCmd = menu.MenuContent.Items[i];

                if (fileNewCmd.Id != null && (fileNewCmd.Id.Equals(k_FileNewUID)))
                {
                    break;
                }
            }

            // Only a RibbonMenuItem can hold child items, so any other item type gets nothing
            // added.
            if (fileNewCmd == null || !(fileNewCmd is RibbonMenuItem))
            {
                return;
            }

            RibbonMenuItem fileNewMenuItem = fileNewCmd as RibbonMenuItem;
            
            // The items are appended, and existing children of the file-new item are kept.
            foreach (ApplicationMenuItem item in mFileNewItems)
            {
                fileNewMenuItem.Items.Add(item);
            }
        }

        /// <summary>
        /// Enable menu search on input box in application menu
        /// </summary>
        private static void SetupMenuSearch(ApplicationMenu menu)
        {
            menu.IsSearchEnabled = true;
            // The searcher is given the cached menu content so menu items can be found through the
            // search box.
            InvFlowRibbonSearcher.Inst.AppMenuContent = mMenuContent;
        }

        private static void UpdateMenuItemStates(ApplicationMenu menu)
        {
            if (RibbonMessageHandler == null || menu.MenuContent == null)
            {
                return;
            }

            // Options and Exit are not in MenuContent.Items, so they are refreshed separately
            // through their own collection.
            RibbonItemCollection buttons = new RibbonItemCollection();
            buttons.Add(menu.OptionsButton);
            buttons.Add(menu.ExitButton);

            UpdateUIHelper.Instance.FindAndUpdateCmd(buttons, false);

            bool bSubMenuEnabled = false;
            ApplicationMenuItem appSubItem = null;

            foreach (RibbonItem item in menu.MenuContent.Items)
            {
                if (item != null)
                {
                    // Reset for each top-level item. It becomes true when any child with an Id is
                    // both enabled and visible after its state has been refreshed.
                    bSubMenuEnabled = false;

                    appSubItem = item as ApplicationMenuItem;
                    if (appSubItem != null && appSubItem.HasItems)
                    {
                        UpdateUIHelper.Instance.FindAndUpdateCmd(appSubItem.Items, false);
                        foreach (RibbonItem subItem in appSubItem.Items)
                        {
                            if (subItem.Id != null && subItem.IsEnabled && subItem.IsVisible)
                            {
                                if (!bSubMenuEnabled)
                                {
                                    bSubMenuEnabled = true;
                                    break;
                                }
                            }
                        }
                        // Separators are trimmed after the children's visibility has been updated,
                        // so they reflect the current visible set.
                        UpdateUIUtil.TrimSeparators(appSubItem.Items);
                    }

                    if (item.Id != null)
                    {
                        bool bEnabled = false;
                        int visible = 0;
                        // The host's return value sets IsEnabled. visible == -1 leaves visibility
                        // unchanged, 1 shows the item, and any other value hides it.
                        item.IsEnabled = RibbonMessageHandler.IsCommandEnabled(item.Id, out bEnabled, out visible);
                        if (visible != -1)
                        {
                            item.IsVisible = (visible == 1) ? true : false;
                        }

                        // For listed IDs, the split look follows the command's own enabled state.
                        // A disabled command stays enabled when a child is usable, so its submenu
                        // can still be opened. Example: AppFileCloseCmd disabled with one enabled
                        // child gives IsSplit false and IsEnabled true.
                        if (IsSplitChangAble(item.Id))
                        {
                            ((InvApplicationMenuItem)item).IsSplit = item.IsEnabled;
                            if (!item.IsEnabled)
                            {
                                item.IsEnabled = bSubMenuEnabled;
                            }
                        }

                    }
                    else
                    {
                        // An item without an Id is enabled only when at least one of its children
                        // is usable.
                        item.IsEnabled = bSubMenuEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Whether the item's split state follows its enabled state.
        /// </summary>
        private static bool IsSplitChangAble (string id)
        {
            // Currently "AppFileCloseCmd" is the only ID listed, and each entry is compared with
            // ==.
            string[] appSplitUI = new string[] {"AppFileCloseCmd"};
            for( int i = appSplitUI.Length -1; i>= 0; i--)
            {
                if (id == appSplitUI[i])
                {
                    return true;
                }
            }
            return false;

        }

        private static void UpdateToolTips(ApplicationMenu menu)
        {
            if (RibbonMessageHandler == null || menu.MenuContent == null)
            {
                return;
            }
            string shortcut;
            foreach (RibbonItem item in menu.MenuContent.Items)
            {
                if (item != null)
                {
                    // No tooltip is shown for items that have no Id or are disabled or hidden.
                    // This is why tooltips are updated after UpdateMenuItemStates.
                    if (item.Id == null || !item.IsEnabled || !item.IsVisible)
                    {
                        item.IsToolTipEnabled = false;
                    }
                    else
                    {
                        shortcut = "";
                        RibbonMessageHandler.GetShortcut(item.Id, ref shortcut, true);
                        if (shortcut.Length > 0)
                        {
                            // For example, Text "Open" with shortcut "Ctrl+O" gives the tooltip
                            // "Open (Ctrl+O)". The shortcut is also copied to
                            // ApplicationMenuItem.Shortcut.
                            item.ToolTip = item.Text + " (" + shortcut + ")";
                            item.IsToolTipEnabled = true;
                            ApplicationMenuItem menuItem1 = item as ApplicationMenuItem;
                            if (menuItem1 != null)
                                menuItem1.Shortcut = shortcut;
                        }
                        else
                        {
                            item.IsToolTipEnabled = false;
                        }
                    }

                    ApplicationMenuItem menuItem = item as ApplicationMenuItem;
                    if (menuItem != null && menuItem.HasItems)
                    {
                        // Child tooltips are always turned off, whatever their state.
                        foreach (RibbonItem subItem in menuItem.Items)
                        {
                            subItem.IsToolTipEnabled = false;
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Event handler for the application menu closing event.
        /// keep pin data
        /// </summary>
        private static void ApplicationMenu_Closing(object sender, EventArgs e)
        {
            ApplicationMenu menu = sender as ApplicationMenu;
            if (menu == null)
            {
                return;
            }

            //Keep pin doc data
            if (RibbonMessageHandler != null)
            {
                // Count the pinned documents first.
                int num = 0;
                // The first pass counts pinned entries so the array is sized exactly; the second
                // pass fills it. Every recent entry is cast to DocumentItem.
                foreach (RibbonItem item in menu.MenuContent.RecentDocuments)
                {
                    DocumentItem doci = (DocumentItem)item;
                    if (doci.IsPinned)
                        num++;
                }

                string[] pinedDocumentList = new string[num];

                num = 0;
                foreach (RibbonItem item in menu.MenuContent.RecentDocuments)
                {
                    DocumentItem doci = (DocumentItem)item;
                    if (doci.IsPinned)
                    {
                        InvDocumentItem invItem = doci as InvDocumentItem;
                        if (invItem != null)
                        {
                            // For InvDocumentItem entries, the stored key is FullName with LODName
                            // appended directly. Other document items store FullName only.
                            pinedDocumentList[num++] = invItem.FullName + invItem.LODName;
                        }
                        else
                        {
                            pinedDocumentList[num++] = doci.FullName;
                        }
                    }
                }

                // The array is sent even when empty, so the host's pinned list always matches the
                // menu's state at close.
                RibbonMessageHandler.SetPinedMRUFiles(pinedDocumentList);
            }

            // Subscribers run only after the pin data has been saved.
            if (AppMenuClosing != null)
            {
                AppMenuClosing(sender, e);
            }
        }

        /// <summary>
        /// Event handler for the application menu opening event.
        /// </summary>
        private static void ApplicationMenu_Opening(object sender, EventArgs e)
        {
            ApplicationMenu menu = sender as ApplicationMenu;
            if (menu == null)
            {
                return;
            }

            // The whole ribbon's UI state is refreshed before the menu's own items are rebuilt.
            UpdateUIHelper.Instance.UpdateUiForTheWholeRibbon(null, false);

            // Buffered file icons are cleared before the document lists below are rebuilt.
            InvUtil.ClearBufferedFileIcons();
            SetupRecentDocuments(menu);
            SetupOpenDocument(menu);

            // Subscribers run after the document lists are filled but before states and tooltips
            // are computed, so any items they change are still covered by those updates.
            if (AppMenuOpening != null)
            {
                AppMenuOpening(sender, e);
            }

            UpdateMenuItemStates(menu);
            // Must follow UpdateMenuItemStates, because tooltips depend on the freshly set
            // IsEnabled and IsVisible.
            UpdateToolTips(menu);
        }

        /// <summary>
        /// This will be invoked when SysIconColor is changed. Need to reload the Ribbon.
        /// </summary>
        private static void OnSysIconColorChanged()
        {
            // Need reload the images.
            ReloadImages();
        }

        public static bool AppMenuItemIsAvailable(ApplicationMenuItem item)
        {
            // When IsLT returns false, any item counts as available, even null. Otherwise the item
            // must be non-null and visible.
            return (!InvFlowRibbonUtil.IsLT())
                || (item != null
                    && item.IsVisible);
        }
        #endregion //end of private functions

        #region Properties
        /// <summary>
        /// A relative pack path to the menu XAML resource inside the InvAIRLookContent assembly.
        /// </summary>
        static string mAppMenuPath = "/InvAIRLookContent;component/Resources/Menu/AppMenu.xaml";
        static MenuContent mMenuContent = null;
        static AppMenuCommandTarget mCmdTarget = null; //the a target for the file menu. The file menu targets Inventor.
        /// <summary>
        /// Set by InitializeFileNewItems and read by SetupFileNewItems and FileNewItems.
        /// </summary>
        static ApplicationMenuItem[] mFileNewItems = null;

        /// <summary>
        /// These four fields are captured at the end of Initialize and restored by
        /// UpdateAppMenuDocListControls.
        /// </summary>
        static string m_strRecentDocuments;
        static string m_strOpenDocuments;
        static ImageSource m_imageRecentDocuments;
        static ImageSource m_imageOpenDocuments;
        #endregion //End of Properties

        #region Public Events
        /// <summary>
        /// Fires when the file browser is opening.
        /// </summary>
        public static event EventHandler<EventArgs> AppMenuOpening;

        /// <summary>
        /// Fires when the file browser is closing.
        /// </summary>
        public static event EventHandler<EventArgs> AppMenuClosing;
        #endregion
    }
}
