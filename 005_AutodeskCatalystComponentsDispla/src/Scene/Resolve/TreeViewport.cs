using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.BoundingGeometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Common;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Scene.Resolve
{
    using Base = TreeGroup;

    /// <summary>Resolved viewport node</summary>
    public class TreeViewport
        : Base
    {
        #region Construction

        /// <summary>Constructor</summary>
        /// <param name="node">The graph node to resolve</param>
        /// <param name="parent">The resolved parent node</param>
        public TreeViewport(Node node, TreeNode parent)
            : base( node, parent )
        {
            // Only a Viewport graph node supplies a shape, so any other node leaves mShape null
            // and the picking, rendering and shape bounds below skip it.
            Viewport viewport = node as Viewport;
            if (viewport != null)
            {
                // Create a resolved instance to play the role of the shape
                mShape = new TreeInstance(viewport.Shape, this);
            }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Compute the bounding box and sphere of the resolved node tree
        /// </summary>
        /// <param name="context">Bounds context holding the filter state from the parent scene</param>
        internal override void DerivedBounds(BoundsContext context)
        {
            // The shape and the content are filtered independently, so a bounds pass can measure
            // the viewport frame alone, its content alone, both or neither.
            if (mShape != null && !context.FilterViewportShape)
            {
                mShape.Bounds(context);
            }
            if (!context.FilterViewportContent)
            {
                base.DerivedBounds(context);
            }
        }

        /// <summary>Pick a point in the world space</summary>
        /// <param name="context">The pick context containing the view state, node path and pick results</param>
        internal override void DerivedPick(PickContext context)
        {
            // This is a pick filter.  The internal shape is not rendered.
            int savedPickCount = context.Result.Count;
            // Without a shape nothing in the viewport can be picked, because the shape hit is what
            // opens the way to the clipped content.
            if ( mShape != null )
            {
                // The shared instance is given only this viewport's transform for the probe and
                // cleared again afterwards, so attributes never build up across picks.
                mShape.Attributes.Clear();
                mShape.Attributes.Add( this.Attributes.TransformAttribute );
                // Forces the world bounds to be recomputed under the transform just attached
                // rather than reusing bounds from an earlier pick.
                mShape.WorldBoundsDirty = true;
                context.Push(mShape);
                mShape.UpdateWorldBounds(context);
                mShape.Pick(context);
                mShape.Attributes.Clear();
                context.Pop();

                // Content is tested only when the ray hit the shape or an area selection is
                // running; a point pick that misses the frame never reaches the children.
                if ( context.Result.Count > savedPickCount || context.AreaSelection)
                {
                    if (context.Result.Count > savedPickCount)
                    {
                        // Add instance to path and reconstruct hit record
                        PickItem pickItem = context.Result.Last.Value;
                        // The shape's hit record is replaced by one that names this viewport and
                        // the current node path while keeping the hit point, normal and distance.
                        Instance instance = mShape.GraphNode as Instance;
                        context.Result.RemoveLast();
                        context.Result.AddLast(new PickItem((TreeNode)this, context.NodePath.ToArray(), instance.Geometry, pickItem.Point, pickItem.PointWorld, pickItem.Normal, pickItem.NormalWorld, pickItem.Distance));

                        // A frame that already lies wholly inside the selection is selected as a
                        // whole, so its content is not tested separately.
                        if (context.AreaSelection && context.CompletelyInsideSelection)
                        {
                            // Exit the procedure cause there's no need for additional checks
                            return;
                        }
                    }

                    // Each corner of the selection rectangle is picked as a single ray; if any
                    // corner misses the shape, the rectangle is not wholly inside the viewport and
                    // the content is skipped.
                    if (context.AreaSelection)
                    {
                        // Test if the shape is larger than selection box
                        Point areaSelectionShapeCornerPoint = context.WindowPoint;
                        Ray3d areaSelectionShapeCornerWorldRay = context.WorldRay;
                        Point[ ] areaSelectionCorners = new Point[ 4 ];
                        areaSelectionCorners[ 0 ] = new Point( context.AreaSelectionPoint1.X, context.AreaSelectionPoint1.Y );
                        areaSelectionCorners[ 1 ] = new Point( context.AreaSelectionPoint2.X, context.AreaSelectionPoint2.Y );
                        areaSelectionCorners[ 2 ] = new Point( context.AreaSelectionPoint1.X, context.AreaSelectionPoint2.Y );
                        areaSelectionCorners[ 3 ] = new Point( context.AreaSelectionPoint2.X, context.AreaSelectionPoint1.Y );

                        bool completelyInside = true;
                        foreach (Point corner in areaSelectionCorners)
                        {
                            int savedCount = context.Result.Count;

                            // Area selection is switched off so that the corner probes behave as
                            // ray picks; it is switched back on after the loop.
                            context.AreaSelection = false;
                            context.WorldRay = context.SceneView.GetPickRay(corner.X, corner.Y, 5.0);
                            mShape.Pick(context);

                            // The count is compared with the count taken before the shape pick; a
                            // miss leaves it unchanged, and a probe hit is removed again so corner
                            // probes never add results.
                            if (context.Result.Count == savedCount)
                            {
                                completelyInside = false;
                                break;
                            }
                            else
                            {
                                context.Result.RemoveLast();
                            }
                        }

                        // The caller's point, ray and selection flag are put back whether or not
                        // every corner hit.
                        context.WindowPoint = areaSelectionShapeCornerPoint;
                        context.WorldRay = areaSelectionShapeCornerWorldRay;
                        context.AreaSelection = true;

                        if (!completelyInside)
                        {
                            return;
                        }
                    }


                    // Find the clipping region for this viewport - no clipping planes needed
                    Instance instance1 = mShape.GraphNode as Instance;

                    // The shape's screen bounds give the origin of the sub-view; each window
                    // coordinate below is shifted by boundsMin, so with boundsMin (100, 50) the
                    // point (130, 70) becomes (30, 20).
                    Point2d[] bounds = Scene.GetScreenBound( instance1.Geometry, Attributes.Transform, context.SceneView );
                    Point2d boundsMin = bounds[0];
                    Point2d boundsMax = bounds[1];

                    // Instead of clipping planes, re-render the mesh at 0, 0 in clipped space, so that it touches all boundaries
                    Viewport viewport = GraphNode as Viewport;

                    // Every context field changed for the sub-view is saved here and restored
                    // after the content pick, so sibling nodes see the outer view unchanged.
                    Point savedPoint = context.WindowPoint;
                    Ray3d savedRay = context.WorldRay;
                    Matrix3d savedTransform = context.WorldTransform;
                    Point savedAreaSelectionPoint1 = context.AreaSelectionPoint1;
                    Point savedAreaSelectionPoint2 = context.AreaSelectionPoint2;

                    Point clippedWindowPoint = new Point(savedPoint.X - (int)boundsMin.x, savedPoint.Y - (int)boundsMin.y);
                    double clippedWidth = boundsMax.x - boundsMin.x;
                    double clippedHeight = boundsMax.y - boundsMin.y;

                    View saveView = null;
                    // The view is copied rather than edited in place and is sized to the clipped
                    // area; a zero height would make the aspect ratio divide by zero, so the copy
                    // is then skipped.
                    if (viewport.View != null && clippedHeight > 0)
                    {
                        // Set clipped view in picker and use identity view
                        saveView = new View(viewport._StorageProvider);
                        saveView.CopyFrom(viewport.View);
                        saveView.MatchAspect(clippedWidth / clippedHeight);
                        saveView.Dimensions = new Size((int)clippedWidth, (int)clippedHeight);
                    }

                    // saveView stays null when the viewport has no view or the clipped height is
                    // zero, and the content is then not picked because GetPickRay needs a view.
                    if (saveView == null)
                    {
                        return;
                    }
                    View savedContextView = context.View;
                    context.View = saveView;
                    context.WorldRay = context.View.GetPickRay(clippedWindowPoint.X, clippedWindowPoint.Y, 5.0);
                    context.WindowPoint = clippedWindowPoint;
                    // Content is picked in the viewport's own space, so the outer world transform
                    // must not be carried into it.
                    context.WorldTransform = Matrix3d.Identity;

                    Point areaSelectionPoint1 =  new Point(savedAreaSelectionPoint1.X - (int)boundsMin.x, savedAreaSelectionPoint1.Y - (int)boundsMin.y);
                    Point areaSelectionPoint2 = new Point(savedAreaSelectionPoint2.X - (int)boundsMin.x, savedAreaSelectionPoint2.Y - (int)boundsMin.y);
                    bool savedCompletelyInside = context.CompletelyInsideSelection;
                    BGFrustum savedSelectionFrustum = context.SelectionFrustum;

                    bool completelyInside2;
                    // The selection rectangle is shifted into the clipped sub-view, and a new
                    // frustum and completely-inside flag are made from it before the children are
                    // picked.
                    if ( context.AreaSelection )
                    { 
                        context.SelectionFrustum = context.View.GetSelectionFrustum(areaSelectionPoint1.X, areaSelectionPoint1.Y, areaSelectionPoint2.X, areaSelectionPoint2.Y, out completelyInside2);
                        context.CompletelyInsideSelection = completelyInside2;
                    }

                    // Invoke default clip behavior
                    base.DerivedPick(context);

                    context.View = savedContextView;
                    context.WindowPoint= savedPoint;
                    context.WorldRay = savedRay;
                    context.WorldTransform = savedTransform;

                    context.WindowPoint = savedPoint;
                    context.AreaSelectionPoint1 = savedAreaSelectionPoint1;
                    context.AreaSelectionPoint2 = savedAreaSelectionPoint2;
                    context.CompletelyInsideSelection = savedCompletelyInside;
                    context.SelectionFrustum = savedSelectionFrustum;
                }
            }
        }

        /// <summary>
        /// Render the graph node hierarchy into the resolved node hierarchy
        /// </summary>
        /// <param name="context">Render context keeps track of renderer, views, etc</param>
        internal override void DerivedRender(RenderContext context)
        {
            if (mShape != null)
            {
                // Counted as one more resolved node, since the shape is drawn here in addition to
                // the group's children.
                context.Scene.ResolveNodeCountIncrement();
                mShape.Render(context);
            }

            base.DerivedRender(context);
        }

        /// <summary>
        /// The node's attributes without the inherited attributes
        /// </summary>
        internal override Attributes.Attributes UnqualifiedAttributes
        {
            get
            {
                // All viewports return the same static empty set, so this node adds no attributes
                // of its own to the ones it inherits.
                return TVUnqualifiedAttributes;
            }
        }
        private static Attributes.Attributes TVUnqualifiedAttributes = new Attributes.Attributes();
        #endregion

        #region Data Members

        /// <summary>Resolved instance playing the role of the viewport shape</summary>
        private TreeInstance mShape;

        #endregion
    }
}
