// Stand-in for the ribbon library: an entry of the application menu.

namespace Autodesk.Windows
{
    public class ApplicationMenuItem : RibbonMenuItem
    {
        public int MaxDescriptionLines { get { return Get<int>("MaxDescriptionLines"); } set { Set("MaxDescriptionLines", value); } }
        public string Shortcut { get { return Get<string>("Shortcut"); } set { Set("Shortcut", value); } }
    }
}
