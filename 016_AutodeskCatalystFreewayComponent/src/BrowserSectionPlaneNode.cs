using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of a section plane: eye and caption.
    /// </summary>
    public class BrowserSectionPlaneNode : BrowserNode
    {
        public BrowserSectionPlaneNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserSectionPlaneNode(Browser, ModelObject);
        }
    }
}
