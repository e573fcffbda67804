// Stand-in for the ribbon library: a list button whose face runs its current item.

namespace Autodesk.Windows
{
    public class RibbonSplitButton : RibbonListButton
    {
        /// <summary>
        /// A split button runs its current entry from its face; otherwise it only opens its list.
        /// </summary>
        public bool IsSplit { get { return Get("IsSplit", true); } set { Set("IsSplit", value); } }
        public bool AutoCollapseToButton { get { return Get<bool>("AutoCollapseToButton"); } set { Set("AutoCollapseToButton", value); } }
        public RibbonSplitButtonListStyle ListStyle { get { return Get("ListStyle", RibbonSplitButtonListStyle.Updown); } set { Set("ListStyle", value); } }
        public RibbonImageSize ListImageSize { get { return Get("ListImageSize", RibbonImageSize.Standard); } set { Set("ListImageSize", value); } }
    }
}
