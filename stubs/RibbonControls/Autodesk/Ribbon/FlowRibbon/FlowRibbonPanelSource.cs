// Stand-in for the ribbon library: the content of a flow panel. OriginalItems holds every item in order, a panel break
// starting the slide-out; Items is what the panel shows, laid out again from OriginalItems on reflow.
// Commands moved out of the main panel are kept as placeholders.
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonPanelSource : RibbonPanelSource
    {
        readonly RibbonItemCollection m_originalItems = new RibbonItemCollection();
        readonly Collection<FlowRibbonPlaceHolder> m_movedCommands = new Collection<FlowRibbonPlaceHolder>();

        /// <summary>
        /// Every item of the panel, moved or not; until items are added through the source, the items
        /// the panel was given.
        /// </summary>
        public RibbonItemCollection OriginalItems
        {
            get
            {
                if (m_originalItems.Count == 0)
                {
                    foreach (RibbonItem item in Items)
                        m_originalItems.Add(item);
                }
                return m_originalItems;
            }
        }

        public Collection<FlowRibbonPlaceHolder> MovedCommands { get { return m_movedCommands; } }
        public bool NeedsReflow { get; set; }

        public RibbonItemEnumerator GetFlowItemEnumerator()
        {
            return new RibbonItemEnumerator(OriginalItems);
        }

        /// <summary>
        /// Lays the items out again: the panel shows every item of OriginalItems.
        /// </summary>
        public void Reflow()
        {
            RibbonItem[] items = OriginalItems.ToArray();
            Items.Clear();
            foreach (RibbonItem item in items)
                Items.Add(item);
            NeedsReflow = false;
        }

        public void AddItem(RibbonItem item)
        {
            OriginalItems.Add(item);
            NeedsReflow = true;
        }

        /// <summary>
        /// Puts the item before or after the anchor, taking it from where it was.
        /// </summary>
        public void InsertItem(RibbonItem item, RibbonItem anchor, bool after)
        {
            OriginalItems.Remove(item);
            int index = OriginalItems.IndexOf(anchor);
            OriginalItems.Insert(index < 0 ? OriginalItems.Count : (after ? index + 1 : index), item);
            NeedsReflow = true;
        }

        public bool HasSlideout()
        {
            return SlideoutIndex() >= 0;
        }

        public void AddSlideout()
        {
            if (!HasSlideout())
                AddItem(new RibbonPanelBreak());
        }

        public void InsertBeforeSlideout(RibbonItem item)
        {
            int index = SlideoutIndex();
            OriginalItems.Insert(index < 0 ? OriginalItems.Count : index, item);
            NeedsReflow = true;
        }

        public void MoveToSlideout(RibbonItem item)
        {
            AddSlideout();
            OriginalItems.Remove(item);
            OriginalItems.Add(item);
            NeedsReflow = true;
        }

        public void MoveFromSlidout(RibbonItem item)
        {
            OriginalItems.Remove(item);
            InsertBeforeSlideout(item);
        }

        public void RemoveItem(string id)
        {
            foreach (RibbonItem item in OriginalItems.Where(item => item.Id == id).ToList())
                RemoveItem(item);
        }

        public void RemoveItem(RibbonItem item)
        {
            OriginalItems.Remove(item);
            Items.Remove(item);
            foreach (FlowRibbonPlaceHolder moved in m_movedCommands.Where(moved => moved.ActualFlowItem.HostedRibbonItem == item).ToList())
                m_movedCommands.Remove(moved);
            NeedsReflow = true;
        }

        public void ClearItems()
        {
            m_originalItems.Clear();
            Items.Clear();
            m_movedCommands.Clear();
            NeedsReflow = true;
        }

        /// <summary>
        /// Moves the command with the id out of the main panel; an unknown or already moved id is
        /// ignored.
        /// </summary>
        public void MoveCommand(string id)
        {
            IFlowRibbonItem item = OriginalItems.FirstOrDefault(x => x.Id == id) as IFlowRibbonItem;
            if (item != null && !IsItemMoved(id))
                m_movedCommands.Add(new FlowRibbonPlaceHolder(item.FlowItem));
        }

        public bool IsItemMoved(string id)
        {
            return m_movedCommands.Any(moved => moved.ActualFlowItem.HostedRibbonItem.Id == id);
        }

        /// <summary>
        /// An item is in the main panel when it stands before the slide-out and was not moved out.
        /// </summary>
        public bool IsItemInMainPanel(RibbonItem item)
        {
            int slideout = SlideoutIndex();
            int index = OriginalItems.IndexOf(item);
            return (slideout < 0 || index < slideout) && !m_movedCommands.Any(moved => moved.ActualFlowItem.HostedRibbonItem == item);
        }

        public RibbonItem FindItemByCookie(string cookie)
        {
            return OriginalItems.FirstOrDefault(item => item.Cookie == cookie);
        }

        /// <summary>
        /// Whether the item only holds the place of an item moved out of the main panel.
        /// </summary>
        public static bool IsFlowPlaceHolder(RibbonItem item)
        {
            return item is FlowRibbonPlaceHolder;
        }

        int SlideoutIndex()
        {
            for (int i = 0; i < OriginalItems.Count; i++)
            {
                if (OriginalItems[i] is RibbonPanelBreak)
                    return i;
            }
            return -1;
        }
    }
}
