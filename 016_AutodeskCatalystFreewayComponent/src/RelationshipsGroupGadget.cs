/*
 * Supplies the folder icon gadget for relationships group nodes. BrowserRelationshipsGroupNode
 * places it between its expander and caption, and it only sets the generic folder image.
 */
using System.Resources;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a associative group browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class RelationshipsGroupGadget : BrowserNodeGadget
    {
        public RelationshipsGroupGadget(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.GenericFolder);
        }
    }
}
