/*
 * Scene tree node for a geometry instance. It adds its geometry to the display list during
 * rendering and hands pick contexts to the geometry in the instance's local space. It also
 * contributes its world bounds to bounds queries, subject to the context's filters.
 */
namespace Autodesk.Catalyst.Components.Display.Scene.Resolve
{
    public class TreeInstance : TreeNode
    {
        public TreeInstance(
            Node graphNode,
            TreeNode parent ) :
            base( graphNode, parent )
        {
        }

        public bool IsTransparent
        {
            get
            {
                return Renderer.DisplayListItem.IsTransparent(this.Attributes, (this.GraphNode as Instance).Geometry);
            }
        }

        internal override void DerivedRender( RenderContext context )
        {
            // Nothing is drawn directly; an item is queued only when the render pass is building a
            // display list.
            if ( ! context.BuildDisplayList )
            {
                return;
            }

            Node graphNode = this.GraphNode;

            Renderer.DisplayListItem displayListItem =
                new Renderer.DisplayListItem( this );

            displayListItem.WorldTransform = this.Attributes.Transform;
            displayListItem.Attributes = this.Attributes;
            context.DisplayList.Add( displayListItem );
        }

        internal override void DerivedPick( PickContext context )
        {
            Instance instance = this.GraphNode as Instance;
            if ( instance == null ) return;

            // Setting the transform clears the context's cached local ray and frustum, so the
            // geometry tests against this instance's local space.
            context.WorldTransform = this.Attributes.Transform;

            // An area selection reaches the geometry whatever its Selectability; only single-point
            // picks skip NotSelectable instances.
            if ( context.AreaSelection )
            {
                instance.Geometry.PickByRectangle( context );
            }
            else if ( this.Attributes.Selectability != Display.Attributes.Selectability.NotSelectable )
            {
                instance.Geometry.Pick( context );
            }
        }

        internal override void DerivedBounds(BoundsContext context)
        {
            if (context.IsParticipantInBounds() == false)
            {
                return;
            }

            Common.Bounds bounds = new Common.Bounds(this.WorldBounds);

            if (context.FilterNoGroundEffect && context.HasGroundEffect(this.Attributes) == false)
            {
                return;
            }

            // Bounds with extra screen radius, or with view-dependent attributes, are
            // pixel-scaled. They are dropped when pixel-scale geometry is filtered and otherwise
            // converted to world bounds for the context's view. World-scaled bounds are instead
            // dropped when world-scale geometry is filtered.
            if (bounds.HasExtraScreenRadius || this.Attributes.IsViewDependent)
            {
                if (context.FilterPixelScaleGeom)
                {
                    return;
                }
                else
                {
                    bounds = bounds.GetScreenBoundsInWorld(context.View);
                }
            }
            else if (context.FilterWorldScaleGeom)
            {
                return;
            }

            // A ray interval query feeds the bounds into the context's ray count, direction and
            // min/max values instead of the accumulated bounds.
            if (context.mbRayIntervalQuery)
            {
                bounds.AddToRayInterval(context.mRayCount, context.mRayDir, context.mRayMin, context.mRayMax);
            }
            else
            {
                context.AddBounds(bounds);
            }
        }

        protected override bool HasAccurateBounds()
        {
            return true;
        }
    }
}
