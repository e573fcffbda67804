/*
 * Models an application menu: a tree of menu items, lists of recent and open documents, and
 * display settings for them. The constructor fills the top level with standard items whose IDs
 * come from the same strings that StandardApplicationMenuId builds, so callers can look those
 * items up again. FindApplicationMenuItemByID searches the tree and remembers which list held the
 * match; InsertMenuItemAfter and RemoveMenuItem rely on that remembered list. OnBuildMRUList turns
 * the most-recently-used store into document items. Other operations are passed to a support
 * object when Support implements ISupportForApplicaitionMenu, and are skipped otherwise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Resources;

using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Controls.Properties;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ApplicationMenu : Control, IApplicationMenu
    {
        /// <summary>
        /// Separators use these literal names instead of resource strings, so their IDs stay
        /// "ID_SeparatorOne" and "ID_SeparatorTwo" in every language.
        /// </summary>
        private const string mSeparatorOne = "SeparatorOne";
        private const string mSeparatorTwo = "SeparatorTwo";

        private ApplicationMenuDocumentList mDocumentList;
        private ApplicationMenuDocumentView mDocumentView;
        private ApplicationMenuDocumentGroupBy mDocumentGroupBy;
        private bool mIsSearchEnabled;
        private List<RibbonControl> mApplicationMenuItems;
        private RibbonControls mApplicationMenuRecentDocuments;
        private RibbonControls mApplicationMenuOpenDocuments;

        /// <summary>
        /// Holds the list, top level or a submenu, where the last successful search found its item;
        /// a failed search leaves it unchanged.
        /// </summary>
        private List<RibbonControl> mCurrentMenuItemCollections = null;

        private IMostRecentlyUsed mMostRecentlyUsed;
        /// <summary>
        /// Starts true and is cleared by OnBuildMRUList; only the setter turns it back on.
        /// </summary>
        private bool mFreshMRUListRequired = true;

        internal ApplicationMenu(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
            mApplicationMenuItems = new List<RibbonControl>();
            mApplicationMenuOpenDocuments = new RibbonControls();
            mApplicationMenuRecentDocuments = new RibbonControls();

            BuildDefaultApplicationMenu();

            // Set only after the default items are built, so the first search-free use points at
            // the filled top-level list.
            mCurrentMenuItemCollections = mApplicationMenuItems;
        }

        #region public properties

        public ApplicationMenuDocumentList DocumentList
        {
            get { return mDocumentList; }
            set { mDocumentList = value; }
        }

        public ApplicationMenuDocumentView DocumentView
        {
            get { return mDocumentView; }
            set { mDocumentView = value; }
        }

        public ApplicationMenuDocumentGroupBy DocumentGroupBy
        {
            get { return mDocumentGroupBy; }
            set { mDocumentGroupBy = value; }
        }

        public bool IsSearchEnabled
        {
            get { return mIsSearchEnabled; }
            set { mIsSearchEnabled = value; }
        }

        public List<RibbonControl> ApplicationMenuItems
        {
            get { return mApplicationMenuItems; }
            // Replacing the list does not move mCurrentMenuItemCollections, which keeps pointing
            // at the old list until the next successful search.
            set { mApplicationMenuItems = value; }
        }

        public RibbonControls ApplicationMenuRecentDocuments
        {
            get { return mApplicationMenuRecentDocuments; }
            set { mApplicationMenuRecentDocuments = value; }
        }

        public RibbonControls ApplicationMenuOpenDocuments
        {
            get { return mApplicationMenuOpenDocuments; }
            set { mApplicationMenuOpenDocuments = value; }
        }

        public bool IsOpen
        {
            get
            {
                // Without a support object the menu reports closed, and the setter below drops the
                // value.
                ISupportForApplicaitionMenu application = Support as ISupportForApplicaitionMenu;
                return ((null != application) && (application.GetIsOpen(this)));
            }
            set
            {
                ISupportForApplicaitionMenu application = Support as ISupportForApplicaitionMenu;
                if (null != application)
                {
                    application.SetIsOpen(this, value);
                }
            }
        }

        public IMostRecentlyUsed MostRecentlyUsed
        {
            get { return mMostRecentlyUsed; }
            set { mMostRecentlyUsed = value; }
        }


        public bool FreshMRUListRequired
        {
            get { return mFreshMRUListRequired; }
            set { mFreshMRUListRequired = value; }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Gives the display text for a standard item: localized resources for commands, fixed
        /// names for separators, and the words "None" and "All"; any other value throws
        /// ArgumentException.
        /// </summary>
        private string GetMenuItemString(ApplicationMenuStandardItems defaultAppMenuItem)
        {
            string menuItemString = null;

            switch (defaultAppMenuItem)
            {
                case ApplicationMenuStandardItems.New:
                    menuItemString = Resource.IDS_NEW;
                    break;

                case ApplicationMenuStandardItems.Open:
                    menuItemString = Resource.IDS_OPEN;
                    break;

                case ApplicationMenuStandardItems.Save:
                    menuItemString = Resource.IDS_SAVE;
                    break;

                case ApplicationMenuStandardItems.SaveAs:
                    menuItemString = Resource.IDS_SAVEAS;
                    break;

                case ApplicationMenuStandardItems.SeparatorOne:
                    menuItemString = ApplicationMenu.mSeparatorOne;
                    break;

                case ApplicationMenuStandardItems.None:
                    menuItemString = "None";
                    break;

                case ApplicationMenuStandardItems.All:
                    menuItemString = "All";
                    break;

                case ApplicationMenuStandardItems.Close:
                    menuItemString = Resource.IDS_CLOSE;
                    break;

                case ApplicationMenuStandardItems.SeparatorTwo:
                    menuItemString = ApplicationMenu.mSeparatorTwo;
                    break;

                default:
                    throw new ArgumentException("No such Standard Application Menu Item");
            }

            return menuItemString;
        }

        private void BuildDefaultApplicationMenu()
        {
            ApplicationMenuStandardItems it = ApplicationMenuStandardItems.New;
            // Each pass doubles the enum value (count = it * 2) and the loop stops once that
            // doubled value exceeds 64. The mask test can never equal 0x80, so the count bound
            // alone ends it. A value visited that GetMenuItemString does not handle throws out of
            // the constructor.
            for (uint count = 0; (((int)it & 0x7F) != 0x80) && (count <= 64); count = (uint)it * 2, it = (ApplicationMenuStandardItems)count)
            {
                // Separator
                if (ApplicationMenuStandardItems.SeparatorOne == it || ApplicationMenuStandardItems.SeparatorTwo == it)
                {
                    // A separator's ID is "ID_" plus its fixed name, for example
                    // "ID_SeparatorTwo".
                    RibbonControlSeperator separator = new RibbonControlSeperator("ID_" + GetMenuItemString(it));
                    ApplicationMenuItems.Add(separator);
                }
                else
                {
                    // The ID is "ID_" plus the same localized text shown as the caption, which is
                    // what StandardApplicationMenuId rebuilds for lookups.
                    ApplicationMenuItem appMenuItem = new ApplicationMenuItem("ID_" + GetMenuItemString(it));
                    appMenuItem.Text = GetMenuItemString(it);

                    ApplicationMenuItems.Add(appMenuItem);
                }
            }

        }

        /// <summary>
        /// Searches one list, then each ApplicationMenuItem's Items in order, depth first. A null
        /// list yields null, which also ends recursion into items with no submenu.
        /// </summary>
        private RibbonControl FindApplicationMenuItemByID(List<RibbonControl> applicationMenuItems, string menuId, bool isRecursive)
        {
            if (applicationMenuItems == null)
            {
                return null;
            }

            // The whole level is checked before descending, so a match at this level wins over one
            // deeper in an earlier item.
            foreach (RibbonControl applicationMenuItem in applicationMenuItems)
            {
                if (applicationMenuItem.UniqueIdentifier == menuId)
                {
                    // Recording the holding list here is what lets callers insert or remove beside
                    // the match without searching again.
                    mCurrentMenuItemCollections = applicationMenuItems;
                    return applicationMenuItem;
                }
            }

            if (isRecursive)
            {
                foreach (RibbonControl applicationMenuItem in applicationMenuItems)
                {
                    ApplicationMenuItem appMenuItem = applicationMenuItem as ApplicationMenuItem;
                    if (appMenuItem != null)
                    {
                        RibbonControl foundMenuItem = FindApplicationMenuItemByID(appMenuItem.Items, menuId, isRecursive);
                        if (foundMenuItem != null)
                        {
                            return foundMenuItem;
                        }
                    }
                }

            }

            return null;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Rebuilds the ID that BuildDefaultApplicationMenu gave each standard item. Unlike
        /// GetMenuItemString, None and All throw here because no menu item carries those IDs.
        /// </summary>
        public string StandardApplicationMenuId(ApplicationMenuStandardItems menuItem)
        {
            string wholeID = "ID_";

            switch (menuItem)
            {
                case ApplicationMenuStandardItems.New:
                    wholeID += Resource.IDS_NEW;
                    break;

                case ApplicationMenuStandardItems.Open:
                    wholeID += Resource.IDS_OPEN;
                    break;

                case ApplicationMenuStandardItems.SeparatorOne:
                    wholeID += ApplicationMenu.mSeparatorOne;
                    break;

                case ApplicationMenuStandardItems.Save:
                    wholeID += Resource.IDS_SAVE;
                    break;

                case ApplicationMenuStandardItems.SaveAs:
                    wholeID += Resource.IDS_SAVEAS;
                    break;

                case ApplicationMenuStandardItems.SeparatorTwo:
                    wholeID += ApplicationMenu.mSeparatorTwo;
                    break;

                case ApplicationMenuStandardItems.Close:
                    wholeID += Resource.IDS_CLOSE;
                    break;

                case ApplicationMenuStandardItems.None:
                case ApplicationMenuStandardItems.All:
                default:
                    throw new ArgumentException("No such Standard Application Menu Item");
            }

            return wholeID;
        }

        public RibbonControl GetStandardMenuItem(ApplicationMenuStandardItems standardMenuItem)
        {
            string id = StandardApplicationMenuId(standardMenuItem);

            // Non-recursive: only top-level items match, so a standard item moved into a submenu
            // returns null.
            RibbonControl foundMenuItem = FindApplicationMenuItemByID(ApplicationMenuItems, id, false);

            return foundMenuItem;
        }
      
        public void InsertMenuItemAfter(string menuID, RibbonControl menuItem)
        {
            // Relies on the search having just set mCurrentMenuItemCollections; if menuID is not
            // found, nothing is inserted and no error is raised.
            RibbonControl foundMenuItem = FindApplicationMenuItemByID(ApplicationMenuItems, menuID, true);
            if (foundMenuItem != null)
            {
                int index = mCurrentMenuItemCollections.IndexOf(foundMenuItem);
                // Inserts right after the match: found at index 2, the new item goes to index 3,
                // in the same list, which may be a submenu.
                mCurrentMenuItemCollections.Insert(++index, menuItem);
            }
        }

        /// <summary>
        /// No search or ID check is done; List.Insert throws ArgumentOutOfRangeException unless
        /// index is between 0 and the list's Count.
        /// </summary>
        public void InserMenuItemAt(List<RibbonControl> applicationMenuItemCollection, int index, ApplicationMenuItem menuItem)
        {
            applicationMenuItemCollection.Insert(index, menuItem);
        }

        public bool RemoveMenuItem(ApplicationMenuItem menuItem)
        {
            // The search matches by ID, while List.Remove removes the passed object from the list
            // where that ID was found. The result is false if no ID matches or if Remove finds no
            // equal item. A null menuItem throws when its UniqueIdentifier is read.
            RibbonControl foundMenuItem = FindApplicationMenuItemByID(ApplicationMenuItems, menuItem.UniqueIdentifier, true);
            return null != foundMenuItem && mCurrentMenuItemCollections.Remove(menuItem);
        }

        public void RemoveMenuItemAt(int indexOfFistLevel)
        {
            // Works on the top level only; an index outside the list throws
            // ArgumentOutOfRangeException.
            ApplicationMenuItems.RemoveAt(indexOfFistLevel);
        }

        public void RemoveAll()
        {
            ApplicationMenuItems.Clear();
        }

        public RibbonControl GetApplicationMenuItemById(string applicationMenuID)
        {
            // A null ID returns null at once instead of matching an item whose identifier is null.
            if (applicationMenuID == null)
            {
                return null;
            }

            return FindApplicationMenuItemByID(ApplicationMenuItems, applicationMenuID, true);
        }

        /// <summary>
        /// These setters pass straight to the support object and do nothing when Support is not an
        /// ISupportForApplicaitionMenu.
        /// </summary>
        public void SetCommandForApplicationMenuButtons(ApplicationMenuButtons button, IRibbonControlButtonHandler handler)
        {
            ISupportForApplicaitionMenu application = Support as ISupportForApplicaitionMenu;
            if (null != application)
            {
                application.SetCommandForApplicationMenuButtons(button, handler);
            }
        }

        public void SetVisibilityForApplicationMenuButtons(ApplicationMenuButtons button, bool visible)
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (null != appMenu)
            {
                appMenu.SetVisibilityForApplicationMenuButtons(button, visible);
            }
        }

        public void SetTextForApplicationMenuButtons(ApplicationMenuButtons button, string text)
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (null != appMenu)
            {
                appMenu.SetTextForApplicationMenuButtons(button, text);
            }
        }

        public void OnBuildOpenDocuments()
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (appMenu != null)
            {
                appMenu.InitializeOpenDocuments(this);
            }
        }

        public void OnBuildMRUList()
        {
            // Without an MRU source, the method returns before clearing anything, so the existing
            // list and FreshMRUListRequired stay as they were.
            if (MostRecentlyUsed == null)
            {
                return;
            }

            ApplicationMenuRecentDocuments.Clear();

            IMRUList mruList = MostRecentlyUsed.ReadMRUList();

            // Access times are stored as seconds since midnight on 1 January 1900. For example, an
            // AccessTime of 86400 becomes 2 January 1900, 00:00.
            DateTime dateZero = Convert.ToDateTime("1900-1-1 00:00:00", CultureInfo.InvariantCulture);
            foreach (IMRUEntry mruEntry in mruList)
            {
                try
                {
                    ApplicationMenuDocuemntItem appMenuDocItem = new ApplicationMenuDocuemntItem(mruEntry.FullFilePath);
                    appMenuDocItem.FullName = mruEntry.FullFilePath;
                    appMenuDocItem.IsPinned = mruEntry.Pinned;
                    appMenuDocItem.Text = Path.GetFileName(mruEntry.FullFilePath);

                    appMenuDocItem.LastAccessTime = dateZero.AddSeconds(mruEntry.AccessTime);

                    string img = mruEntry.FullFilePath;

                    // For a file that no longer exists, an empty temporary file with the same name
                    // is created so that an icon can still be looked up for it.
                    if (!File.Exists(mruEntry.FullFilePath))
                    {
                        img = TemporaryFile.AcquireByName(Path.GetFileName(mruEntry.FullFilePath));
                        FileStream fs = File.Create(img);
                        fs.Close();
                    }

                    appMenuDocItem.Image = FileImageUtility.GetFileImage(img, false);
                    appMenuDocItem.LargeImage = FileImageUtility.GetFileImage(img, true);

                    appMenuDocItem.LastSavedBy = mruEntry.LastSavedBy;
                    appMenuDocItem.CurrentlyOpenBy = Environment.UserName;

                    // The item is added before the file queries below. For a missing file,
                    // FileVersionInfo.GetVersionInfo throws FileNotFoundException, so the item
                    // stays in the list with no Version.
                    ApplicationMenuRecentDocuments.Add(appMenuDocItem);

                    if (!File.Exists(mruEntry.FullFilePath))
                    {
                        File.Delete(img);
                    }

                    appMenuDocItem.LastWriteTime = File.GetLastWriteTime(mruEntry.FullFilePath);
                    appMenuDocItem.Version = FileVersionInfo.GetVersionInfo(mruEntry.FullFilePath).FileVersion;

                }
                catch (FileNotFoundException)
                {
                    // do nothing currently
                }
                catch (Exception)
                {
                    // do nothing currently
                }
            }

            // Set even when entries failed, since the list was rebuilt from the current MRU data.
            FreshMRUListRequired = false;
        }

        public void RefreshRecentDocuments()
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (appMenu != null)
            {
                appMenu.RefreshRecentDocuments(this);
            }
        }

        public void RefreshOpenDocuments()
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (appMenu != null)
            {
                appMenu.RefreshOpenDocuments(this);
            }
        }

        /// <summary>
        /// Detaches the handler with UnAdvise only; each matching item's Handler property still
        /// refers to it afterwards.
        /// </summary>
        public void RemoveRecentlyDocumentItemHandler(IRibbonControlButtonHandler handler)
        {
            foreach (RibbonControl item in ApplicationMenuRecentDocuments)
            {
                ApplicationMenuDocuemntItem recentDocItem = item as ApplicationMenuDocuemntItem;
                if ((recentDocItem != null) && (recentDocItem.Handler == handler))
                {
                    recentDocItem.Handler.UnAdvise(recentDocItem);
                }
            }
        }

        /// <summary>
        /// Goes through the Handler setter, which unadvises each item's old handler and advises the
        /// new one. Entries that are not document items are skipped.
        /// </summary>
        public void SetRecentlyDocumentItemHandler(IRibbonControlButtonHandler handler)
        {
            foreach (RibbonControl item in ApplicationMenuRecentDocuments)
            {
                ApplicationMenuDocuemntItem recentDocItem = item as ApplicationMenuDocuemntItem;
                if (recentDocItem != null)
                {
                    recentDocItem.Handler = handler;
                }
            }
        }

        public void SetOpenDocumentItemHandler(IRibbonControlButtonHandler handler)
        {
            foreach (RibbonControl item in ApplicationMenuOpenDocuments)
            {
                ApplicationMenuDocuemntItem openDocItem = item as ApplicationMenuDocuemntItem;
                if (openDocItem != null)
                {
                    openDocItem.Handler = handler;
                }
            }
        }

        public void RefreshPinnedState()
        {
            ISupportForApplicaitionMenu appMenu = Support as ISupportForApplicaitionMenu;
            if (appMenu != null)
            {
                appMenu.RefreshPinnedState(this);
            }
        }

        #endregion
    }
}
