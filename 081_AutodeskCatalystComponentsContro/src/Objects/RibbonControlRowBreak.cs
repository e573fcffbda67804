/*
 * Marker control with an empty identifier that can only be constructed inside this assembly.
 */
namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlRowBreak : global::Autodesk.Catalyst.Components.Controls.Objects.RibbonControl
    {
        internal RibbonControlRowBreak()
            : base("")
        {
        }
    }
}
