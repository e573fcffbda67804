using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node holding the document's saved (named) views.
    /// </summary>
    public class BrowserNamedViewsGroupNode : BrowserNode
    {
        public BrowserNamedViewsGroupNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new NamedViewsGroup(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserNamedViewsGroupNode(Browser, ModelObject);
        }
    }
}
