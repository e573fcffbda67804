using System;
using System.Drawing;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// A pick result returned from a pick operation on a view.
    /// 
    /// A pick item represents contextual information about a node and geometry that have
    /// been determined to be "hit" as the result of a pick operation. The Node and Geometry
    /// elements are provided individually as well as aggregated into the NodePath parameter.
    /// The hit point is returned and provided in both local and world coordinates.
    /// The hit normal is provided at the hit location. If the choice of hit surface is affected
    /// by contained clippers, the direction of the normal is corrected to be directed towards
    /// the eye.
    /// </summary>
    public class PickItem
    {
        /// <summary>
        /// Node path that represent the full unscoped path to a pick item
        /// </summary>
        private Node[] mNodePathFull;

        /// <summary>
        /// Node path that represent the scoped path to a pick item.
        /// </summary>
        private Node[] mNodePathScoped;

        /// <summary>
        /// 3d prim geometry that was picked
        /// </summary>
        private Geometry.Geometry mGeometry;

        /// <summary>
        /// Local (model) coordinates of pick hit.
        /// </summary>
        private Point3d mptPoint;

        /// <summary>
        /// World coordinates of pick hit.
        /// </summary>
        private Point3d mptWorld;

        /// <summary>
        /// Local coordinate hit surface normal.
        /// </summary>
        private Vector3d mvecNormal;

        /// <summary>
        /// World coordinate hit surface normal.
        /// </summary>
        private Vector3d mvecNormalWorld;

        /// <summary>
        /// Pick ray intercept distance.
        /// </summary>
        private double mfDistance;

        /// <summary>
        /// Scene scene results from this pick object
        /// </summary>
        private Scene.Resolve.TreeNode mTreeNode;

        /// <summary>
        /// Controls when we compute the pick coordinates
        /// </summary>
        private bool mbComputePickCoords;

        /// <summary>
        /// The 2d pick coordinates returned from the View
        /// </summary>
        private Point mptPick;

        /// <summary>
        /// Pick radius parameter returned from a View pick operation
        /// </summary>
        private int mPickRadius;

        /// <summary>
        /// Returned by OcclusionType and OccclusionRelationWith; None means the item takes no part
        /// in an occlusion group, or no relation applies.
        /// </summary>
        public enum OcclusionTypes { None=0, Occluding=1, Occluded=2 };

        /// <summary>
        /// Default constructor allowing the addin's ability to construct 
        /// instances.
        /// </summary>
        public PickItem() { }

        /// <summary>
        /// Commonly used constructor for initializing an instance of the class.
        /// 
        /// Note: "internal" constructor currently used as a UI isolation 
        /// mechanism.
        /// </summary>
        /// <param name="treeNode">Scene TreeNode containing resulf of pick operation</param>
        /// <param name="nodePath">Path of nodes to the picked geometry</param>
        /// <param name="geometry">Geometry that was picked</param>
        /// <param name="ptPoint">Local coordinates for pick point</param>
        /// <param name="ptWorld">World coordinates for pick point</param>
        /// <param name="vecNormal">Local normal at pick point</param>
        /// <param name="vecNormalWorld">World normal at pick point</param>
        /// <param name="fDistance"> Ray parameter along pick ray from eye point</param>
        internal PickItem(
            Scene.Resolve.TreeNode treeNode,
            Node[] nodePath,
            Geometry.Geometry geometry,
            Point3d ptPoint,
            Point3d ptWorld,
            Vector3d vecNormal,
            Vector3d vecNormalWorld,
            double fDistance)
        {
            mTreeNode = treeNode;
            mNodePathFull = nodePath;
            mNodePathScoped = nodePath;
            mGeometry = geometry;
            mptPoint = ptPoint;
            mptWorld = ptWorld;
            // Both normals are normalized on entry, so callers may pass vectors of any nonzero
            // length.
            mvecNormal = vecNormal.normal();
            mvecNormalWorld = vecNormalWorld.normal();
            mfDistance = fDistance;
        }

        /// <summary>
        /// Commonly used constructor for initializing an instance of the class.
        /// 
        /// Note: "internal" constructor currently used as a UI isolation 
        /// mechanism.
        /// </summary>
        /// <param name="nodePath">List of nodes leading to a piece of
        /// geometry in the scene graph.</param>
        /// <param name="geometry">Geometry leaf in the node path</param>
        internal PickItem(Scene.Resolve.TreeNode treeNode, Node[] nodePath, Geometry.Geometry geometry)
        {
            mTreeNode = treeNode;
            mNodePathFull = nodePath;
            mNodePathScoped = nodePath;
            mGeometry = geometry;
        }

        /// <summary>
        /// Constructor used to support node picking without a geometry leaf
        /// attached. 
        /// </summary>
        internal PickItem(Scene.Resolve.TreeNode treeNode, Node[] nodePath)
        {
            mTreeNode = treeNode;
            mNodePathFull = nodePath;
            mNodePathScoped = nodePath;
            mGeometry = null;
        }

        /// <summary>
        /// Configuration constructor to support lazy evaluation of certain properties.
        /// </summary>
        /// <param name="ptPick">Screen Coordinates where pick occurred</param>
        internal PickItem(Scene.Resolve.TreeNode treeNode, Point ptPick, int radius)
        {
            mTreeNode = treeNode;
            // Paths start null here; NodePathBottomToTopFull fills them lazily from the tree node
            // the first time it is read.
            mNodePathFull = null;
            mNodePathScoped = null;
            mGeometry = null;
            mptPick = ptPick;
            // Point, normals and distance are left at defaults and are only computed by re-picking
            // when first read, see InitializePickCoords.
            mbComputePickCoords = true;
            mPickRadius = radius;
        }

        internal Scene.Resolve.TreeNode TreeNode
        {
            get { return mTreeNode; }
        }

        /// <summary>
        /// Contains all nodes that would be picked from the supplied point on the
        /// view.
        /// </summary>
        public Node[] NodePathBottomToTopFull
        {
            get 
            {
                // Did we failed to supply the complete node path? If so, 
                // as needed lazy retrieve it from the scene tree node
                if (mNodePathFull == null && mTreeNode != null)
                {
                    // The tree node path is bottom to top, the same order as mNodePathFull, so no
                    // reversal is needed.
                    mNodePathFull = mTreeNode.NodePath.ToArray();
                    // The scoped path defaults to the full path only when no scope was applied
                    // yet; an explicit Scope call is never overwritten.
                    if (this.NodePathBottomToTopScoped == null)
                    {
                        this.NodePathBottomToTopScoped = mNodePathFull;
                    }
                }
                return mNodePathFull; 
            }
            set { mNodePathFull = value; }
        }
        /// <summary>
        /// Contains all nodes in FULL picked from the view.
        /// </summary>
        public Node[] NodePathTopToBottomFull
        {
            get
            {
                // Reading the property, not the field, triggers the lazy fill before mNodePathFull
                // is reversed below.
                if (NodePathBottomToTopFull == null)
                {
                    return null;
                }

                // Returns a reversed copy, e.g. bottom-to-top [A,B,C] gives [C,B,A]; changing the
                // returned array leaves the stored path as it was.
                Node[] accessors = new Node[mNodePathFull.Length];
                for (int i = 0; i < mNodePathFull.Length; ++i)
                {
                    accessors[mNodePathFull.Length - i - 1] = mNodePathFull[i];
                }
                return accessors;
            }
            set
            {
                if (value == null)
                {
                    mNodePathFull = null;
                    return;
                }
                mNodePathFull = new Node[value.Length];
                for (int iFill = 0; iFill < value.Length; ++iFill)
                {
                    // The setter stores the reverse of the given top-to-bottom array, so the field
                    // stays bottom to top.
                    mNodePathFull[value.Length - iFill - 1] = value[iFill];
                }
            }
        }
        /// <summary>
        /// Contains all nodes from the view to geometry.
        /// </summary>
        public Node[] NodePathBottomToTopScoped
        {
            get { return mNodePathScoped; }
            set { mNodePathScoped = value; }
        }
        /// <summary>
        /// Contains all nodes in SCOPED picked from the view.
        /// </summary>
        public Node[] NodePathTopToBottomScoped
        {
            get
            {
                // Unlike the full path, the scoped path has no lazy fill here; it stays null until
                // the full path getter or a setter assigns it.
                if (mNodePathScoped == null)
                {
                    return null;
                }

                Node[] accessors = new Node[mNodePathScoped.Length];
                for (int i = 0; i < mNodePathScoped.Length; ++i)
                {
                    accessors[mNodePathScoped.Length - i - 1] = mNodePathScoped[i];
                }
                return accessors;
            }
            set
            {
                if (value == null)
                {
                    mNodePathScoped = null;
                    return;
                }
                mNodePathScoped = new Node[value.Length];
                for (int iFill = 0; iFill < value.Length; ++iFill)
                {
                    mNodePathScoped[value.Length - iFill - 1] = value[iFill];
                }
            }
        }

        /// <summary>
        /// The geometry leaf that represents the pick "hit" returned from the view.
        /// </summary>
        public Geometry.Geometry Geometry
        {
            get { return mGeometry; }
            set { mGeometry = value; }
        }

        /// <summary>
        /// The model space coordinate that represents the point on the picked geometry
        /// closest to the cursor ray.
        /// </summary>
        public Point3d Point 
        { 
            get 
            {
                InitializePickCoords();
                return mptPoint;
            }
            set
            {
                // We have explicitly provided this coordinate - disable
                // the lazy evaluation
                mbComputePickCoords = false;
                mptPoint = value;
            } 
        }
        /// <summary>
        /// The world space coordinate that represents the point on the picked 
        /// geometry closest to the cursor ray.
        /// </summary>
        public Point3d PointWorld
        {
            get
            {
                InitializePickCoords();
                return mptWorld;
            }
            set
            {
                // We have explicitly provided this coordinate - disable
                // the lazy evaluation
                mbComputePickCoords = false;
                mptWorld = value;
            }
        }
        /// <summary>
        /// Represents an outward normal to the picked geometry.
        /// 
        /// Lazy evaluation
        /// </summary>
        public Vector3d Normal
        {
            get
            {
                InitializePickCoords();
                return mvecNormal;
            }
            set
            {
                // We have explicitly provided this vector - disable
                // the lazy evaluation
                mbComputePickCoords = false;
                mvecNormal = value;
            }
        }
        /// <summary>
        /// Represents an outward normal to the picked geometry in 
        /// world (aka worldspace) coordinates.
        /// 
        /// Lazy evaluation
        /// </summary>
        public Vector3d NormalWorld
        {
            get
            {
                InitializePickCoords();
                return mvecNormalWorld;
            }
            set
            {
                // We have explicitly provided this vector - disable
                // the lazy evaluation
                mbComputePickCoords = false;
                mvecNormalWorld = value;
            }
        }
        /// <summary>
        /// A parameter used in ray->plane equation i.e. P + t * V to evaluate
        /// a point along a parameterized ray (P = starting point of ray,
        /// V is a direction vector).
        /// </summary>
        public double Distance { get { InitializePickCoords(); return mfDistance; } set { mfDistance = value; } }
        
        /// <summary>
        /// The complete PathedObject i.e. Model->Node->...->Node->Node
        /// </summary>
        public PathedObject PathedObjectFull
        {
            get
            {
                // Reverse order to satisfy the "from the top order" requirement.
                // Model->ChildN-Node=>...=>Top-Node
                //
                // N.B. This is NOT the NodePathTopToBottomFull listing which represents
                //      only the nodes (not Model Object) top->bottom.
                object[] arrayofnodepath = NodePathTopToBottomFull;
                // CreatePathForModel receives nodes top to bottom; any model prefix it adds comes
                // from that utility.
                return PathedObjectUtility.CreatePathForModel( arrayofnodepath );
            }
            set
            {
                // Take the path back reverse them so that they are in
                // NodePath order (i.e bottom to top) without the Model
                PathedObject thePath = (PathedObject)value;
                object[] rawNodePath = thePath.ToArray();

                // The whole PathedObject array is reversed; an element that is not a Node, such as
                // the model, is dropped.
                List<Node> peeledNodes = new List<Node>();
                for (int i = 0; i < rawNodePath.Length; ++i)
                {
                    Node peeledNode = rawNodePath[rawNodePath.Length - i - 1] as Node;
                    if (peeledNode != null)
                        peeledNodes.Add(peeledNode);
                }
                mNodePathFull = peeledNodes.ToArray();
            }
        }

        /// <summary>
        /// The scoped PathedObject i.e. Model->Node->...->Node->Node
        /// 
        /// N.B. This "may" not be the complete path. We must check to see
        ///      if we honored the scope.
        /// </summary>
        public PathedObject PathedObjectScoped
        {
            get
            {
                // Reverse order to satisfy the "from the top order" requirement.
                // Model->ChildN-Node=>...=>Top-Node
                //
                // N.B. This is NOT the NodePathTopToBottomScoped listing which represents
                //      only the nodes (not Model Object) top->bottom.
                object[] arrayofnodepath = NodePathTopToBottomScoped;
                // Falls back to the full path when no scope has been applied.
                if (arrayofnodepath == null)
                {
                    arrayofnodepath = NodePathTopToBottomFull;
                }

                return PathedObjectUtility.CreatePathForModel( arrayofnodepath );
            }
            set
            {
                // N.B. This is NOT the NodePathBottomToTopScoped listing which represents
                //      only the nodes (not Model Object) bottom->top.
                PathedObject thePath = value as PathedObject;
                object[] rawNodePath = thePath.ToArray();

                //
                // Take the path back reverse them so that they are in
                // NodePath order (i.e bottom to top) without the Model,
                // not including the top, bottom ordering
                List<Node> peeledNodes = new List<Node>();
                for (int i = 0; i < rawNodePath.Length; ++i)
                {
                    Node peeledNode = rawNodePath[rawNodePath.Length - i - 1] as Node;
                    if (peeledNode != null)
                        peeledNodes.Add(peeledNode);
                }
                mNodePathScoped = peeledNodes.ToArray();
            }
        }

        public object NearestUserDataFull
        {
            get
            {
                // The bottom most node will be the UserData of the Graph Node
                return NodePathBottomToTopFull[0].UserData;
            }
        }
        public object NearestUserDataScoped
        {
            get
            {
                // The bottom most node will be the UserData of the Graph Node
                Node[] scopedPath = NodePathBottomToTopScoped ?? NodePathBottomToTopFull;
                return scopedPath[0].UserData;
            }
        }

        /// <summary>
        /// True when item should be ranked ahead of this: a higher depth layer always wins, then
        /// the nearer distance within a layer.
        /// </summary>
        public bool Compare(PickItem item)
        {
            if (item.TreeNode.Attributes.DepthLayer > TreeNode.Attributes.DepthLayer)
            {
                return true;
            }

            // If layers are equal...
            if (item.TreeNode.Attributes.DepthLayer < TreeNode.Attributes.DepthLayer)
            {
                return false;
            }

            // That is for case when we have intersecton point of two curves or 
            // of curve and mesh, but have to prefer depth of mesh, not curve.
            if (System.Math.Abs(item.Distance - this.Distance) < 0.1)
            {
                if (((item.Geometry is Display.Geometry.Curve) ||
                    (item.Geometry is ILineMesh)) &&
                    (this.Geometry is IBaseMesh))
                {
                    return true;
                }
            }

            if (item.Distance < this.Distance)
            {
                return true;
            }

            return false;
        }

        public OcclusionTypes OcclusionType
        {
            get
            {
                OcclusionTypes occType = OcclusionTypes.None;
                // Only an occlusion group attribute gives a type; Occluder and Combi both count as
                // Occluding.
                if ((TreeNode.Attributes.AttributeTypes & Attributes.Attribute.AttributeTypes.OcclusionGroup) > 0)
                {
                    if (TreeNode.Attributes.OcclusionGroupAttribute.OcclusionType == (byte)Attributes.OcclusionGroupAttribute.OcclusionTypes.Occluded)
                    {
                        occType = OcclusionTypes.Occluded;
                    }
                    else if((TreeNode.Attributes.OcclusionGroupAttribute.OcclusionType == (byte)Attributes.OcclusionGroupAttribute.OcclusionTypes.Occluding_Visible) ||
                        (TreeNode.Attributes.OcclusionGroupAttribute.OcclusionType == (byte)Attributes.OcclusionGroupAttribute.OcclusionTypes.Occluding_Invisible))
                    {
                        occType = OcclusionTypes.Occluding;
                    }
                }

                return occType;
            }
        }

        /// <summary>
        /// Returns this item's own occlusion type only when both items differ in type but share
        /// group id and depth layer; otherwise None.
        /// </summary>
        public OcclusionTypes OccclusionRelationWith(PickItem item)
        {
            OcclusionTypes occType0 = this.OcclusionType;
            OcclusionTypes occType1 = item.OcclusionType;
        
            if( ( occType0 != OcclusionTypes.None ) && 
                ( occType1 != OcclusionTypes.None ) && 
                ( occType0 != occType1 )  &&
                ( TreeNode.Attributes.OcclusionGroupAttribute.GroupId == item.TreeNode.Attributes.OcclusionGroupAttribute.GroupId) &&
                ( TreeNode.Attributes.DepthLayer == item.TreeNode.Attributes.DepthLayer) )
            {
                return occType0;
            }

            return OcclusionTypes.None;
            }

        /// <summary>
        /// Apply a "partial scope path" to the picked item i.e. you slice
        /// off a portion of the node path ALONG the full graph node path.
        /// </summary>
        public void Scope(PathedObject partialPath)
        {
            PathedObjectScoped = partialPath;
        }

        /// <summary>
        /// Lazily initializes the pick coordinates of this PickItem instance.
        /// </summary>
        private void InitializePickCoords()
        {
            // The pick coordinates are recomputed by re-picking this tree node alone at the stored
            // screen point.
            if (mbComputePickCoords && mTreeNode != null)
            {
                Scene.Scene scene = mTreeNode.Top.GraphNode.Scene;
                if(scene != null)
                {
                    // A pick point outside the view leaves all coordinates at their defaults, and
                    // the flag stays set, so later reads try again.
                    if(mptPick.X < 0 || mptPick.X >= scene.View.Dimensions.Width ||
                       mptPick.Y < 0 || mptPick.Y >= scene.View.Dimensions.Height)
                    {
                        return;
                    }
                    Ray3d pickRay = scene.View.GetPickRay(mptPick.X, mptPick.Y, mPickRadius);
                    Scene.PickContext context = new Scene.PickContext(pickRay, scene.View, mptPick);
                    context.DetailCulling = scene.PickCulling;
                    mTreeNode.Pick(context);
                    // The first result is used. Copying through the property setters clears
                    // mbComputePickCoords, so the re-pick runs at most once when it hits.
                    if(context.Result.Count > 0)
                    {
                        PickItem item = context.Result.First.Value;
                        this.Point = item.Point;
                        this.PointWorld = item.PointWorld;
                        this.Normal = item.Normal;
                        this.NormalWorld = item.NormalWorld;
                        this.Distance = item.Distance;
                    }                    
                }
            }
        }
    }
}
