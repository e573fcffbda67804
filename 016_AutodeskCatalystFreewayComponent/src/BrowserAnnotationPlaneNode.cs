/*
 * Defines the browser tree node for a single annotation plane, with expander, eye, plane icon and
 * caption gadgets. The node can always be dragged, but it can be reordered only inside folders of
 * the favorites browser.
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
    //! @brief This class represents an annotation plane node in the browser.
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserAnnotationPlaneNode : BrowserNode
    {
        public BrowserAnnotationPlaneNode(BrowserTree browser, PathedObject fwobject) : base(browser, fwobject)
        {
            // The expander is placed at the front and the others are appended, which leaves the
            // caption as the last gadget.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new AnnotationPlane(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        #region IDraggable

        public override bool IsDraggable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true only when this node lives in a FavoriteFolders browser and its parent is a
        /// FolderNode. The candidate node n is not examined, so within such folders any neighbour
        /// is accepted.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            if ((Browser as FavoriteFolders != null) && (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region ICloneable Members


        //! @brief Clones the browser node
        //!
        //! @returns A cloned browser node
        //!
        public override object Clone()
        {
            // Only the browser and model object carry over to the copy; its gadgets are recreated
            // by the constructor.
            BrowserAnnotationPlaneNode clonedNode = new BrowserAnnotationPlaneNode(this.Browser, ModelObject);
            return clonedNode;
        }
        #endregion
    }
}
