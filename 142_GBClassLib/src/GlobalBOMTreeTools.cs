/*
 * Holds the per-node data kept in a tree node's Tag, together with static helpers that classify
 * cell appearance styles by name, read a node's item order and match columns by field name and
 * type code.
 */
using System;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;


namespace GBClassLib
{
    class BomItemCookie
    {
        /// <summary>
        /// Holds per-cell state for the item. It is a non-generic Hashtable.
        /// </summary>
        public System.Collections.Hashtable CellStates;
        public int ItemId = 0;
        public int ItemOrder = 0;
        public string ComponentName;
        public string ComponentParentName;
    }

    class BOMTreeTools
    {
        /// <summary>
        /// Matches the style's Name against a fixed set of seven read-only style names. A null
        /// style counts as not read-only.
        /// </summary>
        public static bool isReadOnlyStyle(DevExpress.Utils.AppearanceObject theStyle)
        {
            bool isReadOnly = false;
            if (theStyle != null)
            {
                string styleName = theStyle.Name.ToString();
                if (styleName == "bomReadOnly" ||
                    styleName == "bomStaticReadOnly" ||
                    styleName == "bomVariesReadOnly" ||
                    styleName == "bomUnitErrorReadOnly" ||
                    styleName == "bomMemberErrorReadOnly" ||
                    styleName == "bomUnitTypeErrorReadOnly" ||
                    styleName == "massPropsUnavailableReadOnly") 
                    {
                    isReadOnly = true;
                }
            }
            return isReadOnly;
        }

        /// <summary>
        /// True only for the styles named bomLocked or bomLockedDuplicate. Null gives false.
        /// </summary>
        public static bool isLockedStyle(DevExpress.Utils.AppearanceObject theStyle)
        {
            bool isLocked = false;
            if (theStyle != null)
            {
                if (theStyle.Name.ToString() == "bomLocked" || theStyle.Name.ToString() == "bomLockedDuplicate")
                {
                    isLocked = true;
                }
            }
            return isLocked;
        }

        /// <summary>
        /// node.Tag must hold a BomItemCookie. If it does not, the as-cast yields null and reading
        /// ItemOrder throws.
        /// </summary>
        public static int getItemOrder(TreeListNode node)
        {
            BomItemCookie bomItemCookie = node.Tag as BomItemCookie;
            return bomItemCookie.ItemOrder;
        }
        
        /// <summary>
        /// True when the column's Tag is "0" and its field name contains the substring anywhere,
        /// e.g. "Mass" matches "Total Mass" when Tag is "0".
        /// </summary>
        public static bool relatedColumnName(TreeListColumn column, string commonNameSubstring)
        {
	        return column.Tag.ToString() == "0" &&
                    column.FieldName.IndexOf(commonNameSubstring) >= 0;
        }
    }
}
