/*
 * Supports interference checking and walks of the component tree. InterferenceObjectActor holds a
 * body with its net transform, its selection path and an axis-aligned bounding block that callers
 * assign later. CanIntersect compares two such blocks as a quick overlap test. InterferenceResult
 * pairs two actors with an id, a volume and a preview body, and marks that body as an interference
 * preview. ComponentUtil walks component definitions depth-first through their referenced
 * instances to gather occurrence paths, bodies, mesh bodies, sketches and sketch profiles, to
 * widen an extent, or to find relationships and features that need the solver; the path-based
 * walkers push before descending and pop after, so a shared path is restored on return.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway;

namespace Autodesk.Catalyst.Freeway.Components.ComponentUtility
{

    ///////////////////////
    // InterferenceObjectActor
    // Helper to analyze a candidate body actor for interference
    ///////////////////////
    public class InterferenceObjectActor
    {
        // Access Data members

        public BoundBlock3d OrthoBoundingBlock
        {
            // The constructor does not set this block, and CanIntersect reads it, so callers must
            // assign it before an actor is tested.
            set { mOrthoBoundBox = value; }
            get { return mOrthoBoundBox; }
        }

        public Matrix3d Transform
        {
            // Returns the net transform exactly as it was passed to the constructor.
            get { return mNetTransform; }
        }

        public TagIdType Tag
        {
            get 
            {
                // The body ID comes only from provider information of the body-specific type; any
                // other kind, or none, gives null.
                FreewayProviderInformationForBody providerInfo = mBody.ProviderInformation as FreewayProviderInformationForBody;
                if (providerInfo != null)
                    return providerInfo.mBodyID;
                else
                    return null; 
            }
        }

        public string ComponentName
        {
            get
            {
                // Yields an empty string rather than null when no component instance lies on the
                // selection path.
                FreewayComponentInstance fci = LeafComponentInstance;
                if (fci != null)
                    return fci.FreewayDisplayName;
                else
                    return "";
            }
        }

        public PathedObject SelectionPath
        {
            get { return mPath; }
        }

        public FreewayBody Body
        {
            get { return mBody; }
        }

        // End Access Data members

        private FreewayComponentInstance LeafComponentInstance
        {
            get
            {
                // Scans from the deepest entry toward the root, so the innermost
                // FreewayComponentInstance wins; for a path [root, A, B] where A and B are both
                // instances, B is returned.
                for (int i = mPath.Length - 1; i >= 0; --i)
                {
                    object o = mPath[i];
                    if (o is FreewayComponentInstance)
                        return o as FreewayComponentInstance;
                }

                return null;
            }
        }

        /// <summary>
        /// Axis-aligned overlap test on the two blocks' min and max corners. With bRegular true the
        /// comparisons are strict, so boxes that only touch are rejected; with false, touching
        /// counts. For x ranges [0,1] and [1,2], the strict test fails on 1 &gt; 1, while the
        /// inclusive test passes on 1 &gt;= 1.
        /// </summary>
        public static bool CanIntersect(InterferenceObjectActor actor1, InterferenceObjectActor actor2, bool bRegular)
        {
            BoundBlock3d actor1OB = actor1.OrthoBoundingBlock;
            BoundBlock3d actor2OB = actor2.OrthoBoundingBlock;

            Point3d pt1min = new Point3d();
            Point3d pt1max = new Point3d();

            actor1OB.getMinMaxPoints(ref pt1min, ref pt1max);

            Point3d pt2min = new Point3d();
            Point3d pt2max = new Point3d();

            actor2OB.getMinMaxPoints(ref pt2min, ref pt2max);

            if(bRegular == true)
            {
                if ((pt1min.x < pt2max.x) && (pt1max.x > pt2min.x) &&
                    (pt1min.y < pt2max.y) && (pt1max.y > pt2min.y) &&
                    (pt1min.z < pt2max.z) && (pt1max.z > pt2min.z))
                    return true;
            }
            else
            {
                if ((pt1min.x <= pt2max.x) && (pt1max.x >= pt2min.x) &&
                    (pt1min.y <= pt2max.y) && (pt1max.y >= pt2min.y) &&
                    (pt1min.z <= pt2max.z) && (pt1max.z >= pt2min.z))
                    return true;
            }
            // Reached when the ranges are disjoint on at least one axis.
            return false;
        }

        // Constructor
        public InterferenceObjectActor(FreewayBody body, Matrix3d netTransform, PathedObject path)
        {
            // Stores the arguments as given; the bounding block stays unset until
            // OrthoBoundingBlock is assigned.
            mBody = body;
            mNetTransform = netTransform;
            mPath = path;
        }

        // Data members
        private FreewayBody mBody;
        private Matrix3d mNetTransform;
        private PathedObject mPath;
        private BoundBlock3d mOrthoBoundBox;
        
    };
    // End InterferenceObjectActor

    ///////////////////////
    // InterferenceResult
    // The data structure for displayed data
    ///////////////////////
    public class InterferenceResult
    {
        public InterferenceResult(int id, double volume, InterferenceObjectActor actor1, InterferenceObjectActor actor2, FreewayPreviewBody previewBody)
        {
            mID = id;
            mVolume = volume;
            mActor1 = actor1;
            mActor2 = actor2;
            mPreviewBody = previewBody;
            // Building a result changes the type of the passed preview body to an interference
            // preview, a side effect visible to anyone else holding that body.
            mPreviewBody.BodyType = FreewayBodyType.kPreviewInterferenceBody;
        }

        // Access Data members
        public int ID
        {
            get { return mID; }
        }

        public InterferenceObjectActor Actor1
        {
            get { return mActor1; }
        }

        public InterferenceObjectActor Actor2
        {
            get { return mActor2; }
        }

        public FreewayPreviewBody PreviewBody
        {
            get { return mPreviewBody; }
        }

        public double InterferenceVolume
        {
            get { return mVolume; }
        }
        // End Access Data members

        // Attributes
        private int mID;
        private double mVolume;
        private InterferenceObjectActor mActor1;
        private InterferenceObjectActor mActor2;
        private FreewayPreviewBody mPreviewBody;

    };
    //End InterferenceResult

    ///////////////////
    // ComponentUtil
    // Utility class
    ///////////////////
    public class ComponentUtil
    {
        #region "Component"

        // Find Component
        public static void RecursivelyFindComponent(ComponentDefinition comparedComponent, ComponentInstance componentInst, FreewayOccurrencePath occurrencePath, List<FreewayOccurrencePath> occurrenceList)
        {
            // Pushes this instance, records a path when its child definition equals
            // comparedComponent, recurses into sub-instances that have a child, then pops, so the
            // caller's path is unchanged on return. A definition used in several places yields one
            // path per occurrence. componentInst.Child is read below without a check, so it must
            // be non-null.
            occurrencePath.Push(componentInst);

            if (comparedComponent.Equals(componentInst.Child))
            {
                // A copy is stored because the shared path keeps changing as the walk continues.
                FreewayOccurrencePath path = new FreewayOccurrencePath(occurrencePath);
                occurrenceList.Add(path);
                
            }

            ComponentDefinition child = componentInst.Child;
            foreach (ComponentInstance compInst in child.ReferencedComponentInstances)
            {
                if (compInst.Child != null)
                {
                    RecursivelyFindComponent(comparedComponent, compInst, occurrencePath, occurrenceList);
                }
            }

            occurrencePath.Pop();
        }

        // Find Instance
        public static void RecursivelyFindInstance(ComponentInstance comparedInstance, ComponentInstance componentInst, FreewayOccurrencePath occurrencePath, List<FreewayOccurrencePath> occurrenceList)
        {
            // Same walk as RecursivelyFindComponent, but it matches the instance itself; an
            // instance under a definition that is referenced from several places is reached, and
            // recorded, once per enclosing occurrence.
            occurrencePath.Push(componentInst);

            if (comparedInstance.Equals(componentInst))
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath(occurrencePath);
                occurrenceList.Add(path);
                
            }

            ComponentDefinition child = componentInst.Child;
            foreach (ComponentInstance compInst in child.ReferencedComponentInstances)
            {
                if (compInst.Child != null)
                {
                    RecursivelyFindInstance(comparedInstance, compInst, occurrencePath, occurrenceList);
                }
            }

            occurrencePath.Pop();
        }

        //Collect compInst and bodies on compInst and sub-assembly.
        public static void RecursivelyCollectAllBodiesAndIDs(ComponentInstance compInst, ref List<FreewayBody> bodies, ref List<TagIdType> bodyIDs)
        {
            // A null instance or one without a child definition adds nothing.
            if (compInst == null) return;  // safe check
            if (compInst.Child == null) return;   //safe check
            // Only FreewayBody entries are taken, and each body and its Tag are appended together,
            // so bodies and bodyIDs stay aligned index by index. Nothing is deduplicated, so a
            // definition reached through several instances adds its bodies again.
            foreach (Body comp in compInst.Child.Bodies)
            {
                FreewayBody body = comp as FreewayBody;
                if (body != null)
                {
                    bodies.Add(body);
                    bodyIDs.Add(body.Tag);
                }
            }
            foreach (ComponentInstance sub in compInst.Child.ReferencedComponentInstances)
            {
                RecursivelyCollectAllBodiesAndIDs(sub, ref bodies, ref bodyIDs);
            }
        }

        //Collect bodies on current component.
        public static void RecursivelyCollectAllDocumentBodies(ComponentDefinition comp, ref int assemblyComponents, ref int assemblyBodies, ref List<FreewayBody> bodyList)
        {          
            // Children are visited before this component's own bodies are added.
            // assemblyComponents grows once per visited instance, so a definition used twice
            // counts twice, while assemblyBodies grows only for bodies not already in bodyList.
            // For example, two instances of one part give components +2 but add its bodies once.
            if (comp.ReferencedComponentInstances.Count > 0) 
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances) 
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    ComponentDefinition subgroupcomp = compInst.Child;
                    if (subgroupcomp != null && component != null) 
                    {
                        assemblyComponents++;
                        RecursivelyCollectAllDocumentBodies(subgroupcomp, ref assemblyComponents, ref assemblyBodies, ref bodyList);
                    }
                }
            }

            Bodies bodies = comp.Bodies;
            if (bodies.Count > 0) 
            {
                // The foreach casts every entry to FreewayBody, so a body of any other type raises
                // InvalidCastException.
                foreach (FreewayBody body in bodies) 
                {
                    // List.Contains is a linear scan, which keeps bodyList free of repeats at a
                    // cost that grows with the list.
                    if (!bodyList.Contains(body))
                    {
                        bodyList.Add(body);
                        assemblyBodies++;
                    }
                }
            }
        }

        //Collect mesh bodies on current component.
        public static void RecursivelyCollectAllDocumentMeshBodies(ComponentDefinition comp, ref int assemblyComponents, ref int assemblyBodies, ref List<FreewayMeshBody> bodyList)
        {
            // Same traversal and counting as RecursivelyCollectAllDocumentBodies, applied to mesh
            // bodies.
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    ComponentDefinition subgroupcomp = compInst.Child;
                    if (subgroupcomp != null && component != null)
                    {
                        assemblyComponents++;
                        RecursivelyCollectAllDocumentMeshBodies(subgroupcomp, ref assemblyComponents, ref assemblyBodies, ref bodyList);
                    }
                }
            }

            // comp must be a FreewayComponent; otherwise the as-cast gives null and reading
            // MeshBodies throws NullReferenceException.
            FreewayMeshBodies meshBodies = (comp as FreewayComponent).MeshBodies;
            if (meshBodies.Count > 0)
            {
                foreach (FreewayMeshBody body in meshBodies)
                {
                    if (!bodyList.Contains(body))
                    {
                        bodyList.Add(body);
                        assemblyBodies++;
                    }
                }
            }
        }

        // collect the sketches on current component (recursive)
        public static void RecursivelyCollectAllDocumentSketches(ComponentDefinition comp, ref List<Sketch> sketchList)
        {
            // Recurses only through FreewayComponentInstance entries that have a child; sketches
            // are deduplicated by Contains, and there are no counters.
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    if (component != null)
                    {
                        // recurse down
                        ComponentDefinition subgroupcomp = compInst.Child;
                        if (subgroupcomp != null)
                        {
                            RecursivelyCollectAllDocumentSketches(subgroupcomp, ref sketchList);
                        }
                    }
                }
            }

            // As with mesh bodies, this requires comp to be a FreewayComponent.
            Sketches sketches = (comp as FreewayComponent).Sketches;
            if (sketches.Count > 0)
            {
                foreach (Sketch sketch in sketches)
                {
                    if (!sketchList.Contains(sketch))
                    {
                        sketchList.Add(sketch);
                    }
                }
            }
        }
        // get the extents of this component and all its sub-components (recursive)
        public static void RecursivelyGetComponentExtent(ComponentDefinition comp, Matrix3d xformIn, ref Point3d minPoint, ref Point3d maxPoint)
        {
            // xformIn maps this definition's space to the root's. minPoint and maxPoint are only
            // widened, never reset, so whatever box they start as is kept inside the result.
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    // The order matters: a point in child space goes through
                    // ChildToParentTransform first, then through the parent's accumulated
                    // transform to the root.
                    Matrix3d xformOut = xformIn * component.ChildToParentTransform;
                    // recurse down
                    ComponentDefinition subgroupcomp = compInst.Child;
                    if (subgroupcomp != null && component != null)
                    {
                        RecursivelyGetComponentExtent(subgroupcomp, xformOut, ref minPoint, ref maxPoint);
                    }
                }
            }

            Bodies bodies = comp.Bodies;
            if (bodies.Count > 0)
            {
                FreewayBodies freewayBodies = bodies as FreewayBodies;
                List<TagIdType> listBodyIds = freewayBodies.GetBodyIds();
                Point3d minThisComponent = new Point3d();
                Point3d maxThisComponent = new Point3d();
                // This box is in this component's local space, covering only its own bodies;
                // sub-components were handled by the recursion above.
                FIBodyUtility.GetBodiesExtent(listBodyIds, ref minThisComponent, ref maxThisComponent);
                // transform all eight corners to root space, as two opposite corners of a turned
                // box do not bound it
                for (int corner = 0; corner < 8; corner++)
                {
                    // Bits 0, 1 and 2 of corner choose min or max for x, y and z; corner 5 (binary
                    // 101) gives (max x, min y, max z).
                    Point3d cornerPoint = xformIn * new Point3d((corner & 1) == 0 ? minThisComponent.x : maxThisComponent.x,
                        (corner & 2) == 0 ? minThisComponent.y : maxThisComponent.y, (corner & 4) == 0 ? minThisComponent.z : maxThisComponent.z);
                    // grow total size of document
                    if (cornerPoint.x < minPoint.x) minPoint.x = cornerPoint.x;
                    if (cornerPoint.y < minPoint.y) minPoint.y = cornerPoint.y;
                    if (cornerPoint.z < minPoint.z) minPoint.z = cornerPoint.z;
                    if (cornerPoint.x > maxPoint.x) maxPoint.x = cornerPoint.x;
                    if (cornerPoint.y > maxPoint.y) maxPoint.y = cornerPoint.y;
                    if (cornerPoint.z > maxPoint.z) maxPoint.z = cornerPoint.z;
                }
            }
        }
        #endregion //End of "Component"

        #region "Occurrence"
        // collect all occurrences (recursive)
        public static void RecursivelyCollectAllInstances(ComponentInstance componentInst, FreewayOccurrencePath occurrencePath, List<FreewayOccurrencePath> occurrenceList)
        {
            // Records every occurrence in pre-order, including the starting one; a root with child
            // A, which holds B, gives [root], [root,A] and [root,A,B].
            occurrencePath.Push(componentInst);

            FreewayOccurrencePath path = new FreewayOccurrencePath(occurrencePath);
            occurrenceList.Add(path);

            ComponentDefinition child = componentInst.Child;
            foreach (ComponentInstance compInst in child.ReferencedComponentInstances)
            {
                if (compInst.Child != null)
                {
                    RecursivelyCollectAllInstances(compInst, occurrencePath, occurrenceList);
                }
            }

            occurrencePath.Pop();
        }


        // Collect all component instances the recursion path went through from ci
        // the exact definition is this instance's child and its sub-tree components
        public static void RecursivelyCollectAllComponentInstances(ComponentInstance ci, Set<ComponentInstance> setComponentInstances)
        {
            // Adds ci and stops if it has no child definition; otherwise it recurses into each
            // sub-instance that has a child.
            setComponentInstances.Add(ci);

            ComponentDefinition child = ci.Child;
            if (child == null)
            {
                return;
            }

            foreach (ComponentInstance compInst in child.ReferencedComponentInstances)
            {
                setComponentInstances.Add(ci);
                if (compInst.Child != null)
                {
                    RecursivelyCollectAllComponentInstances(compInst, setComponentInstances);
                }
            }
        }
        #endregion //End of "Occurrence"
        #region "Sketch"
        /// <summary>
        /// Collect sketch bodies from assembly (recursive)
        /// </summary>
        static private void _RecursivelyCollectAllDocumentProfiles(FreewayComponent comp, ref int numProfiles, ref List<Body> profileList, ref List<FreewayOccurrencePath> profilePaths,
                                                                    bool bVisibleOnly, ref FreewayOccurrencePath currentPath)
        {
            // traverse all possible children
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                // Only FreewayComponentInstance entries whose child is a FreewayComponent are
                // followed. The push and pop around each descent keep currentPath naming the
                // occurrence that holds the component being scanned.
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    FreewayComponent subgroupcomp = compInst.Child as FreewayComponent;
                    if (subgroupcomp != null && component != null)
                    {
                        currentPath.Push(component);
                        _RecursivelyCollectAllDocumentProfiles(subgroupcomp, ref numProfiles, ref profileList, ref profilePaths, bVisibleOnly, ref currentPath);
                        currentPath.Pop();
                    }
                }
            }

            // look at each sketch in the component
            Sketches sketches = comp.Sketches;
            if (sketches.Count > 0)
            {
                foreach (Sketch sketch in sketches)
                {
                    // With bVisibleOnly false every sketch is used; with true only sketches
                    // flagged visible are used.
                    if (!bVisibleOnly || (bVisibleOnly && sketch.FreewayObjectVisible))
                    {
                        Bodies bds = sketch.Bodies;
                        foreach (Body body in bds)
                        {
                            // A body reached again through another occurrence is skipped, so its
                            // recorded path is that of the first occurrence found. profileList and
                            // profilePaths grow together and stay aligned, and numProfiles counts
                            // only new additions.
                            if (!profileList.Contains(body))
                            {
                                profileList.Add(body);
                                // need to keep track of full path to each sketch too
                                FreewayOccurrencePath path = new FreewayOccurrencePath(currentPath);
                                profilePaths.Add(path);
                                numProfiles++;
                            }
                        }
                    }
                }
            }
        }

        // collect sketch profile bodies of the whole document
        public static void RecursivelyCollectAllDocumentProfiles(FreewayDocument fdoc, ref int numProfiles, ref List<Body> profileList, ref List<FreewayOccurrencePath> profilePaths, 
                                                                    bool bVisibleOnly)
        {
            // start at root
            FreewayComponent rootComp = fdoc.Sheet3D.Model.ComponentDefinition as FreewayComponent;

            // Seeding with the model's root instance makes every recorded profile path start at
            // the root.
            FreewayOccurrencePath currentPath = new FreewayOccurrencePath();
            currentPath.Push(fdoc.Sheet3D.Model.ComponentInstance);

            _RecursivelyCollectAllDocumentProfiles(rootComp, ref numProfiles, ref profileList, ref profilePaths, bVisibleOnly, ref currentPath);
        }
        #endregion //End of "Sketch"
        #region "Solver"

        /// <summary>
        /// Works on a copy, so occPath is left intact. It pops grounded instances off the tail
        /// until it meets an ungrounded instance or an entry that is not a ComponentInstance.
        /// [root, A (free), B (grounded), C (grounded)] becomes [root, A]; if every entry is a
        /// grounded instance, the path ends up empty.
        /// </summary>
        public static FreewayOccurrencePath GetLowestUngroundedOccPath(FreewayOccurrencePath occPath)
        {
            FreewayOccurrencePath currentPath = new FreewayOccurrencePath(occPath);
            for (int i = currentPath.Length - 1; i >= 0; i--)
            {
                ComponentInstance compInst = currentPath[i] as ComponentInstance;
                if (compInst != null && compInst.Grounded == true)
                {
                    currentPath.Pop();
                }
                else
                {
                    break;
                }
            }

            return currentPath;
        }

        /// <summary>
        /// quickly check for any relationships or NeedsUpdate immediate features
        /// </summary>
        public static bool IsSolveNeeded(FreewayComponent comp)
        {
            // Any relationship is enough. Otherwise only the four listed timeline feature types
            // return true. Children are not examined here.
            FreewayRelationships relationships = comp.Relationships;
            if (relationships.Count > 0)
            {
                return true;
            }
            FreewayFeatures features = comp.Features;
            foreach (FreewayFeature f in features)
            {   // timeline features which require solver run
                if ((f.FeatureType == FreewayFeatureType.kFreewayGroupReorderFeature) ||
                    (f.FeatureType == FreewayFeatureType.kRotationalUpdateFeature) ||
                    (f.FeatureType == FreewayFeatureType.kHorizontalUpdateFeature) ||
                    (f.FeatureType == FreewayFeatureType.kVerticalUpdateFeature))
                {
                    return true;
                }
            }
            return false;
        }

        // recursively check for relationships, update timeline features, or NeedsUpdate immediate features
        // return true after the first such instance found
        static private bool _IsSolveNeededRecursive(FreewayComponent comp)
        {
            // Depth-first and pre-order: this component is checked before its children, and the
            // search stops at the first component that needs a solve.
            if (IsSolveNeeded(comp))
            {
                return true;
            }
            // traverse all possible children
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance component = compInst as FreewayComponentInstance;
                    FreewayComponent subgroupcomp = compInst.Child as FreewayComponent;
                    if (subgroupcomp != null && component != null)
                    {
                        if (_IsSolveNeededRecursive(subgroupcomp) == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        // check if a solve is needed
        public static bool IsSolveNeeded(FreewayDocument fdoc)
        {
            // Starts from the model's root definition, so the whole component tree is checked.
            FreewayComponent rootComp = fdoc.Sheet3D.Model.ComponentDefinition as FreewayComponent;

            return _IsSolveNeededRecursive(rootComp);
        }
        #endregion //End of "Solver"
    };
    // End ComponentUtil

}
