// Stand-in for the framework's overlay controls: a handler of a scale bar's slider moves.
namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public delegate void OnSliderValueUpdatedScaleBarEventHandler(ScaleBarEventContext context);
}
