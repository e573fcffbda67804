using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// A command the application menu's search found on the ribbon or in the menu; running it shows
    /// where it sits.
    /// </summary>
    public class InventorSearchResult : SearchResult
    {
        internal InventorSearchResult(RibbonItem item, SearchResultSource source, InvFlowRibbonSearchLocation location, InvFlowRibbonSplitButton hostSplitButton)
        {
            Id = item.Id;
            Text = item.Text;
            Source = source;
            Location = location;
            HostSplitButton = hostSplitButton;
        }

        public SearchResultSource Source { get; private set; }
        internal InvFlowRibbonSearchLocation Location { get; private set; }

        /// <summary>
        /// The split button the command was found in, or null.
        /// </summary>
        public InvFlowRibbonSplitButton HostSplitButton { get; private set; }

        public void ShowLocation()
        {
            if (Location != null && Location.IsValid())
            {
                Location.StartShow();
                Location.Highlight(true);
            }
        }
    }
}
