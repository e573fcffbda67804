using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther
{
    /// <summary>
    /// Selection mode of a select-other menu: the objects of the modes added to it may be picked at
    /// once (accessory picks); anything else picks the menu's entry at the selection index, made from
    /// the menu's seed (hot point) selection.
    /// </summary>
    public class SelectOtherMode : FilterSelectionMode
    {
        private List<SelectionMode> mModes = new List<SelectionMode>();
        protected ISelectOtherMenu mMenu;
        protected int mSelectionIndex = -1;

        public void Add(SelectionMode mode)
        {
            mModes.Add(mode);
        }

        /// <summary>
        /// An object passes when one of the added filter modes lets it through.
        /// </summary>
        public override bool IsAllowed(object pathEntry)
        {
            foreach (SelectionMode mode in mModes)
            {
                FilterSelectionMode filter = mode as FilterSelectionMode;
                if (filter != null && filter.IsAllowed(pathEntry))
                {
                    return true;
                }
            }
            return false;
        }

        protected SelectionEvents SelectionEvents
        {
            get { return mMenu.Application.EventManager.SelectionEvents; }
        }

        /// <summary>
        /// The full path cut back to its last object this mode lets through; empty when none passes.
        /// </summary>
        protected PathedObject Filter(PathedObject pathedObjectFull)
        {
            PathedObject filtered = new PathedObject(pathedObjectFull);
            while (filtered.Length > 0 && !IsAllowed(filtered.Object))
            {
                filtered.Pop();
            }
            return filtered;
        }

        protected bool IsAccessorySelection(PathedObject pathedObject)
        {
            return mMenu != null && mMenu.IsAccessorySelection(pathedObject);
        }

        /// <summary>
        /// A copy of the seed selection the menu was opened for, or null without a menu or seed.
        /// </summary>
        protected Selection GetHotPointModelSelectionCopy()
        {
            if (mMenu == null || mMenu.ModelSelection == null)
            {
                return null;
            }
            ModelSelection seed = mMenu.ModelSelection;
            ModelSelection copy = new ModelSelection(new DefaultSelectionContext(), new PathedObject(seed.PathedObject), seed.PickItem);
            copy.PickList = seed.PickList;
            return copy;
        }

        /// <summary>
        /// A pick in the window: the seed cut back to what the added modes select, or null.
        /// </summary>
        protected virtual Selection OnSelect(Window window, MouseEventContext context)
        {
            ModelSelection hotPoint = GetHotPointModelSelectionCopy() as ModelSelection;
            if (hotPoint == null)
            {
                return null;
            }
            PathedObject filtered = Filter(hotPoint.PathedObject);
            return filtered.Length > 0 ? new ModelSelection(new DefaultSelectionContext(), filtered, hotPoint.PickItem) : null;
        }

        /// <summary>
        /// Puts the menu's entry at the selection index into the active document's selection.
        /// </summary>
        protected virtual void DirectSelectItem()
        {
            SelectOtherMenuItem item = mMenu.Items.GetItem(mSelectionIndex) as SelectOtherMenuItem;
            if (item != null && mMenu.Application.ActiveDocument != null)
            {
                SelectObject(mMenu.Application.ActiveDocument, new Selection(new DefaultSelectionContext(), item.PathedObject));
            }
        }

        /// <summary>
        /// The menu whose entries this mode picks.
        /// </summary>
        internal ISelectOtherMenu Menu
        {
            set { mMenu = value; }
        }

        /// <summary>
        /// The menu picks its entry at the index through this mode.
        /// </summary>
        internal void SelectItem(ISelectOtherMenu menu, int index)
        {
            mMenu = menu;
            mSelectionIndex = index;
            DirectSelectItem();
        }
    }
}
