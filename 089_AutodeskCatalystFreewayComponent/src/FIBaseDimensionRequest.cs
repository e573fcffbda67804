using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Components.Body;
using Autodesk;
using Autodesk.Catalyst.Components.Body.SubEntities;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Utility;
using Autodesk.Catalyst.Components.Common;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.SE;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.AD;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Storage;

using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDWF;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Represents a request to modify a dimension in the document.
    /// </summary>
    /// <remarks>
    /// <para>This class provides members for determinining which dimension to modify 
    /// and whether to perform the operation as a preview only.
    /// This also captures enough information to allow the operation to be undone.</para>
    /// </remarks>
    /// <seealso cref="FIModificationRequest"/>
    public class FIBaseDimensionRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor for the base Dimension class.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular dimension.</param>
        /// <param name="gcComponent">Pointer to the particular dimension that we will operate on.</param>
        public FIBaseDimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent)
        {
            // Initialize our member vars to NULL
            mgc3DADimension = null;
        }

        /// <summary>
        /// Constructor for the base Dimension class.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular drawing.</param>
        /// <param name="gcComponent">Pointer to the particular dimension that we will operate on.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIBaseDimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // Starts null so CreateTransaction records no dimension unless a caller sets one
            // through Set3DADimension.
            mgc3DADimension = null;
        }

        /// <summary>
        /// Constructor for the base Dimension class.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular dimension.</param>
        /// <param name="gcComponent">Pointer to the particular dimension that we will operate on.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIBaseDimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
            Point cursorPoint, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // The cursor point is held so later steps can turn it into a model-space text
            // position.
            LastCursorPoint = cursorPoint;
            mgc3DADimension = null;
        }

        /// <summary>
        /// Constructor for the base Dimension class.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular dimension.</param>
        /// <param name="gcComponent">Pointer to the particular dimension that we will operate on.</param>
        /// <param name="boundedPlane">Bound plane that Circle Radial/Diameter lies.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIBaseDimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, BoundedPlane boundedPlane,
            Point cursorPoint, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            LastCursorPoint = cursorPoint;
            mgc3DADimension = null;
            // Only this constructor fills mBoundedPlane. The other constructors leave it null, so
            // the projected-circle helpers need a request built through here.
            mBoundedPlane = boundedPlane;
        }

        /// <summary>
        /// Reserved for validation work before executing operation.
        /// </summary>
        private void ValidateSheet3D()
        {
        }
        
        /// <summary>
        /// Overridden from the base class to do validate work before executing operation.
        /// </summary>
        public override void PreExecute()
        {
            // A preview must not activate the model sheet or update the model, so the validation
            // runs only for real edits.
            if (!Preview)
            {
                // The 3D model sheet must be active before any dimension work, because the helpers
                // below cast the sheets to FreewaySheet3D and ModelSheet3D.
                FreewayComponentUntil.ValidateActivateModel3DSheet();
                FreewayComponentUntil.ValidateUpdatePartialDirtyModel();
            }
        }

        /// <summary>
        /// Overridden from the base class to perform the particular operation for this class.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void Execute(ref FreewayStatus status)
        {
        }

        /// <summary>
        /// Overridden from the base class to do cleanup work after executing the operation.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void PostExecute(ref FreewayStatus status)
        {
            // A preview writes nothing to the drawing database and records no undo step.
            if (!Preview)
            {
                // Pending drawing changes are flushed and the database updated before the
                // transaction is built, so the transaction sees the final state.
                CADDWG.FlushDwgChanges();
                CADDWG.UpdateDwgDatabase();
                // This must run after Execute: building the annotation transaction needs the
                // circle centre, and that is only known once the dimension has recomputed far
                // enough.
                CreateTransaction(ref status);
            }
        }

        /// <summary>
        /// This CreateTransaction() method creates a undo/redo transaction to 
        /// record the dimension operation.
        /// <para>The Transaction structure is pushed into the undo stack.</para>
        /// <para>Warning: Must be called after Execute(), because the Norah Service status is still unknown during PreExecute(), 
        /// so it will cause the Update operatoin failure for Dimesion, the unique reason is we need the center point information
        /// of Circle Dimension, which requires at least recompute until LAYOUT_RECOMPUTE_STATE. If the dimension is in the queue,
        /// it will not proceed to LAYOUT_RECOMPUTE_STATE within one setting of the Norah Service status.</para>
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void CreateTransaction(ref FreewayStatus status)
        {
            // Both transactions carry the preview flag, so a preview request builds preview
            // transactions.
            mgcRealDWGTransaction = new FIRealDWGTransaction(this.GetFreewayDocument(), this.GetPreviewFlag());
            // mgc3DADimension may still be null here if no subclass or caller set it.
            AnnotationTransaction = new FIAnnotationTransaction(this.GetFreewayDocument(), mgc3DADimension, this.GetPreviewFlag());
        }

        /// <summary>
        /// Accessor to the cursor point.
        /// </summary>
        /// <returns>The cursor point.</returns>
        public Point CursorPoint()
        {
            return LastCursorPoint;
        }

        /// <summary>
        /// Accessor to set the cursor point.
        /// </summary>
        /// <param name="cursorPoint">The cursor point.</param>
        public void SetCursorPoint(Point cursorPoint)
        {
            LastCursorPoint = cursorPoint;
        }

        /// <summary>
        /// Returns the dimension this request operates on. It can be null until one is set.
        /// </summary>
        public Freeway3DADimension Get3DADimension()
        {
            return mgc3DADimension;
        }

        /// <summary>
        /// Replaces the dimension that AttachAndUpdateDimension and CreateTransaction will use.
        /// </summary>
        public void Set3DADimension(Freeway3DADimension dim)
        {
            mgc3DADimension = dim;
        }
    
        // Get the pointer to the annotation plane to place dimension.
        public FreewayAnnotationPlane GetAnnotationPlane()
        {
            // Nothing in this class assigns mFreewayAnnotationPlane, so this returns null unless a
            // derived request has set it.
            return mFreewayAnnotationPlane;
        }

        /// <summary>
        /// Both mFreewayAnnotationPlane and mgc3DADimension must be set first, or these calls fail
        /// on null. The dimension is added to the plane and the component, then its display node is
        /// refreshed.
        /// </summary>
        public void AttachAndUpdateDimension()
        {
            mFreewayAnnotationPlane.AddFreeway3DADimension(mgc3DADimension);
            GetFreewayComponent().AddDimension(mgc3DADimension);
            mgc3DADimension.UpdateDimensionDisplayNode();
        }

        /// <summary>
        /// This GetProjectedEdgeCicularInfo() protected method gets the circular info of the projected edge circle.
        /// </summary>
        /// <param name="mBoundedPlane">bounded plane to intersect the circle.</param>
        /// <param name="edgePath">Path of the edge.</param>
        /// <param name="edgeId">Id of the edge.</param>
        /// <param name="origin">center point of the projected circle.</param>
        /// <param name="dRadius">radius of the projected circle.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool GetProjectedEdgeCicularInfo(BoundedPlane mBoundedPlane, FreewayOccurrencePath edgePath,
            TagIdType edgeId, Point3d* origin, double* dRadius)
        {
            // A null result means the edge could not be projected onto the plane. The out pointers
            // are then left unwritten.
            CircArc3d projectedCircle = FIRealDwg.GetProjectedCircle(edgePath, edgeId, mBoundedPlane);
            if (projectedCircle == null)
            {
                return false;
            }

            // The out values are written only on success, so callers must check the return value
            // before reading them.
            Point3d point3d = projectedCircle.center;
            *origin = point3d;
            double radius = projectedCircle.radius;
            *dRadius = radius;
            
            return true;
        }

        /// <summary>
        /// This GetRootTextPointFromCursorPoint() protected method gets the 3d text point from the cursor point.
        /// </summary>
        /// <param name="cursorPoint">user cursor point.</param>
        /// <param name="annotationPlane">annotation plane that we will put annotation on.</param>
        /// <param name="textPoint">root coords text point.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool GetRootTextPointFromCursorPoint(Point cursorPoint, FreewayAnnotationPlane annotationPlane,
               ref Point3d textPoint)
        {
            // The cast assumes the active sheet is a 3D sheet. PreExecute makes sure of this for
            // requests that are not previews.
            FreewaySheet3D sheet = (FreewaySheet3D) GetFreewayDocument().ActiveSheet;
            Matrix3d matrix = annotationPlane.NetTransformation;
    
            // grab the cursor pick ray into local space
            Ray3d pickRay = sheet.Scene.View.GetPickRay(cursorPoint.X, cursorPoint.Y, 1d);
            Vector3d directionRay = pickRay.direction;
            Line3d pickLine = new Line3d(pickRay.pointOnLine, directionRay);
    
            // Get a plane parallel to the annotation plane.
            Vector3d directionV = annotationPlane.Location.directionV;
            // The annotation plane's axes and origin are taken through its net transformation, so
            // the plane is built in world space where the pick ray lives.
            Vector3d normalDir = matrix * directionV;
            Vector3d directionU = annotationPlane.Location.directionU;
            Vector3d bDir = matrix * directionU;
            Point3d v3 = annotationPlane.Location.pointOnPlane;
            Point3d point = matrix * v3;
            Plane aplPlane = new Plane(point, bDir, normalDir);
    
            // Check if actually intersects the rotated/translated plane with the pick ray
            Vector3d pickLineNormal = pickLine.direction;
            // A ray parallel to the plane has no single hit point, so that case falls through to
            // the fallback construction below.
            if (!pickLineNormal.isPerpendicularTo(aplPlane.normal, Tol.defaultTol))
            {
                if (pickLine.intersectWith(aplPlane, ref textPoint, Tol.defaultTol))
                {
                    // The hit is in world space. Callers expect root-space coordinates.
                    Point3d wPt = WorldToRoot(textPoint);
                    textPoint = wPt;
                    return true;
                }
            }
            else
            {
                // a plane perpendicular to the eye plane and the annotation plane
                Vector3d skewDir = pickLine.direction;
                Point3d point1 = annotationPlane.Location.pointOnPlane;
                Point3d v4 = matrix * point1;
                // This plane contains the plane's origin and is normal to the view direction, so
                // the pick ray always crosses it.
                Plane nextPlane = new Plane(v4, skewDir);
    
                // project a pick point onto the intersection of the 2 planes
                Point3d point2 = default(Point3d);
                if (pickLine.intersectWith(nextPlane, ref point2, Tol.defaultTol))
                {
                    // get the intersection of the 2 planes
                    Ray3d axisRay = nextPlane.Intersection(aplPlane);
       
                    // project the point onto the intersection line
                    Vector3d aDir = axisRay.direction;
                    Line3d axis = new Line3d(axisRay.pointOnLine, aDir);
                    Vector3d pickDir = pickLine.direction;
                    Vector3d axisDir = axis.direction;
                    // Turning the axis direction a quarter turn about the view direction gives a
                    // line through the pick point that crosses the axis in screen terms.
                    Vector3d resultDir = axisDir.rotateBy(System.Math.PI / 2.0, pickDir);
                    Line3d resultLine = new Line3d(point2, resultDir);
                    
                    if (resultLine.intersectWith(axis, ref textPoint, Tol.defaultTol))
                    {
                        Point3d wPt = WorldToRoot(textPoint);
                        textPoint = wPt;
                        return true;
                    }
                }
            }
            // Reached when no intersection is found. textPoint may have been written by a failed
            // intersect call.
            return false;
        }

        /// <summary>
        /// This CalculateDistanceDimMiddleTextPosition() protected method calculates in the middle plane and 
        /// gets the 3d text point from the cursor point.
        /// </summary>
        /// <param name="startPoint">start point of the distance dimension.</param>
        /// <param name="endPoint">end point of the distance dimension.</param>
        /// <param name="textPoint">root coords text point.</param>
        protected Point3d CalculateDistanceDimMiddleTextPosition(Point3d startPoint, Point3d endPoint,
               Point3d textPoint)
        {
            // The distance direction also serves as the normal of the middle plane and as the
            // direction of the text ray.
            Vector3d modelPlaneDir = endPoint - startPoint;

            // Construct a bounded plane with the main direction along the two picked point and 
            // the origin in the middle of the picked points.
            Point3d middlePoint = new Point3d((startPoint.x + endPoint.x) * 0.5,
                (startPoint.y + endPoint.y) * 0.5, (startPoint.z + endPoint.z) * 0.5);
            BoundedPlane pickPlane = new BoundedPlane(middlePoint, modelPlaneDir);

            // Intersect the text pick ray with bounded plane
            Line3d textRay = new Line3d(textPoint, modelPlaneDir);
            // The line runs along the plane's normal, so it meets the plane on either side.
            textRay.intersectWith((PlanarEnt)pickPlane, ref textPoint, Tol.defaultTol);
    
            return textPoint;
        }

        /// <summary>
        /// This GetCircularArc() protected method gets the edge3d if this is a circular edge. 
        /// </summary>
        /// <param name="edgeId">ref of the edge id.</param>
        /// <param name="edgePath">ref of the edge occ path.</param>
        /// <param name="pCircleArc">returned circular arc.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool GetCircularArc(TagIdType edgeId, FreewayOccurrencePath edgePath, ref CircArc3d pCircleArc)
        {
            // retrieve the trackInstEnt of the occurrence edge
            FreewayTrackInstEnt trackInstEnt = null;
            // The result is used without a null check, so tracking is expected to always yield an
            // entity.
            FIEntityTrackingInterface.TrackInstCurve(edgeId,
                GetFreewayDocument(), edgePath, ref trackInstEnt);

            // locate the original reference curve in the component
            FIMatchFilter match = new FIMatchFilter();
            List<Geometry3d> geometries = new List<Geometry3d>();
            // Only the first geometry is used. Any further matches are ignored.
            trackInstEnt.GetGeometries(match, EMatchScheme.WithBRepNoInstances, geometries);
            if (geometries.Count == 0)
                return false;

            CircArc3d circleArc = geometries[0].GeomEntity as CircArc3d;
            // The out value is written before the type check, so a non-circular edge sets
            // pCircleArc to null and returns false.
            pCircleArc = circleArc;
            if (circleArc == null)
                return false;
            
            return true;
        }

        /// <summary>
        /// This GetLinearEdge() protected method gets the edge3d if this is a linear edge, as GetCircularArc() does for arcs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool GetLinearEdge(TagIdType edgeId, FreewayOccurrencePath edgePath, ref LineSeg3d pLine)
        {
            FreewayTrackInstEnt trackInstEnt = null;
            FIEntityTrackingInterface.TrackInstCurve(edgeId, GetFreewayDocument(), edgePath, ref trackInstEnt);
            List<Geometry3d> geometries = new List<Geometry3d>();
            trackInstEnt.GetGeometries(new FIMatchFilter(), EMatchScheme.WithBRepNoInstances, geometries);
            pLine = geometries.Count == 0 ? null : geometries[0].GeomEntity as LineSeg3d;
            return pLine != null;
        }

        /// <summary>
        /// Convert a vector from world space to root space.
        /// </summary>
        /// <param name="normal"> The vector to convert. </param>
        protected Vector3d WorldToRoot(Vector3d normal)
        {
            // convert the feature curve origin to root space coordinates
            FreewaySheet3D sheetModel = (FreewaySheet3D)GetFreewayDocument().Sheet3D; // FreewaySheet 3D is the freeway equivalent of the iMerge Model3D sheet
            // The instance transform maps root space to world space. Its inverse maps world space
            // back to root space.
            Matrix3d mTransform = ((ModelSheet3D) sheetModel).Model.ComponentInstance.ChildToParentTransform;
            // invert works in place on the local copy taken from the property.
            mTransform.invert();
            return mTransform * normal;
        }

        /// <summary>
        /// Convert a point from world space to root space.
        /// </summary>
        /// <param name="point"> The point to convert. </param>
        protected Point3d WorldToRoot(Point3d point)
        {
            // convert the feature curve origin to root space coordinates
            FreewaySheet3D sheetModel = (FreewaySheet3D)GetFreewayDocument().Sheet3D; // FreewaySheet 3D is the freeway equivalent of the iMerge Model3D sheet
            Matrix3d mTransform = ((ModelSheet3D)sheetModel).Model.ComponentInstance.ChildToParentTransform;
            mTransform.invert();
            return mTransform * point;
        }

        /// <summary>
        /// Convert component local space to world space based on ModelDoc.
        /// </summary>
        protected Point3d LocalToWorld(Point3d point, FreewayOccurrencePath occPath)
        {
            // Applies the full occurrence path transform, so nested instances are handled by the
            // composed matrix.
            return occPath.NetTransformation * point;
        }

        /// <summary>
        /// Convert root space to world space.
        /// </summary>
        protected Point3d RootToWorld(Point3d point)
        {
            FreewaySheet3D rootSheet = (FreewaySheet3D)GetFreewayDocument().Sheet3D; // FreewaySheet 3D is the freeway equivalent of the iMerge Model3D sheet
            // This is the forward root-to-world transform. WorldToRoot uses its inverse, so the
            // two are mutual inverses.
            Matrix3d netTransform = ((ModelSheet3D)rootSheet).Model.ComponentInstance.ChildToParentTransform;
            return netTransform * point;
        }

        /// <summary>
        /// Get the handle of the root component instance of the active model sheet.
        /// </summary>
        /// <param name="doc"> The freeway doc. </param>
        public static ulong GetRootComponentInstanceReferenceBlockId(FreewayDocument doc)
        {
            // Assumes the active model sheet is a ModelSheet3D. The path holds only the root
            // instance, so the handle returned is that of the root reference.
            ModelSheet3D modelSheet = (ModelSheet3D)doc.ActiveModelSheet;
            FreewayOccurrencePath occPath = new FreewayOccurrencePath();
            occPath.Push(modelSheet.Model.ComponentInstance);
            return doc.GetHandle(occPath);
        }

        #region "Member Variables"
            /// <summary>
            /// member variable <code>mgc3DADimension</code> - The 3DA dimension we will operate on (attach, detach, edit, etc.)
            /// </summary>
            protected Freeway3DADimension mgc3DADimension;

            /// <summary>
            /// member variable <code>LastCursorPoint</code> - The cursor point where the 3DA dimension attach to.
            /// </summary>
            protected Point LastCursorPoint;

            /// <summary>
            /// member variable <code>mBoundedPlane</code> - The plane of line circle.
            /// </summary>
            protected BoundedPlane mBoundedPlane;

            /// <summary>
            /// member variable <code>mFreewayAnnotationPlane</code> - The annotation plane of 3DA Dimension.
            /// </summary>
            protected FreewayAnnotationPlane mFreewayAnnotationPlane;

            /// <summary>
            /// member variable <code>AnnotationTransaction</code> - The undo/redo transaction.
            /// </summary>
            protected FIAnnotationTransaction AnnotationTransaction;
        
            /// <summary>
            /// member variable <code>mgcRealDWGTransaction</code> - The undo/redo realDwgTransaction.
            /// </summary>
            protected FIRealDWGTransaction mgcRealDWGTransaction;
        #endregion
    }
}
