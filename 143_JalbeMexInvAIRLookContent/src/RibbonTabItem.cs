using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// A tab the customize dialog can put a user panel on, named by its ribbon and tab ids; dirty
    /// while its user commands have changes not yet cached.
    /// </summary>
    public class RibbonTabItem
    {
        private string mText;

        public RibbonTabItem(FlowRibbonControl ribbon, RibbonTab tab)
        {
            RibbonId = ribbon.Id;
            TabId = tab.Id;
            mText = ribbon.VisibleName + " | " + tab.Title;
        }

        public string RibbonId { get; private set; }
        public string TabId { get; private set; }
        public bool IsDirty { get; set; }

        /// <summary>
        /// Shown in the dialog's tab list: "ribbon | tab".
        /// </summary>
        public override string ToString()
        {
            return mText;
        }
    }
}
