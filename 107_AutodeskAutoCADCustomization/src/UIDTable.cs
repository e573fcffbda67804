using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Maps element UIDs to their elements and issues new unique IDs. XlateString IDs are kept in a
    /// separate table from element UIDs.
    /// </summary>
    internal class UIDTable
    {
        internal delegate void UIDTableEventHandler(object item, string elementID);

        internal event UIDTableEventHandler OnNewUIDGenerated;

        /// <summary>
        /// Returns the CustomizationElement with this UID, or null if none is
        /// found.  It's essentially the index getter on m_uidTable.
        /// </summary>
        /// <param name="uid"></param>
        /// <returns>CustomizationElement or null</returns>
        public CustomizationElement this[string uid]
        {
            get
            {
                return (CustomizationElement)m_uidTable[uid];
            }
            set
            {
                m_uidTable[uid] = value;
            }
        }

        /// <summary>
        /// Returns true if the specified uid already exists in the table.
        /// </summary>
        public bool Contains(string uid)
        {
            return m_uidTable.Contains(uid);
        }

        /// <summary>
        /// Removes the specified uid from the table.
        /// </summary>
        public void Remove(string uid)
        {
            if (uid != null)
            {
                // Hashtable.Remove throws on a null key, so null is filtered out here.
                m_uidTable.Remove(uid);
            }
        }

        /// <summary>
        /// Returns a new UID of the form:
        /// prefix_111_GUID         
        /// if the passed proposed UID is empty, or is already in
        /// use by another element in the CUI file.
        /// If the UID is not empty, and is unique, it is returned as is.
        /// </summary>
        public string IssueUID(string proposedUID, string prefix, CustomizationElement item)
        {
            CustomizationElement itemUsingUID = null;

            if (!string.IsNullOrEmpty(proposedUID))
            {
                itemUsingUID = (CustomizationElement)m_uidTable[proposedUID];

                // The proposed UID is kept if this item already owns it, or if no one owns it yet,
                // in which case it is registered. A UID owned by another item causes a new ID to
                // be generated.
                if (itemUsingUID == item)
                {
                    return proposedUID;
                }

                if (itemUsingUID == null)
                {
                    m_uidTable.Add(proposedUID, item);
                    return proposedUID;
                }
            }

            return GenerateNewID(m_uidTable, prefix, item);
        }


        /// <summary>
        /// Non-generic and keyed by string, so lookups are case-sensitive. The value 5000 is only
        /// an initial capacity.
        /// </summary>
        private Hashtable m_uidTable = new Hashtable(5000);

        /// <summary>
        /// UID's generated for XlateStrings are kept in a separate id space
        /// since we can't be certain of when their UIDs become available to us.
        /// </summary>
        private Hashtable m_stringIds = new Hashtable(2000);

        private string GenerateNewID(Hashtable idTable, string prefix, object item)
        {
            string id = null;
            do
            {
                // Format is prefix_ followed by the major and minor version digits, then _ and the
                // first 5 hex characters of a new GUID in upper case. For example, with prefix
                // "RBN" and version 19.1 this gives something like "RBN_191_3FA2C". Five
                // characters give about a million values, so the loop retries on collisions.
                id = string.Format("{0}_{1}{2}_{3}", prefix, CustomizationSection.CurrMajorVer, CustomizationSection.CurrMinorVer, Guid.NewGuid().ToString().Substring(0, 5).ToUpper());
            } while (idTable.ContainsKey(id));

            // The ID is registered before the event fires, so handlers already see it in the
            // table.
            idTable.Add(id, item);

            if (null != OnNewUIDGenerated)
                OnNewUIDGenerated(item, id);

            return id;
        }

        // Abstraction for adding item to a table, if its id is not taken yet.
        private void PostProcessID(Hashtable idTable, string id, string prefix, object item, bool allowDuplicates)
        {
            if (null == id)
            {
                // Likely this element just doesn't have an id field.
                return;
            }

            object fromTable = idTable[id];
            // When duplicates are allowed, nothing is ever added to the table. XlateString UIDs
            // are therefore never recorded by this path.
            if (fromTable == item || allowDuplicates)
            {
                // Item has already been processed, or we're ok with duplicates.
                return;
            }

            // An ID already held by a different item is silently left with that item. The second
            // element keeps its duplicate ID and is not registered.
            if (!idTable.ContainsKey(id))
            {
                idTable.Add(id, item);
                return;
            }
        }


        public void PostProcessElement(CustomizationElement item)
        {
            // The prefix is passed on but PostProcessID does not use it.
            PostProcessID(this.m_uidTable, item.ElementID, item.GetUIDPrefix(), item, false /*never allow duplicates*/);
        }

        public void PostProcessXlateString(XlateString str)
        {
            if (null == str) return;

            PostProcessID(this.m_stringIds, str.UID, "XLS", str, true /*always allow duplicates*/);
        }

        /// <summary>
        /// Generate a string ID for the XlateString
        /// </summary>
        /// <param name="xlateString">Parameter to build string for - should be an XlateString</param>
        public string IssueStringID(object xlateString)
        {
            return GenerateNewID(m_stringIds, "XLS", xlateString);
        }
    }
}
