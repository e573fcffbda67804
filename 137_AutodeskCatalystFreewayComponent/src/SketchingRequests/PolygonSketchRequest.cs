using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.SketchingRequests;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Draws a closed polygon: one line from each point to the next, plus a closing line from the
    /// last point back to the first.
    /// </summary>
    public class PolygonSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Private member variables that are optional for construction.
        /// </summary>
        SketchPoint mCenterPoint = null;
        /// <summary>
        /// Filled during Execute; running Execute twice appends a second set of lines.
        /// </summary>
        List<SketchLine> mLines = new List<SketchLine>();
        
        /// <summary>
        /// This constructor is for use when the sketch request must be placed inside
        /// of a Transaction and put into the TransactionManager.
        /// </summary>
        /// <param name="reqData"> our sketchrequest data </param>
        /// 
        public PolygonSketchRequest(SketchRequestData reqData)
            : base(reqData)
        {}

        /// <summary>
        /// Public accessor property for the center point
        /// </summary>
        public SketchPoint Center
        {
            get { return mCenterPoint; }
        }

        /// <summary>
        /// Public accessor property for the lines array
        /// </summary>
        public List<SketchLine> Lines
        {
            get { return mLines; }
        }

        /// <summary>
        /// Execute the polygon sketch request
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            // The request point becomes the polygon centre and gets its own sketch point, separate
            // from the outline.
            Autodesk.Catalyst.Components.Core.Math.Point3d pt = mRequestData.Point;

            // Create the center point to draw a sketch point
            mCenterPoint = new SketchPoint(pt, Sketch, true);

            // Create the transaction
            CreatePointsTransaction createPointsTrans = new CreatePointsTransaction(FreewayDocument, mCenterPoint);

            // Now need to generate a list of sketch lines
            for (int i = 0; i < mRequestData.PointsData.Count - 1; ++i)
            {
                // create a new line
                SketchLine line = new SketchLine(mRequestData.PointsData[i].FetchSketchPoint(Sketch),
                        mRequestData.PointsData[i + 1].FetchSketchPoint(Sketch));

                // Add to the member variable list of lines
                mLines.Add(line);
            }

            // Now do the same for the last line connected with the last point
            SketchLine lLine = new SketchLine(mRequestData.PointsData[mRequestData.PointsData.Count - 1].FetchSketchPoint(Sketch),
                    mRequestData.PointsData[0].FetchSketchPoint(Sketch));
            // The closing edge joins the last point to the first; with a single point it becomes a
            // line from that point to itself, and an empty point list throws on the index.
            mLines.Add(lLine);

            // Create a list for the lines to get the curves from
            List<SketchCurve> curves = new List<SketchCurve>(mLines.Count);

            // Copy the lines to the curves
            foreach (SketchLine l in mLines)
                curves.Add(l);

            // Now create the transaction
            CreateCurvesTransaction createTransaction = new CreateCurvesTransaction(FreewayDocument, curves);
        }
    }

}
