/*
 * Records the deletion of curves and points from one sketch. The constructor only stores the lists
 * and fires the sketch's update event. Redo performs the removal and Undo reverses it, and both
 * finish by refreshing graphics and geometric constraints. Redo may append extra points to the
 * point list, and since that list is the caller's own object, the caller sees it grow.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	class DeleteCurvesTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
	{
		#region Fields

        private Sketch mSketch = null;

        private FreewayComponent mFreewayComponent = null;

        /// <summary>
        /// Both lists are the caller's objects, held by reference rather than copied.
        /// </summary>
        private List<SketchCurve> mSketchCurvesList;

        private List<SketchPoint> mSketchPointsList;

		#endregion Fields

		public DeleteCurvesTransaction(FreewayDocument pDocument, 
			FreewayComponent pFreewayComponent, 
			Sketch pSketch, 
			List<SketchCurve> pSketchCurvesList, 
			List<SketchPoint> pSketchPointsList,
			bool bPreview)
			:base(pDocument, false)
		{
			mSketch = pSketch;

			mFreewayComponent = pFreewayComponent;

			mSketchCurvesList = pSketchCurvesList;

			mSketchPointsList = pSketchPointsList;

			mSketch.FireUpdatedEvent(this);
		}

        public override void Undo()
        {
			SketchCurves sketchCurves = mSketch.Curves;

            //Reattach curves
			for(int i=0; i<mSketchCurvesList.Count; ++i)
			{
				SketchCurve sketchCurve = mSketchCurvesList[i];
				SketchPoints points = sketchCurve.DeleteNominees;
				foreach(SketchPoint point in points)
				{
					// Points in the list are re-added whole below, so only the others get this
					// curve's use back.
					if(!mSketchPointsList.Contains(point))
						point.CurveUses.Add(sketchCurve);
				}

                //Reattach curve
				sketchCurves.Add(sketchCurve);
			}

            //Reattach points
			SketchPoints pnts1 = mSketch.Points;
			// Curves go back before the points, matching the reverse of Redo's order.
			for(int i=0; i<mSketchPointsList.Count; ++i)
			{
				SketchPoint spoint = mSketchPointsList[i];
				pnts1.Add(spoint);
			}

            //Update sketch
			mSketch.UpdateGraphics();
            mSketch.UpdateGeomConstraint();
        }

        public override void Redo()
        {
			SketchCurves sketchCurves = mSketch.Curves;

            //Remove curves
			for(int i=0; i<mSketchCurvesList.Count; ++i)
			{
				SketchCurve sketchCurve = mSketchCurvesList[i];
				SketchPoints points = sketchCurve.DeleteNominees;

                //Detach points
				foreach(SketchPoint point in points)
				{
					if(!mSketchPointsList.Contains(point))
					{
						if(point.IsPurgeable(mSketchCurvesList))
						{
							// A purgeable nominee joins the point list and is removed with the
							// explicit points below; it stays in the list, so Undo re-adds it and
							// later Redo calls skip it here.
							mSketchPointsList.Add(point);
						}
						else
							point.CurveUses.Remove(sketchCurve);
					}
				}

                //Detach curve
				sketchCurves.Remove(sketchCurve);
			}

            //Remove points
			SketchPoints pnts1 = mSketch.Points;
			for(int i=0; i<mSketchPointsList.Count; ++i)
			{
				SketchPoint spoint = mSketchPointsList[i];
				pnts1.Remove(spoint);
			}

            //Update sketch
			mSketch.UpdateGraphics();
            mSketch.UpdateGeomConstraint();
        }

        public override uint Size
        {
            get
            {
                return 16;
            }
        }
	}//class
}//namespace
