/*
 * Icon gadget that shows the generic folder image for its node.
 */
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class NamedViewsGroup : BrowserNodeGadget
    {
        public NamedViewsGroup(BrowserNode bn)
            : base(bn)
        {
            SetImages(null, PlugIn.Statics.GenericFolder);
        }
    }
}
