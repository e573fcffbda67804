using System;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
    /// <summary>
    /// Graphics factory for built coalesced line list objects.
    /// </summary>
    internal class CoalescedLineListsGraphicsFactory : CoalescedGraphicsFactory
    {
        /// <summary>
        /// Client id of the body attributes.
        /// </summary>
        private const byte BodyImplClient = 128;

        /// <summary>
        /// Client id of the disabled attributes set by the body.
        /// </summary>
        private const byte BodyImplDisabledClient = 190;

        /// <summary>
        /// Visibility flags used for nodes hidden within a coalition.
        /// </summary>
        private const byte CoalescedVisibilityFlags = 48;

        /// <summary>
        /// The singleton is created lazily on first access to Instance.
        /// </summary>
        private static CoalescedLineListsGraphicsFactory mInstance;

        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        public static CoalescedLineListsGraphicsFactory Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new CoalescedLineListsGraphicsFactory();
                }

                return mInstance;
            }
        }
        
        /// <summary>
        /// The default constructor.
        /// </summary>
        public CoalescedLineListsGraphicsFactory()
            : base()
        {
        }
        
        /// <summary>
        /// Do the work of clearing the node states.
        /// </summary>
        /// <param name="node">The node.</param>
        private void ClearSubBodyStates(Node node)
        {
            // Only the attributes owned by BodyImplClient are removed. Settings from other clients
            // on the same node stay in place.
            Autodesk.Catalyst.Components.Display.Attributes.Attributes attributes = node.Attributes.GetAttributesByClientId(BodyImplClient);
            
            node.Attributes.Remove(attributes.VisibilityAttribute);
            node.Attributes.Remove(attributes.SelectabilityAttribute);
            
            DisabledAttribute disabledAttribute = new DisabledAttribute(BodyImplDisabledClient);
            DisabledAttribute disabled;
            
            // Get the list of disabled attributes and remove all the ones that match this one.
            foreach (Autodesk.Catalyst.Components.Display.Attributes.Attribute a in node.Attributes.GetAttributesResolvedWith(disabledAttribute))
            {
                // Only DisabledAttribute entries that match one carrying the body's disabled
                // client id are removed.
                disabled = a as DisabledAttribute;

                if (null != disabled && disabled.Matches(disabledAttribute))
                {
                    node.Attributes.Remove(disabled);
                }
            }
        }

        /// <summary>
        /// Clear the graphical body states for a body built with coalesced edge visibility.
        /// </summary>
        /// <param name="body">The body to clear the states from.</param>
        internal void ClearBodyStates(Objects.Body body)
        {
            // Lines and edges are cleared independently, and a missing node for either is skipped.
            Node linesNode = GetNodeFromDisplayNode(body.Lines);
            Node edgesNode = GetNodeFromDisplayNode(body.Edges);
            
            if (null != linesNode)
            {
                ClearSubBodyStates(linesNode);
            }
            
            if (null != edgesNode)
            {
                ClearSubBodyStates(edgesNode);
            }
        }
        
        /// <summary>
        /// Adjust the graphical states for a built body if the body
        /// has coalesced edges.
        /// </summary>
        /// <param name="body">The body to create graphics for.</param>
        /// <param name="bodyNode">The containing body node.</param>
        internal void AdjustBodyStates(Objects.Body body, Group bodyNode)
        {
            // When the body has coalesced line lists, the separate lines and edges nodes are
            // hidden, kept selectable and disabled, so that only the coalesced graphics draw them.
            // Otherwise the body's own overrides are dropped and the nodes show normally.
            if (body.CoalescedLineLists.Count > 0)
            {
                // Force visibility off of our individual nodes.
                Node linesNode = GetNodeFromDisplayNode(body.Lines);
                Node edgesNode = GetNodeFromDisplayNode(body.Edges);
                
                if (null != linesNode)
                {
                    // Wipe out any vizibility and selectability settings.
                    linesNode.Attributes.SetVisibility(false, BodyImplClient, CoalescedVisibilityFlags);
                    // Selection stays Always plus Accelerated, so the hidden nodes can still be
                    // picked through the coalition.
                    linesNode.Attributes.SetSelectability(Selectability.SelectableAlways, BodyImplClient);
                    // Disable the line list within coalition.
                    linesNode.Attributes.Add(new DisabledAttribute(BodyImplDisabledClient));
                }
                
                if (null != edgesNode)
                {
                    // Wipe out any vizibility and selectability settings.
                    edgesNode.Attributes.SetVisibility(false, BodyImplClient, CoalescedVisibilityFlags);
                    edgesNode.Attributes.SetSelectability(Selectability.SelectableAlways, BodyImplClient);
                    // Disable the line list within coalition.
                    edgesNode.Attributes.Add(new DisabledAttribute(BodyImplDisabledClient));
                }
            }
            else
            {
                // No coalition exists here, so every attribute this body client set on lines and
                // edges is removed.
                Node linesNode = GetNodeFromDisplayNode(body.Lines);
                Node edgesNode = GetNodeFromDisplayNode(body.Edges);
                
                if (null != linesNode)
                {
                    linesNode.Attributes.RemoveByClientId(BodyImplClient);
                }
                
                if (null != edgesNode)
                {
                    edgesNode.Attributes.RemoveByClientId(BodyImplClient);
                }
            }
        }
        
        /// <summary>
        /// Make a child of a coalesced node visible.
        /// </summary>
        /// <param name="body">The body within a coalition.</param>
        /// <param name="nodePath">The child participant's node.</param>
        /// <param name="bForSelect">Qualified for selection purposes.</param>
        internal void ShowCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            // Without coalesced line lists there are no coalesced children, so the call does
            // nothing.
            if (body.CoalescedLineLists.Count > 0)
            {
                OnShowCoalescedChild(body, nodePath, bForSelect);
            }
        }
        
        /// <summary>
        /// Hide a child of a coalesced node from view.
        /// </summary>
        /// <param name="body">The body within a coalition.</param>
        /// <param name="nodePath">The child participant's node.</param>
        /// <param name="bForSelect">Qualified for selection purposes.</param>
        internal void HideCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            // Like ShowCoalescedChild, this does nothing when the body has no coalesced line
            // lists.
            if (body.CoalescedLineLists.Count > 0)
            {
                OnHideCoalescedChild(body, nodePath, bForSelect);
            }
        }
        
        /// <summary>
        /// Called on create.
        /// </summary>
        /// <param name="request">The request.</param>
        protected override void OnCreate(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // Requests whose object is not a CoalescedLineLists produce no graphics.
            Objects.CoalescedLineLists body = request.DisplayNode.Object as Objects.CoalescedLineLists;

            if (null == body)
            {
                return;
            }

            base.OnCreate(request);
            
            // The Edge qualification bit is added only when the result is a scene Node.
            Autodesk.Catalyst.Components.Display.Scene.Node node = request.Result as Autodesk.Catalyst.Components.Display.Scene.Node;
            
            if (null != node)
            {
                // Add Qualification Attribute
                node.Attributes.Add(new QualificationAttribute(Body.PlugIn.Globals.CatalystQualificationBits.Edge));
            }
        }
    }
}
