using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Command item that can be marked as not selectable, used by the split button to keep it from
    /// becoming current.
    /// </summary>
    public class InvFlowRibbonCommandItem 
        : FlowRibbonCommandItem
    {
        public InvFlowRibbonCommandItem()
        {
        }

        public bool IsSelectable
        {
            get { return m_bSelectable; }
            set
            {
                if (m_bSelectable == value)
                    return;
                m_bSelectable = value;
                NotifyPropertyChanged("IsSelectable");
            }
        }
        /// <summary>
        /// Items are selectable unless set otherwise.
        /// </summary>
        private bool m_bSelectable = true;

        /// <summary>
        /// Marks an item that sits in a drop-down of the panel, so the customize dialog can list it
        /// among the commands in flyouts.
        /// </summary>
        public bool FlyoutItem
        {
            get { return m_bFlyoutItem; }
            set
            {
                if (m_bFlyoutItem == value)
                    return;
                m_bFlyoutItem = value;
                NotifyPropertyChanged("FlyoutItem");
            }
        }
        private bool m_bFlyoutItem;
    }
}
