/*
 * Builds a closed four-sided loop in the sketch from the first four points of the request data.
 * All four lines are committed together through one CreateCurvesTransaction, and Lines exposes
 * them afterwards.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	public class Rectangle3PtSketchRequest : SketchingRequest
	{
		#region Constructor

		public Rectangle3PtSketchRequest(SketchRequestData reqData) : base(reqData)
		{
		}

		#endregion

		#region Public Properties

		private List<SketchLine> mLines = new List<SketchLine>(4);

		public List<SketchLine> Lines
		{
			get
			{
				return mLines;
			}
		}

		#endregion

		#region Public Overrides

		/// <summary>
		/// Executes the rectangle sketch request
		/// </summary>
		/// <param name="status">To return whether or the request was executed successfully.</param>
		public override void Execute(ref FreewayStatus status)
		{
			// PointsData needs at least four entries. With fewer, indexing throws before any line
			// is made.
			SketchPoint pt1 = mRequestData.PointsData[0].FetchSketchPoint(Sketch);
			SketchPoint pt2 = mRequestData.PointsData[1].FetchSketchPoint(Sketch);
			SketchPoint pt3 = mRequestData.PointsData[2].FetchSketchPoint(Sketch);
			SketchPoint pt4 = mRequestData.PointsData[3].FetchSketchPoint(Sketch);

            // Edges join points 1-2, 2-3, 3-4 and 4-1, so the last edge closes the loop.
            mLines.Add(new SketchLine(pt1, pt2));
            mLines.Add(new SketchLine(pt2, pt3));
            mLines.Add(new SketchLine(pt3, pt4));
            mLines.Add(new SketchLine(pt4, pt1));

            // The transaction takes SketchCurve objects, so the lines are copied into a list of
            // that type.
            List<SketchCurve> curves = new List<SketchCurve>(mLines.Count);
			foreach (SketchCurve line in mLines)
			{
				curves.Add (line);
			}

			new CreateCurvesTransaction(FreewayDocument, curves);
		}

		#endregion
	}
}
