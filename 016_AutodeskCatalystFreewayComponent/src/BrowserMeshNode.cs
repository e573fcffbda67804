using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of a mesh body: expander, eye, body icon and caption.
    /// </summary>
    public class BrowserMeshNode : BrowserNode
    {
        public BrowserMeshNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new Body(this));
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserMeshNode(Browser, ModelObject);
        }
    }
}
