/*
 * Keeps the quick access toolbar's own settings in plain fields and passes each standard-item
 * operation on to the support object held by the base control. The resize style, default commands,
 * menu bar flags, undo and redo flags and normal items are only stored here; their setters notify
 * nothing. Each IQuickAccessBar method casts Support to ISupportForQuickAccessToolBar and does
 * nothing, or returns null, when that cast fails.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Quick access toolbar holding standard and normal items
    /// </summary>
    public class QuickAccessToolBar : Autodesk.Catalyst.Components.Controls.Objects.Control, IQuickAccessBar
    {
        /// <summary>
        /// Internal, so only this assembly creates toolbars; the identifier goes unchanged to the
        /// base control.
        /// </summary>
        internal QuickAccessToolBar(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
           
        }

        // resize style 
          ResizeStyle mResizeStyle ;
        /// <summary>
        /// Backed by mResizeStyle, which starts at ResizeEqually, the enum's zero value.
        /// </summary>
        public ResizeStyle ResizeStle
        {
            get { return mResizeStyle; }
            set { mResizeStyle = value; }
        }
       // Included default commands
        QuickAccessStandardCommands mIncludedDefaultCommands= QuickAccessStandardCommands.Undo | QuickAccessStandardCommands.Redo | QuickAccessStandardCommands.Dropdown;
        /// <summary>
        /// Starts as Undo, Redo and Dropdown combined as flags; assigning replaces the whole set,
        /// so to add one command OR it with the current value.
        /// </summary>
        public QuickAccessStandardCommands DefaultCommands
        {
            get { return mIncludedDefaultCommands; }
            set { mIncludedDefaultCommands = value; }
        }

        /// <summary>
        /// The menu bar and its show command both start visible.
        /// </summary>
        bool mIsMenuBarVisible = true;
        public bool IsMenuBarVisible
        {
            get { return mIsMenuBarVisible; }
            set { mIsMenuBarVisible = value; }
        }
        bool mIsShowMenuBarCommandVisible = true;
        public bool IsShowMenuBarCommandVisible
        {
            get { return mIsShowMenuBarCommandVisible; }
            set { mIsShowMenuBarCommandVisible = value; }
        }

        // Allow multiple redo
          bool mMultipleRedo;
        /// <summary>
        /// Multiple redo and multiple undo both default to false.
        /// </summary>
        public bool MultipleRedo
        {
            get { return mMultipleRedo; }
            set { mMultipleRedo = value; }
        }


        bool mMultipleUndo;
        public bool MultipleUndo
        {
            get { return mMultipleUndo; }
            set { mMultipleUndo = value; }
        }

        // Normal Items
        List<RibbonControl> mNormalItems;
        /// <summary>
        /// Returns null until AddNormalItem is first called, because the list is created lazily;
        /// check for null before iterating.
        /// </summary>
        public List<RibbonControl> NormalItems
        {
            get { return mNormalItems; }
        }
        /// <summary>
        /// Null and duplicate items are appended as given, since nothing here checks them.
        /// </summary>
        public void AddNormalItem(RibbonControl normalItem)
        {
            if (mNormalItems ==null)
            {
                mNormalItems = new List<RibbonControl>();
            }
            mNormalItems.Add(normalItem);
        }
        #region IQuickAccessBar Members
        
        /// <summary>
        /// When Support is not an ISupportForQuickAccessToolBar, the handler is dropped without
        /// error.
        /// </summary>
        public void SetStandardCommand(QuickAccessStandardCommands commandId, IRibbonControlButtonHandler handler)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.SetStandardCommand(commandId, handler);
            }
        }
        public void AddStandardItem(IRibbonControl newItem)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.AddStandardItem(newItem);
            }
        }



        public void SetStandardItemTooltip(QuickAccessStandardCommands commandId, IToolTip toolTip)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.SetStandardItemTooltip(commandId, toolTip);
            }
        }
        /// <summary>
        /// Null can mean either that the support object has no tooltip or that no suitable support
        /// is attached.
        /// </summary>
        public IToolTip GetStandardItemTooltip(QuickAccessStandardCommands commandId)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                return sp.GetStandardItemTooltip(commandId);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The index is passed unchecked, so any range rule belongs to the support object.
        /// </summary>
        public void InsertStandardItem(int index, IRibbonControl newItem)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.InsertStandardItem(index, newItem);
            }
        }
        /// <summary>
        /// This overload names the insertion point by standard command instead of by index.
        /// </summary>
        public void InsertStandardItem(QuickAccessStandardCommands commandId, IRibbonControl newItem)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.InsertStandardItem(commandId, newItem);
            }
        }
        public void RemoveStandardItem(IRibbonControl theItem)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.RemoveStandardItem(theItem);
            }
        }
        public void RemoveStandardItemAt(int index)
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.RemoveStandardItemAt(index);
            }
        }
        public void UpdateUI()
        {
            ISupportForQuickAccessToolBar sp = this.Support as ISupportForQuickAccessToolBar;
            if (sp != null)
            {
                sp.UpdateUI();
            }
        }
        #endregion
    }
}
