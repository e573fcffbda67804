/*
 * Starts or resumes sketch editing on whatever the user picked: a planar face, a sketch curve, a
 * work plane or a sketch. Execute calls StartSketch, which first checks IsPermitted and then
 * either reopens a visible sketch already lying on the derived plane
 * (FindVisibleSketchInComponent) or makes a new one (CreateNewSketch). Both routes end in
 * ActivateSketch, which switches the document-wide active sketch through the ActiveSketch property
 * and records a start or create transaction. When a new sketch is placed on a face,
 * AddFaceEdgesToSketch projects that face's edges into it and, unless profile building was turned
 * off, runs a BuildProfilesSketchRequest. The constructor fixes the inputs, and mbCreatedNewSketch
 * is the only field written during execution; when the active sketch changes, Execute then stores
 * the camera and pick point on it.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;

#pragma warning disable 1591

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Startup Request for sketch request.
    /// </summary>
    public class StartSketchRequest : BasicRequest
    {
        /// <summary>
        /// Member - pathed object provided in constructor
        /// </summary>
        private PathedObject mSelection;
        /// <summary>
        /// Freeway Document
        /// </summary>
        private FreewayDocument mDocument;
        /// <summary>
        /// World space pick point that went down with startup command
        /// </summary>
        private Point3d mPickPoint;
        /// <summary>
        /// Sketch preview flag
        /// </summary>
        private bool mbPreview;
        /// <summary>
        /// Created new sketch flag
        /// </summary>
        private bool mbCreatedNewSketch;
        /// <summary>
        /// If true, the sketch will automatically attempt to build profiles
        /// </summary>
        private bool mbBuildProfile = true;
        /// <summary>
        /// the positions of glyphs, if any
        /// </summary>
        private List<Point3d> mGlyphPositions;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selection">The object being modified by the request</param>
        /// <param name="document">The Freeway Document</param>
        /// <param name="pt">The pick point</param>
        /// <param name="preview">if true, preview the new sketch</param>
        /// <param name="buildProfile">if true, ignore ALT and build profiles by default.</param>
        /// <param name="glyphPositions">the positions of the sketch glyphs, if any. Can be null</param>
        public StartSketchRequest(PathedObject selection, FreewayDocument document, Point3d pt, bool preview = false, bool buildProfile = true, List<Point3d> glyphPositions = null)
        {
            // Only the document is checked, because every later step reaches the creation context,
            // camera and command manager through it. A null selection is accepted here, and
            // Execute then does nothing because IsPermitted rejects it.
            if (null == document)
            {
                throw new System.ArgumentException("Parameter document cannot be null");
            }

            // These values are only read later, by Execute and the private helpers;
            // mbCreatedNewSketch starts false and is set only when a sketch is created.
            mSelection = selection;
            mDocument = document;
            mPickPoint = pt;
            mbPreview = preview;
            mbBuildProfile = buildProfile;
            mGlyphPositions = glyphPositions;
        }

        /// <summary>
        /// The Freeway Document the request applies to
        /// </summary>
        public FreewayDocument FreewayDocument
        {
            // Read-only; the document is fixed for the life of the request.
            get { return mDocument; }
        }

        /// <summary>
        /// The active sketch
        /// </summary>
        public Sketch ActiveSketch
        {
            // The getter reads straight from the creation context, so it returns whichever sketch
            // is active for the document, including one activated before this request ran.
            get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
            set
            {
                // The setter closes the current sketch before replacing it, then puts the new one
                // into edit mode; assigning null only closes the current one, and assigning the
                // sketch already active closes it and then reopens it.
                Sketch activeSketch = FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch;
                if (null != activeSketch)
                {
                    activeSketch.Close();
                }

                FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value;
                if (null != value)
                {
                    value.EditSketch();
                }
            }
        }

        /// <summary>
        /// Indicates if a new sketch was created by the request
        /// </summary>
        public bool CreatedNewSketch
        {
            // Set by CreateNewSketch and again by the Create branch of ActivateSketch; it stays
            // false when an existing sketch is only reopened.
            get { return mbCreatedNewSketch; }
        }

        /// <summary>
        /// Exectues the request
        /// </summary>
        /// <param name="status">The status object to be updated</param>
        public override void Execute(ref FreewayStatus status)
        {
            // determine active sketch
            Sketch activeSketchPrior = ActiveSketch;

            // attemp to start a sketch
            if (StartSketch(mSelection, ref status))
            {
                // save sketch camera information
                if (ActiveSketch != activeSketchPrior)
                {
                    // Camera data is saved only when the active sketch changed, so reopening the
                    // sketch that was already active leaves its stored camera untouched. With no
                    // active camera the method returns quietly, and the sketch stays started
                    // without camera information.
                    Camera cam = FreewayDocument.ActiveModelSheet.ActiveCamera;
                    if (null == cam)
                    {
                        return;
                    }

                    // The pick point is the world-space point given to the constructor, stored on
                    // the sketch together with the current view.
                    ActiveSketch.SaveCameraInformation(cam, mPickPoint);
                }
            }
        }

        /// <summary>
        /// Update UI after request has executed
        /// </summary>
        /// <param name="status">The status object</param>
        public override void UpdateUI(FreewayStatus status)
        {
            // Refreshes the command UI whatever the status holds, so command availability follows
            // the new active-sketch state.
            FreewayDocument.Application.CommandManager.UpdateUI();
        }

        /// <summary>
        /// Returns true if request can created sketch for pathed object
        /// </summary>
        /// <param name="selection">The Pathed Object</param>
        /// <returns>True if request can created sketch for pathed object</returns>
        public static bool IsPermitted(PathedObject selection)
        {
            // Static so callers can test a selection before building a request; StartSketch uses
            // it as its first gate. Null selections and any object type not tested below leave the
            // result false.
            bool bPermitted = false;
            if (null != selection)
            {
                if (selection.Object is Face)
                {
                    Face face = (Face)selection.Object;

                    // Check for planar BS3Face
                    FreewayProviderInformationForFace faceProviderInfo = face.ProviderInformation as FreewayProviderInformationForFace;
                    // A face qualifies when its surface is a Plane or the body utility reports its
                    // face ID as planar or planar BS3; because || stops at the first true test,
                    // the ID-based checks run only for faces whose surface is not a Plane.
                    Plane plane = face.Surface as Plane;
                    if (null != plane || FIBodyUtility.IsFacePlanar(faceProviderInfo.mFaceID) || FIBodyUtility.IsFacePlanarBS3(faceProviderInfo.mFaceID))
                    {
                        bPermitted = true;
                    }
                }
                else if (selection.Object is SketchGeometry)
                {
                    // Sketch curves, work planes and sketches are accepted with no further
                    // geometric test; each has a fixed plane to sketch on.
                    bPermitted = true;
                }
                else if (selection.Object is FreewayWorkPlane)
                {
                    bPermitted = true;
                }
                else if (selection.Object is Sketch)
                {
                    bPermitted = true;
                }
            }

            return bPermitted;
        }

        /// <summary>
        /// Starts a sketch on the provided pathed object
        /// </summary>
        /// <param name="selection">The pathed object to sketch on</param>
        /// <param name="status">The status object to be updated</param>
        /// <returns>True if sketch started</returns>
        private bool StartSketch(PathedObject selection, ref FreewayStatus status)
        {
            // Check to see if we are selecting something that we can actually start a sketch on
            if (!IsPermitted(selection))
            {
                // Rejected selections change nothing; Execute sees false and skips the camera
                // save.
                return false;
            }

            // New sketches are added to the creation context's active component, and existing ones
            // are searched only there, so both must exist before anything is started.
            Freeway3DCreationContext creationContext = this.FreewayDocument.Sheet3D.Freeway3DCreationContext;
            if ((null == creationContext))
            {
                return false;
            }

            FreewayComponent targetComponent = creationContext.ActiveComponent;
            if (null == targetComponent)
            {
                return false;
            }

            if (selection.Object is Face)
            {
                // Get face
                Face face = (Face)selection.Object;
                // The face's payload body is needed to recognise faces that belong to a sketch's
                // profile body.
                if ((null == face) ||
                    (null == face.Payload) ||
                    (null == face.Payload.Body))
                {
                    return false;
                }

                // Face belong to a Sketch profile? - Check if face body is a profile body
                FreewayBody body = face.Payload.Body as FreewayBody;
                // Picking a face of a profile body reopens the sketch that owns that profile
                // instead of creating a new sketch on the face; no face ID is passed, so no edges
                // are projected.
                if (null != body)
                {
                    if ((body.BodyType == FreewayBodyType.eFreewayBodyTypeSketchProfile) &&
                        (null != body.Owner as Sketch))
                    {
                        ActivateSketch(body.Owner as Sketch, ActiveSketchType.Start, null, selection, ref status);
                        return true;
                    }
                }

                // None planar BS3Face
                Plane alignedPlane = null;
                // Defaults for the aligned plane inputs. If the face is not a FreewayFace or not
                // planar, alignedPlane stays null and nothing is started on this path.
                Point3d origin = Point3d.kOrigin;

                Vector3d ray = Vector3d.kZeroVec;

                TagIdType faceId = null;

                // create alignedPlane
                FreewayFace freewayFace = face as FreewayFace;
                if (null != freewayFace)
                {
                    FreewayProviderInformationForFace faceProviderInfo = freewayFace.ProviderInformation as FreewayProviderInformationForFace;
                    faceId = faceProviderInfo.mFaceID;
                    if (faceProviderInfo != null)
                    {
                        // Only planar faces get an aligned plane; the ray and origin derived from
                        // the camera steer how GetAlignedPlane lays the plane's axes out on the
                        // face.
                        if (FIBodyUtility.IsFacePlanar(faceProviderInfo.mFaceID) || FIBodyUtility.IsFacePlanarBS3(faceId))
                        {
                            // Reset so that, without an active camera, GetAlignedPlane receives
                            // the zero vector and the origin as they are.
                            ray = Vector3d.kZeroVec;
                            origin = Point3d.kOrigin;

                            Camera camera = FreewayDocument.ActiveModelSheet.ActiveCamera;
                            if (null != camera)
                            {
                                Point3d target = camera.Target;
                                Point3d position = camera.Position;
                                Vector3d cameraVec = position - target;

                                //Get the Camera right vector
                                ray = camera.Right;

                                // NetTransformation maps the picked occurrence into world space;
                                // inverting it lets the world-space camera ray and origin be
                                // expressed in the face's own coordinate space.
                                FreewayOccurrencePath pathedFace = new FreewayOccurrencePath(selection);
                                Matrix3d transform = pathedFace.NetTransformation;
                                transform.invert();

                                //Transform the ray to object space
                                ray = transform * ray;

                                // Half the view width along the negated right vector plus half the
                                // height along the negated up vector gives an offset from the view
                                // centre to one corner. Example: Width 10 and Height 6 give 5
                                // units along -Right and 3 along -Up, about 5.83 units from the
                                // centre when the two vectors are perpendicular.
                                Vector3d rightCam = -camera.Right;
                                rightCam.normalize();
                                rightCam = rightCam * camera.Width / 2;

                                Vector3d upCam = -camera.Up;
                                upCam.normalize();
                                upCam = upCam * camera.Height / 2;

                                //Get a point in the xy-plane of the camera coordinate system
                                Vector3d xyPoint = rightCam + upCam;

                                double cameraNear = camera.Near;
                                double cameraFar = camera.Far;

                                // cameraVec runs from target to position, so its negation,
                                // normalized, points from the camera toward the scene.
                                Vector3d pNormal = -cameraVec;
                                pNormal.normalize();

                                //Get a point in the center of the camera coordinate system
                                // translate in the direction of the camera normal to the middle of the view frustum
                                // then add the distance from the center to the corner
                                Point3d NDCenter = position + pNormal * (cameraNear + cameraFar) / 2;
                                // The centre point lies midway between the near and far distances
                                // along the view direction; for Near 1 and Far 99 it is 50 units
                                // in front of the camera position. Adding the corner offset gives
                                // the origin handed to GetAlignedPlane.
                                origin = NDCenter + xyPoint;

                                //Transform the origin to object space
                                origin = transform * origin;
                            }

                            // create an aligned plane from the provided ray and origin
                            alignedPlane = FIBodyUtility.GetAlignedPlane(faceId, ray, origin);
                        }
                    }
                }

                // Only continue if a proper aligned plane could be created from provided input
                if ((alignedPlane != null) && (!alignedPlane.normal.isZeroLength(Tol.defaultTol)))
                {
                    // Create Sketch on the current component or activate a sketch on the current component
                    // to edit the clicked profile
                    Sketch targetSketch = FindVisibleSketchInComponent(targetComponent, alignedPlane);
                    // An existing visible sketch on the same plane, facing the same way, is
                    // reopened as Start and gets no edge projection. Otherwise a new sketch is
                    // created with the face ID, which makes ActivateSketch project the face's
                    // edges.
                    if (null != targetSketch)
                    {
                        ActivateSketch(targetSketch, ActiveSketchType.Start, faceId, selection, ref status);
                    }
                    else
                    {
                        CreateNewSketch(targetComponent, alignedPlane, faceId, selection, ref status);
                    }
                }
            }
            else if (selection.Object is SketchGeometry)
            {
                // A picked sketch curve reopens the sketch it belongs to.
                SketchGeometry edge = (SketchGeometry)selection.Object;
                ActivateSketch(edge.Sketch, ActiveSketchType.Start, null, selection, ref status);
            }
            else if (selection.Object is FreewayWorkPlane)
            {
                // The work plane's bounded plane supplies the centre and the axes in the plane's
                // local space. Without a camera, the sketch uses those normalized U and V axes and
                // the plane's own normal.
                FreewayWorkPlane plane = (FreewayWorkPlane)selection.Object;

                // get the transform of the given occurrence path to world space
                BoundedPlane boundingPlane = plane.Location;
                Point3d center = boundingPlane.Center;
                Vector3d directionU = boundingPlane.directionU.normal();
                Vector3d directionV = boundingPlane.directionV.normal();
                Vector3d normal = boundingPlane.normal;
                Camera camera = FreewayDocument.ActiveModelSheet.ActiveCamera;
                if (null != camera)
                {
                    // Unlike the face branch, this transform is not inverted: plane vectors are
                    // taken to world space so they can be compared with the world-space camera
                    // vectors.
                    FreewayOccurrencePath pathedFace = new FreewayOccurrencePath(selection);
                    Matrix3d transform = pathedFace.NetTransformation;

                    Point3d target = camera.Target;
                    Point3d position = camera.Position;
                    Vector3d cameraVec = position - target;
                    Vector3d cameraRight = camera.Right;
                    cameraVec.normalize();
                    cameraRight.normalize();

                    Vector3d planeNormal = boundingPlane.normal;
                    planeNormal.normalize();

                    // get the normal of the plane in world space
                    Vector3d normalWorldSpace = transform * planeNormal;
                    // cameraVec points from the target toward the camera, so a negative dot
                    // product means the world normal faces away from the viewer; flipping it makes
                    // the sketch face the camera.
                    if (normalWorldSpace.dotProduct(cameraVec) < 0)
                    {
                        normal = -planeNormal;
                    }

                    // find out if the direction u is parallel with the camera
                    Vector3d dirU = directionU;
                    // Each in-plane axis is flipped when its world image points against camera
                    // right. Example: a dot of -0.8 with camera right negates dirU, so it then
                    // points along screen right.
                    Vector3d directionUWorldSpace = transform * dirU;
                    directionUWorldSpace.normalize();
                    double dotDirU = directionUWorldSpace.dotProduct(cameraRight);
                    if (dotDirU < 0)
                    {
                        dirU = -dirU;
                    }

                    // find out if the direction v is parallel with the camera
                    Vector3d dirV = directionV;
                    Vector3d directionVWorldSpace = transform * dirV;
                    directionVWorldSpace.normalize();
                    double dotDirV = directionVWorldSpace.dotProduct(cameraRight);
                    if (dotDirV < 0)
                    {
                        dirV = -dirV;
                    }

                    directionU = dirU;

                    //let u axis be parallel with camera if the v axis is the one that is most parallel with the camera
                    if (System.Math.Abs(dotDirV) > System.Math.Abs(dotDirU))
                    {
                        // The axis more nearly parallel to camera right becomes the sketch U axis.
                        // Example: |dotDirU| 0.2 and |dotDirV| 0.9 make the already flipped dirV
                        // the U axis, so sketch X follows the screen's horizontal.
                        directionU = dirV;
                    }

                    // V is recomputed as normal × U, giving a right-handed frame with the possibly
                    // flipped normal; the old second in-plane axis is dropped.
                    directionV = normal.crossProduct(directionU);
                }

                // The plane stays in the work plane's local space; CreateNewSketch later applies
                // the selection's occurrence transform.
                Plane sketchPlane = new Plane(center, directionU, directionV, normal);
                Sketch existingSketch = FindVisibleSketchInComponent(targetComponent, sketchPlane);
                if (null != existingSketch)
                {
                    ActivateSketch(existingSketch, ActiveSketchType.Start, null, selection, ref status);
                }
                else
                {
                    CreateNewSketch(targetComponent, sketchPlane, null, selection, ref status);
                }
            }
            else if (selection.Object is Sketch)
            {
                // A picked sketch is reopened directly.
                Sketch sketch = (Sketch)selection.Object;
                ActivateSketch(sketch, ActiveSketchType.Start, null, selection, ref status);
            }

            // Success means that some sketch is active afterwards, not that this call started one;
            // a sketch that was already active also yields true, and Execute then sees no change
            // and saves no camera.
            return (null != ActiveSketch);
        }

        /// <summary>
        /// Adds a face's edges to a sketch
        /// </summary>
        /// <param name="faceId">The face to add</param>
        /// <param name="selection">The pathed object to add</param>
        /// <param name="status">The status object to be updated</param>
        private void AddFaceEdgesToSketch(TagIdType faceId, PathedObject selection, ref FreewayStatus status)
        {
            // The creation context supplies the active occurrence path needed to bring face
            // geometry into sketch coordinates.
            Freeway3DCreationContext creationContext = FreewayDocument.Sheet3D.Freeway3DCreationContext;
            if ((null == creationContext))
            {
                return;
            }

            // since faceId comes from FIModeling, it only reflects the last path component - need to hand in the full path
            FreewayOccurrencePath pathedFace = new FreewayOccurrencePath(selection);
            // faceTransform maps the face's occurrence space to world space; it is also handed to
            // each SketchSpline.
            Matrix3d faceTransform = pathedFace.NetTransformation;

            // viewTransform becomes the inverse of (active occurrence transform × sketch
            // transform) times faceTransform, so a face-space point goes to world space and then
            // into the sketch's local frame.
            Matrix3d viewTransform = creationContext.ActiveOccurrencePath.NetTransformation * ActiveSketch.Transform;
            viewTransform.invert();

            //  the face transform becomes independent concerning the activeOccurrence path
            viewTransform *= faceTransform;

            // The edge query fills a list of loops, each a list of curves, and maps every curve
            // object to its entity ID; only the spline branches use that ID.
            List<List<Curve3d>> edges = new List<List<Curve3d>>();
            Dictionary<Curve3d, TagIdType> curveDictionary = new Dictionary<Curve3d, TagIdType>();
            FIBodyUtility.GetFaceEdgeCurves(faceId, false, edges, curveDictionary);

            // get the closed inner loops
            List<Curve3d> innerClosedLoop = new List<Curve3d>();
            // Closed curves such as full circles have no separate endpoints to chain, so they are
            // taken out of their loops and added afterwards as stand-alone curves.
            foreach (List<Curve3d> loop in edges)
            {
                for (int i = 0; i < loop.Count; i++)
                {
                    Curve3d curve = loop[i];
                    if (curve.isClosed())
                    {
                        innerClosedLoop.Add(curve);
                        loop.Remove(curve);
                    }
                }
            }

            // The loop count is only an initial capacity; one loop usually yields several sketch
            // curves.
            List<SketchCurve> sketchCurves = new List<SketchCurve>(edges.Count);

            // Translate these edges into 2D curves
            foreach (List<Curve3d> loop in edges)
            {
                // Loops left empty once closed curves are taken out add nothing.
                if (loop.Count != 0)
                {
                    // The start of the loop's first curve becomes firstPoint, which also closes
                    // the loop at its last curve. An existing sketch point at the same position is
                    // reused so curves share endpoints; otherwise a new point is made and marked
                    // as projected.
                    Curve3d c = loop[0];
                    Point3d startPoint = new Point3d();
                    c.hasStartPoint(ref startPoint);

                    SketchPoint firstPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * startPoint);
                    if (null == firstPoint)
                    {
                        firstPoint = new SketchPoint(viewTransform * startPoint, ActiveSketch);
                        firstPoint.IsProjected = true;
                    }

                    // prevPoint carries the previous curve's end point, so each curve starts
                    // exactly where the last one ended.
                    SketchPoint prevPoint = null;
                    for (int i = 0; i < loop.Count; ++i)
                    {
                        Curve3d curve = loop[i];

                        Point3d endPoint = new Point3d();
                        curve.hasEndPoint(ref endPoint);

                        SketchPoint secondPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * endPoint);
                        if (null == secondPoint)
                        {
                            secondPoint = new SketchPoint(viewTransform * endPoint, ActiveSketch);
                            secondPoint.IsProjected = true;
                        }

                        // The first curve runs firstPoint→secondPoint, middle curves run
                        // prevPoint→secondPoint, and the last runs prevPoint→firstPoint. Example:
                        // lines A→B, B→C, C→A become (A,B), (B,C), (C,A). A one-curve loop takes
                        // this first branch because i is 0. Curves of other types add nothing, yet
                        // their end point still becomes prevPoint.
                        if (0 == i)
                        {
                            if (curve is LineSeg3d)
                            {
                                SketchLine line = new SketchLine(firstPoint, secondPoint);
                                line.IsProjected = true;
                                sketchCurves.Add(line);
                            }
                            else if (curve is CircArc3d)
                            {
                                // The arc is rebuilt from its centre, its normal mapped through
                                // viewTransform, and the shared endpoints; the centre point is
                                // reused or created in the same way as the endpoints.
                                CircArc3d arc = curve as CircArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * arc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * arc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                SketchCircArc sketcharc = new SketchCircArc(centerPoint, viewTransform * arc.normal, firstPoint, secondPoint);
                                sketcharc.IsProjected = true;
                                sketchCurves.Add(sketcharc);
                            }
                            else if (curve is EllipArc3d)
                            {
                                // Both ellipse axes go through viewTransform, so the sketch
                                // ellipse keeps its size and orientation in sketch coordinates.
                                EllipArc3d ellipArc = curve as EllipArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * ellipArc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * ellipArc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                SketchEllipArc sketchEllipArc = new SketchEllipArc(centerPoint, viewTransform * ellipArc.majorAxis, viewTransform * ellipArc.minorAxis, firstPoint, secondPoint);
                                sketchEllipArc.IsProjected = true;
                                sketchCurves.Add(sketchEllipArc);
                            }
                            else if (curve is NurbCurve3d)
                            {
                                NurbCurve3d spline = curve as NurbCurve3d;
                                // The whole spline is transformed, but the ID lookup uses the
                                // original curve object, which is the key the edge query stored;
                                // the Dictionary indexer throws if that key is absent.
                                spline = spline.transformBy(viewTransform) as NurbCurve3d;
                                TagIdType entityId = curveDictionary[curve];
                                SketchSpline sketchSpline = new SketchSpline(ActiveSketch, spline, entityId, faceTransform, firstPoint, secondPoint);
                                sketchSpline.IsProjected = true;
                                sketchCurves.Add(sketchSpline);
                            }
                        }
                        else if (i == loop.Count - 1)
                        {
                            if (curve is LineSeg3d)
                            {
                                // The last curve ends on firstPoint rather than its own end
                                // position, so the loop closes on a single shared sketch point.
                                SketchLine line = new SketchLine(prevPoint, firstPoint);
                                line.IsProjected = true;
                                sketchCurves.Add(line);
                            }
                            else if (curve is CircArc3d)
                            {
                                // Same arc construction as the first curve, but from prevPoint
                                // back to firstPoint.
                                CircArc3d arc = curve as CircArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * arc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * arc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                SketchCircArc sketcharc = new SketchCircArc(centerPoint, viewTransform * arc.normal, prevPoint, firstPoint);
                                sketcharc.IsProjected = true;
                                sketchCurves.Add(sketcharc);
                            }
                            else if (curve is EllipArc3d)
                            {
                                EllipArc3d ellipArc = curve as EllipArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * ellipArc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * ellipArc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                SketchEllipArc sketchEllipArc = new SketchEllipArc(centerPoint, viewTransform * ellipArc.majorAxis, viewTransform * ellipArc.minorAxis, prevPoint, firstPoint);
                                sketchEllipArc.IsProjected = true;
                                sketchCurves.Add(sketchEllipArc);
                            }
                            else if (curve is NurbCurve3d)
                            {
                                NurbCurve3d spline = curve as NurbCurve3d;
                                spline = spline.transformBy(viewTransform) as NurbCurve3d;
                                TagIdType entityId = curveDictionary[curve];
                                SketchSpline sketchSpline = new SketchSpline(ActiveSketch, spline, entityId, faceTransform, prevPoint, firstPoint);
                                sketchSpline.IsProjected = true;
                                sketchCurves.Add(sketchSpline);
                            }
                        }
                        else
                        {
                            if (curve is LineSeg3d)
                            {
                                // Middle curves chain from the previous end point to this curve's
                                // end point.
                                SketchLine line = new SketchLine(prevPoint, secondPoint);
                                line.IsProjected = true;
                                sketchCurves.Add(line);
                            }
                            else if (curve is CircArc3d)
                            {
                                CircArc3d arc = curve as CircArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * arc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * arc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                // Middle arcs link prevPoint to secondPoint, keeping the chain
                                // continuous across curve types.
                                SketchCircArc sketcharc = new SketchCircArc(centerPoint, viewTransform * arc.normal, prevPoint, secondPoint);
                                sketcharc.IsProjected = true;
                                sketchCurves.Add(sketcharc);
                            }
                            else if (curve is EllipArc3d)
                            {
                                EllipArc3d ellipArc = curve as EllipArc3d;
                                SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * ellipArc.center);
                                if (null == centerPoint)
                                {
                                    centerPoint = new SketchPoint(viewTransform * ellipArc.center, ActiveSketch);
                                    centerPoint.IsProjected = true;
                                }

                                SketchEllipArc sketchEllipArc = new SketchEllipArc(centerPoint, viewTransform * ellipArc.majorAxis, viewTransform * ellipArc.minorAxis, prevPoint, secondPoint);
                                sketchEllipArc.IsProjected = true;
                                sketchCurves.Add(sketchEllipArc);
                            }
                            else if (curve is NurbCurve3d)
                            {
                                NurbCurve3d spline = curve as NurbCurve3d;
                                spline = spline.transformBy(viewTransform) as NurbCurve3d;
                                TagIdType entityId = curveDictionary[curve];
                                SketchSpline sketchSpline = new SketchSpline(ActiveSketch, spline, entityId, faceTransform, prevPoint, secondPoint);
                                sketchSpline.IsProjected = true;
                                sketchCurves.Add(sketchSpline);
                            }
                        }
                        // This curve's end becomes the next curve's start.
                        prevPoint = secondPoint;
                    }
                }
            }

            // add each closed loop
            foreach (Curve3d curve in innerClosedLoop)
            {
                // Closed curves become full circles, ellipses or splines with no endpoints.
                if (curve is CircArc3d)
                {
                    CircArc3d arc = curve as CircArc3d;
                    // The circle's normal is negated before the sketch circle is built; this
                    // changes the curve object that the edge query returned.
                    arc.normal = -arc.normal;

                    SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * arc.center);
                    if (null == centerPoint)
                    {
                        centerPoint = new SketchPoint(viewTransform * arc.center, ActiveSketch);
                        centerPoint.IsProjected = true;
                    }

                    // A full circle needs only its centre, normal and radius.
                    SketchCircArc sketchCircle = new SketchCircArc(centerPoint, viewTransform * arc.normal, arc.radius);
                    sketchCircle.IsProjected = true;
                    sketchCurves.Add(sketchCircle);
                }
                else if (curve is EllipArc3d)
                {
                    EllipArc3d arc = curve as EllipArc3d;
                    SketchPoint centerPoint = ActiveSketch.GetSketchPointForPosition(viewTransform * arc.center);
                    if (null == centerPoint)
                    {
                        centerPoint = new SketchPoint(viewTransform * arc.center, ActiveSketch);
                        centerPoint.IsProjected = true;
                    }

                    // The closed ellipse takes both transformed axes and no endpoints.
                    SketchEllipArc sketchEllipse = new SketchEllipArc(centerPoint, viewTransform * arc.majorAxis, viewTransform * arc.minorAxis);
                    sketchEllipse.IsProjected = true;
                    sketchCurves.Add(sketchEllipse);
                }
                else if (curve is NurbCurve3d)
                {
                    NurbCurve3d spline = curve as NurbCurve3d;

                    spline = spline.transformBy(viewTransform) as NurbCurve3d;
                    TagIdType entityId = curveDictionary[curve];
                    // Closed splines are given no start or end sketch points.
                    SketchSpline sketchSpline = new SketchSpline(ActiveSketch, spline, entityId, faceTransform, null, null);
                    sketchSpline.IsProjected = true;
                    sketchCurves.Add(sketchSpline);
                }
            }

            // create the sketch curves in the sketch
            new CreateCurvesTransaction(FreewayDocument, sketchCurves);

            // The curves are added by the transaction built on the line above. With profile
            // building turned off, the method stops here and leaves the curves unprofiled.
            if (!mbBuildProfile)
            {
                return;
            }

            // build profiles
            Plane sketchPlane = new Plane();
            // Profiles are built through the document's change-request path after the curves
            // exist, and that request updates the same status object.
            SketchRequestData sketchData = new SketchRequestData(ActiveSketch, sketchPlane, FreewayDocument);
            BuildProfilesSketchRequest buildProfilesRequest = new BuildProfilesSketchRequest(sketchData);
            FreewayDocument.ProcessChangeRequest(buildProfilesRequest, ref status);
            status.IsOK();
        }

        /// <summary>
        /// Finds a sketch on a given plane within a given component
        /// </summary>
        /// <param name="component">The target component</param>
        /// <param name="sketchPlane">The plane to reference</param>
        /// <returns>The sketch or null</returns>
        private Sketch FindVisibleSketchInComponent(FreewayComponent component, Plane sketchPlane)
        {
            // A null component yields null, the same as finding no match.
            if (null != component)
            {
                foreach (Sketch sketch in component.Sketches)
                {
                    // Each sketch's plane is rebuilt from its transform's three axes and
                    // translation.
                    Matrix3d wsTr = sketch.Transform;
                    Vector3d axisX = wsTr.getAxis(0);
                    Vector3d axisY = wsTr.getAxis(1);
                    Vector3d axisZ = wsTr.getAxis(2);
                    Point3d origin = wsTr.getTranslation();
                    Plane plane = new Plane(origin, axisX, axisY, axisZ);
                    // A match must be coplanar and have a Z axis codirectional with the requested
                    // normal, so a sketch on the same plane facing the other way is not reused. It
                    // must also be visible, and the first match in the collection's order wins.
                    if (plane.isCoplanarTo(sketchPlane, Tol.defaultTol))
                    {
                        if (axisZ.isCodirectionalTo(sketchPlane.normal, Tol.defaultTol))
                        {
                            if (true == sketch.FreewayObjectVisible)
                            {
                                return sketch;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a new sketch
        /// </summary>
        /// <param name="component">The target component for the sketch</param>
        /// <param name="sketchPlane">The plane on which to create the sketch</param>
        /// <param name="status">The status object to be updated</param>
        /// <returns>True if created</returns>
        private bool CreateNewSketch(FreewayComponent component, Plane sketchPlane, TagIdType faceId, PathedObject selection, ref FreewayStatus status)
        {
            // A null component, plane or sketch collection returns false; StartSketch does not
            // check the result and relies on ActiveSketch instead.
            if ((null != component) && (null != sketchPlane))
            {
                Sketches sketches = component.Sketches;
                if (null != sketches)
                {
                    ///Create a sketch object
                    Sketch newSketch = new Sketch(sketches, sketches.Count);
                    // The new sketch is constructed with the current count as its index and takes
                    // the request's preview flag.
                    newSketch.Previewed = mbPreview;

                    // start with the occurrence transform of the selected occurrence path
                    FreewayOccurrencePath pathedFace = new FreewayOccurrencePath(selection);
                    // The plane is given in the selection's occurrence space; the occurrence
                    // transform moves it to world space.
                    Matrix3d transform = pathedFace.NetTransformation;

                    // transform the sketchPlane
                    Plane sketchPlaneTransformed = sketchPlane.transformBy(transform) as Plane;
                    Point3d origin = sketchPlaneTransformed.pointOnPlane;
                    Vector3d normal = sketchPlaneTransformed.normal;
                    Vector3d uaxis = sketchPlaneTransformed.directionU;
                    Vector3d vaxis = sketchPlaneTransformed.directionV;

                    Matrix3d coordinateSystem = new Matrix3d();
                    // Builds the world-space frame from the plane's origin, U, V and normal.
                    coordinateSystem.setCoordinateSystem(origin, uaxis, vaxis, normal);

                    Freeway3DCreationContext creationContext = FreewayDocument.Sheet3D.Freeway3DCreationContext;

                    // Identity stays unchanged when inverted, so with no creation context the
                    // world frame is used as it is.
                    Matrix3d inverse = Matrix3d.Identity;
                    if (null != creationContext)
                    {
                        inverse = creationContext.ActiveOccurrencePath.NetTransformation;
                    }

                    inverse.invert();

                    // The stored transform is relative to the active occurrence;
                    // AddFaceEdgesToSketch multiplies by that occurrence transform again to get
                    // back to world space.
                    newSketch.Transform = inverse * coordinateSystem;

                    // Add the sketch we created to our internal sketch collection of the current component
                    sketches.Add(newSketch);
                    // Set before activation; the Create branch of ActivateSketch sets it as well.
                    mbCreatedNewSketch = true;

                    //Reference this in our world.  We editing the sketch we created.
                    ActivateSketch(newSketch, ActiveSketchType.Create, faceId, selection, ref status);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Activate a sketch
        /// </summary>
        /// <param name="sketch">The sketch to activate</param>
        /// <param name="type">The activation type</param>
        /// <param name="status">The status object</param>
        private void ActivateSketch(Sketch sketch,
            ActiveSketchType type,
            TagIdType faceId,
            PathedObject selection,
            ref FreewayStatus status)
        {
            // determine if the sketch we are creating needs to already be visible
            bool visible = sketch.FreewayObjectVisible;

            // set flags on the sketch
            sketch.Previewed = mbPreview;
            // Glyph positions overwrite the sketch's current ones, with null when none were given.
            // Visibility is read before the ActiveSketch setter runs, so StartSketchTransaction
            // gets the state from before activation.
            sketch.GlyphPositions = mGlyphPositions;

            // activate it
            ActiveSketch = sketch;
            // With profile building off, the sketch is flagged transient and a transaction records
            // that toggle.
            if (!mbBuildProfile)
            {
                ActiveSketch.WorkAsTransient = true;
                new ToggleSketchTransientTransaction(FreewayDocument, ActiveSketch, true);
            }

            // Start records a StartSketchTransaction, Create records a CreateSketchTransaction and
            // may project face edges, and any other value records nothing.
            switch (type)
            {
                case ActiveSketchType.Start:
                    {
                        // create the transaction for the sketch change
                        new StartSketchTransaction(FreewayDocument, visible);
                        break;
                    }
                case ActiveSketchType.Create:
                    {
                        FreewayWorkPlane selectedWorkPlane = null;
                        // A selected work plane is passed to the transaction only if it is visible
                        // and not fixed. It is also hidden when the sketch has a grid that is not
                        // in preview.
                        if (selection.Object is FreewayWorkPlane)
                        {
                            FreewayWorkPlane workPlane = selection.Object as FreewayWorkPlane;
                            if (workPlane.Visible == true && workPlane.Fixed == false)
                            {
                                if ((ActiveSketch.Grid != null) && (ActiveSketch.Grid.Preview == false))
                                {
                                    workPlane.Visible = false;
                                }

                                selectedWorkPlane = workPlane;
                            }
                        }

                        /// Create the transaction for the new sketch
                        new CreateSketchTransaction(FreewayDocument, 
                            ActiveSketch.BrowserParent() as Sketches,
                            ActiveSketch, 
                            selectedWorkPlane);

                        mbCreatedNewSketch = true;

                        // A face ID reaches this branch only from a new sketch on a planar face.
                        // The placement face and pick point are set and EnsureSketch runs before
                        // the edges are projected, because AddFaceEdgesToSketch reads ActiveSketch
                        // and its Transform.
                        if ( faceId != null )
                        {
                            FreewayOccurrencePath pathedFace = new FreewayOccurrencePath(selection);
                            FreewayComponent targetComponent = pathedFace.LeafFreewayComponent;

                            ActiveSketch.SetPlacementFace(faceId, mPickPoint);
                            ActiveSketch.EnsureSketch();

                            AddFaceEdgesToSketch(faceId, selection, ref status);
                        }

                        break;
                    }
                default:
                    {
                        // Activation types other than Start and Create only activate the sketch,
                        // with no transaction or edge projection.
                        break;
                    }
            }
        }
    }
}
