/*
 * Icon gadget that gives its node the named-view image.
 */
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class NamedView : BrowserNodeGadget
    {
        public NamedView(BrowserNode bn)
            : base(bn)
        {
            SetImages(null, PlugIn.Statics.NamedView);
        }
    }
}
