using System;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	/// <summary>
	/// Request used to edit a given sketch
	/// </summary>
	public class EditSketchRequest : BasicRequest
	{
		private FreewayDocument mDocument;
		private Sketch mSketch;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="document">The FreewayDocument for this request</param>
		/// <param name="sketch">The Sketch being edited</param>
		public EditSketchRequest(FreewayDocument document, Sketch sketch)
		{
			if (document == null) throw new ArgumentException("Parameter document cannot be null");
			mDocument = document;
			mSketch = sketch;
		}

		/// <summary>
		/// Executes the edit sketch request
		/// </summary>
		/// <param name="status">The return status for this command</param>
		public override void Execute(ref FreewayStatus status)
		{
			// Captured before activation so the transaction can restore it.
			Sketch previousSketch = ActiveSketch;
			ActivateSketch(previousSketch);

			if (ActiveSketch != previousSketch)
			{
				Autodesk.Catalyst.Components.Model.Objects.Camera camera = mDocument.ActiveModelSheet.ActiveCamera;
			}
		}

		/// <summary>
		/// Updates the UI to reflect the current state of the application
		/// </summary>
		public override void UpdateUI(FreewayStatus status)
		{
            FreewayDocument.Application.CommandManager.UpdateUI();
        }

		/// <summary>
		/// The FreewayDocument for this request
		/// </summary>
		public FreewayDocument FreewayDocument { get { return mDocument; } }

		/// <summary>
		/// The current sketch
		/// </summary>
		public Sketch ActiveSketch
		{
			get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
			set
			{
				Sketch activeSketch = FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch;
				if (activeSketch != null)
					activeSketch.Close();

				FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value;
				if (value != null)
					value.EditSketch();
			}
		}

		void ActivateSketch(Sketch previousSketch)
		{
			// Captured before activation, which can change the sketch's visibility.
			bool bAlreadyOpen = mSketch.FreewayObjectVisible;
			// Setting the property closes any sketch already open and puts this one into edit
			// mode.
			ActiveSketch = mSketch;
			ActiveSketch.Grid.Preview = false;
			// Records the earlier sketch and open state so undo can return to them.
			new EditSketchTransaction(FreewayDocument, mSketch, bAlreadyOpen, previousSketch);
		}
	}
}
