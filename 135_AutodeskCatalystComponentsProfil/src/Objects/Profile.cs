/*
 * Turns a set of 2D paths into drawable data and stores the profile's display settings.
 * GetDiscretization gathers every entity of every path, samples each entity into points and chains
 * the point runs end to end into one outline. It then builds a single index strip, which is
 * reversed if the first three points turn clockwise, and triangulates it unless the style is
 * NotFilled. Deletion state is passed down to the Paths collection. Load reads one of two stream
 * layouts chosen by the stored version, while Save always writes the newer one.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Profiles.PlugIn;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Catalyst.Components.Profiles.Objects
{
    /// <summary>
    /// Each member is saved as a byte holding its position, so Filled is 0 and NotFilled is 1;
    /// inserting or reordering members changes how stored profiles read back. Only NotFilled skips
    /// triangulation.
    /// </summary>
    public enum FilledStyle
    {
        Filled,
        NotFilled,
        Clipped,
        // the styles the Shapes part (014) gives its outlines
        Empty,
        Line,
        Dot,
        Outlined,
        OpenHatch,
        OpenSolid,
        SimpleFill,
        SolidOpaque,
        FilledSolid,
        RightHalf
    }

    public class Profile : StorageObject
    {
        #region Instance Variables

        private Paths mPaths;
        /// <summary>
        /// Both boxes start as Size.Empty. Only the circumscribed box is used here, as the extent
        /// for texture coordinates; the inscribed box is just stored and loaded.
        /// </summary>
        private Size mCircumscribedBoundingBox = Size.Empty;
        private Size mInscribedBoundingBox = Size.Empty;
        
        private FilledStyle mFilledStyle;
        private bool mKeepRatio;

        #endregion

        #region Constructor

        /// <summary>
        /// This is used internally for deserialization purposes
        /// 
        /// DO NOT CALL THIS DIRECTLY
        /// 
        /// </summary>
        /// <param name="context"></param>
        public Profile(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Creates a new instance of a Profile object
        /// </summary>
        /// <param name="storageProvider"></param>
        public Profile(IStorageProvider storageProvider)
            : base(storageProvider)
        {
            // The collection shares this profile's storage provider. With the activation-context
            // constructor, mPaths stays null until Load reads it.
            mPaths = new Paths(storageProvider);
        }

        #endregion

       #region Methods

        /// <summary>
        /// Obtain the discretization information with fill support
        /// </summary>
        /// <param name="points"></param>
        /// <param name="lineStrips"></param>
        /// <param name="fillTriangles"></param>
        /// <param name="minSampleNumForCurve"></param>
        /// <returns></returns>
        public bool GetDiscretization(out List<Point2d> points, out List<List<int>> lineStrips, out List<int> fillTriangles, int minSampleNumForCurve = 0)
        {
            points = null;
            lineStrips = null;
            fillTriangles = null;
            // With no paths the call succeeds and all three outputs stay null, so callers must
            // treat null as an empty profile.
            if (mPaths.Count() == 0)
            {
                return true;
            }
            // On failure, points may hold a partly chained outline, while lineStrips and
            // fillTriangles stay null.
            if (!TesellatePaths2Points(out points, minSampleNumForCurve))
            {
                return false;
            }
            if (!TesellatePoints2IndicesLoop(points, out lineStrips))
            {
                return false;
            }
            // For NotFilled the short circuit returns true with fillTriangles still null; any
            // other style returns the triangulator's result.
            return mFilledStyle == FilledStyle.NotFilled || PolygonTriangulation.Triangulate(points, lineStrips, ref fillTriangles);
        }

        /// <summary>
        /// obtain the discretization information with texture Coordination support
        /// </summary>
        /// <param name="points"></param>
        /// <param name="lineStrips"></param>
        /// <param name="fillTriangles"></param>
        /// <param name="texCoord"></param>
        /// <returns></returns>
        public bool GetDiscretization(out List<Point2d> points, out List<List<int>> lineStrips, out List<int> fillTriangles, out List<Point2d> texCoord)
        {
            // Texture coordinates are computed even when discretization fails, from partial points;
            // with no points there are none.
            bool result = GetDiscretization(out points, out lineStrips, out fillTriangles);
            texCoord = points == null ? null : CalculateTextureCoordination(points, mCircumscribedBoundingBox);
            return result;
        }

       
        /// <summary>
        /// Add a path into the path list.
        /// </summary>
        /// <param name="ph"></param>
        public void AddPath(Path ph)
        {
            mPaths.Add(ph);
        }

        /// <summary>
        /// Remove path from the path list.
        /// </summary>
        /// <param name="ph"></param>
        public void RemovePath(Path ph)
        {
            mPaths.Remove(ph);
        }

        #endregion

        #region Properties

        /// <summary>
        /// returns the paths list.
        /// </summary>
        public Paths Paths
        {
            get
            {
                return mPaths;
            }
        }

        public Size CircumscribedBoundingBox
        {
            get
            {
                return mCircumscribedBoundingBox;
            }

            set
            {
                mCircumscribedBoundingBox = value;
            }
        }

        public Size InscribedBoundingBox
        {
            get
            {
                return mInscribedBoundingBox;
            }

            set
            {
                mInscribedBoundingBox = value;
            }
        }

        /// <summary>
        /// Indicate whether the figure is filled or not.
        /// </summary>
        public FilledStyle FilledStyle
        {
            get
            {
                return mFilledStyle;
            }
            set
            {
                mFilledStyle = value;
            }
        }

        /// <summary>
        /// Indicate whether the profile should keep the ratio when resize.
        /// </summary>
        public bool KeepRatio
        {
            get
            {
                return mKeepRatio;
            }
            set
            {
                mKeepRatio = value;
            }
        }

        #endregion

        #region Helpers
       
        //discretize the 2d entity to points list, suppose the entity list has order. Only line/arc support now.
        private bool TesellatePaths2Points(out List<Point2d> points, int minSampleNumForCurve = 0)
        {
            points = new List<Point2d>();
            var entities = new List<Entity2d>();
            // Entities from all paths are pooled into one list, so separate paths are not kept
            // apart: they join into a single outline wherever their end points meet.
            foreach (var path in mPaths)
            {
                foreach (var e in path.Entities)
                {
                    entities.Add(e);
                }
            }
            // Each pass takes the first remaining entity that attaches to either end of the chain;
            // the very first entity seeds the chain. Example: the chain (0,0),(1,0) and a segment
            // (1,1)-(1,0) match on the chain's end, so the result is (0,0),(1,0),(1,1).
            while (entities.Count != 0)
            {
                bool hr = false;
                foreach (Entity2d e in entities)
                {
                    var newPoints = TesellateEntity2d(e, minSampleNumForCurve);

                    if (points.Count == 0)
                    {
                        hr = true;
                        points.AddRange(newPoints);
                    }
                    else
                    {
                        hr = TryConnect(ref points, newPoints);
                    }
                    if (hr)
                    {
                        entities.Remove(e);
                        // Breaking right after Remove stops the foreach from continuing over a
                        // modified list, which would throw. The while loop then restarts the scan.
                        break;
                    }
                }
                if (!hr)
                {
                    // If nothing attaches during a pass, the remaining entities are disconnected
                    // from the chain. The whole call then fails, and points keeps what was chained
                    // so far.
                    return false;
                }
            }

            return true;
        }


        //internal function.      
        private bool TesellatePoints2IndicesLoop(List<Point2d> points, out List<List<int>> lineStrips)
        {
            lineStrips = new List<List<int>>();
            var size = points.Count();
            var lineStripIndices = new List<int>();
            for (int i = 0; i < size; i++)
            {
                lineStripIndices.Add(i);
            }
            // The expression is twice the signed area of the first three points, the cross product
            // of p1-p0 and p2-p0; a negative value means a clockwise turn. Example:
            // (0,0),(0,1),(1,0) gives -1, so the indices 0,1,2 become 2,1,0. Lists of two or fewer
            // points are left as they are.
            if (points.Count > 2 &&
                (points[0].x * points[1].y + points[0].y * points[2].x + points[1].x * points[2].y
                - points[1].y * points[2].x - points[0].y * points[1].x - points[0].x * points[2].y < 0))
            {
                lineStripIndices.Reverse();
            }
            lineStrips.Add(lineStripIndices);
            return true;
        }

        //lines give their end points, circular and elliptical arcs are sampled along their interval.
        private static List<Point2d> TesellateEntity2d(Entity2d e2d, int minSampleNumForCurve = 0)
        {
            var points = new List<Point2d>();
            // Entity types other than lines and circular or elliptical arcs fall through the
            // switch and return an empty list.
            switch (e2d.EntityType)
            {
                case Entity2dType.LineSeg2d:
                    var line = e2d as LineSeg2d;
                    if (line != null)
                    {
                        var pt = default(Point2d);
                        // pt is reused for both ends, and each end is added only when the segment
                        // reports having it, so a segment yields zero, one or two points.
                        if (line.hasStartPoint(ref pt))
                        {
                            points.Add(pt);
                        }
                        if (line.hasEndPoint(ref pt))
                        {
                            points.Add(pt);
                        }
                    }
                    break;
                case Entity2dType.CircArc2d:
                case Entity2dType.EllipArc2d:
                    {
                        double majorRadius = 0;
                        double minorRadius = 0;
                        // A CircArc2d supplies one radius for both axes and an EllipArc2d its two
                        // axis lengths; their average sets the sampling density. Example: axes of
                        // 6 and 4 give a radius of 5.
                        var arc = e2d as CircArc2d;
                        if (arc != null)
                        {
                            majorRadius = arc.radius;
                            minorRadius = arc.radius;
                        }
                        var ellipArc = e2d as EllipArc2d;
                        if (ellipArc != null)
                        {
                            majorRadius = ellipArc.majorAxisLen;
                            minorRadius = ellipArc.minorAxisLen;
                        }
                        double radius = (majorRadius + minorRadius) / 2;
                        var curve = e2d as Curve2d;
                        if (curve != null)
                        {
                            // About one sample per unit of arc length, capped at 300 and raised to
                            // minSampleNumForCurve. Example: radius 10 over an interval of 1.5
                            // gives 15 samples, step 0.1, 16 points. If the result is 0, one
                            // sample is used so both end points are kept.
                            int sampleNum = (int)(radius * curve.interval.length);
                            if (sampleNum > 300)
                            {
                                sampleNum = 300;
                            }
                            if (sampleNum < minSampleNumForCurve)
                            {
                                sampleNum = minSampleNumForCurve;
                            }
                            if (sampleNum < 1)
                            {
                                sampleNum = 1;
                            }
                            double step = curve.interval.length / sampleNum;
                            for (int i = 0; i < sampleNum; i++)
                            {
                                points.Add(curve.evalPoint(step * i + curve.interval.lower));
                            }
                            // The last point is evaluated at the upper bound rather than built up
                            // from the step, so it is the curve's exact end point, which
                            // TryConnect compares with the end points of neighbouring entities.
                            points.Add(curve.evalPoint(curve.interval.upper));
                        }
                        break;
                    }
            }
            return points;
        }
        
        /// <summary>
        /// Tries four joins in order: chain start to the run's first point, chain start to its last
        /// point, chain end to its first point, and chain end to its last point. The shared point
        /// is dropped from the run, the run is reversed where needed, and the run is changed in
        /// place. The first match wins.
        /// </summary>
        private static bool TryConnect(ref List<Point2d> outLinePoints, List<Point2d> intervalPoints)
        {
            var sp = outLinePoints[0];
            if (sp.isEqualTo(intervalPoints[0]))
            {
                // Example: the chain starts at A and the run is A,B,C. Dropping A and reversing
                // gives C,B, so the chain becomes C,B,A and so on.
                intervalPoints.Remove(intervalPoints.First());
                intervalPoints.Reverse();
                outLinePoints.InsertRange(0, intervalPoints);
                return true;
            }

            var ep = outLinePoints[0];
            if (ep.isEqualTo(intervalPoints.Last()))
            {
                intervalPoints.Remove(intervalPoints.Last());
                outLinePoints.InsertRange(0, intervalPoints);
                return true;
            }

            var eP = outLinePoints.Last();
            if (eP.isEqualTo(intervalPoints[0]))
            {
                intervalPoints.Remove(intervalPoints.First());
                outLinePoints.AddRange(intervalPoints);
                return true;
            }

            if (outLinePoints.Last().isEqualTo(intervalPoints.Last()))
            {
                intervalPoints.Remove(intervalPoints.Last());
                intervalPoints.Reverse();
                outLinePoints.AddRange(intervalPoints);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps x from -Width/2..Width/2 onto 0..1 and y from Height/2..-Height/2 onto 0..1,
        /// flipping y. Example: in a 10 by 10 box, (5,5) gives (1,0) and (0,0) gives (0.5,0.5). The
        /// halvings are integer divisions, so a width of 7 halves to 3.
        /// </summary>
        private List<Point2d> CalculateTextureCoordination(List<Point2d> points, Size size)
        {
            List<Point2d> texCoords = new List<Point2d>();
            foreach (Point2d point in points)
            {
                Point2d texCoord = default(Point2d);
                texCoord.x = (1f + point.x / (size.Width / 2)) / 2f;
                texCoord.y = (1f - point.y / (size.Height / 2)) / 2f;
                texCoords.Add(texCoord);
            }
            return texCoords;
        }

        #endregion


        #region Overridden Methods

        protected override void _StorageStateChangedFromDeleted()
        {
            base._StorageStateChangedFromDeleted();

            mPaths._StorageChangeState(StorageObjectStates.NotDeleted);
        }

        /// <summary>
        /// The base handling runs first; the Paths collection then passes the deleted state on to
        /// each path.
        /// </summary>
        protected override void _StorageStateChangedToDeleted()
        {
            base._StorageStateChangedToDeleted();

            mPaths._StorageChangeState(StorageObjectStates.Deleted);
        }

        #endregion       
        #region PersistanceManager

        /// <summary>
        /// Always writes the SupportNoFilledStyle layout: the base section, Paths, both boxes, the
        /// style as a byte and KeepRatio. Load's second case reads these names in this order.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveStorageObject("Paths", mPaths);
            context.CurrentStream.SaveSize("CircumscribedBoundingBox", mCircumscribedBoundingBox);
            context.CurrentStream.SaveSize("InscribedBoundingBox", mInscribedBoundingBox);
            context.CurrentStream.SaveByte("FilledStyle", (Byte)mFilledStyle);
            context.CurrentStream.SaveBoolean("KeepRatio", mKeepRatio);
        }

        public override void Load(IStorageContext context)
        {
            // The stored version picks the layout. A version that matches neither case loads
            // nothing, leaving every field at its default.
            var sObjVersion = context.CurrentObject.StorageObjectVersion;

            switch (sObjVersion)
            {
                case (ulong)Globals.RegisteredTypeVersions.Profile.Initial:
                    {
                        context.CurrentStream.PushBase("StorageObject");
                        base.Load(context);
                        context.CurrentStream.PopBase();

                        context.CurrentStream.LoadStorageObject("Paths", out mPaths);
                        context.CurrentStream.LoadSize("CircumscribedBoundingBox", out mCircumscribedBoundingBox);
                        context.CurrentStream.LoadSize("InscribedBoundingBox", out mInscribedBoundingBox);
                        bool bfilled;
                        // Initial streams hold a Filled boolean instead of a style byte; true maps
                        // to Filled and false to NotFilled.
                        context.CurrentStream.LoadBoolean("Filled", out bfilled);
                        if (bfilled)
                        {
                            mFilledStyle = FilledStyle.Filled;
                        }
                        else
                        {
                            mFilledStyle = FilledStyle.NotFilled;
                        }
                        byte BillboardingStyle;
                        // The BillboardingStyle byte is read only to move past it to KeepRatio;
                        // its value is discarded.
                        context.CurrentStream.LoadByte("BillboardingStyle", out BillboardingStyle);
                        context.CurrentStream.LoadBoolean("KeepRatio", out mKeepRatio);
                    }
                    break;
                case (ulong)Globals.RegisteredTypeVersions.Profile.SupportNoFilledStyle:
                    {
                        context.CurrentStream.PushBase("StorageObject");
                        base.Load(context);
                        context.CurrentStream.PopBase();

                        context.CurrentStream.LoadStorageObject("Paths", out mPaths);
                        context.CurrentStream.LoadSize("CircumscribedBoundingBox", out mCircumscribedBoundingBox);
                        context.CurrentStream.LoadSize("InscribedBoundingBox", out mInscribedBoundingBox);
                        byte fillstyle;
                        context.CurrentStream.LoadByte("FilledStyle", out fillstyle);
                        mFilledStyle = (FilledStyle)fillstyle;
                        context.CurrentStream.LoadBoolean("KeepRatio", out mKeepRatio);
                    }
                    break;
            }

        }

        #endregion
    }
}
