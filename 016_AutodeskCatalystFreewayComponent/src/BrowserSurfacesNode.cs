using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node holding a component's surface groups.
    /// </summary>
    public class BrowserSurfacesNode : BrowserNode
    {
        public BrowserSurfacesNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Surfaces(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserSurfacesNode(Browser, ModelObject);
        }
    }
}
