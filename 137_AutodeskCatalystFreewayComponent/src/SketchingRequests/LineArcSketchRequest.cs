/*
 * Turns a sketch request's two points and optional curve into either a circular arc or a straight
 * line in the sketch. Execute resolves the points from the request data, builds an arc when the
 * request curve is a CircArc3d and a line otherwise, then hands the new curve to a
 * CreateCurvesTransaction. The properties expose the results afterwards, and only one of Line and
 * TangentArc is set by a run.
 */
using System;

using Autodesk.Catalyst.Freeway.Components.FITransaction;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Math;


namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Use this request to draw one to many tangent arcs and lines
    /// </summary>
    /// Begin-GammaDOC
    ///Name: LineArcSketchRequest
    ///
    ///Description: Use this request to draw one to many tangent arcs and lines
    ///
    ///Content Type: Sketch Request
    /// End-GammaDOC
    public class LineArcSketchRequest : SketchingRequest
    {
        #region Constructor

        public LineArcSketchRequest(SketchRequestData reqData)
            : base(reqData)
        {
        }

        #endregion

        #region members

        /// <summary>
        /// Set only by Execute, so all four stay null until it runs.
        /// </summary>
        SketchPoint mStartPoint;
        SketchPoint mEndPoint;

        SketchLine mLine;
        SketchCircArc mTangentArc;

        #endregion

        #region Public Properties

        public SketchPoint StartPoint
        {
            get { return mStartPoint; }
        }

        public SketchPoint EndPoint
        {
            get { return mEndPoint; }
        }

        public SketchLine Line
        {
            get { return mLine; }
        }

        public SketchCircArc TangentArc
        {
            get { return mTangentArc; }
        }

        #endregion

        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
            // Needs at least two point entries: index 0 is the start and index 1 the end.
            mStartPoint = mRequestData.PointsData[0].FetchSketchPoint(Sketch);

            mEndPoint = mRequestData.PointsData[1].FetchSketchPoint(Sketch);

            CircArc3d circArc = mRequestData.Curve as CircArc3d;

            if (circArc != null)
            {
                SketchPoint center = new SketchPoint(circArc.center, Sketch);

                // When the arc's normal is not the plane normal, both the normal and the endpoint
                // order are reversed, so the arc still runs between the same two points.
                if (circArc.normal.isEqualTo(mRequestData.ConstrainedPlane.normal, Tol.defaultTol))
                {
                    mTangentArc = new SketchCircArc(center, circArc.normal, mStartPoint, mEndPoint);
                }
                else
                {
                    mTangentArc = new SketchCircArc(center, -circArc.normal, mEndPoint, mStartPoint);
                }

                // The transaction object is not kept after construction.
                new CreateCurvesTransaction(FreewayDocument, mTangentArc);
            }
            else
            {
                mLine = new SketchLine(mStartPoint, mEndPoint);
                new CreateCurvesTransaction(FreewayDocument, mLine);
            }
        }

        #endregion
    }
}
