/*
 * Declares delegate signatures for callbacks carrying a snap-bar enabled flag, a model document
 * with world and screen snap values, and edited text.
 */
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{ 
	public delegate void SnapBarEnableChangedHandler(bool bEnabled);
	public delegate void SnapBarEventContextHandler(Autodesk.Catalyst.Components.Model.Objects.ModelDocument doc, double worldSnap, double screenSnap);
    public delegate void TextEditHandler(object sender, string text);
}
