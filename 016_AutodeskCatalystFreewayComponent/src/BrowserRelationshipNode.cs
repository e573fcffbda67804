using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of one relationship under the relationships group.
    /// </summary>
    public class BrowserRelationshipNode : BrowserNode
    {
        public BrowserRelationshipNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddLast(new Caption(this, ""));
        }

        public override object Clone()
        {
            return new BrowserRelationshipNode(Browser, ModelObject);
        }
    }
}
