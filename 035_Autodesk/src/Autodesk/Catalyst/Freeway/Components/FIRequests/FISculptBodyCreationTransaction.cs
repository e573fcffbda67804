/*
 * Undo/redo record for a body added to a component: Undo removes the stored body from the
 * component's Bodies, and Redo adds it back.
 */
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    internal class FISculptBodyCreationTransaction : FIFreewayTransaction
	{
		/// <summary>
		/// Both references are fixed at construction, so repeated Undo and Redo calls act on the
		/// same body and component.
		/// </summary>
		private readonly FreewayBody mgcBody;

		private readonly FreewayComponent mgcFreewayComponent;

		public FISculptBodyCreationTransaction(FreewayDocument gcDocument, FreewayComponent gcFreewayComponent, FreewayBody body, [MarshalAs(UnmanagedType.U1)] bool bPreview)
			: base(gcDocument, bPreview)
		{
			this.mgcBody = body;
			this.mgcFreewayComponent = gcFreewayComponent;
		}

		public override void Undo()
		{
			((ComponentDefinition)this.mgcFreewayComponent).Bodies.Remove(this.mgcBody);
		}

		public override void Redo()
		{
			this.mgcFreewayComponent.AddBody(this.mgcBody);
		}
	}
}
