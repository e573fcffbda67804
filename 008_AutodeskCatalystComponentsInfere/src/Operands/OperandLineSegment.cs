/*
 * An operand for a straight segment. It keeps the local segment, a world copy computed on demand,
 * and device-space projections of the segment's midpoint, start and end. Setting the local segment
 * or re-evaluating the projection clears the cached world copy, so the next read transforms again.
 * The screen points hold default values until EvaluateScreenProjection runs.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
	public class OperandLineSegment : Operand
	{
		private LineSeg3d mLineLocal;

		private LineSeg3d mLineWorld;

		private Point2d mScreenMidPoint;

		private Point2d mScreenStartPoint;

		private Point2d mScreenEndPoint;

		public OperandLineSegment(InferenceEvaluator evaluator, PathedObject source, LineSeg3d localLine)
			: base(evaluator, source)
		{
			mLineLocal = localLine;
		}

		/// <summary>
		/// Gets/Sets the local line segment.
		/// </summary>
		public LineSeg3d LineSegmentLocal
		{
			get
			{
				return mLineLocal;
			}
			set
			{
				mLineLocal = value;

				// Drops the cached world copy, so it is rebuilt from the new local segment. The
				// screen points keep their old values until EvaluateScreenProjection runs again.
				mLineWorld = null;
			}
		}

		public LineSeg3d LineSegmentWorld
		{
			get
			{
				if (mLineWorld == null)
				{
					// The as cast yields null if the transform does not return a LineSeg3d.
					mLineWorld = mLineLocal.transformBy(LocalToWorldTransformation) as LineSeg3d;
				}
				return mLineWorld;
			}
		}

		public Point2d ScreenMidPoint
		{
			get
			{
				return mScreenMidPoint;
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
			// Forces the world segment to be rebuilt with the current transform before the three
			// device points are taken from it.
			mLineWorld = null;
			mScreenMidPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(LineSegmentWorld.midPoint);
			mScreenStartPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(LineSegmentWorld.start);
			mScreenEndPoint = Evaluator.Document.DefaultModelWindow.WorldToDevice(LineSegmentWorld.end);
		}
	}
}
