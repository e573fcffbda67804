using System;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	/// <summary>
	/// Request used to stop editing the active sketch
	/// </summary>
	public class StopSketchRequest : Request
	{
		private FreewayDocument mDocument;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="document">The FreewayDocument for this request</param>
		public StopSketchRequest(FreewayDocument document)
		{
			if (document == null) throw new ArgumentException("Parameter document cannot be null");
			mDocument = document;
		}

		/// <summary>
		/// The FreewayDocument for this request
		/// </summary>
		public FreewayDocument FreewayDocument { get { return mDocument; } }

		/// <summary>
		/// The active Sketch
		/// </summary>
		public Sketch ActiveSketch
		{
			// Reads through the document's creation context, so the document must have a 3D sheet
			// and creation context.
			get { return FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
			set
			{
				// Closes the current sketch before switching so two sketches are never in edit
				// mode at once.
				Sketch activeSketch = FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch;
				if (activeSketch != null)
					activeSketch.Close();
				FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch = value;

				if (value != null)
					value.EditSketch();
			}
		}

		/// <summary>
		/// Execute the request to stop editing the active sketch
		/// </summary>
		/// <param name="status">The return status for this command</param>
		public override void Execute(ref FreewayStatus status)
		{
			Sketch prevSketch = ActiveSketch;
			if (prevSketch != null)
			{
				// Closes the sketch but leaves it active, since the camera and transform checks
				// below still read it through ActiveSketch.
				ActiveSketch.Close();

				Autodesk.Catalyst.Components.Model.Objects.Camera camera = ActiveSketch.ModelDocument.ActiveModelSheet.ActiveCamera;
				// Without an active camera the request returns early, skipping the view restore,
				// clearing of the active sketch and the transaction.
				if (camera == null)
					return;

				Point3d cameraTarget = camera.Target;
				Point3d cameraPos = camera.Position;
				Vector3d cameraDirection = new Vector3d(cameraTarget, cameraPos);

				Freeway3DCreationContext creationContext = FreewayDocument.Sheet3D.Freeway3DCreationContext;
				Matrix3d contextTransformation = Matrix3d.Identity;
                
				// Sketch axes are local to the active occurrence, so they are brought into model
				// space before comparing.
				if (creationContext != null)
					contextTransformation = creationContext.ActiveOccurrencePath.NetTransformation;
                
				// The startup camera is restored only when the view still looks along the sketch
				// normal, i.e. the user has not rotated away.
				if (cameraDirection.isColinearTo(contextTransformation * ActiveSketch.Transform.getAxis(2), Tol.defaultTol))
				{
					ActiveSketch.ChangeView = true;
					ActiveSketch.SetCamera(camera, Sketch.CameraSetting.RestoreStartupCamera);
				}
				else
					ActiveSketch.ChangeView = false;

				FreewayDocument.Draw();

				// Cleared after drawing; the setter calls Close again on the sketch already closed
				// above.
				ActiveSketch = null;

				// Records the previously active sketch so the stop can be undone.
				StopSketchTransaction stopSketchTransaction = new StopSketchTransaction(FreewayDocument, prevSketch);
				stopSketchTransaction.Commit();
			}
		}

		/// <summary>
		/// Executed prior to the Execute method
		/// </summary>
		public override void PreExecute()
		{
		}

		/// <summary>
		/// Handler for post processing updates
		/// </summary>
		/// <param name="status">The return status for this command</param>
		public override void PostExecute(ref FreewayStatus status)
		{
		}

		/// <summary>
		/// Updates the UI to reflect the current state of the application
		/// </summary>
		public override void UpdateUI(FreewayStatus status)
		{
            FreewayDocument.Application.CommandManager.UpdateUI();
        }
	}
}
