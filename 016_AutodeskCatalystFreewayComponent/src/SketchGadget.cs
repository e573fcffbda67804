/*
 * Gives a browser node the sketch plane icon together with a tooltip taken from the resource
 * strings. It adds no other behaviour.
 */
using System.Resources;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a sketch browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class SketchGadget : BrowserNodeGadget
    {
        public SketchGadget(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.SketchPlane);
            // The tooltip text is read from the resources class rather than written here.
            this.Tooltip = Properties.Resources.IDS_BROWSER_SKETCHGADGET_TOOLTIP;
        }
    }
}
