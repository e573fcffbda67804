/*
 * Resolved tree node for a light instance. When rendered, it adds a new light to the scene's local
 * light list, with position and direction multiplied by the node's transform attribute if one is
 * set. Picking and bounds do nothing.
 */
namespace Autodesk.Catalyst.Components.Display.Scene.Resolve
{
    using Autodesk.Catalyst.Components.Core;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;

    public class TreeLightInstance : TreeNode
    {
        public TreeLightInstance(Node graphNode, TreeNode parent)
            : base(graphNode, parent)
        {
        }

        internal override void DerivedRender(RenderContext context)
        {
            TransformAttribute transformAttribute = this.Attributes.TransformAttribute;
            LightInstance instance = GraphNode as LightInstance;
            // A fresh LightInstance is built on each render, so the graph node's own position and
            // direction are never overwritten with transformed values.
            LightInstance li = new LightInstance(instance.Light);
            if (transformAttribute == null)
            {
                li.Position = instance.Position;
                li.Direction = instance.Direction;
            }
            else
            {
                li.Position = transformAttribute.Transform * instance.Position;
                li.Direction = transformAttribute.Transform * instance.Direction;
            }
            // Each render appends one more light to this list.
            LightList lightlist = context.Scene.Lighting.LocalLights;
            lightlist.Add(li);
        }

        internal override void DerivedPick(PickContext context)
        {
        }

        internal override void DerivedBounds(BoundsContext context)
        {
        }
    }
}
