/*
 * A browser node gadget shown with the generic folder image; it adds nothing else.
 */
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Surfaces : BrowserNodeGadget
    {
        public Surfaces(BrowserNode bn) :
            base(bn)
        {
            this.SetImages(null, Statics.GenericFolder);
        }
    }
}
