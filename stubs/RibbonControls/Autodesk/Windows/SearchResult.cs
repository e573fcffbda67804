// Stand-in for the ribbon library: an entry found by the application menu's search.

namespace Autodesk.Windows
{
    public class SearchResult
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
