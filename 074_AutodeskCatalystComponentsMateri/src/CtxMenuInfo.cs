using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Menu base class.
    /// </summary>
    public class CtxMenuInfo
    {
        /// <summary>
        /// Defaults to empty so Id never returns null unless a null id is passed in.
        /// </summary>
        internal string mId = "";

        public CtxMenuInfo(string id)
        {
            mId = id;
        }

        /// <summary>
        /// Identify a menu item when it's clicked.
        /// </summary>
        public string Id
        {
            get { return mId; }
        }
    }

    /// <summary>
    /// Menu item.
    /// </summary>
    public class CtxMenuItemInfo : CtxMenuInfo
    {
        Bitmap mIcon;
        string mLabel = "";

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="label">Text display on menu item</param>
        /// <param name="icon">
        /// Bitmap image display on menu item.  
        /// Note: the menu doesn't realize if the menu item is checked.
        ///       You can toggle the image to mimic that behavior.
        /// </param>
        /// <param name="id">Identify a menu item when it's clicked.</param>
        public CtxMenuItemInfo(string label, Bitmap icon, string id)
            : base(id)
        {
            mLabel = label;
            mIcon = icon;
            // A null icon is replaced with a 1x1 bitmap, so Icon is never null after the two
            // icon-taking constructors; the id-only constructor leaves it null.
            if (mIcon == null)
                mIcon = new Bitmap(1, 1);
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="icon">
        /// Bitmap image display on menu item.  
        /// Note: the menu doesn't realize if the menu item is checked.
        ///       You can toggle the image to mimic that behavior.
        /// </param>
        /// <param name="id">Identify a menu item when it's clicked.</param>
        public CtxMenuItemInfo(Bitmap icon, string id)
            : base(id)
        {
            // Same null-to-1x1 substitution as the labelled constructor; Label stays at its
            // empty-string default here.
            mIcon = icon;
            if (mIcon == null)
                mIcon = new Bitmap(1, 1);
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="id">Identify a menu item when it's clicked.</param>
        public CtxMenuItemInfo(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Text display on menu item.
        /// </summary>
        public string Label
        {
            // Label may be reassigned after construction, which MaterialGroup.Build relies on to
            // name drop-downs.
            get { return mLabel; }
            set { mLabel = value; }
        }

        /// <summary>
        /// Bitmap image display on menu item.  
        /// Note: the menu doesn't realize if the menu item is checked.
        ///       You can toggle the image to mimic that behavior.
        /// </summary>
        public Bitmap Icon
        {
            // The setter accepts null, bypassing the 1x1 placeholder the constructors guarantee.
            get { return mIcon; }
            set { mIcon = value; }
        }
    }

    /// <summary>
    /// Menu item with a delete button.
    /// </summary>
    public class CtxMenuDelItemInfo : CtxMenuItemInfo
    {
        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="icon">
        /// Bitmap image display on menu item.  
        /// </param>
        /// <param name="id">Identify a menu item when it's clicked.</param>
        public CtxMenuDelItemInfo(Bitmap icon, string id)
            : base(icon, id)
        {
        }
    }

    /// <summary>
    /// Menu separator.
    /// </summary>
    public class CtxMenuSeparatorInfo : CtxMenuInfo
    {
        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="id">Identify a menu separator when it's clicked .  Note: clicked on a separator is usually ignored.</param>
        public CtxMenuSeparatorInfo(string id)
            : base(id)
        {
        }

    }

    /// <summary>
    /// Menu item with a drop-down menu.
    /// </summary>
    public class CtxMenuDropDownItemInfo : CtxMenuItemInfo
    {
        internal Bitmap mImage;
        internal List<CtxMenuInfo> mDropDownList = new List<CtxMenuInfo>();

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="id">Identify the drop-down menu item when it's clicked.</param>
        public CtxMenuDropDownItemInfo(string id)
            : base(id, null, "")
        {
            mId = id;
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="id">Identify the drop-down menu item when it's clicked.</param>
        /// <param name="image">Bitmap displayed on drop-down menu item.</param>
        public CtxMenuDropDownItemInfo(string id, Bitmap image)
            : base(id, image, "")
        {
            mId = id;
            // The image is kept here and also passed to the base as the icon, so both hold the
            // same bitmap.
            mImage = image;
        }

        /// <summary>
        /// Adds a menu item to a drop-down menu.  The added menu item
        /// can be a drop-down menu item as well.
        /// </summary>
        /// <param name="item">menu item</param>
        public void AddDropDownItem(CtxMenuInfo item)
        {
            // Null entries are dropped silently, so DropDownList never contains null from this
            // method.
            if (item != null)
                mDropDownList.Add(item);
        }

        /// <summary>
        /// List of menu items hold by that drop-down menu item.
        /// </summary>
        public List<CtxMenuInfo> DropDownList
        {
            // The live list is returned, so callers can add or remove entries without going
            // through AddDropDownItem.
            get { return mDropDownList; }
        }
    }

    /// <summary>
    /// Menu item with a check state.
    /// </summary>
    public class CtxMenuCheckedInfo : CtxMenuInfo
    {
        internal CheckState mCheckState;
        internal string mDisplayText = "";
        /// <summary>
        /// The tag defaults to boxed -1 rather than null when no tag constructor is used.
        /// </summary>
        internal object mTag = -1;

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="itemId">Identify a menu item when it's clicked.</param>
        /// <param name="displayText">Text display on menu item</param>
        /// <param name="checkState">Check state of the menu item.</param>
        public CtxMenuCheckedInfo(string itemId, string displayText, CheckState checkState)
            : base(itemId)
        {
            mCheckState = checkState;
            mDisplayText = displayText;
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="itemId">Identify a menu item when it's clicked.</param>
        /// <param name="displayText">Text display on menu item</param>
        /// <param name="checkState">Whether the menu item is checked.</param>
        public CtxMenuCheckedInfo(string itemId, string displayText, bool checkState)
            : base(itemId)
        {
            // The bool overloads can only produce Checked or Unchecked; Indeterminate needs the
            // CheckState overload.
            mCheckState = checkState ? CheckState.Checked : CheckState.Unchecked;
            mDisplayText = displayText;
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="itemId">Identify a menu item when it's clicked.</param>
        /// <param name="displayText">Text display on menu item</param>
        /// <param name="tag">User data attached to the menu item.</param>
        /// <param name="checkState">Whether the menu item is checked.</param>
        public CtxMenuCheckedInfo(string itemId, string displayText, object tag, bool checkState)
            : base(itemId)
        {
            mCheckState = checkState ? CheckState.Checked : CheckState.Unchecked;
            mDisplayText = displayText;
            mTag = tag;
        }
    }
}
