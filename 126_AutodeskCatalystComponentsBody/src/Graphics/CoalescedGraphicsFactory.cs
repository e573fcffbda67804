/*
 * Base for factories whose body graphics are drawn through one coalesced node instead of per-child
 * nodes. On creation the resulting node is made unselectable. Showing a single child adds a
 * traversal override on the coalesced node, a temporary longevity attribute on the child, and the
 * child's full path to a scene-wide visibility group; hiding looks up and removes those same three
 * things. Hide finds its targets by client id, by traversal flag plus path equality, and by path,
 * so it must receive a path equivalent to the one given to show. Both do nothing for paths of two
 * nodes or fewer.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
    internal abstract class CoalescedGraphicsFactory : EntitiesGraphicsFactory
    {
        private static Guid _kPassGroupID = new Guid("9E2B5E89-AE00-4E39-BDB3-F8693EC71201");
        /// <summary>
        /// Key of the scene attribute group that gathers every shown child path; show and hide must
        /// look up the same key for removal to find what was added.
        /// </summary>
        private static Guid _kVizGroupID = new Guid("36AB7A3F-D674-4C6F-B896-202C68AF8D6F");

        public CoalescedGraphicsFactory()
        {
        }

        #region GraphicsFactory Override
        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // Base creation runs first so request.Result is filled; only a Node result is then
            // made unselectable with client id 128, and other results are left as they are.
            base.OnCreate(request);

            Node node = request.Result as Node;
            if (node != null)
            {
                node.Attributes.SetSelectability(false, true, 128);
            }
        }
        #endregion

        #region Visibility Overrides
        protected void OnShowCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            // Shorter paths are ignored, since the steps below pop the nodes down to the body node
            // and then one more.
            if (nodePath.Count > 2)
            {
                Autodesk.Catalyst.Components.Display.Scene.Scene scene = nodePath.First.Scene;
                Node bodyNode = GetNodeFromDisplayNode(body);
                // nodePath is consumed from the front: the popped nodes up to the body node, plus
                // the next node, form coalescedPath, and nodePath keeps only what lies below them.
                NodePath coalescedPath = nodePath.PopFirstPast(bodyNode);
                coalescedPath.PushLast(nodePath.PopFirst());

                // Let the coalesced node traverse to the individual child
                TraversalAttribute traversal = new TraversalAttribute(new NodePath(nodePath), TraversalFlags.All);
                traversal.OverridePath = coalescedPath;
                traversal.ClientId = 128;
                // Attached to the last node of coalescedPath, which is the node hide searches for
                // a traversal with flag All and an equal path.
                coalescedPath.Last.Attributes.Add(traversal);
                // Tagged 198 so that hide can drop it with RemoveByClientId(198).
                nodePath.Last.Attributes.SetLongevity(LongevityAttribute.Durations.Temporary, 198);

                // vizPath is coalescedPath followed by the remainder; hide rebuilds it the same
                // way so that vizGroup.Remove matches the entry added here.
                NodePath vizPath = new NodePath(coalescedPath);
                vizPath.PushLast(nodePath);

                AttributeGroup vizGroup = scene.GetAttributeGroup(_kVizGroupID);
                // The visibility attribute (priority 64) is added only when the group is empty, so
                // it is created once and later shows only add paths.
                if (vizGroup.Attributes.Count == 0)
                {
                    VisibilityAttribute visibility = new VisibilityAttribute(true);
                    visibility.Priority = 64;
                    vizGroup.Attributes.Add(visibility);
                }
                vizGroup.Add(vizPath);
            }
        }

        protected void OnHideCoalescedChild(Objects.Body body, NodePath nodePath, bool bForSelect)
        {
            if (nodePath.Count > 2)
            {
                Autodesk.Catalyst.Components.Display.Scene.Scene scene = nodePath.First.Scene;
                Node bodyNode = GetNodeFromDisplayNode(body);
                NodePath coalescedPath = nodePath.PopFirstPast(bodyNode);
                coalescedPath.PushLast(nodePath.PopFirst());

                nodePath.Last.Attributes.RemoveByClientId(198);

                Autodesk.Catalyst.Components.Display.Attributes.Attributes traversals = coalescedPath.Last.Attributes.TraversalAttributes;
                if (traversals != null && traversals.Count > 0)
                {
                    for (int i = 0; i < traversals.Count; i++)
                    {
                        TraversalAttribute traversal = traversals[i] as TraversalAttribute;
                        // Only the first match is removed, because of the break, which pairs with
                        // the single traversal show adds.
                        if (traversal != null && traversal.TraversalFlag == TraversalFlags.All && traversal.TraversalPath.Equals(nodePath))
                        {
                            coalescedPath.Last.Attributes.Remove(traversal);
                            break;
                        }
                    }
                }

                NodePath vizPath = new NodePath(coalescedPath);
                vizPath.PushLast(nodePath);

                AttributeGroup vizGroup = scene.GetAttributeGroup(_kVizGroupID);
                // Only the path is removed; the group's visibility attribute stays in place for
                // later shows.
                vizGroup.Remove(vizPath);
            }
        }
        #endregion
    }
}
