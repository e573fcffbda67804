/*
 * Records a single point added to a sketch: Undo removes it from the sketch's points and Redo adds
 * it back, and each then fires the sketch's update event and recomputes its geometric constraints.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	public class CreatePointsTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
	{
		private List<SketchPoint> mPoints = new List<SketchPoint>();

		#region Constructors
		public CreatePointsTransaction(FreewayDocument document,
			SketchPoint point)
			: base( document, false )
		{
			// A null point leaves mPoints empty, so Undo and Redo do nothing.
			if(point != null)
			{
				mPoints.Add(point);
				point.Sketch.FireUpdatedEvent(this);
			}
		}
		#endregion Constructors

		#region Freeway Transaction Overrides

        public override void Undo()
        {
            foreach(SketchPoint point in mPoints)
            {
				point.Sketch.Points.Remove(point);
            }

			if(mPoints.Count > 0)
			{
				SketchPoint pnt = (SketchPoint)mPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
        }

        public override void Redo()
        {
            foreach (SketchPoint point in mPoints)
            {
				// There is no Contains guard here, so Redo relies on a preceding Undo having
				// removed the point.
				point.Sketch.Points.Add(point);
            }

			if (mPoints.Count > 0)
			{
				SketchPoint pnt = mPoints[0];
				pnt.Sketch.FireUpdatedEvent(this);
				pnt.Sketch.UpdateGeomConstraint();
			}
		}

        public override uint Size
        {
            get
            {
                   return 4;
            }
        }
        #endregion Freeway Transaction Overrides

	}//class
}//namespace
