/*
 * Records the addition of curves, and optionally of projected points, to a sketch so the addition
 * can be reversed and reapplied. The constructors keep only non-null, distinct items and fire the
 * update event on the sketch of the first kept curve, or else on the sketch of the first projected
 * point. Undo takes out the purgeable projected points. Then, for each curve, it either removes
 * each delete-nominee point outright, recording it in mPoints, or only drops that curve from the
 * point's uses, and finally removes the curve. Redo puts everything back. Undo and Redo are
 * expected to alternate, since Undo fills mPoints and Redo empties it at its end.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	public class CreateCurvesTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
	{
		private List<SketchCurve> mCurves = new List<SketchCurve>();
		/// <summary>
		/// Nominee points that Undo removed whole from their sketch; Redo re-adds them and then
		/// clears the list, so it holds entries only between an Undo and the next Redo.
		/// </summary>
		private List<SketchPoint> mPoints = new List<SketchPoint>();
		private List<SketchPoint> mProjectedPoints = new List<SketchPoint>();

		#region Constructors
		public CreateCurvesTransaction(FreewayDocument document,
			SketchCurve curve)
			: base( document, false )
		{
			if(curve!=null)
			{
				mCurves.Add(curve);
				curve.Sketch.FireUpdatedEvent(this);
			}
		}

		/// <summary>
		/// Same as the single-curve constructor, but passes the preview flag on to the base
		/// transaction.
		/// </summary>
		public CreateCurvesTransaction(FreewayDocument document,
			SketchCurve curve, bool preview )
			: base( document, preview )
		{
			if(curve!=null)
			{
				mCurves.Add(curve);
				curve.Sketch.FireUpdatedEvent(this);
			}
		}

		public CreateCurvesTransaction(FreewayDocument document,
			List<SketchCurve> curves)
			: base( document, false )
		{
			// Null entries and repeats are dropped, e.g. [a, null, a, b] keeps [a, b]; the list
			// itself must not be null or foreach throws.
			foreach(SketchCurve curve in curves)
			{
				if(curve!=null && !mCurves.Contains(curve))
					mCurves.Add( curve );
			}

			if(mCurves.Count > 0)
            {
				SketchCurve crv = (SketchCurve)mCurves[0];
				crv.Sketch.FireUpdatedEvent(this);
			}
		}

		public CreateCurvesTransaction(FreewayDocument document,
			List<SketchCurve> curves, List<SketchPoint> points)
			: base( document, false )
		{
			foreach(SketchCurve curve in curves)
			{
				if(curve!=null && !mCurves.Contains(curve))
					mCurves.Add( curve );
			}

			foreach(SketchPoint point in points)
			{
				if(point!=null && !mProjectedPoints.Contains(point))
					mProjectedPoints.Add( point );
			}

			if(mCurves.Count > 0)
			{
				SketchCurve crv = mCurves[0];
				crv.Sketch.FireUpdatedEvent(this);
			}
			else if(mProjectedPoints.Count > 0)
			{
				SketchPoint pnt = mProjectedPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
			}
		}
		#endregion Constructors

		#region Freeway Transaction Overrides

        public override void Undo()
        {
			//Undo creation of points
			foreach(SketchPoint projectedPoint in mProjectedPoints)
			{
				if(projectedPoint.IsPurgeable(mCurves))
					projectedPoint.Sketch.Points.Remove(projectedPoint);
			}

			foreach(SketchCurve m_Curve in mCurves)
			{
                //Undo points creation
				SketchPoints deleteNominees = m_Curve.DeleteNominees;
				foreach(SketchPoint point in deleteNominees)
				{
                    // A point shared by two of these curves is handled once: after the first curve
                    // removes it, it is in mPoints and later curves skip it.
                    if(!mPoints.Contains(point))
					{
                        // IsPurgeable is asked against all of this transaction's curves; a point
                        // it rejects stays in the sketch and loses only this curve's use.
                        if(point.IsPurgeable(mCurves))
						{
                            point.Sketch.Points.Remove(point);
							mPoints.Add(point);
						}
						else
							point.CurveUses.Remove(m_Curve);
					}
				}


                //Undo curve creation
				m_Curve.Sketch.Curves.Remove(m_Curve);
			}

			// Notify and recompute constraints on one sketch, taken from the first curve, else the
			// first projected point, else the first removed point.
			if(mCurves.Count > 0)
			{
				SketchCurve crv = (SketchCurve)mCurves[0];
				crv.Sketch.FireUpdatedEvent(this);
				crv.Sketch.UpdateGeomConstraint();
			}
			else if(mProjectedPoints.Count > 0)
			{
				SketchPoint pnt = (SketchPoint)mProjectedPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
			else if(mPoints.Count > 0)
			{
				SketchPoint pnt = (SketchPoint)mPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
        }

        public override void Redo()
        {
			//Redo creation of points
			foreach(SketchPoint projectedPoint in mProjectedPoints)
			{
				if(!projectedPoint.Sketch.Points.Contains(projectedPoint))
					projectedPoint.Sketch.Points.Add(projectedPoint);
			}

			foreach(SketchPoint point in mPoints)
			{
				Sketch sketch = point.Sketch;
				if(!sketch.Points.Contains(point))
					sketch.Points.Add(point);
			}

            foreach(SketchCurve m_Curve in mCurves)
            {
                //Redo curve creation
                m_Curve.Sketch.Curves.Add(m_Curve);

                //Redo point creation
				SketchPoints deleteNominees = m_Curve.DeleteNominees;
				foreach(SketchPoint point in deleteNominees)
				{
                    // Points in mPoints were removed whole, so only the points that stayed need
                    // this curve's use restored; this is why the list is cleared only after the
                    // loop.
                    if(!mPoints.Contains(point))
						point.CurveUses.Add(m_Curve);
				}
            }

			if(mCurves.Count > 0)
			{
				SketchCurve crv = mCurves[0];
				crv.Sketch.FireUpdatedEvent(this);
				crv.Sketch.UpdateGeomConstraint();
			}
			else if(mProjectedPoints.Count > 0)
			{
				SketchPoint pnt = mProjectedPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
			else if(mPoints.Count > 0)
			{
				SketchPoint pnt = mPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
			mPoints.Clear();
        }

        public override uint Size
        {
            get
            {
                return 12;
            }
        }
        #endregion Freeway Transaction Overrides

	}//class
}//namespace
