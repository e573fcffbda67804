using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of a saved (named) view.
    /// </summary>
    public class BrowserNamedViewNode : BrowserNode
    {
        public BrowserNamedViewNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddLast(new NamedView(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserNamedViewNode(Browser, ModelObject);
        }
    }
}
