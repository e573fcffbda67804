/*
 * Carries the state of one pick traversal through the scene tree. That state is the world-space
 * pick ray and window point or, for an area selection, the frustum spanned by two window corners,
 * plus the PickList that collects hits. As each node sets WorldTransform, the local ray and local
 * frustum are derived lazily by inverting that transform. They stay cached until the transform,
 * ray, point or frustum changes, so geometry can test hits in its own coordinates. Every setter
 * that feeds these derived values clears the matching cache.
 */
using System;
using gs = Autodesk.Catalyst.Components.Display.Scene;
using math = Autodesk.Catalyst.Components.Core.Math;
using bg = Autodesk.Catalyst.Components.Core.BoundingGeometry;
using System.Drawing;
using attr = Autodesk.Catalyst.Components.Display.Attributes;
using gr = Autodesk.Catalyst.Components.Display.Scene.Resolve;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    class PickContext : gs.Context
    {
        math.Ray3d mRay;
        /// <summary>
        /// Cache for LocalRay; null means it must be recomputed from mRay and mMatrix.
        /// </summary>
        math.Ray3d mLocalRay;
        Point mptWindow ;
        math.Matrix3d mMatrix;
        bool mbAreaSelect;
        Point mptWindow1;
        Point mptWindow2;
        bg.BGFrustum mSelectionFrustum;
        /// <summary>
        /// Cache for LocalSelectionFrustum; it is filled only while mMatrix is not the identity.
        /// </summary>
        bg.BGFrustum mLocalSelectionFrustum;
        bool mbDetailCulling = true;
        Common.PickList mResult = new Common.PickList();
        /// <summary>
        /// Set from the out value of View.GetSelectionFrustum for area picks.
        /// </summary>
        bool mCompletelyInsideSelection;

        bool mbAreaSelectAccelerated;

        /// <summary>
        /// Ray-only pick with no window point or frustum; AreaSelection stays false.
        /// </summary>
        public PickContext(Common.View view, math.Ray3d ray)
            : base( view )
        {
            mRay = ray;
            mMatrix = math.Matrix3d.Identity;
        }

        public PickContext(
            math.Ray3d ray,
            Common.View view,
            Point ptWindow)
            : base( view )
        {
            if (view == null)
            {
                throw new ArgumentNullException();
            }
            mRay = ray;
            mptWindow = ptWindow;
            mMatrix = math.Matrix3d.Identity;
        }

        /// <summary>
        /// Area pick between two window corners. The view turns the corners into a selection
        /// frustum and, through its out argument, reports a flag that is kept as
        /// CompletelyInsideSelection. The first corner also becomes WindowPoint.
        /// </summary>
        public PickContext(
            math.Ray3d ray,
            Common.View view,
            Point pt1Window,
            Point pt2Window )
            : base( view )
        {
            if ( view == null ) throw new ArgumentNullException();

            mRay = ray;
            mptWindow = pt1Window;
            mMatrix = math.Matrix3d.Identity;

            bool hard = true;
            mSelectionFrustum =
                view.GetSelectionFrustum(
                pt1Window.X,
                pt1Window.Y,
                pt2Window.X,
                pt2Window.Y,
                out hard );
            mptWindow1 = pt1Window;
            mptWindow2 = pt2Window;
            mCompletelyInsideSelection = hard;
            mbAreaSelect = true;
        }

        public math.Ray3d  WorldRay
        {
            get { return mRay; }
            set  { mRay = value; mLocalRay = null; }
        }

        public math.Ray3d LocalRay
        {
            get
            {
                // Computed lazily and cached until WorldRay, WorldTransform or WindowPoint changes.
                // With the identity matrix this is the world ray itself.
                if (mLocalRay == null)
                {
                    if (mMatrix.isIdentity())
                    {
                        mLocalRay = mRay;
                    }
                    else
                    {
                        math.Matrix3d matrixInverse = mMatrix;
                        matrixInverse.invert();
                        mLocalRay = (math.Ray3d)mRay.transformBy(matrixInverse);
                    }
                }
                return mLocalRay;
            }
        }

        public math.Matrix3d WorldTransform {
            get { return mMatrix; }
            // Set by each instance before its geometry is picked. Clearing both caches makes the
            // next read of LocalRay or LocalSelectionFrustum use the new transform.
            set { mMatrix = value; mLocalRay = null; mLocalSelectionFrustum = null; }
        }
        
        public System.Drawing.Point WindowPoint
        {
            get { return mptWindow; }
            set { mptWindow = value;  mLocalRay = null; mLocalSelectionFrustum = null; }
        }

        public System.Drawing.Point AreaSelectionPoint1
        {
            get { return mptWindow1; }
            set { mptWindow1 = value; mLocalSelectionFrustum = null; }
        }

       public System.Drawing.Point AreaSelectionPoint2
        {
            get { return mptWindow2; }
            set { mptWindow2 = value; mLocalSelectionFrustum = null; }
        }

        public bool DetailCulling
        {
            get { return mbDetailCulling; }
            set { mbDetailCulling = value; }
        }

        public Common.PickList Result
        {
            get { return mResult; }
        }

        public bg.BGFrustum SelectionFrustum
        {
            get { return mSelectionFrustum; }
            set { mSelectionFrustum = value; mLocalSelectionFrustum = null; }
        }

        public bg.BGFrustum LocalSelectionFrustum
        {
            get
            {
                // Null when no selection frustum exists, as after the single-point constructors.
                // With the identity transform the world frustum itself is returned and nothing is
                // cached.
                if ( mSelectionFrustum == null ) return null;

                if ( mMatrix.isIdentity() ) return mSelectionFrustum;

                // Otherwise a new frustum is built from the world one and transformed by the
                // inverse matrix, so the world frustum object is not the one moved into local
                // space.
                if ( mLocalSelectionFrustum == null )
                {
                    math.Matrix3d matrixInverse = mMatrix;
                    matrixInverse.invert();

                    mLocalSelectionFrustum = new bg.BGFrustum( mSelectionFrustum );
                    mLocalSelectionFrustum.transform( matrixInverse );
                }

                return mLocalSelectionFrustum;
            }
        }

        public bool CompletelyInsideSelection
        {
            get { return mCompletelyInsideSelection; }
            set { mCompletelyInsideSelection = value; }
        }


        public bool AreaSelection
        {
            get { return mbAreaSelect; }
            set    {   mbAreaSelect = value; }
        }

        public bool AreaSelectAccelerated
        {
            get { return mbAreaSelectAccelerated; }
            set { mbAreaSelectAccelerated = value; }
        }

        override internal bool NeedUpdateAttributes()
        {
            // A pick refreshes attributes only when the base context asks for it and the current
            // tree node's world bounds or world attributes are dirty.
            return base.NeedUpdateAttributes() &&
                (this.CurrentTreeNode.WorldBoundsDirty ||
                this.CurrentTreeNode.WorldAttributesDirty);
        }


        internal override attr.TraversalFlags TraversalFlag
        {
            // Marks this traversal as picking for code that branches on the traversal kind.
            get { return attr.TraversalFlags.Picking; }
        }
    }
}
