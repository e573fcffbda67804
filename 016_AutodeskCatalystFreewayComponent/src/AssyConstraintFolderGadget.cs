/*
 * Gives the browser node for an assembly-constraints folder the generic folder icon, set once when
 * the gadget is created, with no highlighted variant.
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
    public class AssyConstraintFolderGadget : BrowserNodeGadget
    {
        public AssyConstraintFolderGadget(BrowserNode bn)
            : base(bn)
        {
            // The null first argument leaves the gadget without a highlighted image, so it keeps
            // only the plain folder icon.
            SetImages(null,
                Statics.GenericFolder);
        }
    }
}
