// Stand-in for the framework's overlay controls: how a control view places its controls.
namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public enum ControlViewLayout
    {
        /// <summary>One control under the other.</summary>
        Vertical,
        /// <summary>Rows of controls of one size.</summary>
        PackingUniform,
        /// <summary>One control under the other, each in its own row.</summary>
        SimpleVerticalStack = Vertical
    }
}
