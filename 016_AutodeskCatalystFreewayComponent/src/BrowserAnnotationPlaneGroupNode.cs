/*
 * Defines the browser tree node for an annotation plane group. It wraps a model object in a
 * BrowserNode with expander, visibility eye, group icon and caption gadgets, and can produce a
 * fresh copy of itself.
 */
using System;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents an annotation plane group node in the browser.
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserAnnotationPlaneGroupNode : BrowserNode
    {
        public BrowserAnnotationPlaneGroupNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            // The expander is placed at the front of the gadget list and the rest are appended in
            // the order shown, so the caption ends up as the last gadget.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new AnnotationPlaneGroup(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        #region ICloneable Members


        //! @brief Clones the browser node
        //!
        //! @returns A cloned browser node
        //!
        public override object Clone()
        {
            // The copy is rebuilt through the constructor from the same browser and model object,
            // so it gets new gadgets of its own rather than sharing this node's.
            BrowserAnnotationPlaneGroupNode clonedNode = new BrowserAnnotationPlaneGroupNode(this.Browser, ModelObject);
            return clonedNode;
        }

        #endregion
    }
}
