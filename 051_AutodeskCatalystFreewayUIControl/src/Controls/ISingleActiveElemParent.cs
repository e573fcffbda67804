namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
	/// <summary>
	/// Dialog that keeps only one single-active element active at a time, while leaving elements
	/// controlled by the triggering element active.
	/// </summary>
	public interface ISingleActiveElemParent
	{
		/// <summary>
		/// Deactivates the other elements in the dialog that are single-active.  
		/// Dialog elements that are controllable by the passed dialog element should be left active.
		/// </summary>
		/// <param name="dialogElem">The dialog element that triggered a call to this method.</param>
		void DeactivateOtherSAElems(IDialogElement dialogElem);
    }
}
