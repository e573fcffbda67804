using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of a surface group (gaps, overlaps, near misses, short edges found by a check).
    /// </summary>
    public class BrowserSurfaceGroupNode : BrowserNode
    {
        public BrowserSurfaceGroupNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new SurfaceGroup(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserSurfaceGroupNode(Browser, ModelObject);
        }
    }
}
