/*
 * Picks one of four component icons for a browser node, based on whether the node has a component
 * subtree and whether the model object reports itself as grounded.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Component : BrowserNodeGadget
    {
        private bool mbHasCompSubTree = false;

        /// <summary>
        /// Builds the gadget as a component without a subtree.
        /// </summary>
        public Component(BrowserNode bn)
            : base(bn)
        {
            mbHasCompSubTree = false;

            SetImages();
        }

        public Component(BrowserNode bn, bool bHasCompSubTree)
            : base(bn)
        {
            mbHasCompSubTree = bHasCompSubTree;

            SetImages();
        }

        /// <summary>
        /// The node's model object must implement the component-instance interface, because
        /// IsGrounded is called on it directly. For example, a grounded node with a subtree gets
        /// the grounded subtree icon, while an ungrounded node without one gets the plain component
        /// icon.
        /// </summary>
        public void SetImages()
        {
            IFreewayBrowserContextForComponentInstance component = BrowserNode.ModelObject.Object as IFreewayBrowserContextForComponentInstance;
            

            if (mbHasCompSubTree)
            {
                if (component.IsGrounded())
                {
                    SetImages(null, Statics.ComponentWithSubTreeGrounded);
                }
                else
                {
                    SetImages(null, Statics.ComponentWithSubTree);
                }
            }
            else
            {
                if (component.IsGrounded())
                {
                    SetImages(null, Statics.ComponentGrounded);
                }
                else
                {
                    SetImages(null, Statics.Component);
                }
            }
        }

    }
}
