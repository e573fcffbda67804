using System;
using System.Windows.Controls;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Static helpers for the ribbon customization model. They keep no state, so each XML read or
    /// write builds its own parser instance.
    /// </summary>
    public static class RibbonUtil
    {
        /// <summary>
        /// Returns null rather than throwing when the XML cannot be parsed, because the parser
        /// swallows every exception. Callers must check for null.
        /// </summary>
        public static WSRibbonRoot ReadRibbonWorkspaceData(string sXml)
        {
            RibbonInternalCuiParser cuiSerializerHandler = new RibbonInternalCuiParser();
            return (cuiSerializerHandler.Read_RibbonWorkspaceData(sXml));
        }

        /// <summary>
        /// Returns null if serialization fails for any reason, so a null result means nothing was
        /// written.
        /// </summary>
        public static string WriteRibbonWorkspaceData(WSRibbonRoot wsRibbonRoot)
        {
            RibbonInternalCuiParser cuiSerializerHandler = new RibbonInternalCuiParser();
            return (cuiSerializerHandler.Write_RibbonWorkspaceData(wsRibbonRoot));
        }

        /// <summary>
        /// Combines a Menu Group name and an Item alias into one string,
        /// separated by a period, suitable for adding to properties like
        /// Tag and Id.  If the Menu Group name is empty, returns just the
        /// item alias (for example, Workspace items aren’t in a menu group).
        /// </summary>
        public static string FormatId(string sMenuGroupName, string sId)
        {
            // Both branches assign a new value. For example, ("ACAD", "ID_Line") gives
            // "ACAD.ID_Line", and ("", "ID_Line") or (null, "ID_Line") gives just "ID_Line". A
            // null sId with a non-empty group gives "ACAD.".
            string sQualifiedId = sMenuGroupName;

            if (!string.IsNullOrEmpty(sMenuGroupName))
            {
                sQualifiedId += ".";
                sQualifiedId += sId;
            }
            else
            {
                sQualifiedId = sId;
            }

            return sQualifiedId;
        }

        /// <summary>
        /// Returns the Menu Group name and Item alias components from a string
        /// of the form “menugroup.item”
        /// returns null for either if it isn’t there
        /// </summary>
        public static void SplitId(string sQualifiedId, out string sMenuGroupName, out string sIdPart)
        {
            sMenuGroupName = null;
            sIdPart = null;

            if (string.IsNullOrEmpty(sQualifiedId))
            {
                return;
            }

            // Only the first period separates the parts, so "A.B.C" splits into group "A" and item
            // "B.C".
            int index = sQualifiedId.IndexOf('.');

            // A leading period (index 0) is not read as a group separator. ".X" therefore gives a
            // null group and an item of ".X".
            if (index > 0)
            {
                sMenuGroupName = sQualifiedId.Substring(0, index);
                sIdPart = sQualifiedId.Substring(index + 1);
            }
            else // No "."
            {
                sIdPart = sQualifiedId;
            }
        }

        /// <summary>
        /// Works like SplitId but doesn’t return the menu group 
        /// name, only the alias.
        /// </summary>
        public static string ExtractId(string sQualifiedId)
        {
            string sMenuGroupName = null;
            string sIdPart = null;

            SplitId(sQualifiedId, out sMenuGroupName, out sIdPart);

            return sIdPart;
        }

        /// <summary>
        /// Works like SplitId but doesn’t return the item alias, 
        /// only the menu group name.
        /// </summary>
        public static string ExtractMenuGroupName(string sQualifiedId)
        {
            string sMenuGroupName = null;
            string sIdPart = null;

            SplitId(sQualifiedId, out sMenuGroupName, out sIdPart);

            return sMenuGroupName;
        }

        /// <summary>
        /// Returns true if the passed string contains a menu group name
        /// (embedded in the standard “menugroup.item” format).
        /// </summary>
        public static bool HasMenuGroup(string sQualifiedId)
        {
            string sMenuGroupName = null;
            string sIdPart = null;

            SplitId(sQualifiedId, out sMenuGroupName, out sIdPart);

            return (!string.IsNullOrEmpty(sMenuGroupName));
        }

        /// <summary>
        /// Case-insensitive Alias Collection compare
        /// </summary>
        /// <param name="aliases"></param>
        /// <param name="aliases2"></param>
        /// <returns>true if 2 alias collections are case-insensitively equal</returns>
        public static bool IsEqual(AliasCollection aliases, AliasCollection aliases2)
        {
            // A null collection, or an empty first collection, is never equal, even to another
            // empty one. Because of this the method is not symmetric when only the second
            // collection is empty.
            if (aliases == null || aliases2 == null || aliases.Count <= 0)
            {
                return false; // target has no aliases
            }

            if (aliases.Count != aliases2.Count)
            {
                return false; // different alias counts
            }

            // Both collections must be the same size if we got here.
            for (int i = 0; i < aliases.Count; i++)
            {
                // Only entries of the first collection are checked for null or empty. A null entry
                // in the second collection simply fails the comparison below.
                if (string.IsNullOrEmpty(aliases[i]))
                {
                    return false; // found a null or empty target alias
                }

                // The comparison is by position, so the same aliases in a different order are not
                // equal.
                if (string.Compare(aliases[i], aliases2[i], true) != 0)
                {
                    return false; // found a target string that doesn't match the other alias.
                }
            }

            return true; // the 2 collections match
        }

        /// <summary>
        /// Maps the two flags onto the four behaviors one to one. The first flag picks Split or
        /// DropDown, the second picks Follow or NoFollow. The initial value only matters if no
        /// branch runs, and with two booleans one branch always runs.
        /// </summary>
        internal static RibbonSplitButtonBehavior GetSplitButtonBehavior(bool isSplit, bool isSynchronizedWithCurrentItem)
        {
            RibbonSplitButtonBehavior behavior = RibbonSplitButtonBehavior.DropDownFollow;
            if (!isSplit && isSynchronizedWithCurrentItem)
            {
                behavior = RibbonSplitButtonBehavior.DropDownFollow;
            }
            else if (!isSplit && !isSynchronizedWithCurrentItem)
            {
                behavior = RibbonSplitButtonBehavior.DropDownNoFollow;
            }
            else if (isSplit && isSynchronizedWithCurrentItem)
            {
                behavior = RibbonSplitButtonBehavior.SplitFollow;
            }
            else if (isSplit && !isSynchronizedWithCurrentItem)
            {
                behavior = RibbonSplitButtonBehavior.SplitNoFollow;
            }
            return behavior;
        }

        /// <summary>
        /// Standard size gives a small style, chosen by bShowText. Every other size, including
        /// None, gives a large style chosen by orientation, and bShowText is then ignored.
        /// LargeWithoutText is never returned.
        /// </summary>
        internal static RibbonButtonStyle GetButtonStyle(bool bShowText, RibbonImageSize size, System.Windows.Controls.Orientation orientation)
        {
            RibbonButtonStyle style = RibbonButtonStyle.SmallWithoutText;
            if (size == RibbonImageSize.Standard)
            {
                style = (bShowText ? RibbonButtonStyle.SmallWithText : RibbonButtonStyle.SmallWithoutText);
            }
            else
            {
                style = (orientation == System.Windows.Controls.Orientation.Horizontal ? RibbonButtonStyle.LargeWithHorizontalText : RibbonButtonStyle.LargeWithText);
            }
            return style;
        }

        /// <summary>
        /// Same mapping as the RibbonImageSize overload. Medium is treated as large here.
        /// </summary>
        internal static RibbonButtonStyle GetButtonStyle(bool bShowText, RibbonItemSize size, System.Windows.Controls.Orientation orientation)
        {
            RibbonButtonStyle style = RibbonButtonStyle.SmallWithoutText;
            if (size == RibbonItemSize.Standard)
            {
                style = (bShowText ? RibbonButtonStyle.SmallWithText : RibbonButtonStyle.SmallWithoutText);
            }
            else
            {
                style = (orientation == System.Windows.Controls.Orientation.Horizontal ? RibbonButtonStyle.LargeWithHorizontalText : RibbonButtonStyle.LargeWithText);
            }
            return style;
        }

        /// <summary>
        /// Assigns an ID to the child first, then recurses into its container. Every nested element
        /// therefore gets an ID with the same prefix. Children are cast to RibbonItem, so a
        /// container holding any other element type throws. The parent argument is not used.
        /// </summary>
        public static void IssueElementID(CustomizationSection cs, CustomizationElement parent, CustomizationElement child, string sID)
        {
            IssueUIDFromCustomizationSection(cs, child, sID);
            ICustomizationContainer childContainer = child as ICustomizationContainer;
            if (null != childContainer)
            {
                foreach (RibbonItem item in childContainer.ContainerCollection)
                {
                    IssueElementID(cs, child, item, sID);
                }
            }
        }

        public static void IssueUIDFromCustomizationSection(CustomizationSection custSection, CustomizationElement item, string sPrefix)
        {
            // The proposed UID is empty, so IssueUID always generates a fresh ID here. An ID the
            // item already holds is never kept, and the old ID is not removed from the table.
            item.ElementID = custSection.UIDTable.IssueUID("", sPrefix, item);
        }
    }
}
