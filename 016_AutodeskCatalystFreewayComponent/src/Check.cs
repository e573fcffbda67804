/*
 * Shows a check icon on a browser node, set once when the gadget is created with no highlighted
 * variant.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Check : BrowserNodeGadget
    {
        public Check(Application application, Window window, BrowserNode bn)
            : base(bn)
        {
            // The application and window arguments play no part here; only the node goes to the
            // base, and the null first image leaves no highlighted version.
            SetImages(
                null,
                Statics.CheckDefault);
        }
    }
}
