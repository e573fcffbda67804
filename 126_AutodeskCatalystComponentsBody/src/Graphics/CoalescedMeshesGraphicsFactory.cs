/*
 * Shared factory for coalesced mesh sets. It builds graphics only for display nodes whose object
 * is CoalescedMeshes. For a body that has coalesced meshes it hides and disables the body's own
 * mesh and face nodes; for a body without them it strips those attributes again. It passes
 * requests to show or hide a single child on to the base class only when the body has coalesced
 * meshes.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Body.Objects;


namespace Autodesk.Catalyst.Components.Body.Graphics
{
    class CoalescedMeshesGraphicsFactory : CoalescedGraphicsFactory
    {
        private static CoalescedMeshesGraphicsFactory mInstance;
        public static CoalescedMeshesGraphicsFactory Instance
        {
            get
            {
                // Created on the first read of Instance; every later read returns that same
                // object.
                if (mInstance == null)
                {
                    mInstance = new CoalescedMeshesGraphicsFactory();
                }
                return mInstance;
            }
        }
        #region GraphicsFactory Override
        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            CoalescedMeshes coalescedMeshEntitySet = request.DisplayNode.Object as CoalescedMeshes;

            // Any other display object gets nothing: returning before base.OnCreate skips both
            // graphics creation and the unselectable setting.
            if (coalescedMeshEntitySet == null)
            {
                return;
            }

            base.OnCreate(request);

        }
        #endregion
        #region Adjust body states
        // Dissapears the individual faces and adds the coalesced face to be drawing. 
        internal void AdjustBodyStates(Objects.Body body, Group bodyNode)
        {
            // The two branches undo each other: the first tags attributes with client id 128 and
            // adds disabled attributes for 190, the second removes attributes tagged 128 and those
            // disabled attributes.
            if (body.CoalescedMeshes.Count > 0)
            {
                // dirty hack to hide the individual faces. 
                Node nodeMeshes = GetNodeFromDisplayNode(body.Meshes);
                Node nodeFaces = GetNodeFromDisplayNode(body.Faces);

                // Hide anything in the body to prevent dual rendering
                if (nodeMeshes != null)
                {
                    nodeMeshes.Attributes.SetVisibility(false, 128);

                    // make it unselectable.
                    nodeMeshes.Attributes.SetSelectability( Selectability.SelectableAlways, 128);
                    // make it unselectable and undraggable
                    RemoveDisabledAttributes( nodeMeshes);
                    // The earlier RemoveDisabledAttributes call keeps repeated adjustments from
                    // stacking one extra disabled attribute per call.
                    nodeMeshes.Attributes.Add( new DisabledAttribute( 190));
                }
                if (nodeFaces != null)
                {
                    nodeFaces.Attributes.SetVisibility(false, 128);
                    nodeFaces.Attributes.SetSelectability( Selectability.SelectableAlways, 128);
                    // make it unselectable and undraggable
                    RemoveDisabledAttributes( nodeFaces);
                    nodeFaces.Attributes.Add( new DisabledAttribute( 190));
                }
            }
            else
            {
                // dirty hack to hide the individual faces. 
                Node nodeMeshes = GetNodeFromDisplayNode(body.Meshes);
                Node nodeFaces = GetNodeFromDisplayNode(body.Faces);


                // GetNodeFromDisplayNode can return null, so each node is checked and restored on
                // its own.
                if (nodeMeshes != null)
                {
                    // Removes attributes tagged with client id 128 and the disabled attributes
                    // for client id 190.
                    nodeMeshes.Attributes.RemoveByClientId( 128);
                    RemoveDisabledAttributes( nodeMeshes);
                }
                if (nodeFaces != null)
                {
                    nodeFaces.Attributes.RemoveByClientId( 128);
                    RemoveDisabledAttributes( nodeFaces);
                }
            }
        }

        // The disabled attributes carry client id 0 (190 is the client they disable), so they are
        // found by matching rather than by RemoveByClientId.
        private static void RemoveDisabledAttributes(Node node)
        {
            // This instance is used only as a probe for Matches and is never attached to a node.
            DisabledAttribute disabledAttribute = new DisabledAttribute( 190);
            foreach (var a in node.Attributes.DisabledAttributes)
            {
                DisabledAttribute disabled = a as DisabledAttribute;
                if (null != disabled && disabled.Matches(disabledAttribute))
                {
                    node.Attributes.Remove(disabled);
                }
            }
        }
        #endregion

        #region Visibility Overrides
        internal void ShowCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            // Bodies without coalesced meshes are skipped, so the base class never changes their
            // paths.
            if (body.CoalescedMeshes.Count > 0)
            {
                OnShowCoalescedChild(body, nodePath, bForSelect);
            }
        }
        internal void HideCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            // Same guard as show, so that hide only runs for bodies for which show could have run.
            if (body.CoalescedMeshes.Count > 0)
            {
                OnHideCoalescedChild(body, nodePath, bForSelect);
            }
        }

        #endregion
    }
}
