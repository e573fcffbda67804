
/*
 * Browser node gadget for a group of annotation planes, shown with the generic folder image, which
 * is set when the gadget is constructed.
 */
using static Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.Statics;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class AnnotationPlaneGroup : BrowserNodeGadget
    {
        #region "Constructors/Destructors"

        public AnnotationPlaneGroup(BrowserNode bn)
            : base(bn)
        {
            this.SetImages(null, GenericFolder);
        }
        #endregion
    }
}
