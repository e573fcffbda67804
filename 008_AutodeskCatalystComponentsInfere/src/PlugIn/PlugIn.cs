/*
 * Plugs inferencing into the host application. On activation it creates a shared events object,
 * adds it to the application's event manager, and subscribes to its query-operands event.
 * Deactivation undoes these steps in reverse order. When operands are requested for a pathed
 * object, the handler appends them by object kind. A vertex gets one point. A straight line gets
 * its segment plus start, end and midpoint. An arc gets its curve and center, plus start and end
 * when it is open. Type factories come from the shared Factory instance, and most other plug-in
 * hooks do nothing.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Components.Inferencing.PlugIn
{
	public class PlugIn : IPlugIn
	{
		private Application mApplication;

		/// <summary>
		/// Static so other code can reach the events object. It is null before activation and again
		/// after deactivation.
		/// </summary>
		public static InferenceEvaluatorEvents gInferenceEvaluatorEvents;

		public PlugIn()
		{

		}

		string IPlugIn.UniqueIdentifier
		{
			get
			{
				return Globals.UniqueIdentifier;
			}
		}

		PlugInFlags IPlugIn.Flags
		{
			get
			{
				return PlugInFlags.SupportsInteractive;
			}
		}

		void IPlugIn.OnActivate(IApplication application)
		{
			// Needs the concrete Application type, because its EventManager is used next.
			mApplication = application as Application;

			gInferenceEvaluatorEvents = new InferenceEvaluatorEvents(mApplication);

			mApplication.EventManager.Add(gInferenceEvaluatorEvents);
			gInferenceEvaluatorEvents.OnInferenceEvaluatorEventQueryOperandsEvent += new InferenceEvaluatorQueryOperandsEventContextHandler(gInferenceEvaluatorEvents_OnInferenceEvaluatorEventQueryOperandsEvent);
		}

		void IPlugIn.OnDeactivate()
		{
			// Removing a newly built delegate works because delegate removal matches by target and
			// method, not by instance.
			gInferenceEvaluatorEvents.OnInferenceEvaluatorEventQueryOperandsEvent -= new InferenceEvaluatorQueryOperandsEventContextHandler(gInferenceEvaluatorEvents_OnInferenceEvaluatorEventQueryOperandsEvent);
			mApplication.EventManager.Remove(gInferenceEvaluatorEvents);
			gInferenceEvaluatorEvents = null;
		}

		void IPlugIn.OnCreateCommands()
		{

		}

		void IPlugIn.OnDestroyCommands()
		{

		}

		void IPlugIn.OnCreateUI()
		{

		}

		void IPlugIn.OnDestroyUI()
		{

		}

		RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
		{
			get {
				// A new collection is built on each read, holding only the shared Factory
				// instance.
				RegisteredTypeFactories _RegisteredTypeFactories = new RegisteredTypeFactories();
				_RegisteredTypeFactories.Add(Factory.Instance);
				return _RegisteredTypeFactories;
			}
		}

		void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
		{

		}

		IFrameworkSettings IPlugIn.Settings
		{
			get
			{
				return null;
			}
		}

		private void gInferenceEvaluatorEvents_OnInferenceEvaluatorEventQueryOperandsEvent(InferenceEvaluatorQueryOperandsEventContext context)
		{
			PathedObject obj = context.PathedObject;
			// This is the caller's list, and results reach the evaluator only by being appended to
			// it.
			System.Collections.Generic.List<Operand> Operands = context.Operands;
			InferenceEvaluator evaluator = context.InferenceEvaluator;

			if (obj.Object is Vertex)
			{
				Vertex tempVertex = obj.Object as Vertex;

				// The vertex is added as one OperandPoint with a local position of (0,0,0).
				OperandPoint newOperandPoint = new OperandPoint(evaluator, obj, new Point3d(0, 0, 0));
				Operands.Add(newOperandPoint);
			}
			else if (obj.Object is Line)
			{
				Line tempLine = obj.Object as Line;
				// Straight segments add four operands in a fixed order: the segment, then start,
				// end and midpoint, all in local coordinates. Lines with any other curve type add
				// nothing.
				if (tempLine.Curve is Autodesk.Catalyst.Components.Core.Math.LineSeg3d)
				{
					Autodesk.Catalyst.Components.Core.Math.LineSeg3d tempLineSeg = tempLine.Curve as Autodesk.Catalyst.Components.Core.Math.LineSeg3d;
					OperandLineSegment newLineOperand = new OperandLineSegment(evaluator, obj, tempLineSeg);
					Operands.Add(newLineOperand);
					OperandStartPoint newOperandStartPoint = new OperandStartPoint(evaluator, obj, newLineOperand.LineSegmentLocal.start);
					Operands.Add(newOperandStartPoint);
					OperandEndPoint newOperandEndPoint = new OperandEndPoint(evaluator, obj, newLineOperand.LineSegmentLocal.end);
					Operands.Add(newOperandEndPoint);
					OperandMidPoint newOperandMidPoint = new OperandMidPoint(evaluator, obj, newLineOperand.LineSegmentLocal.midPoint);
					Operands.Add(newOperandMidPoint);

				}
				else if (tempLine.Curve is Autodesk.Catalyst.Components.Core.Math.CircArc3d)
				{
					Autodesk.Catalyst.Components.Core.Math.CircArc3d tempCircArc = tempLine.Curve as Autodesk.Catalyst.Components.Core.Math.CircArc3d;
					OperandCircleArc3d newCircleOperand = new OperandCircleArc3d(evaluator, obj, tempCircArc);
					Operands.Add(newCircleOperand);
					OperandCenterPoint newOperandCenterPoint = new OperandCenterPoint(evaluator, obj, newCircleOperand.CircleArcLocal.center);
					Operands.Add(newOperandCenterPoint);
					// Closed arcs add only the arc and its center. Start and end points are added
					// only when the arc is open.
					if (!newCircleOperand.CircleArcLocal.isClosed())
					{
						OperandStartPoint newOperandStartPoint = new OperandStartPoint(evaluator, obj, newCircleOperand.CircleArcLocal.startPoint);
						Operands.Add(newOperandStartPoint);
						OperandEndPoint newOperandEndPoint = new OperandEndPoint(evaluator, obj, newCircleOperand.CircleArcLocal.endPoint);
						Operands.Add(newOperandEndPoint);
					}
				}
			}
		}
	}
}
