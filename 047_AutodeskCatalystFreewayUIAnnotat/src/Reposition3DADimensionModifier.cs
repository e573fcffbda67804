/*
 * Lets the user drag a 3D dimension to a new place. Reposition3DADimensionManipulator subscribes
 * to the selection drag events while begun or resumed, and unsubscribes when suspended or ended. A
 * drag-permitted query narrows the selection to the dimension. Drag begin opens a multi
 * transaction, decides whether the text is grabbed and builds one reposition request; each drag
 * move reprocesses that request as a preview with a new cursor point. Drag end refits the
 * annotation plane, processes the request once more without preview and closes the transaction.
 * The dimension, plane and request fields set at drag begin are the state shared by the later
 * handlers.
 */
using System;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.UI.AnnotationCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// Modifier whose ModifierComponents property returns a new, empty ModifierComponents on every
    /// read.
    /// </summary>
    public class Reposition3DADimensionModifier : Modifier
    {
        public Reposition3DADimensionModifier(FreewayDocument document) : base(document)
        {
        }

        public override ModifierComponents ModifierComponents
        {
            get { return new ModifierComponents(); }
        }
    }

    public class Reposition3DADimensionManipulator : Manipulator
    {
        /// <summary>
        /// Guards Advise and UnAdvise so handlers are not attached twice or detached when not
        /// attached.
        /// </summary>
        private bool mAdvised = false;
        /// <summary>
        /// The dimension under drag. It is set at drag begin and cleared at drag end; while it is
        /// null, the move and end handlers do nothing.
        /// </summary>
        private Freeway3DADimension mDimension;
        /// <summary>
        /// Created once per drag at begin, then reused for every preview and for the final
        /// processing at drag end.
        /// </summary>
        private FIReposition3DADimensionRequest mRepositionRequest;

        public Reposition3DADimensionManipulator(FreewayDocument document)
            : base(document)
        {
            // The base constructor has already run with the null document by the time this check
            // throws.
            if (document == null)
            {
                throw new ArgumentException("Argument document must not be null!");
            }
        }

        #region Manipulator virtual methods

        /// <summary>
        /// Begin and Resume subscribe, while Suspend and End unsubscribe, so drag handling runs
        /// only while the manipulator is active.
        /// </summary>
        public override void OnBegin()
        {
            Advise();
        }

        public override void OnSuspend()
        {
            UnAdvise();
        }

        public override void OnResume()
        {
            Advise();
        }

        public override void OnEnd()
        {
            UnAdvise();
        }

        public override Modifier Modifier
        {
            get { return null; }
        }

        protected void Commit()
        {
        }

        #endregion

        #region Public properties

        public Application Application
        {
            get { return this.Document.Application; }
        }

        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
        }
        
        #endregion

        #region SelectionEvents delegates

        /// <summary>
        /// Permits a drag only when the picked object is a Freeway3DADimension; for other picks
        /// IsPermitted is left untouched.
        /// </summary>
        private void selectionEvents_OnSelectionEventDragPermitted(DragEventQueryContext context)
        {
            if (context.Selection != null && context.Selection.PathedObject != null && context.Selection.PathedObject.Object != null)
            {
                Freeway3DADimension dimension = context.Selection.PathedObject.Object as Freeway3DADimension;
                if (dimension != null)
                {
                    // reposition manipulator should only manipluates dimension
                    Document.SelectionSet.Clear();
                    // Clearing first and re-adding the pick leaves the dragged dimension as the
                    // only selected object.
                    context.IsPermitted = true;
                    Document.SelectionSet.Add(context.Selection);
                }
            }
        }

        /// <summary>
        /// True when the drag started on the dimension text. It is decided at drag begin and passed
        /// into the reposition request.
        /// </summary>
        bool mbDragText = true;

        /// <summary>
        /// The dimension's PointOnDimension captured at drag begin; it is used for the text hit
        /// test and handed to the request.
        /// </summary>
        Point3d mOldTextPoint = Point3d.kOrigin;
        /// <summary>
        /// World-space point and normal of the annotation plane, captured at drag begin. The move
        /// and end handlers rebuild the plane from them, so the cursor keeps projecting onto the
        /// starting plane even after drag end recomputes the annotation plane.
        /// </summary>
        private Point3d mPlanePointTransform = Point3d.kOrigin;
        private Vector3d mPlaneNormalTransform = Vector3d.kZeroVec;
        
        private void selectionEvents_OnSelectionEventDragBegin(DragEventContext context)
        {
            Document document = context != null ? context.Document : null;
            if (document != null)
            {
                SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;

                if (context.Selection.PathedObject != null && context.Selection.PathedObject.Object != null)
                {
                    // If the pick carries no object, mDimension is not reassigned here.
                    mDimension = context.Selection.PathedObject.Object as Freeway3DADimension;
                }

                foreach (var selection in selectionEvents.DragTargets)
                {
                    if (mDimension != null)
                    {
                        // start transaction
                        Application.TransactionManager.StartMultiTransaction(Application.ActiveDocument, Properties.AnnotationCommandsRes.IDS_Command_RepositionDimension, null);

                        // The transaction opened above stays open across all drag moves and is
                        // closed by EndMultiTransaction in the drag end handler.
                        FreewayDocument doc = mDimension.Document as FreewayDocument;
                        Autodesk.Catalyst.Components.Display.Scene.Node dimensionGraphics = mDimension.GraphicsCache as Autodesk.Catalyst.Components.Display.Scene.Node;

                        Set<Autodesk.Catalyst.Components.Display.Scene.Node> children = new Set<Autodesk.Catalyst.Components.Display.Scene.Node>();
                        dimensionGraphics.GetChildren(children);
                        // The text is taken as the last child node of the dimension's graphics,
                        // cast to an Instance holding Text geometry. Its pixel size sets the size
                        // of the hit area.
                        Autodesk.Catalyst.Components.Display.Scene.Node textGraphics = children.GetAt(children.Count - 1);
                        Autodesk.Catalyst.Components.Display.Geometry.Text text = ((textGraphics as Autodesk.Catalyst.Components.Display.Scene.Instance).Geometry) as Autodesk.Catalyst.Components.Display.Geometry.Text;
                        System.Drawing.Size textsize = text.ComputeSize();

                        // get plane
                        Matrix3d xform = mDimension.AnnotationPlane.NetTransformation;
                        mPlanePointTransform = xform * mDimension.AnnotationPlane.Location.pointOnPlane;
                        mPlaneNormalTransform = xform * mDimension.AnnotationPlane.Location.normal;
                        Plane plane = new Plane(mPlanePointTransform, mPlaneNormalTransform);

                        // use this plane to compute which part of the dimension we want to drag
                        Ray3d ray = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X + textsize.Width / 2, context.MouseEventContext.MouseEventArgs.Location.Y + textsize.Height / 2, 1.0);

                        // Rays go through the four corners of a text-sized screen rectangle
                        // centred on the mouse. For example, with the mouse at (100, 50) and text
                        // 40 by 10 pixels, the corners are (120, 55), (80, 55), (80, 45) and (120,
                        // 45). Each ray is intersected with the annotation plane.
                        Point3d[] points = new Point3d[4];
                        ray.intersectWith(plane, ref points[0]);

                        ray = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X - textsize.Width / 2, context.MouseEventContext.MouseEventArgs.Location.Y + textsize.Height / 2, 1.0);
                        ray.intersectWith(plane, ref points[1]);

                        ray = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X - textsize.Width / 2, context.MouseEventContext.MouseEventArgs.Location.Y - textsize.Height / 2, 1.0);
                        ray.intersectWith(plane, ref points[2]);

                        ray = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X + textsize.Width / 2, context.MouseEventContext.MouseEventArgs.Location.Y - textsize.Height / 2, 1.0);
                        ray.intersectWith(plane, ref points[3]);

                        // An axis-aligned root-space box around the four hits serves as the hit area
                        // for the text.
                        for (int i = 0; i < 4; i++)
                            points[i] = mDimension.WorldToRoot(points[i]);
                        // Min and max start at the first corner, and the loop widens them over the
                        // other three corners.
                        double minX = points[0].x, minY = points[0].y, minZ = points[0].z, maxX = points[0].x, maxY = points[0].y, maxZ = points[0].z;
                        for(int i = 1; i < 4; i++)
                        {
                            if (points[i].x < minX)
                                minX = points[i].x;

                            if (points[i].y < minY)
                                minY = points[i].y;

                            if (points[i].z < minZ)
                                minZ = points[i].z;

                            if (points[i].x > maxX)
                                maxX = points[i].x;

                            if (points[i].y > maxY)
                                maxY = points[i].y;

                            if (points[i].z > maxZ)
                                maxZ = points[i].z;
                        }

                        // see whether we want to drag the text
                        mOldTextPoint = mDimension.PointOnDimension;
                        // The text counts as grabbed only when the stored text point lies inside
                        // the box on all three axes. Otherwise mbDragText is false for the
                        // request.
                        if (mOldTextPoint.x >= minX && mOldTextPoint.x <= maxX &&
                            mOldTextPoint.y >= minY && mOldTextPoint.y <= maxY &&
                            mOldTextPoint.z >= minZ && mOldTextPoint.z <= maxZ)
                        {
                            mbDragText = true;
                        }
                        else
                        {
                            mbDragText = false;
                        }

                        FreewayComponent comp = doc.ActiveComponent as FreewayComponent;

                        // The exact mouse position, projected onto the plane and converted to root
                        // space, is the request's starting cursor point.
                        Ray3d dragRay = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X, context.MouseEventContext.MouseEventArgs.Location.Y, 1.0);

                        Point3d pickPoint = Point3d.kOrigin;
                        dragRay.intersectWith(plane, ref pickPoint);
                        Point3d rootPickPoint = mDimension.WorldToRoot(pickPoint);

                        mRepositionRequest = new FIReposition3DADimensionRequest(doc, comp, mDimension, mbDragText, rootPickPoint, mOldTextPoint, true);

                        // Stays true for the whole drag until the drag end handler resets it.
                        mDimension.IsBeingReposition = true;
                    }
                }
            }
        }
        
        private void selectionEvents_OnSelectionEventDragMove(DragEventContext context)
        {
            // Only left-button moves update the preview, and nothing happens once drag end has
            // cleared mDimension.
            if (mDimension != null && context.MouseEventContext.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left)
            {
                FreewayDocument doc = mDimension.Document as FreewayDocument;

                var comp = doc.ActiveComponent;

                Ray3d dragRay = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X, context.MouseEventContext.MouseEventArgs.Location.Y, 1.0);

                Point3d pickPoint = Point3d.kOrigin;
                // Rebuilds the plane stored at drag begin rather than reading the current
                // annotation plane.
                Plane plane = new Plane(mPlanePointTransform, mPlaneNormalTransform);
                dragRay.intersectWith(plane, ref pickPoint);
                Point3d rootPickPoint = mDimension.WorldToRoot(pickPoint);

                if (mRepositionRequest != null)
                {
                    // Each move processes the same request in preview mode, with only the cursor
                    // point changed, and then redraws.
                    mRepositionRequest.SetPreviewFlag(true);
                    mRepositionRequest.SetCursorPoint(rootPickPoint);

                    FreewayStatus status = new FreewayStatus();
                    doc.ProcessChangeRequest(mRepositionRequest, ref status);
                }
                doc.Draw();
            }
        }
        
        private void selectionEvents_OnSelectionEventDragEnd(DragEventEndContext context)
        {
            // Setting ClearAfterDrag to false keeps the selection after the drag finishes.
            context.ClearAfterDrag = false;
            if (mDimension != null)
            {
                // rest annotation plane
                Autodesk.Catalyst.Components.Display.Common.Bounds dimensionBounds = mDimension.Bounds;
                // get center of the dimensionBounds
                Point3d center = dimensionBounds.Center;
                // Refits the annotation plane to the dimension: the bounds centre is projected
                // onto the plane, and a circle there with the bounds radius and the plane normal
                // is passed to Compute.
                center = FIRealDwg.PointProjectToPlane(center, mDimension.AnnotationPlane.Location);

                // create a circle at center
                CircArc3d circ = new CircArc3d(center, mDimension.AnnotationPlane.Location.normal, dimensionBounds.Radius);
                mDimension.AnnotationPlane.Compute(circ, mDimension.AnnotationPlane.Location);
                PathedObject pathedObject = new PathedObject(mDimension.AnnotationPlane);
                var wrapperNode = mDimension.AnnotationPlane as Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode;
                // The PathedObject is cast through TypedPathedObject<object, object> to the
                // display-node typed form the update request takes. The plane's graphics are then
                // updated with no flags.
                var pathObj = (TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>)(TypedPathedObject<object, object>)pathedObject;
                Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest request = new Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest(pathObj, Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.NoFlagsNecessary);
                wrapperNode.GraphicsFactory.Update(request);

                FreewayDocument doc = mDimension.Document as FreewayDocument;
                if (mRepositionRequest != null)
                {
                    var comp = doc.ActiveComponent;

                    Ray3d dragRay = doc.Sheet3D.Scene.View.GetPickRay(context.MouseEventContext.MouseEventArgs.Location.X, context.MouseEventContext.MouseEventArgs.Location.Y, 1.0);

                    Point3d pickPoint = Point3d.kOrigin;
                    Plane plane = new Plane(mPlanePointTransform, mPlaneNormalTransform);
                    dragRay.intersectWith(plane, ref pickPoint);
                    Point3d rootPickPoint = mDimension.WorldToRoot(pickPoint);

                    // The request is processed once more with preview off, inside the transaction
                    // opened at drag begin.
                    mRepositionRequest.SetPreviewFlag(false);

                    FreewayStatus status = new FreewayStatus();
                    doc.ProcessChangeRequest(mRepositionRequest, ref status);

                }

                doc.Draw();
                mDimension.IsBeingReposition = false;

                // Clearing mDimension stops further move events and makes a repeated end call do
                // nothing; the transaction is then closed.
                mDimension = null;
                // end transaction
                Application.TransactionManager.EndMultiTransaction(null);
            }
        }
        
        #endregion

        #region Event advise/unadvise

        /// <summary>
        /// Subscribes all four drag handlers to the application's selection events, at most once
        /// while advised.
        /// </summary>
        void Advise()
        {
            if (!mAdvised)
            {
                SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
                selectionEvents.OnSelectionEventDragPermitted += new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
                selectionEvents.OnSelectionEventDragBegin += new DragEventContextHandler(selectionEvents_OnSelectionEventDragBegin);
                selectionEvents.OnSelectionEventDragMove += new DragEventContextHandler(selectionEvents_OnSelectionEventDragMove);
                selectionEvents.OnSelectionEventDragEnd += new DragEventEndContextHandler(selectionEvents_OnSelectionEventDragEnd);

                mAdvised = true;
            }
        }

        /// <summary>
        /// Removing with new delegate instances works because C# delegates compare equal when their
        /// target and method match.
        /// </summary>
        void UnAdvise()
        {
            if (mAdvised)
            {
                SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
                selectionEvents.OnSelectionEventDragPermitted -= new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
                selectionEvents.OnSelectionEventDragBegin -= new DragEventContextHandler(selectionEvents_OnSelectionEventDragBegin);
                selectionEvents.OnSelectionEventDragMove -= new DragEventContextHandler(selectionEvents_OnSelectionEventDragMove);
                selectionEvents.OnSelectionEventDragEnd -= new DragEventEndContextHandler(selectionEvents_OnSelectionEventDragEnd);

                mAdvised = false;
            }
        }
        
        #endregion

        #region Update cursor

        public static void UpdateCursor(MouseEventContext context)
        {
        }

        #endregion
    }
}
