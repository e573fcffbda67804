/*
 * Defines the browser tree node for one occurrence of a pattern feature, showing an expander, a
 * pattern icon and a caption. Selection, highlighting and reference checks defer to BrowserNode.
 * The node can be dragged, but it can be reordered only inside folders of the favorites browser.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a pattern occurrence browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserPatternOccurrenceNode : BrowserNode
    {
        public BrowserPatternOccurrenceNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            // The expander goes to the front, and the caption is appended last, after the pattern
            // occurrence icon.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new FeaturePatternOccurrence(this));            
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public void UpdatePatternOccurrenceNode()
        {
            IFreewayFeatureObject feature = ModelObject.Object as IFreewayFeatureObject;
        }

        /// <summary>
        /// Selection uses the BrowserNode behaviour unchanged, as does highlighting below.
        /// </summary>
        public override void SelectObject()
        {
            base.SelectObject();  
        }

        public override void HighlightObject()
        {
            base.HighlightObject();
        }

        /// <summary>
        /// Gives the same answer as the base implementation: true when the base reports a
        /// reference, false otherwise.
        /// </summary>
        public override bool IsObjectReferenced(PathedObject po)
        {
            bool test = base.IsObjectReferenced(po);
            if (test)
            {
                return test;
            }
            return false;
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
        /// True only for a node in a FavoriteFolders browser whose parent is a FolderNode, whatever
        /// n is.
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
            // A new node for the same browser and model object, with its own freshly built
            // gadgets.
            BrowserPatternOccurrenceNode clonedNode = new BrowserPatternOccurrenceNode(this.Browser, ModelObject);
            return clonedNode;
        }

        #endregion
    }
}
