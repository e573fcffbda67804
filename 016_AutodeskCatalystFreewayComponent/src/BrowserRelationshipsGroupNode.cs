/*
 * Defines the browser group node that holds relationships. It shows an expander, a folder icon and
 * a fixed caption, ignores selection in the graphics view, and accepts no nodes dropped into it.
 */
#region Using Statements

using System.Resources;

using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

#endregion Using Statements

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents an browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserRelationshipsGroupNode : BrowserNode
    {
        public BrowserRelationshipsGroupNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new RelationshipsGroupGadget(this));
            // The caption text is the literal given here rather than a resource string.
            Gadgets.AddLast(new Caption(this, "Relationships"));
        }

        public override void SelectObject()
        {
            return; //We don't want to select anything in the graphics display.
        }

        #region IDraggable

        /// <summary>
        /// Rejects every drop into this group, whatever node n is.
        /// </summary>
        public override bool CanDropNodeInside(ref BrowserNode n)
        {
            return false;
        }

        #endregion
    }
}
