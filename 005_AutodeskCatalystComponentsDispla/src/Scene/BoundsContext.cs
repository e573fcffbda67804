using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Iterator = Autodesk.Catalyst.Components.Display.Attributes.Attributes.Iterator;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// Traversal context utilized by the Scene.GetBounds operation to traverse a scene and 
    /// compute the bounding box encapsulating all visible nodes within the scene.
    /// </summary>
    internal class BoundsContext : Context
    {
        /// <summary>
        /// True to exclude world scale geometry from the bounds.
        /// </summary>
        private bool mbFilterWorldScaleGeom;

        /// <summary>
        /// True to exclude pixel scale geometry from the bounds.
        /// </summary>
        private bool mbFilterPixelScaleGeom;

        /// <summary>
        /// True to exclude non-visible geometry from the bounds.
        /// </summary>
        private bool mbFilterNonVisible;

        /// <summary>
        /// True to exclude artwork without a ground effect from the bounds.
        /// </summary>
        private bool mbFilterNoGroundEffect;

        /// <summary>
        /// True when bounding boxes were added since the result was last computed.
        /// </summary>
        private bool mbBoundingBoxesDirty;

        /// <summary>
        /// True to exclude viewport shape from the bounds. An example is 
        /// perspective frustum grid.
        /// </summary>
        private bool mbFilterViewportShape;

        /// <summary>
        /// True to exclude geometry placed on the ViewCanvas or 2D overlay
        /// from the bounds.
        /// </summary>
        private bool mbFilterViewportContent = true;

        /// <summary>
        /// Attribute for checking if a geometry exists in the scene that has
        /// a ground effect.
        /// </summary>
        private Attributes.Attributes.GroundEffectIterator mGroundEffectIterator;

        /// <summary>
        /// Computed results stored within the encapsulating bounds context.
        /// </summary>
        private Bounds mResult = new Bounds(Interfaces.Storage.GlobalStorageProvider.Instance);

        /// <summary>
        /// Boxes are collected here and merged into mResult only when Result is read after a
        /// change.
        /// </summary>
        private List<Bounds> mBoundingBoxes = new List<Bounds>();

        /// <summary>
        /// Stack used to store world space transformations as we traverse the scene.
        /// </summary>
        private Stack<Matrix3d> mMatrixStack = new Stack<Matrix3d>();

        /// <summary>
        /// True if rayInterval query is enabled.
        /// </summary>
        internal bool mbRayIntervalQuery;

        /// <summary>
        /// The number of rays (must be even).
        /// </summary>
        internal int mRayCount;

        /// <summary>
        /// The ray directions.
        /// </summary>
        internal Vector3d[] mRayDir;

        /// <summary>
        /// The ray min and max values.
        /// </summary>
        internal double[] mRayMin, mRayMax;

        /// <summary>
        /// Constructor
        /// </summary>
        public BoundsContext(Common.View view) : base(view)
        {
        }

        /// <summary>
        /// True to exclude pixel scale geometry from the traversal context.
        /// </summary>
        public bool FilterPixelScaleGeom
        {
            get { return mbFilterPixelScaleGeom; }
            set { mbFilterPixelScaleGeom = value; }
        }

        /// <summary>
        /// True to exclude world scale geometry from the traversal context.
        /// </summary>
        public bool FilterWorldScaleGeom
        {
            get { return mbFilterWorldScaleGeom; }
            set { mbFilterWorldScaleGeom = value; }
        }

        /// <summary>
        /// True to exclude non-visible geometry from the traversal context.
        /// </summary>
        public bool FilterNonVisible
        {
            get { return mbFilterNonVisible; }
            set { mbFilterNonVisible = value; }
        }

        /// <summary>
        /// True to exclude artwork without a ground effect from the traversal context.
        /// </summary>
        public bool FilterNoGroundEffect
        {
            get { return mbFilterNoGroundEffect; }
            set { mbFilterNoGroundEffect = value; }
        }

        /// <summary>
        /// True to exclude viewport shape from the traversal context.
        /// An example is perspective frustum grid.
        /// </summary>
        public bool FilterViewportShape
        {
            get { return mbFilterViewportShape; }
            set { mbFilterViewportShape = value; }
        }

        /// <summary>
        /// True to exclude geometry with ViewportPlacement = Content from the
        /// traversal context.
        /// An example is perspective frustum geometry.
        /// </summary>
        public bool FilterViewportContent
        {
            get { return mbFilterViewportContent; }
            set { mbFilterViewportContent = value; }
        }

        /// <summary>
        /// Lazy instantiate and return the ground effect attribute iterator.
        /// </summary>
        private Iterator GroundEffectIterator
        {
            get
            {
                if (mGroundEffectIterator == null)
                {
                    mGroundEffectIterator = new Attributes.Attributes.GroundEffectIterator();
                }
                return mGroundEffectIterator;
            }
        }

        /// <summary>
        /// Returns true if the supplied attributes object might contain attributes
        /// with non-default ground effects.
        /// </summary>
        public bool HasGroundEffect(Attributes.Attributes attris)
        {
            // Pushing and popping the source around the query lets the shared iterator be reused;
            // only the existence of a first match is checked.
            GroundEffectIterator.PushSource(attris);
            Attributes.Attribute attri = null;
            GroundEffectIterator.Reset();
            bool bHasGroundEffect = GroundEffectIterator.GetNext(out attri);
            GroundEffectIterator.PopSource();
            return bHasGroundEffect;
        }

        /// <summary>
        /// Set up ray interval query.
        /// </summary>
        public void InitRayIntervalQuery(int count, Vector3d[] dir, double[] min, double[] max)
        {
            mbRayIntervalQuery = true;
            mRayCount = count;
            mRayDir = dir;
            mRayMin = min;
            mRayMax = max;
        }

        /// <summary>
        /// The computed object bound results based on current state of the scene.
        /// </summary>
        public Bounds Result
        {
            get
            {
                if(mbBoundingBoxesDirty)
                {
                    // The result is rebuilt from every box collected so far; a Bounds assigned
                    // through the setter is discarded by the next rebuild after AddBounds.
                    mResult.SetEmpty();
                    mResult.Add(mBoundingBoxes);
                    mbBoundingBoxesDirty = false;
                }

                return mResult;
            }
            set
            {
                mResult = value;
            }
        }

        /// <summary>
        /// Current world matrix resulting from traversal operating through nodes with mutable spatial characteristics.
        /// </summary>
        public Matrix3d WorldMatrix
        {
            get 
            { 
                // Outside any pushed node the world matrix is identity. Push and Pop must be
                // paired; a Pop on an empty stack throws.
                return mMatrixStack.Count == 0 
                    ? Matrix3d.Identity
                    : mMatrixStack.Peek(); 
            }
        }

        /// <summary>
        /// Push a new world matrix.
        /// </summary>
        public void PushWorldMatrix(Matrix3d matrix)
        {
            mMatrixStack.Push(matrix);
        }

        /// <summary>
        /// Pop the current world matrix.
        /// </summary>
        public void PopWorldMatrix()
        {
            mMatrixStack.Pop();
        }

        /// <summary>
        /// Add another node's bounding box to this traversal context.
        /// </summary>
        /// <param name="bounds">The node's bounding object.</param>
        public void AddBounds(Bounds bounds)
        {
            mBoundingBoxes.Add(bounds);
            mbBoundingBoxesDirty = true;
        }

        /// <summary>
        /// Node traversal test.
        /// </summary>
        internal bool IsTraversedInBounds(Node node)
        {
            // Nodes with empty bounds or view placement are skipped before the render visibility
            // test.
            return !CurrentGraphNode.GetBoundsByNodePath(NodePath).IsEmpty &&
                !CurrentTreeNode.Attributes.ViewPlacement &&
                IsTraversedInRenderingImpl(FilterNonVisible);
        }

        /// <summary>
        /// Node participation in visible extent.
        /// </summary>
        internal bool IsParticipantInBounds()
        {
            return IsParticipantInPicking();
        }

        /// <summary>
        /// Uses the traversal context to determine whether or not the attributes
        /// of the current node should be updated.
        /// </summary>
        /// <returns>
        /// True Indicates node's attributes should be updated.
        /// False indicates that node's attributes should not be updated.
        /// </returns>
        internal override bool NeedUpdateAttributes()
        {
            // Attributes are only refreshed for nodes whose world bounds are dirty.
            return base.NeedUpdateAttributes() && CurrentTreeNode.WorldBoundsDirty;
        }

        /// <summary>
        /// TraversalContext's traversal flag to distinguish this traversal as a Bounds operation.
        /// </summary>
        internal override TraversalFlags TraversalFlag
        {
            get
            {
                return TraversalFlags.Bounds;
            }
        }
    }
}
