using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.BoundingGeometry;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Numerical;
using Autodesk.Catalyst.Components.Display.Utility;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Object transformed bounding box for surface geometry .
    /// </summary>
    public class Bounds : StorageObject, 
        IVisitable, IBGBoundSphere, IBGBoundBox
    {
        /// <summary>
        /// Constructor with the storage provider.
        /// </summary>
        /// <param name="provider"></param>
        public Bounds(IStorageProvider provider)
            : base(provider)
        {
            mptCenter = new Point3f(0, 0, 0);
            mdRadius = -1;
            mdScreenRadius = -1;

            mdirX = Vector3f.kZeroVec;
            mdirY = Vector3f.kZeroVec;
            mdirZ = Vector3f.kZeroVec;
        }
        /// <summary>
        /// Constructor with the type activation context.
        /// </summary>
        /// <param name="context"></param>
        public Bounds(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        /// <summary>
        /// Constructor with the bounds.
        /// </summary>
        /// <param name="bounds"></param>
        public Bounds(Bounds bounds) 
            : base(bounds._StorageProvider)
        {
            CopyFrom(bounds);
        }
        /// <summary>
        /// Get or Set the center point of this bound.
        /// </summary>
        public Point3d Center
        {
            get { return (Point3d)mptCenter; }
            set { mptCenter = (Point3f)value; }
        }
        /// <summary>
        /// Get the radius of the Bound sphere.
        /// </summary>
        public double Radius
        {
            get { return mdRadius; }
        }
        /// <summary>
        /// Get or set the sphere radius in the screen directions.
        /// </summary>
        public double ExtraScreenRadius
        {
            get { return mdScreenRadius; }
            set 
            {
                // Negative values are rejected, so -1, the empty marker, can only come from
                // SetEmpty or loading.
                if (value < 0) throw new ArgumentOutOfRangeException(); 
                mdScreenRadius = (float)value;
            }
        }
        /// <summary>
        /// True if <see cref="Radius"/> is zero and 
        /// <see cref="ExtraScreenRadius"/> is less than or equal to 0.
        /// </summary>
        public bool IsZeroRadius
        {
            // A zero-volume bound still counts as non-zero while it carries a positive screen
            // radius.
            get { return mdRadius == 0 && mdScreenRadius <= 0; }
        }
        /// <summary>
        /// True if the <see cref="Radius"/> is zero or less.
        /// </summary>
        public bool IsZeroWorldRadius
        {
            get { return mdRadius <= 0; }
        }

        /// <summary>
        /// Make <see cref="Radius"/> and direction <see cref="SetDirections"/> to zero.
        /// </summary>
        public void ZeroWorldRadius()
        {
            SetDirections(Vector3d.kZeroVec, Vector3d.kZeroVec, Vector3d.kZeroVec);
        }
        /// <summary>
        /// True if <see cref="ExtraScreenRadius"/> is greater than 0.5.
        /// </summary>
        public bool HasExtraScreenRadius
        {
                // Any screen radius of 0.5 or less is treated as having no extra screen size.
                get { return mdScreenRadius > 0.5; }
        }
        /// <summary>
        /// True if destined an empty bound.
        /// </summary>
        public bool IsEmpty
        {
            // Empty is marked only by both radii being exactly -1, the value set by the
            // constructor and SetEmpty.
            get { return mdRadius == -1 && mdScreenRadius == -1; }
        }
        /// <summary>
        /// Set empty bound.
        /// </summary>
        public void SetEmpty()
        {
            mdRadius = -1;
            mdScreenRadius = -1;

            mdirX = Vector3f.kZeroVec;
            mdirY = Vector3f.kZeroVec;
            mdirZ = Vector3f.kZeroVec;
        }

        /// <summary>
        /// Set an axis aligned box from the minimum and maximum points.
        /// </summary>
        private void SetValue(Point3f ptMin, Point3f ptMax)
        {
            // The y and z maxima are pushed out by a small fraction of the extent: delta on y and
            // twice delta on z. With y spanning 0..10, the max becomes 10.001.
            ptMax.y = ptMax[1] + (ptMax[1] - ptMin[1]) * delta;
            ptMax.z = ptMax[2] + (ptMax[2] - ptMin[2]) * delta * 2;

            mdirX = Vector3f.kAxisX * (ptMax[0] - ptMin[0]);
            mdirY = Vector3f.kAxisY * (ptMax[1] - ptMin[1]);
            mdirZ = Vector3f.kAxisZ * (ptMax[2] - ptMin[2]);

            // The center is the midpoint, and the radius is half the min-max diagonal measured
            // after the padding.
            mptCenter = ptMin + 0.5f * (ptMax - ptMin);
            mdRadius = 0.5f * ptMax.distanceTo(ptMin);
        }
        #region Compute
        /// <summary>
        /// Compute the <see cref="Bounds"/> from the points in array.
        /// </summary>
        /// <param name="pts">The points.</param>
        /// <param name="indices">The indices of points that used to 
        /// compute the bound.</param>
        /// <remarks>
        /// If the indices value is null.  The method will compute the 
        /// whole inputed pts.
        /// </remarks>
        public void ComputeFromPointsAndIndices(float[] pts, 
            int[] indices)
        {
            // Fewer than 6 floats means fewer than two points, and the bound is left unchanged. An
            // empty indices array also leaves both points at the origin.
            if (pts == null || pts.Length < 6)
                return;       
    
            int i = 0;
            // In the loops below, ptMax collects the smallest coordinates and ptMin the largest.
            // They are passed in that order to SetValue(min, max).
            Point3f ptMax = Point3f.kOrigin;
            Point3f ptMin = ptMax;

            if (indices == null)
            {
                ptMax = new Point3f(pts[0], pts[1], pts[2]);
                ptMin = ptMax;

                // Only whole triples are read. Any leftover one or two floats are ignored.
                int ptCount = pts.Length / 3;
                for (int iPt = 1; iPt < ptCount; iPt++)
                {
                    i = iPt * 3;
                    Point3f pt = new Point3f(pts[i], pts[i + 1], pts[i + 2]);

                    if (pt.x < ptMax.x) ptMax.x = pt.x; if (pt.x > ptMin.x) ptMin.x = pt.x;
                    if (pt.y < ptMax.y) ptMax.y = pt.y; if (pt.y > ptMin.y) ptMin.y = pt.y;
                    if (pt.z < ptMax.z) ptMax.z = pt.z; if (pt.z > ptMin.z) ptMin.z = pt.z;
                }                
            }
            else if (indices.Length > 0)
            {
                i = indices[0] * 3;
                ptMax = new Point3f(pts[i], pts[i + 1], pts[i + 2]);
                ptMin = ptMax;

                for (int iPt = 1; iPt < indices.Length; iPt++)
                {
                    i = indices[iPt] * 3;
                    Point3f pt = new Point3f(pts[i], pts[i + 1], pts[i + 2]);

                    if (pt.x < ptMax.x) ptMax.x = pt.x; if (pt.x > ptMin.x) ptMin.x = pt.x;
                    if (pt.y < ptMax.y) ptMax.y = pt.y; if (pt.y > ptMin.y) ptMin.y = pt.y;
                    if (pt.z < ptMax.z) ptMax.z = pt.z; if (pt.z > ptMin.z) ptMin.z = pt.z;

                }
            }

            SetValue(ptMax, ptMin);
        }

        /// <summary>
        /// Compute the <see cref="Bounds"/> from the points in array.
        /// </summary>
        /// <param name="pts">The points.</param>
        /// <param name="indices">The indices of points that used to 
        /// compute the bound.</param>
        /// <remarks>
        /// If the indices value is null.  The method will compute the 
        /// whole inputed pts.
        /// </remarks>
        public void ComputeFromPointsAndIndices(List<Point3f> pts, List<int> indices)
        {
            // With fewer than two points the bound is left unchanged. Each index must be a valid
            // position in pts.
            if (pts == null || pts.Count < 2)
                return;       

            Point3f ptMax = Point3f.kOrigin;
            Point3f ptMin = ptMax;

            if (indices == null)
            {
                ptMax = pts[0];
                ptMin = ptMax;

                int ptCount = pts.Count;
                for (int iPt = 1; iPt < ptCount; iPt++)
                {
                    Point3f pt = pts[iPt];

                    if (pt.x < ptMax.x) ptMax.x = pt.x; if (pt.x > ptMin.x) ptMin.x = pt.x;
                    if (pt.y < ptMax.y) ptMax.y = pt.y; if (pt.y > ptMin.y) ptMin.y = pt.y;
                    if (pt.z < ptMax.z) ptMax.z = pt.z; if (pt.z > ptMin.z) ptMin.z = pt.z;
                }
            }
            else
            {
               ptMax = pts[indices[0]];
               ptMin = ptMax;

                for (int iPt = 1; iPt < indices.Count; iPt++)
                {
                    Point3f pt = pts[indices[iPt]];

                    if (pt.x < ptMax.x) ptMax.x = pt.x; if (pt.x > ptMin.x) ptMin.x = pt.x;
                    if (pt.y < ptMax.y) ptMax.y = pt.y; if (pt.y > ptMin.y) ptMin.y = pt.y;
                    if (pt.z < ptMax.z) ptMax.z = pt.z; if (pt.z > ptMin.z) ptMin.z = pt.z;
                }
            }

            SetValue(ptMax, ptMin);
        }

        /// <summary>
        /// Compute bound from the min and max points.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void ComputeFromPoints(Point3f min, Point3f max)
        {
            SetValue(min, max);
        }
        #endregion
        /// <summary>
        /// Transform the bound
        /// </summary>
        /// <param name="mtx">The transform matrix.</param>
        public void Transform(Matrix3d mtx)
        {
            // An empty bound has no geometry to transform, so it keeps its -1 markers.
            if (IsEmpty)
                return;


            // Edge vectors are transformed as directions, not as points. The radius is then
            // recomputed because a scaling matrix changes the edge lengths.
            Center = mtx * Center;
            mdirX = (Vector3f)(mtx * (Vector3d)mdirX);
            mdirY = (Vector3f)(mtx * (Vector3d)mdirY);
            mdirZ = (Vector3f)(mtx * (Vector3d)mdirZ);
            // Half the length of the diagonal spanned by the three edge vectors.
            mdRadius = 0.5f * (float)System.Math.
                Sqrt(mdirX.lengthSqrd() + mdirY.lengthSqrd() + mdirZ.lengthSqrd());
        }

        /// <summary>
        /// Set the axis to align the bounding box of the corners which were passed in.
        /// </summary>
        /// <param name="corners">Corner coordinates, three values per corner.</param>
        /// <param name="cornersCount"></param>
        private void ComputeAxisAlignBoundingBox(double[] corners, int cornersCount)
        {
            Point3d min, max; 
            min = max = Point3d.kOrigin; 
            // The first corner starts both min and max. If cornersCount is zero, both stay at the
            // origin.
            bool first = false;
            for (int i = 0; i < cornersCount; i++)
            {
                int index = i * 3;
                if (!first)
                {
                    max.set(corners[index], corners[index + 1], corners[index + 2]);
                    min = max; first = true;
                }
                else
                {
                    min.x = System.Math.Min(min.x, corners[index]);
                    min.y = System.Math.Min(min.y, corners[index + 1]);
                    min.z = System.Math.Min(min.z, corners[index + 2]);

                    max.x = System.Math.Max(max.x, corners[index]);
                    max.y = System.Math.Max(max.y, corners[index + 1]);
                    max.z = System.Math.Max(max.z, corners[index + 2]);
                }
            }

            SetValue((Point3f)min, (Point3f)max);
        }

        /// <summary>
        /// Add the input bound to current.
        /// </summary>
        /// <param name="bounds"></param>
        public void Add(Bounds bounds)
        {
            // This instance is passed as one of the inputs, so the merge reads its current value
            // before it overwrites it.
            List<Bounds> boundingBoxes = new List<Bounds>();
            boundingBoxes.Add(this);
            boundingBoxes.Add(bounds);

            this.Add(boundingBoxes);
        }
        /// <summary>
        /// Compte the added bounds.
        /// </summary>
        private void Add(List<Bounds> boundingBoxes, int start, int end, List<Bounds> results)
        {

            if (ApplicationInformation.IsPerfMonActive)
                Metrics.NumberOfBoundsAddedEachFrame.Instance.IncrementBy(boundingBoxes.Count);

            try
            {
                int notEmptyBoundsCount = 0;
                Bounds bounds = null;

                for (int i = start; i < end; i++)
                {
                    Bounds bbi = boundingBoxes[i];
                    if (!bbi.IsEmpty)
                    {
                        notEmptyBoundsCount++;
                        bounds = bbi;
                        // The screen radius of the result is the largest screen radius among the
                        // inputs, including this instance when it is in the list.
                        mdScreenRadius = System.Math.Max(mdScreenRadius, bbi.mdScreenRadius);
                    }
                }

                // If every input is empty, this object is left unchanged. If exactly one is
                // non-empty, that box is copied as is, so no hull is needed.
                if (notEmptyBoundsCount == 0)
                    return;
                else if (1 == notEmptyBoundsCount)
                {
                    if (results == null)
                        CopyFrom(bounds);
                    else results.Add(bounds);
                    return;
                }

                // Build a hull from all the 8 corners of the non-empty bounds.
                double[] corners = new double[notEmptyBoundsCount * 8 * 3];
                int index = 0;
                for (int i = start; i < end; i++)
                {
                    Bounds bbi = boundingBoxes[i];
                    if (!bbi.IsEmpty)
                    {
                        // A flat box can have coincident corners, and the set drops those
                        // duplicates. The array is sized for 8 corners per box, so cornersCount at
                        // line 384 may be smaller than the array length.
                        HashSet<Point3d> uniquePts = bbi.GetUniqueBoundCorners();
                        foreach (Point3d corner in uniquePts)
                        {
                            corners[index++] = corner.x;
                            corners[index++] = corner.y;
                            corners[index++] = corner.z;
                        }
                    }
                }

                int cornersCount = index / 3;            

                // Comupte the convex hull of the bounds
                int[] faces, convexHullPoints;
                // If QHull cannot build a hull, for example from coplanar corners, the result
                // falls back to an axis-aligned box around the same corners.
                if (!QHull.Instance.GetConvexHullFaceAndPoints(corners, cornersCount, 
                    out faces, out convexHullPoints))
                {            
                    ComputeAxisAlignBoundingBox(corners, cornersCount);
                    return;
                }

                Point3d convexCenter = Point3d.kOrigin; // in object coordinates
                double totalArea = 0;
                List<Point3d> triCenters = new List<Point3d>();
                List<double> areas = new List<double>();

                int pointsIndex = 0;
                
                for(int f = 0; f < faces.Length; f++)
                {
                    // face = [i_0, i_1, i_2] index into points
                    Point3d p0 = new Point3d(corners[convexHullPoints[pointsIndex] * 3],
                                            corners[convexHullPoints[pointsIndex] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex] * 3 + 2]);
                    Point3d p1 = new Point3d(corners[convexHullPoints[pointsIndex + 1] * 3],
                                            corners[convexHullPoints[pointsIndex + 1] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex + 1] * 3 + 2]);
                    Point3d p2 = new Point3d(corners[convexHullPoints[pointsIndex + 2] * 3],
                                            corners[convexHullPoints[pointsIndex + 2] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex + 2] * 3 + 2]);

                    Vector3d edge0 = p0 - p1;
                    Vector3d edge1 = p0 - p2;

                    // This finds the triangle area without a cross product: |a|²|b|² − (a·b)²
                    // equals |a×b|², and half its square root is the area. Abs keeps rounding from
                    // producing a small negative value under the root.
                    double signedTriArea = 
                            edge0.lengthSqrd() * edge1.lengthSqrd();

                    signedTriArea = 0.5 * System.Math.Sqrt(System.Math.Abs(signedTriArea - 
                            System.Math.Pow(edge0.dotProduct(edge1), 2)));

                    areas.Add(signedTriArea); 
                    totalArea += signedTriArea;

                    Point3d triCenter = Point3d.kOrigin;
                    triCenter.set((p0.x + p1.x + p2.x)/3.0,
                                    (p0.y + p1.y + p2.y)/3.0,
                                    (p0.z + p1.z + p2.z)/3.0);
                    triCenters.Add(triCenter);
                    pointsIndex += 3;    // there are 3 because it is a triangle

                    // The face centroids are weighted by area, so convexCenter becomes the
                    // area-weighted centroid of the hull surface rather than the mean of its
                    // vertices.
                    convexCenter.x += triCenter.x * signedTriArea;
                    convexCenter.y += triCenter.y * signedTriArea;
                    convexCenter.z += triCenter.z * signedTriArea;
                }

                // If the hull is degenerate and all faces have zero area, the centroid cannot be
                // normalized. The axis-aligned box of all corners is used instead.
                if (totalArea == 0.0)
                {
                    ComputeAxisAlignBoundingBox(corners, cornersCount);            
                    return;
                }
                
                convexCenter *= (1.0 / totalArea);

                Matrix diagonalCovar = new Matrix(3, 3);

                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        pointsIndex = 0;
                        for (int n = 0; n < faces.Length; n++)
                        {

                            Point3d p0 = new Point3d(corners[convexHullPoints[pointsIndex] * 3],
                                            corners[convexHullPoints[pointsIndex] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex] * 3 + 2]);
                            Point3d p1 = new Point3d(corners[convexHullPoints[pointsIndex + 1] * 3],
                                            corners[convexHullPoints[pointsIndex + 1] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex + 1] * 3 + 2]);
                            Point3d p2 = new Point3d(corners[convexHullPoints[pointsIndex + 2] * 3],
                                            corners[convexHullPoints[pointsIndex + 2] * 3 + 1],
                                            corners[convexHullPoints[pointsIndex + 2] * 3 + 2]);

                            // This accumulates the second moment of each hull triangle, weighted
                            // by its area. It uses nine times the product of the centroid
                            // coordinates plus the three vertex products. Only the lower triangle
                            // (j <= i) is computed, and line 476 mirrors it into the upper
                            // triangle.
                            diagonalCovar[i, j] += areas[n] * (9 * triCenters[n][i] 
                                    * triCenters[n][j] + p0[i] * p0[j] + p1[i] * p1[j] 
                                    + p2[i] * p2[j]);
                            pointsIndex += 3;
                        }

                        // Dividing by 12 times the total area and subtracting the centroid outer
                        // product turns the accumulated moments into the covariance of the hull
                        // surface about convexCenter.
                        diagonalCovar[i, j] = (1/(12*totalArea)) * diagonalCovar[i, j] 
                            - convexCenter[i] * convexCenter[j];
                        if (i != j)
                            diagonalCovar[j, i] = diagonalCovar[i, j];
                    }
                }

                // The eigenvectors of the symmetric covariance matrix are the principal axes. Each
                // one is stored as a column of EigenvectorMatrix, which is why lines 485-487 read
                // down the columns.
                EigenvalueDecomposition decomp = 
                    new EigenvalueDecomposition(diagonalCovar);

                Matrix axes = decomp.EigenvectorMatrix;

                mdirX = new Vector3f((float)axes[0, 0], (float)axes[1, 0], (float)axes[2, 0]);
                mdirY = new Vector3f((float)axes[0, 1], (float)axes[1, 1], (float)axes[2, 1]);
                mdirZ = new Vector3f((float)axes[0, 2], (float)axes[1, 2], (float)axes[2, 2]);

                // at this point, axes are orthgogonal and of unit length.  The eigenvectors of 
                // the composite matrix define the principal axes of inertia

                this.Center = convexCenter;

                // The names are reversed: the "Pos" values track the smallest projection and start
                // at MaxValue, and the "Neg" values track the largest and start at MinValue. Any
                // hull point will replace either starting value.
                double distPosUBase = double.MaxValue;
                double distPosVBase = double.MaxValue;
                double distPosWBase = double.MaxValue;

                double distNegUBase = double.MinValue;
                double distNegVBase = double.MinValue;
                double distNegWBase = double.MinValue;

                // go along convex hull ordering, that is faces in any order and the
                // points of the faces in counterclockwise order
                for (int i = 0; i < convexHullPoints.Length; i++)
                {
                    int ind = 3 * convexHullPoints[i];
                    Point3d pointOnConvexHull = new Point3d(corners[ind],
                                           corners[ind + 1],
                                           corners[ind + 2]);
                    Vector3d relPos = pointOnConvexHull - convexCenter; // centered

                    // the transpose of axes puts data indexed in columns, not rows
                    double tmpProj = relPos.dotProduct((Vector3d)mdirX); // project onto "u"

                    if (tmpProj > distNegUBase) distNegUBase = tmpProj;
                    if (tmpProj < distPosUBase) distPosUBase = tmpProj;

                    tmpProj = relPos.dotProduct((Vector3d)mdirY); // project onto "v"
                    if (tmpProj > distNegVBase) distNegVBase = tmpProj;
                    if (tmpProj < distPosVBase) distPosVBase = tmpProj;

                    tmpProj = relPos.dotProduct((Vector3d)mdirZ); // project onto "w"
                    if (tmpProj > distNegWBase) distNegWBase = tmpProj;
                    if (tmpProj < distPosWBase) distPosWBase = tmpProj;

                }

                // This moves the center to the midpoint of the extent along each axis, then scales
                // the unit axis by the full extent. For example, projections from -1 to 3 shift
                // the center by 1 and give an edge length of 4.
                this.Center += (Vector3d)(mdirX * (float)((distNegUBase + distPosUBase) / 2));
                mdirX *= (float)(distNegUBase - distPosUBase);

                this.Center += (Vector3d)(mdirY * (float)((distNegVBase + distPosVBase) / 2));
                mdirY *= (float)(distNegVBase - distPosVBase);

                this.Center += (Vector3d)(mdirZ * (float)((distNegWBase + distPosWBase) / 2));
                mdirZ *= (float)(distNegWBase - distPosWBase);

                // The radius is half the box diagonal, sqrt(|X|²+|Y|²+|Z|²)/2. For a 2×2×2 box
                // that is about 1.73.
                double mag = mdirX.lengthSqrd() + mdirY.lengthSqrd() + mdirZ.lengthSqrd();
                mdRadius = (float)(System.Math.Sqrt(mag) / 2);

                if (results != null)
                {
                    // A separate copy is stored because this instance is overwritten by the next
                    // sub-range merge.
                    Bounds bndOfConvexHullAndAllNonEmptyBoundingBoxes = new Bounds(this);
                    results.Add(bndOfConvexHullAndAllNonEmptyBoundingBoxes);
                }
            }
            catch (System.OutOfMemoryException )
            {
                bool bResultsWasNull = false;
                if (results == null)
                {
                    results = new List<Bounds>();
                    bResultsWasNull = true;
                }

                int mid = (start + end) / 2;

                Add(boundingBoxes, start, mid, results);
                Add(boundingBoxes, mid, end, results);
                if (bResultsWasNull)
                    Add(results);
            }
        }
        /// <summary>
        /// Add the input <paramref name="boundingBoxes"/> to current.
        /// </summary>
        public void Add(List<Bounds> boundingBoxes)
        {
            if (boundingBoxes == null)
                throw new ArgumentNullException();

            Add(boundingBoxes, 0, boundingBoxes.Count, null);
        }

        /// <summary>
        /// Copy the bounds
        /// </summary>
        public void CopyFrom(Bounds bounds)
        {
            if (bounds == null)
                throw new ArgumentNullException();

            mptCenter = bounds.mptCenter;
            mdRadius = bounds.mdRadius;
            mdScreenRadius = bounds.mdScreenRadius;
            mdirX = bounds.mdirX;
            mdirY = bounds.mdirY;
            mdirZ = bounds.mdirZ;
        }

        /// <summary>
        /// Onscreen bounds could be the base one, or a bigger one that puts extra objects into 
        ///  this bound.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public Bounds GetScreenBoundsInWorld(View v)
        {
            Bounds onscreenBounds = null;

            if (HasExtraScreenRadius)
            {
                onscreenBounds = new Bounds(_StorageProvider);
                // The screen radius is converted to world units using the point size at the
                // center. The enlarged bound keeps only a sphere and no box axes.
                onscreenBounds.mdRadius = mdRadius + (float)(ExtraScreenRadius * v.GetPointSize(Center));
                onscreenBounds.Center = Center;
            }
            else
            {
                // When there is no extra screen radius, this instance itself is returned, not a
                // copy.
                onscreenBounds = this;
            }

            return onscreenBounds;
        }
       
        /// <summary>
        /// Gets the unique bounds corners.
        /// </summary>
        /// <returns></returns>
        public HashSet<Point3d> GetUniqueBoundCorners()
        {
            HashSet<Point3d> retPoints = new HashSet<Point3d>();
            for (int iCorner = 0; iCorner < 8; iCorner++)
            {
                Point3d tmpPoint = Center + (Vector3d)(cornerScales[iCorner,0] * mdirX) 
                    + (Vector3d)(cornerScales[iCorner,1] * mdirY) 
                    + (Vector3d)(cornerScales[iCorner,2] * mdirZ);
                retPoints.Add(tmpPoint);
            }
            return retPoints;
        }

        /// <summary>
        /// Set the three directions
        /// </summary>
        public void SetDirections(Vector3d directionU, Vector3d directionV, Vector3d directionW)
        {
            mdirX = (Vector3f)directionU;
            mdirY = (Vector3f)directionV;
            mdirZ = (Vector3f)directionW;

            // Derived from the double-precision inputs, before the float conversion above.
            mdRadius = 0.5f * (float)System.Math.
            Sqrt(directionU.lengthSqrd() + directionV.lengthSqrd() + directionW.lengthSqrd());  
        }

        /// <summary>
        /// Get the axis aligned bounds.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void GetAxisAlignedBounds(out Point3d min, out Point3d max)
        {
            // The box extent is the sum of the three half-edge vectors. Each axis adds its own
            // half extent along every coordinate, starting from the center.
            min = (Point3d)mptCenter;
            max = (Point3d)mptCenter;

            Point3d pt = (Point3d)(mptCenter + mdirX * 0.5f), pt1 = (Point3d)(mptCenter - mdirX * 0.5f);
            min.x += System.Math.Min(pt.x, pt1.x) - mptCenter.x;
            min.y += System.Math.Min(pt.y, pt1.y) - mptCenter.y;
            min.z += System.Math.Min(pt.z, pt1.z) - mptCenter.z;

            max.x += System.Math.Max(pt.x, pt1.x) - mptCenter.x;
            max.y += System.Math.Max(pt.y, pt1.y) - mptCenter.y;
            max.z += System.Math.Max(pt.z, pt1.z) - mptCenter.z;

            pt = (Point3d)(mptCenter + mdirY * 0.5f); pt1 = (Point3d)(mptCenter - mdirY * 0.5f);
            min.x += System.Math.Min(pt.x, pt1.x) - mptCenter.x;
            min.y += System.Math.Min(pt.y, pt1.y) - mptCenter.y;
            min.z += System.Math.Min(pt.z, pt1.z) - mptCenter.z;

            max.x += System.Math.Max(pt.x, pt1.x) - mptCenter.x;
            max.y += System.Math.Max(pt.y, pt1.y) - mptCenter.y;
            max.z += System.Math.Max(pt.z, pt1.z) - mptCenter.z;

            pt = (Point3d)(mptCenter + mdirZ * 0.5f); pt1 = (Point3d)(mptCenter - mdirZ * 0.5f);
            min.x += System.Math.Min(pt.x, pt1.x) - mptCenter.x;
            min.y += System.Math.Min(pt.y, pt1.y) - mptCenter.y;
            min.z += System.Math.Min(pt.z, pt1.z) - mptCenter.z;

            max.x += System.Math.Max(pt.x, pt1.x) - mptCenter.x;
            max.y += System.Math.Max(pt.y, pt1.y) - mptCenter.y;
            max.z += System.Math.Max(pt.z, pt1.z) - mptCenter.z;

        }

        #region Save and Load
        /// <summary>
        /// Save the bounds tag
        /// </summary>
        /// <param name="context"></param>
        public override void Save(IStorageContext context)
        {
            Autodesk.Catalyst.Components.Core.Math.Point3f latestVersionCenter = 
                new Point3f((float)mptCenter.x, 
                (float)mptCenter.y, 
                (float)mptCenter.z);
            context.CurrentStream.SavePoint3f("Center", latestVersionCenter);
            context.CurrentStream.SaveFloat("ScreenRadius", (float)mdScreenRadius);

            // Half the edge lengths are stored as scales. Load rebuilds each edge as twice the
            // scale along the rotation axes.
            double scaleX = mdirX.length() * 0.5;
            double scaleY = mdirY.length() * 0.5;
            double scaleZ = mdirZ.length() * 0.5;

            Vector3f scales = new Vector3f((float)scaleX, (float)scaleY, (float)scaleZ);

            // Write the scales to this first to be backward compatible with SAG.
            context.CurrentStream.SaveVector3f("Scales", scales);


            // The axes are re-orthonormalized through cross products so the matrix is a pure
            // rotation before it is turned into a quaternion. A zero-length axis would give a
            // meaningless direction.
            Vector3d dirU = (Vector3d)mdirX.normal();
            Vector3d dirV = (Vector3d)mdirY.normal();

            Vector3d dirW = dirU.crossProduct(dirV);
            dirW = dirW.normal();

            dirV = dirW.crossProduct(dirU).normal();

            Matrix3d mat = Matrix3d.Identity;

            mat.setAxis(0, dirU);
            mat.setAxis(1, dirV);
            mat.setAxis(2, dirW);

            Quatf rotation = new Quatf(mat);
            rotation.Normalize();

            context.CurrentStream.SaveQuaternion3f("Rotation", rotation);           

            // The radius follows, as the scales give 0 for an empty bound, whose radius is -1.
            context.CurrentStream.SaveFloat("Radius", mdRadius);
        }
        /// <summary>
        /// Load the bounds from the type context.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Version 1 streams hold center, screen radius, scales and rotation, and version 2 the
            // radius after them. Other versions hold double-precision center, radius and explicit
            // direction vectors.
            ulong version = context.CurrentObject.StorageObjectVersion;
            if (version == 1 || version == 2) // old code with ExtraScreenRadius
            {
                Point3f ptCenter = new Point3f();
                float extraSreenRadius = 0;
                Vector3f vecHalfAxisDist = new Vector3f();
                Quatf querRotation;


                // Load the world center point
                context.CurrentStream.LoadPoint3f("Center", out ptCenter);

                // Load the screen radius.
                context.CurrentStream.LoadFloat("ScreenRadius", out extraSreenRadius);

                // Load the sacles along the orientated pricipal axis.
                context.CurrentStream.LoadVector3f("Scales", out vecHalfAxisDist);

                // Load the rotation quat.
                context.CurrentStream.LoadQuaternion3f("Rotation", out querRotation);

                mptCenter = (Point3f)new Point3d(ptCenter.x, ptCenter.y, ptCenter.z);

                mdScreenRadius = extraSreenRadius;
                // The sphere radius is the length of the half-edge vector, which equals half the
                // box diagonal.
                mdRadius = vecHalfAxisDist.length();

                Matrix3d mat3d = Matrix3d.Identity;
                querRotation.MakeMatrix(ref mat3d);

                mdirX = (Vector3f)(mat3d.getAxis(0).normal() * 2.0 * vecHalfAxisDist.x);
                mdirY = (Vector3f)(mat3d.getAxis(1).normal() * 2.0 * vecHalfAxisDist.y);
                mdirZ = (Vector3f)(mat3d.getAxis(2).normal() * 2.0 * vecHalfAxisDist.z);

                if (version == 2)
                    context.CurrentStream.LoadFloat("Radius", out mdRadius);
            }
            else
            {

            Point3d mptCenter;
            context.CurrentStream.LoadPoint3d("Center", out mptCenter);
            this.mptCenter = (Point3f)mptCenter;

            Vector3d dblVector;
            // Load the radius of the bound sphere.
            double radius = 0;
            context.CurrentStream.LoadDouble("Radius", out radius);
            mdRadius = (float)radius;

            // Load the extra screen radius.
            double extraScreenRadius = 0;
            context.CurrentStream.LoadDouble("ExtraScreenRadius", out extraScreenRadius);
            mdScreenRadius = (float)extraScreenRadius;

            // Load the vector 3 d.
            context.CurrentStream.LoadVector3d("DirectionU", out dblVector);
            mdirX = (Vector3f)dblVector;

            // Load the vector 3 d.
            context.CurrentStream.LoadVector3d("DirectionV", out dblVector);
            mdirY = (Vector3f)dblVector;

            // Load the vector 3 d.
            context.CurrentStream.LoadVector3d("DirectionW", out dblVector);
            mdirZ = (Vector3f)dblVector;

           }
        }
        public void SaveEmbedded(IStorageContext context)
        {
            // The low byte holds the version. The bit flags above it record which fields are
            // omitted from the stream.
            ushort flags = EmbeddedVersion;

            // An empty bound writes only the flags word.
            if (IsEmpty)
            {
                flags += EmbeddedEmptyBounds;
                context.CurrentStream.SaveUInt16("Flags", flags);
                return;
            }

            if (mdScreenRadius <= 0)
                flags += EmbeddedZeroScreenRadius;

            // store scale almost in the same way as 3.0, but without quaternion
            double scaleX = mdirX.length() * 0.5;
            double scaleY = mdirY.length() * 0.5;
            double scaleZ = mdirZ.length() * 0.5;

            Vector3f scales = new Vector3f((float)scaleX, (float)scaleY, (float)scaleZ);

            // rotation is hard to compute, including it's equality to identity
            // because of it, we do it now, to know whether to store it

            Vector3d dirU = (Vector3d)mdirX.normal();
            Vector3d dirV = (Vector3d)mdirY.normal();

            Vector3d dirW = dirU.crossProduct(dirV);
            dirW = dirW.normal();

            dirV = dirW.crossProduct(dirU).normal();

            Matrix3d mat = Matrix3d.Identity;

            mat.setAxis(0, dirU);
            mat.setAxis(1, dirV);
            mat.setAxis(2, dirW);

            Quatf rotation = new Quatf(mat);
            rotation.Normalize();

            // For an identity rotation the quaternion is left out, and loading rebuilds the axes
            // from world X, Y and Z.
            if (rotation.IsIdentity())
                flags += EmbeddedIdentityQuaternion;

            context.CurrentStream.SaveUInt16("Flags", flags);

            // double-precision is not needed here
            context.CurrentStream.SavePoint3f("Center", new Point3f((float)mptCenter.x, (float)mptCenter.y, (float)mptCenter.z));

            if ((flags & EmbeddedZeroScreenRadius) == 0)
                context.CurrentStream.SaveFloat("ScreenRadius", (float)mdScreenRadius);

            // scale is definitely needed to store
            context.CurrentStream.SaveVector3f("Scales", scales);

            // only store quaternion in not identity case
            if ((flags & EmbeddedIdentityQuaternion) == 0)
                context.CurrentStream.SaveQuaternion3f("Rotation", rotation);
        }
        public void LoadEmbedded(IStorageContext context)
        {
            ushort flags = 0;

            // identity quaternion is usual case
            Quatf rotation = new Quatf(0, 0, 0, 1);

            context.CurrentStream.LoadUInt16("Flags", out flags);
            // 0x100, 0x200 and 0x400 are EmbeddedEmptyBounds, EmbeddedZeroScreenRadius and
            // EmbeddedIdentityQuaternion. These checks must mirror the order and conditions used
            // in SaveEmbedded.
            if ((flags & 0x100) != 0)
            {
                SetEmpty();
                return;
            }

            Point3f mptCenter = new Point3f();
            context.CurrentStream.LoadPoint3f("Center", out mptCenter);

            float screenRadius = 0;
            if ((flags & 0x200) != 0)
                mdScreenRadius = -1;
            else 
                context.CurrentStream.LoadFloat("ScreenRadius", out screenRadius);

            Vector3f scale = new Vector3f();
            context.CurrentStream.LoadVector3f("Scales", out scale);

            this.mptCenter = (Point3f)mptCenter;
            mdScreenRadius = screenRadius;
            // Scales are half edge lengths, so their length is half the diagonal, the sphere
            // radius.
            mdRadius = scale.length();

            if ((flags & 0x400) == 0)
            {
                context.CurrentStream.LoadQuaternion3f("Rotation", out rotation);

                Matrix3d mat3d = Matrix3d.Identity;
                rotation.MakeMatrix(ref mat3d);

                mdirX = (Vector3f)(mat3d.getAxis(0).normal() * 2.0 * scale.x);
                mdirY = (Vector3f)(mat3d.getAxis(1).normal() * 2.0 * scale.y);
                mdirZ = (Vector3f)(mat3d.getAxis(2).normal() * 2.0 * scale.z);
            }
            else
            {
                mdirX = Vector3f.kAxisX * 2.0f * scale.x;
                mdirY = Vector3f.kAxisY * 2.0f * scale.y;
                mdirZ = Vector3f.kAxisZ * 2.0f * scale.z;
            }
        }

        #endregion
        
        #region Visiting

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

  
        #endregion

        #region IBGBoundSphere implementation
        bool 
        IBGBoundSphere.getBoundSphere(out Point3d p, out double radius)
        {
            p = Center;
            radius = Radius;
            return true;
        }
        #endregion

        #region IBGBoundBox implementation
        bool 
        IBGBoundBox.getBoundBox(out Point3d center, out Vector3d u,
                out Vector3d v, out Vector3d w, out double[] sizes)
        {
            center = Center;
            u = (Vector3d)mdirX.normal();
            v = (Vector3d)mdirY.normal();
            w = (Vector3d)mdirZ.normal();
            sizes = new double[3];
            sizes[0] = mdirX.length();
            sizes[1] = mdirY.length();
            sizes[2] = mdirZ.length();
            return true;
        }
        #endregion


        #region ISimulationEnt Member
        /// <summary>
        ///  Method to cause this entity to add its world bounding box interval 
        ///  contribution to a ray.
        /// </summary>
        /// <param name="nRays"> Number of rays</param>
        /// <param name="dir"> Rays in unit direction</param>
        /// <param name="tlow"> Low bounds for the rays, relative to a 
        ///  given ray point.
        /// </param>
        /// <param name="thigh"> High bounds for the rays, relative to a 
        ///  given ray point.
        /// </param>
        public void AddToRayInterval(int nRays, Vector3d[] dir, double[] tlow, double[] thigh)
        {
            if (this.IsEmpty)
                return;

            // This projects the box onto each ray: the center projection plus or minus half the
            // absolute projection of each edge. The interval only widens tlow and thigh and never
            // narrows them.
            Vector3d cv = new Vector3d((double)mptCenter.x, (double)mptCenter.y, (double)mptCenter.z);
            for (int i = 0; i < nRays; ++i)
            {
                double l = dir[i].dotProduct(cv);
                double h = l;
                double s = dir[i].dotProduct((Vector3d)mdirX) * 0.5;
                if (s < 0)
                {
                    h -= s;
                    l += s;
                }
                else
                {
                    h += s;
                    l -= s;
                }
                s = dir[i].dotProduct((Vector3d)mdirY) * 0.5;
                if (s < 0)
                {
                    h -= s;
                    l += s;
                }
                else
                {
                    h += s;
                    l -= s;
                }
                s = dir[i].dotProduct((Vector3d)mdirZ) * 0.5;
                if (s < 0)
                {
                    h -= s;
                    l += s;
                }
                else
                {
                    h += s;
                    l -= s;
                }
                if (l < tlow[i])
                    tlow[i] = l;
                if (h > thigh[i])
                    thigh[i] = h;
            }
        }
        /// <summary>
        /// Tests the box against the six planes of the frustum.
        /// </summary>
        /// <param name="frustum">The frustum to test against.</param>
        /// <returns>Whether the box is inside, outside or intersecting the frustum.</returns>
        public BGInside FrustumCheck(BGFrustum frustum)
        {
            BGInside ret = BGInside.kIn;

            Point3d cd = (Point3d)mptCenter;
            Vector3d xd = (Vector3d)(mdirX * 0.5f);
            Vector3d yd = (Vector3d)(mdirY * 0.5f);
            Vector3d zd = (Vector3d)(mdirZ * 0.5f);

            // Use normal box vs plane test
            for (int i = 0; i < 6; ++i)
            {
                Plane pl = frustum[i];
                Vector3d n = pl.normal;
                // p is the signed distance from the center to the plane. a and b become the
                // nearest and farthest signed distances of the box.
                double p = n.dotProduct(cd - pl.pointOnPlane);
                double a, b;
                a = b = p;
                double s = n.dotProduct(xd);
                if (s >= 0)
                {
                    a -= s;
                    b += s;
                }
                else
                {
                    a += s;
                    b -= s;
                }
                s = n.dotProduct(yd);
                if (s >= 0)
                {
                    a -= s;
                    b += s;
                }
                else
                {
                    a += s;
                    b -= s;
                }
                s = n.dotProduct(zd);
                if (s >= 0)
                {
                    a -= s;
                    b += s;
                }
                else
                {
                    a += s;
                    b -= s;
                }
                // If both extremes are on the positive side of a plane, the box is fully outside
                // and the test stops. If they straddle a plane, the result is intersecting unless
                // a later plane rejects the box.
                if (a > 0.0 && b > 0.0)
                {
                    ret = BGInside.kOut;
                    break;
                }
                else if (a * b <= 0.0 && ret != BGInside.kIntersect)
                    ret = BGInside.kIntersect;
            }

            return ret;
        }
        #endregion

        // store 0 version, empty
        private const ushort EmbeddedVersion = 0;
        private const ushort EmbeddedVersionMask = 0xFF;

        // we can use the following optimizations for empty bounds
        private const ushort EmbeddedEmptyBounds = 0x100;

        // we never store screen radiuses less or equal to 0
        private const ushort EmbeddedZeroScreenRadius = 0x200;

        // most of the time we have identity quaternion
        private const ushort EmbeddedIdentityQuaternion = 0x400;

        /// <summary>
        /// This is the relative padding applied in SetValue.
        /// </summary>
        private static float delta = 0.0001f;
        private Point3f mptCenter = new Point3f(0, 0, 0);
        private float mdRadius = -1;
        private float mdScreenRadius = -1;

        private Vector3f mdirX = Vector3f.kZeroVec,
                         mdirY = Vector3f.kZeroVec,
                         mdirZ = Vector3f.kZeroVec;

        /// <summary>
        /// Each row gives the multiples of the X, Y and Z edge vectors that lead from the center to
        /// one corner. With ±0.5 on every axis, the eight rows cover all eight corners of the box.
        /// </summary>
        private static float[,] cornerScales
            = new float[,]{{0.5f,-0.5f,-0.5f},{0.5f,0.5f,-0.5f},{0.5f,0.5f,0.5f},
                {0.5f,-0.5f,0.5f},{-0.5f,-0.5f,-0.5f},{-0.5f,0.5f,-0.5f},
                {-0.5f,0.5f,0.5f},{-0.5f,-0.5f,0.5f}};

  
    }
}
