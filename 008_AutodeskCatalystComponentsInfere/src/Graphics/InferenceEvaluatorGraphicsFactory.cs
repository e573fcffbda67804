/*
 * Supplies scene graphics for display nodes whose object is an InferenceEvaluator. One shared
 * instance is created lazily on first read of Instance. Create requests get an empty scene group.
 * Attach, delete, detach and dirty requests are passed straight to the base factory's processing.
 */
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Inferencing.Graphics
{
	public class InferenceEvaluatorGraphicsFactory : DisplayNodeGraphicsFactory
	{
		/// <summary>
		/// Stays null until Instance is first read. The constructor is public, so other instances
		/// can still be created apart from this one.
		/// </summary>
		private static InferenceEvaluatorGraphicsFactory mInstance;
		
		public static InferenceEvaluatorGraphicsFactory Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new InferenceEvaluatorGraphicsFactory();
				}
				return mInstance;
			}
		}

		public InferenceEvaluatorGraphicsFactory()
		{
		}

		private void AddInference(Inference inference, Group parent)
		{
		}

		protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
		{
			base.ProcessAttach(request);
		}

		protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
		{
			// For any other object type the method returns early and request.Result is left as it
			// was.
			InferenceEvaluator evaluator = request.DisplayNode.Object as InferenceEvaluator;
			if (evaluator == null)
			{
				return;
			}

            // The group is returned with no children, and nothing in this method adds any.
            Autodesk.Catalyst.Components.Display.Scene.Group group = new Group(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);
            
            request.Result = group;
		}

		protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
		{
		}

		protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
		{
			base.ProcessDelete(request);
		}

		protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
		{
			base.ProcessDetach(request);
		}

		protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
		{
			base.ProcessDirty(request);
		}
	}
}
