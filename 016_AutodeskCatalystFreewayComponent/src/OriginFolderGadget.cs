/*
 * Supplies the gadget that shows the generic folder icon; it has no behaviour beyond setting that
 * image.
 */
#region Using Statements


using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

#endregion Using Statements

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class OriginFolderGadget : BrowserNodeGadget
    {
        public OriginFolderGadget(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.GenericFolder);
        }
    }
}
