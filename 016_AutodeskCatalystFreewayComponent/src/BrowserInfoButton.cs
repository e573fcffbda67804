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
    /// Info button of the title bar: turns the nodes' info panes on and off.
    /// </summary>
    public class BrowserInfoButton : BrowserGadget
    {
        public BrowserInfoButton(BrowserTree b)
            : base(b)
        {
            SetImages(Statics.Empty, Statics.Empty);
            Extents = new Rectangle(0, 0, 16, 16);
            mbHidden = false;
        }

        public override void OnMouseLeftClick(MouseEventContext ctx)
        {
            Browser.ShowInfoPane = !Browser.ShowInfoPane;
            Browser.ResetBrowserDisplayList();
        }
    }
}
