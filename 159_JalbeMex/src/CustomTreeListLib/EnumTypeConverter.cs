/*
 * Translates between DevExpress TreeList and WinForms enum values and this library's own Custom*
 * enums. Sort order and drag-drop effects are translated in both directions, while hit info and
 * mouse buttons go one way only. Each method is a stateless static switch with no shared state, so
 * the methods can be called in any order. Any value without a matching case comes back as a None
 * member rather than raising an exception.
 */
using DevExpress.XtraTreeList;
using System;
using System.Windows.Forms;

namespace CustomTreeListLib
{
    /// <summary>
    /// Class to convert enum type for COM interface. 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class EnumTypeConverter
    {
        /// <summary>
        /// Gets the type of the custom hit info.
        /// </summary>
        /// <param name="hitInfoType">Type of the hit info.</param>
        /// <returns>CustomHitInfoType.</returns>
        public static CustomHitInfoType GetCustomHitInfoType(HitInfoType hitInfoType)
        {
            // Only six TreeList hit kinds are carried across, and three of them get different
            // names: RowIndicatorEdge becomes RowEdge, Column becomes ColumnHeader and Button
            // becomes RowButton. Every other hit kind falls to None, which callers can tell apart
            // from Empty.
            switch (hitInfoType)
            {
                case HitInfoType.Empty:
                    return CustomHitInfoType.Empty;
                case HitInfoType.Cell:
                    return CustomHitInfoType.Cell;
                case HitInfoType.RowIndicatorEdge:
                    return CustomHitInfoType.RowEdge;
                case HitInfoType.Column:
                    return CustomHitInfoType.ColumnHeader;
                case HitInfoType.ColumnEdge:
                    return CustomHitInfoType.ColumnEdge;
                case HitInfoType.Button:
                    return CustomHitInfoType.RowButton;
                default:
                    return CustomHitInfoType.None;
            }
        }
        /// <summary>
        /// Gets the custom sort order.
        /// </summary>
        /// <param name="sortOrder">The sort order.</param>
        /// <returns>CustomSortOrder.</returns>
        public static CustomSortOrder GetCustomSortOrder(SortOrder sortOrder)
        {
            // Together with GetSortOrder this forms a round trip: None, Ascending and Descending
            // map to None, Asc and Desc and then back unchanged.
            switch (sortOrder)
            {
                case SortOrder.None:
                    return CustomSortOrder.None;
                case SortOrder.Ascending:
                    return CustomSortOrder.Asc;
                case SortOrder.Descending:
                    return CustomSortOrder.Desc;
                // Reached only when an integer outside the three named values has been cast to
                // SortOrder.
                default:
                    return CustomSortOrder.None;
            }
        }
        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <param name="customSortOrder">The custom sort order.</param>
        /// <returns>SortOrder.</returns>
        public static SortOrder GetSortOrder(CustomSortOrder customSortOrder)
        {
            // Mirror of GetCustomSortOrder, so a sort order read from the tree list and written
            // back arrives unchanged.
            switch (customSortOrder)
            {
                case CustomSortOrder.None:
                    return SortOrder.None;
                case CustomSortOrder.Asc:
                    return SortOrder.Ascending;
                case CustomSortOrder.Desc:
                    return SortOrder.Descending;
                default:
                    return SortOrder.None;
            }
        }
        /// <summary>
        /// Gets the custom mouse buttons.
        /// </summary>
        /// <param name="mouseButtons">The mouse buttons.</param>
        /// <returns>CustomMouseButtons.</returns>
        public static CustomMouseButtons GetCustomMouseButtons(MouseButtons mouseButtons)
        {
            // MouseButtons is a flags enum and each case matches one exact value. A two-button
            // press such as Left | Right matches no case and returns None, as do XButton1 and
            // XButton2.
            switch (mouseButtons)
            {
                case MouseButtons.Left:
                    return CustomMouseButtons.Left;
                case MouseButtons.Right:
                    return CustomMouseButtons.Right;
                case MouseButtons.Middle:
                    return CustomMouseButtons.Middle;
                default:
                    return CustomMouseButtons.None;
            }
        }
        /// <summary>
        /// Gets the custom drag drop effects.
        /// </summary>
        /// <param name="effect">The effect.</param>
        /// <returns>CustomDragDropEffects.</returns>
        public static CustomDragDropEffects GetCustomDragDropEffects(DragDropEffects effect)
        {
            // The None start value is overwritten by every branch, default included, so the
            // returned value always comes from the switch.
            var customEffect = CustomDragDropEffects.None;
            // DragDropEffects is a flags enum and each case matches one exact value. A combined
            // value such as Copy | Move matches no case and maps to None. All is recognised only
            // when it arrives as its own exact value.
            switch (effect)
            {
                case DragDropEffects.All:
                    customEffect = CustomDragDropEffects.All;
                    break;
                case DragDropEffects.Copy:
                    customEffect = CustomDragDropEffects.Copy;
                    break;
                case DragDropEffects.Link:
                    customEffect = CustomDragDropEffects.Link;
                    break;
                case DragDropEffects.Move:
                    customEffect = CustomDragDropEffects.Move;
                    break;
                case DragDropEffects.Scroll:
                    customEffect = CustomDragDropEffects.Scroll;
                    break;
                default:
                    customEffect = CustomDragDropEffects.None;
                    break;
            }
            return customEffect;
        }
        /// <summary>
        /// Gets the drag drop effects.
        /// </summary>
        /// <param name="customEffect">The custom effect.</param>
        /// <returns>DragDropEffects.</returns>
        public static DragDropEffects GetDragDropEffects(CustomDragDropEffects customEffect)
        {
            var effect = DragDropEffects.None;
            // Mirror of GetCustomDragDropEffects. A CustomDragDropEffects value built by combining
            // members, or cast from an unknown integer, comes back as None. Sending effects out
            // and back therefore keeps only single effects and All.
            switch (customEffect)
            {
                case CustomDragDropEffects.All:
                    effect = DragDropEffects.All;
                    break;
                case CustomDragDropEffects.Copy:
                    effect = DragDropEffects.Copy;
                    break;
                case CustomDragDropEffects.Link:
                    effect = DragDropEffects.Link;
                    break;
                case CustomDragDropEffects.Move:
                    effect = DragDropEffects.Move;
                    break;
                case CustomDragDropEffects.Scroll:
                    effect = DragDropEffects.Scroll;
                    break;
                default:
                    effect = DragDropEffects.None;
                    break;
            }
            return effect;
        }
    }
}
