/*
 * Folder icon gadget: it shows the search-folder image when the node's model object is a
 * FreewayFavorites marked IsSearchFolder, and the plain folder image in every other case,
 * including null.
 */
using System;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Folder : BrowserNodeGadget
    {
        public Folder(BrowserNode bn)
            : base(bn)
        {
            if (bn != null && bn.ModelObject != null
                && bn.ModelObject.Object is FreewayFavorites && (bn.ModelObject.Object as FreewayFavorites).IsSearchFolder)
            {
                SetImages(null, PlugIn.Statics.SearchFolder);
            }
            else
            {
                SetImages(null, PlugIn.Statics.Folder);
            }
        }
    }
}
