/*
 * Serves as the persistent object source for the quick access toolbar. It keeps, for each ribbon
 * name, one collection of ribbon items and one of separators. CurrentRibbon chooses which ribbon's
 * items the cookie lookups search. A separate list of ribbon names controls whether AddSeparators
 * records toolbar separators for a ribbon. When a cookie matches no stored item, its tab and panel
 * are parsed, and that panel is reflowed on the current ribbon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using Autodesk.Ribbon;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Ribbon.FlowRibbon.Extensions;

namespace JalbeMex.InvAIRLookResources
{
    public class QatPersistentObjectSource : IPersistentObjectSource
    {
        public QatPersistentObjectSource()
        {
        }

        #region public functions

        /// <summary>
        /// Only stores the name; changing it does not clear or move any stored collection.
        /// </summary>
        public string CurrentRibbon
        {
            get { return mRibbonName; }
            set
            {
                if (mRibbonName != value)
                {
                    mRibbonName = value;
                }
            }
        }

        /// <summary>
        /// Empties all three stores but leaves CurrentRibbon unchanged.
        /// </summary>
        public void Clear()
        {
            mItems.Clear();
            mSeparators.Clear();
            mCheckForSeparatorItems.Clear();
        }

        /// <summary>
        /// Throws for a null or empty name, as do the other separator-flag methods.
        /// </summary>
        public bool MustCheckForSeparators(string ribbonName)
        {
            if (String.IsNullOrEmpty(ribbonName))
                throw new ArgumentNullException("ribbonName");

            return mCheckForSeparatorItems.Contains(ribbonName);
        }

        /// <summary>
        /// The flags are kept in a list, so flagging a name twice stores it twice. A single
        /// RemoveCheckForSeparators then removes only one copy, and the name stays flagged.
        /// </summary>
        public void CheckForSeparators(string ribbonName)
        {
            if (String.IsNullOrEmpty(ribbonName))
                throw new ArgumentNullException("ribbonName");

            mCheckForSeparatorItems.Add(ribbonName);
        }

        /// <summary>
        /// Also discards every separator recorded for that ribbon, creating the collection again on
        /// the next use.
        /// </summary>
        public void RemoveCheckForSeparators(string ribbonName)
        {
            if (String.IsNullOrEmpty(ribbonName))
                throw new ArgumentNullException("ribbonName");

            mCheckForSeparatorItems.Remove(ribbonName);
            mSeparators.Remove(ribbonName);
        }

        /// <summary>
        /// Does nothing unless the ribbon is flagged. Otherwise it copies every separator in the
        /// toolbar's items into the ribbon's separator collection, skipping ones already there, so
        /// repeated calls add no duplicates.
        /// </summary>
        public void AddSeparators(QuickAccessToolBarSource qat, string ribbonName)
        {
            if (this.MustCheckForSeparators(ribbonName))
            {
                RibbonItemCollection separatorlist = this.GetSeparators(ribbonName);

                foreach (RibbonItem ribitem in qat.Items)
                {
                    if ((ribitem is RibbonSeparator) && !separatorlist.Contains(ribitem))
                        separatorlist.Add(ribitem);
                }
            }
        }

        /// <summary>
        /// Separators go to the ribbon's separator collection and all other items to its item
        /// collection; each collection is created on first use.
        /// </summary>
        public void Add(string ribbonName, RibbonItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            if (String.IsNullOrEmpty(ribbonName))
                throw new ArgumentNullException("ribbonName");

            if (item is RibbonSeparator)
            {
                RibbonItemCollection itemCol = this.GetSeparators(ribbonName);
                itemCol.Add(item);
            }
            else
            {
                RibbonItemCollection itemCol = this.GetItems(ribbonName);
                itemCol.Add(item);
            }
        }

        /// <summary>
        /// Needs CurrentRibbon to be set, or throws InvalidOperationException.
        /// </summary>
        public void Add(RibbonItem item)
        {
            if (String.IsNullOrEmpty(this.CurrentRibbon))
                throw new InvalidOperationException("CurrentRibbon is null or empty.");
            this.Add(this.CurrentRibbon, item);
        }

        /// <summary>
        /// Searches only the item collection, never the separators, and keeps the item's position.
        /// Calling it for an unknown ribbon creates an empty collection first and then throws,
        /// because nothing can be found.
        /// </summary>
        public void Replace(string ribbonName, RibbonItem oldItem, RibbonItem newItem)
        {
            if (oldItem == null)
                throw new ArgumentNullException("oldItem");

            if (newItem == null)
                throw new ArgumentNullException("newItem");

            if (String.IsNullOrEmpty(ribbonName))
                throw new ArgumentNullException("ribbonName");

            RibbonItemCollection itemCol = this.GetItems(ribbonName);
            int index = itemCol.IndexOf(oldItem);

            if (index < 0)
                throw new InvalidOperationException("oldItem not found.");

            // replace the old item
            itemCol[index] = newItem;
        }

        /// <summary>
        /// Returns null for a null or empty name. Otherwise it creates and stores an empty
        /// collection when none exists, so even a read adds an entry for a new name.
        /// </summary>
        public RibbonItemCollection GetItems(string ribbonName)
        {
            if (String.IsNullOrEmpty(ribbonName))
                return null;

            RibbonItemCollection itemCol = null;
            mItems.TryGetValue(ribbonName, out itemCol);
            if (null == itemCol)
            {
                itemCol = new RibbonItemCollection();
                mItems.Add(ribbonName, itemCol);
            }

            return itemCol;
        }

        public RibbonItemCollection GetSeparators(string ribbonName)
        {
            if (String.IsNullOrEmpty(ribbonName))
                return null;

            RibbonItemCollection itemCol = null;
            mSeparators.TryGetValue(ribbonName, out itemCol);
            if (null == itemCol)
            {
                itemCol = new RibbonItemCollection();
                mSeparators.Add(ribbonName, itemCol);
            }

            return itemCol;
        }

        /// <summary>
        /// Returns the current ribbon's item whose Cookie matches. Otherwise it tries to reflow the
        /// panel named in the cookie and returns null.
        /// </summary>
        public object GetObjectFromCookie(string cookie)
        {
            // check items first
            RibbonItemCollection itemCol = this.GetItems(this.CurrentRibbon);
            if (null != itemCol)
            {
                foreach (RibbonItem item in itemCol)
                {
                    if (item.Cookie == cookie)
                        return item;
                }
            }

            // check bad cookie id
            string tabId = "";
            string panelId = "";
            string command = "";
            // The reflow happens only when the parsed tab id and panel id both come back
            // non-empty.
            InvFlowRibbonControl.ParseQATCookie(cookie, ref tabId, ref panelId, ref command);
            if (!String.IsNullOrEmpty(tabId) && !String.IsNullOrEmpty(panelId))
            {
                ReflowRibbonPanel(tabId, panelId);
            }
            // both check above failed, return null object
            return null;
        }

        /// <summary>
        /// Matches items by reference, not by equality, and returns the stored item's Cookie. A
        /// separator recorded for any ribbon, not only the current one, gets the fixed cookie
        /// "RibbonSeparator".
        /// </summary>
        public string GetCookieForObject(object obj)
        {
            // check items first
            if (obj is RibbonItem)
            {
                RibbonItemCollection itemCol = this.GetItems(this.CurrentRibbon);
                if (null != itemCol)
                {
                    foreach (RibbonItem item in itemCol)
                    {
                        if (object.ReferenceEquals(item, obj))
                            return item.Cookie;
                    }
                }
            }

            // check separators
            if (obj is RibbonSeparator && HaveSeparator(obj as RibbonSeparator))
            {
                return "RibbonSeparator";
            }

            // both check above failed, return null Cookie
            return null;
        }

        #endregion

        #region private functions

        /// <summary>
        /// Searches the separator collections of all ribbons.
        /// </summary>
        private bool HaveSeparator(RibbonSeparator separator)
        {
            foreach (RibbonItemCollection RibbonItems in mSeparators.Values)
            {
                if (RibbonItems.Contains(separator))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reflows the panel on each ribbon whose Id equals the current ribbon name; a missing tab
        /// or panel is skipped.
        /// </summary>
        private void ReflowRibbonPanel(String tabId, String panelId)
        {
            var all_ribbons = FlowRibbonControl.Ribbons();
            foreach (InvFlowRibbonControl inventorribbon in all_ribbons)
            {
                if (inventorribbon != null && String.Equals(inventorribbon.Id, mRibbonName))
                {
                    RibbonTab currentTab = inventorribbon.FindRibbonTabById(tabId);
                    if (currentTab != null)
                    {
                        RibbonPanel panel = currentTab.FindPanel(panelId);
                        if (panel != null)
                        {
                            inventorribbon.ReflowPanel(panel);
                        }
                    }
                }
            }
        }

        #endregion

        #region private member variables

        /// <summary>
        /// Item collections, keyed by ribbon name.
        /// </summary>
        private Dictionary<string, RibbonItemCollection> mItems = new Dictionary<string, RibbonItemCollection>();
        /// <summary>
        /// Separator collections, keyed by the same ribbon names but kept apart from the items.
        /// </summary>
        private Dictionary<string, RibbonItemCollection> mSeparators = new Dictionary<string, RibbonItemCollection>();
        private List<string> mCheckForSeparatorItems = new List<string>();
        private string mRibbonName = string.Empty;

        #endregion
    }
}
