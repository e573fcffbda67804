// Stand-in for the framework's overlay controls: a radial marking menu built from one menu of the
// structure configuration. The slots it lays out are kept here; the native marking-menu engine
// (010's MarkingMenuMgd, whose items are MarkingMenuItemMgd) is lost, so no native item is made and
// GetItem finds none. Showing the menu asks the marking-menu events for its overflow items; the item
// chosen (a slot the user picks on the shown menu) is reported to the marking-menu events.
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class CircularMarkingMenu
    {
        private readonly Application mApplication;
        private readonly List<MarkingMenuSlot> mSlots = new List<MarkingMenuSlot>();
        protected string mUniqueIdentifier;
        protected Position mContextMenuPosition;
        protected ToolTips mTooltips;

        public CircularMarkingMenu(Application application, string id, MarkingMenuIterator menuItr)
        {
            mApplication = application;
            mUniqueIdentifier = id;
            BuildItems(menuItr);
        }

        public Application Application
        {
            get { return mApplication; }
        }

        public string UniqueIdentifier
        {
            get { return mUniqueIdentifier; }
        }

        /// <summary>Whether the context-menu entries show their long text.</summary>
        public bool UseLongTextForCtxMenu { get; set; }

        /// <summary>The slots laid out, in the order they were added.</summary>
        public IList<MarkingMenuSlot> Slots
        {
            get { return mSlots; }
        }

        public bool HasOverflowMenu { get; private set; }

        public RibbonControls OverflowItems { get; private set; }

        public int OverflowDefaultIndex { get; private set; }

        public bool IsShown { get; private set; }

        public Point Location { get; private set; }

        public Window Window { get; private set; }

        public MarkingMenuItemMgd ChosenItem { get; private set; }

        /// <summary>Clears the slots before the items are added.</summary>
        protected void Compose()
        {
            mSlots.Clear();
            HasOverflowMenu = false;
        }

        /// <summary>Adds every "MenuItem" of the menu's "MenuItems".</summary>
        protected virtual void BuildItems(MarkingMenuIterator menuItr)
        {
            Compose();
            menuItr.Next("MenuItem");
            while (!menuItr.IsDone("MenuItems"))
            {
                MarkingMenuStructItemInfo itemInfo = BuildItem(menuItr);
                if (itemInfo != null)
                    AddItem(itemInfo.Position, itemInfo.Name, null, itemInfo.Name);
                menuItr.Next();
            }
        }

        /// <summary>The item at the iterator, or null where the iterator is not on a "MenuItem".</summary>
        protected MarkingMenuStructItemInfo BuildItem(MarkingMenuIterator menuItr)
        {
            if (menuItr.Current == null || menuItr.Current.Name != "MenuItem")
                return null;
            return new MarkingMenuStructItemInfo
            {
                Name = menuItr.CurrentName(),
                Position = (Position)Enum.Parse(typeof(Position), menuItr.Attribute("Position")),
                Type = menuItr.CurrentType()
            };
        }

        /// <summary>Puts an item in a slot; a slot holds one item.</summary>
        protected void AddItem(Position position, string text, Bitmap icon, string value)
        {
            mSlots.RemoveAll(s => s.Position == position);
            mSlots.Add(new MarkingMenuSlot { Position = position, Text = text, Icon = icon, Value = value });
        }

        public bool ContainsItem(string value)
        {
            return mSlots.Exists(s => s.Value == value);
        }

        /// <summary>The native item running this value; none, as the native engine is lost.</summary>
        public MarkingMenuItemMgd GetItem(string value)
        {
            return null;
        }

        protected void AddOverflowMenu()
        {
            HasOverflowMenu = true;
        }

        /// <summary>The entries of the overflow list, and which one is the default.</summary>
        public void SetOverflowItems(RibbonControls items, int defaultIndex)
        {
            OverflowItems = items;
            OverflowDefaultIndex = defaultIndex;
        }

        public virtual void OnPreShow()
        {
        }

        /// <summary>Shows the menu at the location of the window; a menu with an overflow list asks
        /// the marking-menu events to fill it first.</summary>
        public void Show(Point location, Window window)
        {
            Location = location;
            Window = window;
            if (HasOverflowMenu && mApplication != null)
            {
                AirMenuEvents events = mApplication.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
                if (events != null)
                    events.FireUpdateOverflow(this);
            }
            IsShown = true;
        }

        public virtual void OnPostShow()
        {
        }

        public virtual bool showItemToolTip(MarkingMenuItemMgd item, int x, int y)
        {
            return false;
        }

        public virtual void itemChosen(MarkingMenuItemMgd item)
        {
            ChooseItem(item);
        }

        /// <summary>Records the item and reports it to the marking-menu events (sender: the item by its value).</summary>
        protected void ChooseItem(MarkingMenuItemMgd item)
        {
            ChosenItem = item;
            if (item != null)
                ReportChosen(new AirMenuItem { Id = item.Value(), Tag = item.Tag(), IsCheckable = item.IsCheckable(), IsChecked = item.IsChecked() });
        }

        /// <summary>The user picks the slot at this position on the shown menu, which closes. The lost engine
        /// hands no native item to itemChosen, so the slot's item (its value, its position as tag) is
        /// reported as ChooseItem reports one.</summary>
        public void ChooseSlot(Position position)
        {
            MarkingMenuSlot slot = mSlots.Find(s => s.Position == position);
            if (!IsShown || slot == null)
                return;
            IsShown = false;
            ReportChosen(new AirMenuItem { Id = slot.Value, Tag = (int)position });
        }

        private void ReportChosen(AirMenuItem item)
        {
            AirMenuEvents events = mApplication == null ? null : mApplication.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
            if (events != null)
                events.FireItemSelected(item);
        }

        /// <summary>Selects the highlighted objects when nothing is selected.</summary>
        protected void PerformPreselect()
        {
            Document document = mApplication == null ? null : mApplication.ActiveDocument;
            if (document != null && document.SelectionSet != null && document.SelectionSet.Count == 0 && document.HighlightSet != null)
            {
                foreach (var pathedObject in document.HighlightSet)
                    document.SelectionSet.Add(pathedObject);
            }
        }
    }
}
