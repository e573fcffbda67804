/*
 * Shows the generic folder icon for a sketch group node and sets its tooltip from the resource
 * strings; it has no other behaviour.
 */
using System.Resources;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a sketch group browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class SketchGroupGadget : BrowserNodeGadget
    {
        public SketchGroupGadget(BrowserNode bn)
            : base(bn)
        {
            SetImages(null, Statics.GenericFolder);
            this.Tooltip = Resources.IDS_BROWSER_SKETCHGROUP_TOOLTIP;
        }
    }
}
