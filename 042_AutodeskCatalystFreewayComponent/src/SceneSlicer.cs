/*
 * Clips the 3D scene of the active Freeway document and later restores it. Callers first collect
 * input through SetActiveSketchForSlicing or SetEntityForSlicing, then call SliceScene. SliceScene
 * turns the input into world-space planes, and MakeSlicer orients each plane against the view and
 * records its ClipPlane in mSlicingPlanes. SliceRootComponent then measures the model, attaches
 * one SlicerAdorner, switches off clipping on sketch and work-feature nodes across the component
 * tree, pushes the recorded clip planes into the scene, and redraws. RestoreScene needs the state
 * that run left behind (mSlicingPlanes, mAdorners and the two DisabledAttribute instances), so it
 * only makes sense after a slice.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.State;
using Autodesk.Catalyst.Components.Framework.State.Edit;
using Autodesk.Catalyst.Components.Framework.UI;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Input;
using Autodesk.Catalyst.Components.Interfaces.State.Edit;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Types;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Services;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.State;
using Autodesk.Catalyst.Freeway.PlugIns.Common.Input.PartInput;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Components.Interfaces.State.Display;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Adorners.Adorners;

namespace Autodesk.Catalyst.Freeway.Components.Slicer
{
    /// <summary>
    /// Builds clipping planes from the active sketch or from picked planes, adds them to the scene
    /// with a capping adorner, and undoes both in RestoreScene. RestoreScene does nothing while
    /// no slice is in place.
    /// </summary>
    public class SceneSlicer
    {
        /// <summary>
        /// Adorners attached by the last SliceRootComponent. A non-null value is how RestoreScene
        /// tells that a slice is in place.
        /// </summary>
        List<Adorner> mAdorners;

        /// <summary>
        /// Every later step reads ActiveDocument from this application and casts it to
        /// FreewayDocument.
        /// </summary>
        public SceneSlicer(Application app) 
        {
            mApplication = app;           
        } 

        /// <summary>
        /// True only after SliceRootComponent has processed at least one plane. SliceScene sets it
        /// back to false first, and RestoreScene clears it.
        /// </summary>
        public bool IsSliced
        {
            get
            {
                return mbSliced;
            }
        }

        /// <summary>
        /// Clears the collected input only. An applied slice stays in the scene until RestoreScene
        /// runs.
        /// </summary>
        public void ResetData()
        {
            mActiveSketch = null;
            mPlanesForSlicing.Clear();
        }

        /// <summary>
        /// Null is ignored, so the previously chosen sketch is kept.
        /// </summary>
        public void SetActiveSketchForSlicing(Sketch sketch)
        {
            if(sketch != null)            
                mActiveSketch = sketch;     
        }

        /// <summary>
        /// Sorts a picked object into the slicing input. A profile face or a sketch replaces the
        /// active sketch, and a work plane is appended to the plane list, duplicates included. Any
        /// other object is ignored. The face check runs first, so a profile face resolves to the
        /// sketch that owns its body.
        /// </summary>
        public void SetEntityForSlicing(PathedObject obj)
        {
            if (obj != null)
            {
                if (IsEntitySketchProfile(obj.Object as Entity))
                    mActiveSketch = ((obj.Object as Entity).Payload.Body.Owner as Sketch);
                else if (obj.Object is Sketch)
                    mActiveSketch = (obj.Object as Sketch);
                else if (obj.Object is WorkPlane)
                    mPlanesForSlicing.Add(obj);  
            }
        }

        /// <summary>
        /// True only for a Face whose payload body is a FreewayBody of type Profile. A missing
        /// payload or body gives false.
        /// </summary>
        private bool IsEntitySketchProfile(Entity inEntity)
        {
            bool bAreEntityAProfile = false;
            if (inEntity != null && (inEntity is Face))
            {
                if (inEntity.Payload != null)
                {
                    if (inEntity.Payload.Body != null)
                    {
                        if ((inEntity.Payload.Body as FreewayBody).BodyType == FreewayBodyType.Profile)
                            bAreEntityAProfile = true;
                    }
                }
            }
            return bAreEntityAProfile;
        }

        public void SliceScene()
        {
            // Cleared up front, so a call that finds no input leaves IsSliced false.
            mbSliced = false;
            // Nothing to cut. Returns before mSlicingPlanes is replaced, so that list still holds
            // planes from any earlier slice.
            if (mPlanesForSlicing.Count == 0 && mActiveSketch == null)
            {
                return;
            }
            List<Autodesk.Catalyst.Components.Core.Math.Plane> slicers = new List<Autodesk.Catalyst.Components.Core.Math.Plane>();            
            // MakeSlicer appends to this list, so it must exist before any MakeSlicer call.
            // RestoreScene removes only the planes in this list, so a slice already in place
            // should be restored before this line replaces the list.
            mSlicingPlanes = new ClipPlaneList(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);
           
            // A sketch takes precedence: when one is set, any collected work planes are not used
            // in this call.
            if(mActiveSketch != null)
            {
                Matrix3d occToGlobal = Matrix3d.Identity;
                Matrix3d sketchWorldTransform = Matrix3d.Identity;
                // The sketch transform is local to the active occurrence. Multiplying the
                // occurrence's net transform by the sketch transform maps sketch space into world
                // space.
                occToGlobal = ((mApplication.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext.ActiveOccurrencePath.NetTransformation);
                sketchWorldTransform = occToGlobal * mActiveSketch.Transform;               
                // Matrix columns 0, 1 and 2 give the sketch's world X axis, Y axis and normal, and
                // the translation gives its origin, which together define the cutting plane.
                Vector3d directionU = sketchWorldTransform.getAxis(0);
                Vector3d directionV = sketchWorldTransform.getAxis(1);
                Vector3d normal = sketchWorldTransform.getAxis(2);
                Point3d pointOnPlane = sketchWorldTransform.getTranslation();                
                Plane slicer = new Plane(pointOnPlane, directionU, directionV, normal);
                slicers.Add(MakeSlicer(slicer));                
            }
            else
            {
                // Work planes and annotation planes are handled the same way: the bounded location
                // is moved into world space by the net transform of the object's occurrence path.
                // Entries of other types add no plane.
                foreach(PathedObject planePath in mPlanesForSlicing)
                {
                    if(planePath.Object is WorkPlane)
                    {
                        FreewayOccurrencePath occPath = new FreewayOccurrencePath(planePath);
                        Matrix3d xForm = occPath.NetTransformation;
                        BoundedPlane workPlane = (planePath.Object as WorkPlane).Location;
                        BoundedPlane worldSpaceWorkPlane = workPlane.transformBy(xForm) as BoundedPlane;
                        slicers.Add(MakeSlicer(worldSpaceWorkPlane));
                    }
                    else if (planePath.Object is AnnotationPlane)
                    {
                        FreewayOccurrencePath occPath = new FreewayOccurrencePath(planePath);
                        Matrix3d xForm = occPath.NetTransformation;
                        BoundedPlane workPlane = (planePath.Object as AnnotationPlane).Location;
                        BoundedPlane worldSpaceWorkPlane = workPlane.transformBy(xForm) as BoundedPlane;
                        slicers.Add(MakeSlicer(worldSpaceWorkPlane));
                    }
                }
            }
            // SliceRootComponent runs only when at least one plane was built; otherwise IsSliced
            // stays false.
            if(slicers.Count > 0)
                SliceRootComponent(slicers);

        }
        /// <summary>
        /// Applies the planes to the whole model. It relies on mSlicingPlanes already holding the
        /// ClipPlanes that MakeSlicer built for these planes, which SliceScene ensures.
        /// </summary>
        public void SliceRootComponent(List<Plane> slicers)
        {
            FreewayDocument activeDocument = (mApplication.ActiveDocument as FreewayDocument);
            StdMaterial capMaterial = new StdMaterial(GlobalStorageProvider.Instance);
            // The cap material uses a resource texture tinted opaque grey with 191 in each of the
            // red, green and blue channels.
            capMaterial.DiffuseTexture = new Texture(GlobalStorageProvider.Instance, FreewayResource.CappingFaceTex);
            capMaterial.DiffuseColor = Color.FromArgb(255, 191, 191, 191);
            // get the root component
            ModelSheet3D sheet = activeDocument.Sheet3D;
            // The model's top-level instance. Its Child definition is the root for the extent
            // calculation and for the attribute walk.
            ComponentInstance instance = sheet.Model.ComponentInstance;
            ComponentDefinition definition = instance.Child;
            FreewayOccurrencePath path = new FreewayOccurrencePath(instance);           
            Autodesk.Catalyst.Components.Core.Math.Point3d minPt = Point3d.kOrigin, maxPt = Point3d.kOrigin;

            //One way to avoid expensive RecursivelyGetComponentExtent is to cache teh bounding box
            //and only recompute when something changes          
            ComponentUtil.RecursivelyGetComponentExtent(instance.Child, Matrix3d.Identity, ref minPt, ref maxPt);
            // The extent is gathered from the root definition with an identity transform, so minPt
            // and maxPt bound the whole model in world space.
            var worldBox = new Autodesk.Catalyst.Components.Core.Math.BoundBlock3d(minPt, maxPt);
            
            List<Triangles> capFaceTriangles = new List<Triangles>();            
            foreach(Plane p in slicers)
            {
                capFaceTriangles.Add(this.MakeCappingFace(worldBox, p));
                // Set inside the loop, so an empty plane list would leave IsSliced false.
                mbSliced = true;
            }
            // A fresh list for this slice. From here on, RestoreScene treats the slice as present.
            mAdorners = new List<Adorner>();

            // add an adorner
            SlicerAdorner adorner = new SlicerAdorner(path, slicers, true, capMaterial);
            if (adorner != null)
            {
                adorner.CapDepthPriority = 17;
                // These instances are kept in fields so that RestoreScene removes the very objects
                // added here. They must exist before the attribute walk on the next lines.
                mClipabilityDisabledAttribute = new DisabledAttribute(Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Clipability);
                mClippingPlaneDisabledAttribute = new DisabledAttribute(Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.ClippingPlane);
                // Adds both attributes and burn-through to the sketch and work-feature nodes of
                // the root and of every nested component.
                AddDisableAttributeOnSlicingPlanes(definition, true);                
                activeDocument.Adorners.Add(adorner);
                mAdorners.Add(adorner);
                // Adds the same ClipPlane objects that MakeSlicer recorded, so RestoreScene can
                // later remove them by reference.
                foreach (ClipPlane clipPlane in mSlicingPlanes)              
                    sheet.Scene.ClipPlaneList.Add(clipPlane);              
            }
            
            activeDocument.Draw();            
        }

        public void RestoreScene()
        {
            // Nothing is sliced (SliceScene found nothing to cut, or the scene was restored
            // already), so there is nothing to take away.
            if (mAdorners == null)
                return;
            FreewayDocument activeDocument = (mApplication.ActiveDocument as FreewayDocument);
            // Takes out exactly the clip planes that SliceRootComponent added, then empties the
            // list.
            foreach (ClipPlane clipPlane in mSlicingPlanes)            
                activeDocument.Sheet3D.Scene.ClipPlaneList.Remove(clipPlane);

            mSlicingPlanes.Clear();

            foreach (Adorner adr in mAdorners)
            {
                NodePath nodePath = null;
                // Looks up the scene node of the adorned object, the root occurrence path given to
                // the adorner. The attribute removal walks down from each child node that carries
                // a ComponentDefinition.
                Node sceneNode = Scene.GetNodeAndPathForPathedObject(adr.AdornedObject, out nodePath);                  
                if (sceneNode != null)
                {
                    Group sceneGroup = (sceneNode as Group);
                    foreach (Node child in sceneGroup.GetChildrenList())
                    {
                        if (child.UserData is ComponentDefinition)
                        {
                            ComponentDefinition childDef = (child.UserData as ComponentDefinition);
                            AddDisableAttributeOnSlicingPlanes(childDef, false);
                        }

                    }
                }
                // Detaches the adorner from the document after its attributes are removed.
                activeDocument.Adorners.Remove(adr);                
            }
            mAdorners.Clear();
            // Null signals that no slice is in place, so a second RestoreScene returns at its
            // first check.
            mAdorners = null;
            mbSliced = false;
            mClippingPlaneDisabledAttribute = null;
            mClippingPlaneDisabledAttribute = null;
            // Redraws so the unclipped scene appears.
            activeDocument.Draw();
        }

        /// <summary>
        /// Recurses depth-first, handling referenced child definitions before the component itself.
        /// A definition referenced by several instances is visited once for each reference. For
        /// each component it finds the scene nodes of its Sketches and WorkFeatures collections,
        /// then adds or removes the two shared DisabledAttribute instances and sets or clears
        /// burn-through on every sketch node.
        /// </summary>
        private void AddDisableAttributeOnSlicingPlanes(ComponentDefinition rootComponent, bool bAddDisableAttribute)
        {
            ComponentInstances instances = rootComponent.ReferencedComponentInstances;
            foreach (ComponentInstance instance in instances)
            {
                AddDisableAttributeOnSlicingPlanes(instance.Child, bAddDisableAttribute);
            }
            FreewayComponent freewayComp = rootComponent as FreewayComponent;
            FreewayOccurrencePath path = new FreewayOccurrencePath(freewayComp.Sketches);
            // The out path is filled by both lookups below, and its value is not read.
            NodePath nodePath = null;
            Node sketchesNode = Autodesk.Catalyst.Components.Display.Scene.Scene.GetNodeAndPathForPathedObject(path, out nodePath);
            FreewayOccurrencePath pathWorkF = new FreewayOccurrencePath(freewayComp.WorkFeatures);
            Node workFNode = Autodesk.Catalyst.Components.Display.Scene.Scene.GetNodeAndPathForPathedObject(pathWorkF, out nodePath);            
           
            // Neither node is changed unless both exist in the scene.
            if(sketchesNode != null && workFNode != null)
            {       
                if (bAddDisableAttribute)
                {
                    //Workfeatures and sketches can dissappear in some cases, so this is a hack
                    sketchesNode.Attributes.Add(mClipabilityDisabledAttribute);
                    sketchesNode.Attributes.Add(mClippingPlaneDisabledAttribute);
                    Group sketchSceneGroup = (sketchesNode as Group);
                    foreach (Node sketch in sketchSceneGroup.GetChildrenList())
                        SketchGraphicsFactory.SetBurnThrough(sketch, true);
                    workFNode.Attributes.Add(mClipabilityDisabledAttribute);
                    workFNode.Attributes.Add(mClippingPlaneDisabledAttribute);
                }
                else
                {
                    sketchesNode.Attributes.Remove(mClipabilityDisabledAttribute);
                    sketchesNode.Attributes.Remove(mClippingPlaneDisabledAttribute);
                    Group sketchSceneGroup = (sketchesNode as Group);
                    foreach (Node sketch in sketchSceneGroup.GetChildrenList())
                        SketchGraphicsFactory.SetBurnThrough(sketch, false);
                    workFNode.Attributes.Remove(mClipabilityDisabledAttribute);
                    workFNode.Attributes.Remove(mClippingPlaneDisabledAttribute);
                }
            }
        }       

        /// <summary>
        /// Builds a square quad on plane p, centred on the projection of the box centre onto the
        /// plane. Its half-size is half the box diagonal, so it reaches past the box's
        /// cross-section. Example: a box from (0,0,0) to (2,2,2) has diagonal √12 ≈ 3.464, giving
        /// radius ≈ 1.732 and centre (1,1,1). With unit U and V directions, the quad side is about
        /// 3.464.
        /// </summary>
        private Triangles MakeCappingFace(BoundBlock3d wbb, Plane p)
        {
            Point3d min, max;
            min = new Point3d();
            max = new Point3d();

            wbb.getMinMaxPoints(ref min, ref max);
            Vector3d extentVect = max - min;

            double radius = (extentVect.length() / 2);
            var hotPoint = new Point3d((max.x + min.x) / 2.0, (max.y + min.y) / 2.0, (max.z + min.z) / 2.0);
            // Projection of the box centre onto the plane, at the default tolerance.
            Point3d origin = p.closestPointTo(hotPoint, Tol.defaultTol);


            // The quad spans the plane's own U and V directions, scaled by the radius. Their
            // lengths therefore also scale the quad.
            Vector3d h = (p.directionU * radius);
            Vector3d v = (p.directionV * radius);
            Triangles tris = new Triangles(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance, TriangleFormat.Uniform);
            Point3d pt0 = origin - h + v;
            Point3d pt1 = origin + h + v;
            Point3d pt2 = origin - h - v;
            Point3d pt3 = origin + h - v;
           
            
            // Corner order is top-left, top-right, bottom-left, bottom-right in U/V terms. The z
            // of each corner is negated, the same z flip MakeSlicer applies to the normal before
            // its view test.
            float[] vertPositions = new float[]
                        {
                            (float)pt0.x, (float)pt0.y, (float) - pt0.z,
                            (float)pt1.x, (float)pt1.y, (float) - pt1.z,
                            (float)pt2.x, (float)pt2.y, (float) - pt2.z,
                            (float)pt3.x, (float)pt3.y, (float) - pt3.z,                           

                        };

            tris.Positions = vertPositions;
            // The four indices below describe the two primitives set here.
            tris.PrimitiveCount = 2;
            tris.Indices =
                new int[]
                    {
                         0, 2, 1,
                         3
                    };

            //tiling
            float vertTiles = (float)h.length() * 2;
            // vertTiles equals the full quad side (twice the length of h), so the texture repeats
            // once per unit of length. In the example above, about 3.464 repeats run across each
            // side.
            tris.TextureCoordinates = new float[]
                {
                     0,0,
                     vertTiles,0,
                     0,vertTiles,
                     vertTiles,vertTiles,
                };
            return tris;
        }

        /// <summary>
        /// Turns a bounded plane into an unbounded Plane from its point and U/V directions, then
        /// orients and records it like any other slicer.
        /// </summary>
        Plane MakeSlicer(BoundedPlane bp)
        {
            Vector3d direction = bp.directionU;
            Vector3d directionV = bp.directionV;
            Point3d origin = bp.pointOnPlane;
            return MakeSlicer(new Plane(origin, direction, directionV));           
        }
        /// <summary>
        /// Orients the plane against the active view and records it as a ClipPlane. It appends to
        /// mSlicingPlanes, so SliceScene must have created that list first. The returned plane
        /// carries the same orientation as the recorded ClipPlane.
        /// </summary>
        Plane MakeSlicer(Plane slicer)
        {
            View view = (mApplication.ActiveDocument as FreewayDocument).ActiveModelSheet.Scene.View;
            // Copy of the plane with the z of its normal negated, used only for the view test. The
            // plane actually returned is not altered by this line.
            Plane viewPlane = new Plane(slicer.pointOnPlane, new Vector3d(slicer.normal.x, slicer.normal.y, -slicer.normal.z));
            Vector3d viewSpaceNorm = (view.WorldToView * view.ViewToNormalizedDevice * viewPlane.normal);
            // If the normal's z in normalized device space is not clearly negative, the plane is
            // flipped. For example, z = 0.5 or z = 0 flips it, and z = -0.5 keeps it as is.
            if (viewSpaceNorm.z >= -Tol.defaultTol.equalPoint)
                slicer.reverseNormal();
            // Built after any reversal, so the clip plane in the scene has the same orientation as
            // the returned plane.
            ClipPlane cp = new ClipPlane(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance, slicer);
            mSlicingPlanes.Add(cp);            
            return slicer;
        }

        /// <summary>
        /// Classifies a box against a plane by the sign of each corner's offset along the normal.
        /// It returns 0 when corners fall on different sides, otherwise the common sign, and -1 for
        /// an empty box. Example: with a plane at z = 1 and normal +z, the box (0,0,0)-(2,2,2) has
        /// corners at z = 2 (+1) and z = 0 (-1), so it returns 0. The box (0,0,2)-(1,1,3) returns
        /// 1.
        /// </summary>
        private int TestExtentVsPlane(BoundBlock3d extent, Plane plane)
        {
            int intersectsPlane = 0;

            if (extent.isEmpty())
            {
                // The extents are empty. They never intersect
                return -1;
            }

            extent.extend(extent); // toler = 0
            Point3d extentMin, extentMax;

            extentMin = new Point3d();
            extentMax = new Point3d();
            // Test the eight extent corners against the plane.
            extent.getMinMaxPoints(ref extentMin, ref extentMax);

            // Each loop index picks the max or the min on one axis, so the three nested loops
            // visit all eight corners.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < 2; k++)
                    {
                        double ptX = (i > 0) ? extentMin.x : extentMax.x;
                        double ptY = (j > 0) ? extentMin.y : extentMax.y;
                        double ptZ = (k > 0) ? extentMin.z : extentMax.z;

                        Point3d pt = new Point3d(ptX, ptY, ptZ);

                        var compareResult = plane.normal.dotProduct(pt - plane.pointOnPlane);
                        int sign = Math.Sign(compareResult);

                        // A corner with sign 0 that comes first leaves the result unset, so the
                        // next corner decides it. Once the result is set, a later corner lying on
                        // the plane (sign 0) counts as a different side and returns 0.
                        if (intersectsPlane == 0)
                        {
                            intersectsPlane = sign;
                        }
                        else
                        {
                            if (intersectsPlane != sign)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }

            return intersectsPlane;
        }

        #region Members
        /// <summary>
        /// ClipPlanes created by MakeSlicer. SliceRootComponent adds them to the scene, and
        /// RestoreScene removes and clears them.
        /// </summary>
        ClipPlaneList mSlicingPlanes;        
        Sketch mActiveSketch;
        /// <summary>
        /// Work and annotation planes collected for slicing. Only ResetData clears this list.
        /// </summary>
        List<PathedObject> mPlanesForSlicing = new List<PathedObject>(); 
        Application mApplication;
        bool mbSliced;
        /// <summary>
        /// The exact attribute objects attached to nodes while sliced, kept so the same objects can
        /// be removed.
        /// </summary>
        DisabledAttribute mClipabilityDisabledAttribute;
        DisabledAttribute mClippingPlaneDisabledAttribute;
        #endregion
    }
}
