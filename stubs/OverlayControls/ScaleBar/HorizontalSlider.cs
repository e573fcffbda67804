// Stand-in for the framework's overlay controls: a slider moved left and right along a scale bar; its
// value follows its place on the bar.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public class HorizontalSlider : Slider
    {
        public HorizontalSlider(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public virtual double Value { get; set; }

        /// <summary>How far the slider's value moves it across the bar (none for a horizontal slider).</summary>
        public double DisplacementRatio { get; set; }

        /// <summary>The slider's top-left corner on the window.</summary>
        public System.Drawing.Point Position
        {
            get { return Bounds.Location; }
        }

        /// <summary>The slider's place on the bar; the slider moves within it.</summary>
        protected new virtual System.Drawing.Rectangle Bounds
        {
            get { return base.Bounds; }
            set { base.Bounds = value; }
        }

        /// <summary>The height kept free around the bar for the slider.</summary>
        public virtual int GetBufferHeight()
        {
            return ControlSize.Height;
        }

        /// <summary>Places the slider from the bar's ratio of display length to pixels.</summary>
        public virtual void UpdateFromDispRatio()
        {
        }

        public virtual void UpdateValue(double newVal)
        {
            Value = newVal;
        }

        /// <summary>Places the slider from its value.</summary>
        public virtual void UpdateFromValue()
        {
        }
    }
}
