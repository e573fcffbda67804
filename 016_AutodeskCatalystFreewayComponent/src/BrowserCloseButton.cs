using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Close button of the browser's title bar: hides the browser.
    /// </summary>
    public class BrowserCloseButton : BrowserGadget
    {
        public BrowserCloseButton(BrowserTree b)
            : base(b)
        {
            SetImages(Statics.Empty, Statics.Empty);
            Extents = new Rectangle(0, 0, 16, 16);
            mbHidden = false;
        }

        public override void OnMouseLeftClick(MouseEventContext ctx)
        {
            Browser.BrowserControl.ToggleBrowserVisibility();
        }
    }
}
