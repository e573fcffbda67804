/*
 * Declares the callback signatures, the per-flyout data record and the contract that a
 * select-other overlay menu implements, covering its placement, visibility, item highlighting, hit
 * testing and a push/pop of the selection mode.
 */
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Selections;


namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    public delegate void SelectOthereventHandler();
    /// <summary>
    /// Handlers answer through the ref flag; with several subscribers each one sees the value left
    /// by the previous one, so the last writer decides.
    /// </summary>
    public delegate void SelectOtherSelectionPermittedEventHandler(ModelSelection seed, ref bool bSelectionPermitted);
    /// <summary>
    /// Same ref pattern: a subscriber sets bShow and the raiser reads it back after the call
    /// returns.
    /// </summary>
    public delegate void SelectOtherShowGlyphForUserItemsEventHandler(ref bool bShow);
    /// <summary>
    /// The raiser supplies the list, so handlers contribute flyouts by adding entries to it rather
    /// than by returning them.
    /// </summary>
    public delegate void SelectOtherUserMenuEventHandler(ModelSelection seed, List<UserFlyoutStruct> menuitems);

    /// <summary>
    /// As a struct, copies get their own string, mode and handler fields but share the same Bitmap
    /// and Dictionary instances.
    /// </summary>
    public struct UserFlyoutStruct
    {
        public string mUniqueIdentifier;
        public string mLabel;
        public Bitmap mLabelIcon;
        public Dictionary<string, Bitmap> mStripMenuItems;

        // pathed object for face or entity for the itmes. The string coresponds to the strings in the strip menu items
        public Dictionary<string, PathedObject> mStripMenuPathedObjects;

        public StripMenuEventContextHandler OnShowEventHandler;
        public StripMenuEventContextHandler OnHideEventHandler;
        public StripMenuEventContextHandler OnSelectEventHandler;
        public SelectOtherMode SelMode;
    }

    public interface ISelectOtherMenu
    {
        string UniqueIdentifier { get; }
        Application Application { get; }
        Window Window { get; }
        StripMenuItems Items { get; }

        ModelSelection ModelSelection
        {
            get;
            set;
        }
        Point Center
        {
            get;
            set;
        }
        bool PermitCleanup { set;}
        bool DragAllowed { get; }
        HeadsUpDisplay Parent
        {
            get;
            set;
        }
        bool IsSelectionDone { get; }
        void Show();
        void Hide();
        void CreateList();
        void Invalidate();
        void HighlightItem(int index);
        bool IsShowing();
        bool IsAccessorySelection(PathedObject po);
        bool ContainsCursor(Point point, int bufWidth, int bufHt);
        Rectangle GetRegion();
        void PushSelectionMode();
        void PopSelectionMode();
        event StripMenuEventContextHandler OnSelectItem;
    }
}
