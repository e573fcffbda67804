// Stand-in for the framework's overlay controls: a scale bar over a document's window with a slider on
// it and a menu of length units.
using System.Globalization;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public class UnitControlScaleBar : Windows.Window
    {
        protected HorizontalSlider mSlider;
        protected GraphicalMenu mUnitsMenu;

        public UnitControlScaleBar(Application application)
            : base(application)
        {
            ScaleInterval = new Interval(0.0, 10.0);
            NumScaleDivisions = 5;
            mUnitsMenu = new GraphicalMenu(application);
        }

        public event OnSliderValueUpdatedScaleBarEventHandler OnSliderValueUpdated;

        public HorizontalSlider Slider
        {
            get { return mSlider; }
        }

        /// <summary>The world lengths the bar spans, in the display unit.</summary>
        public Interval ScaleInterval { get; protected set; }

        public int NumScaleDivisions { get; protected set; }

        /// <summary>The pixels the bar spans on the window.</summary>
        public Interval PixelInterval
        {
            get { return new Interval(0.0, Bounds.Width); }
        }

        /// <summary>The slider's distance from the start of the bar, in pixels.</summary>
        public double SliderDisplacement
        {
            get { return mSlider == null ? 0.0 : mSlider.Extents.X - Bounds.X; }
        }

        protected void FireSliderUpdated(ScaleBarEventContext context)
        {
            if (OnSliderValueUpdated != null)
                OnSliderValueUpdated(context);
        }

        protected virtual void CreateSlider()
        {
            if (mSlider == null)
                mSlider = new HorizontalSlider(this);
        }

        protected virtual void UpdateSliderLocation()
        {
            if (mSlider != null)
                mSlider.UpdateFromDispRatio();
        }

        /// <summary>An item of the units menu was picked.</summary>
        protected virtual void OnGlyphSelectionEvent(GlyphSelEventContext context)
        {
        }

        public void PickUnitsMenuItem(string id)
        {
            OnGlyphSelectionEvent(new GlyphSelEventContext(Application, id));
        }

        /// <summary>The bar's length at the slider's place.</summary>
        public double GetCurrentSliderPos()
        {
            if (Bounds.Width <= 0)
                return ScaleInterval.lower;
            return ScaleInterval.lower + SliderDisplacement / Bounds.Width * ScaleInterval.length;
        }

        public string GetFormattedString(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        public string GetSliderPosString()
        {
            return GetFormattedString(GetCurrentSliderPos());
        }

        /// <summary>The unit a units-menu item's id names (the unit's number).</summary>
        public DisplayLengthUnit GetUnitFromString(string id)
        {
            return (DisplayLengthUnit)int.Parse(id, CultureInfo.InvariantCulture);
        }

        public void UpdateScale()
        {
            UpdateSliderLocation();
            Invalidate();
        }

        /// <summary>Shows the bar over its window: the active document's when it was given none.</summary>
        public override void Show()
        {
            if (Window == null)
                Window = Application.ActiveDocument.DefaultWindow;
            CreateSlider();
            base.Show();
            UpdateScale();
        }
    }
}
