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
    /// Title-bar button that shows or hides the favorite folders.
    /// </summary>
    public class ToggleFavFoldersButton : BrowserGadget
    {
        public ToggleFavFoldersButton(BrowserTree b)
            : base(b)
        {
            SetImages(Statics.Folder, Statics.Folder);
            Extents = new Rectangle(0, 0, 16, 16);
            mbHidden = false;
        }

        public override void OnMouseLeftClick(MouseEventContext ctx)
        {
            Browser.BrowserControl.ToggleFavoriteFoldersVisibility();
        }
    }
}
