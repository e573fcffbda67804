/*
 * An operand for a circular arc. It keeps the local arc, a world copy computed on demand, and
 * device-space projections of the arc's center, start and end. EvaluateScreenProjection must run
 * before the screen points are read, and until then they hold default values.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
	public class OperandCircleArc3d : Operand
	{
		private CircArc3d mCircleLocal;

		private CircArc3d mCircleWorld;

		private Point2d mScreenCenterPoint;

		private Point2d mScreenStartPoint;

		private Point2d mScreenEndPoint;

		public OperandCircleArc3d(InferenceEvaluator evaluator, PathedObject source, CircArc3d localCircle)
			: base(evaluator, source)
		{
			mCircleLocal = localCircle;
		}

		public CircArc3d CircleArcLocal
		{
			get
			{
				return mCircleLocal;
			}
		}

		public CircArc3d CircleArcWorld
		{
			get
			{
				if (mCircleWorld == null)
				{
					// Transformed on first read and cached until EvaluateScreenProjection clears
					// it. The as cast gives null if the result is not a CircArc3d.
					mCircleWorld = mCircleLocal.transformBy(LocalToWorldTransformation) as CircArc3d;
				}
				return mCircleWorld;
			}
		}

		public Point2d ScreenCenterPoint
		{
			get
			{
				return mScreenCenterPoint;
			}
		}

		public Point2d ScreenStartPoint
		{
			get
			{
				return mScreenStartPoint;
			}
		}

		public Point2d ScreenEndPoint
		{
			get
			{
				return mScreenEndPoint;
			}
		}

		public override void EvaluateScreenProjection()
		{
			//Clear the cached world location.
			mCircleWorld = null;
			// Clearing the cache first makes the three projections use the current local-to-world
			// transform, since the first read rebuilds the world arc.
			mScreenCenterPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(CircleArcWorld.center);
			mScreenStartPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(CircleArcWorld.startPoint);
			mScreenEndPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(CircleArcWorld.endPoint);
		}
	}
}
