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
    }
}
