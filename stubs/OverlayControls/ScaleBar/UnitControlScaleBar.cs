// Stand-in for the framework's overlay controls: a scale bar over a document's window with a slider on
// it and a menu of length units.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public class UnitControlScaleBar : Windows.Window
    {
        public UnitControlScaleBar(Application application)
            : base(application)
        {
        }

        public event OnSliderValueUpdatedScaleBarEventHandler OnSliderValueUpdated;

        protected void FireSliderUpdated(ScaleBarEventContext context)
        {
            if (OnSliderValueUpdated != null)
                OnSliderValueUpdated(context);
        }
    }
}
