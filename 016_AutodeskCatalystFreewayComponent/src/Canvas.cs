using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a canvas node in the canvas tree
    //!
    //! @ingroup FreewayBrowser
    //!
    public class Canvas : BrowserNodeGadget
    {
        /// <summary>
        /// Canvas node icon. Only the default-state image is supplied.
        /// </summary>
        public Canvas(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.Canvas);
        }
    }

    /// <summary>
    /// Folder gadget that groups canvases. It shows the generic folder bitmap.
    /// </summary>
    public class Canvases : BrowserNodeGadget
    {
        public Canvases(BrowserNode bn)
            : base(bn)
        {
            SetImages(null, Statics.GenericFolder);
        }
    }
}
