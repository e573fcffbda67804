namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies the location of tick marks in a TrackableSlider control
    /// </summary>
    public enum TickPlacement
    {
        /// <summary>
        /// Specifies that no ticks are drawn on either side of the tick bar.
        /// </summary>
        None,
        /// <summary>
        /// Specifies that ticks should be drawn on the top or the left side of the tick bar, 
        /// where the tick bar is the Canvas that contains the TrackableSlider's ticks.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Specifies that ticks should be drawn on the bottom or the right side of the tick bar, 
        /// where the tick bar is the Canvas that contains the TrackableSlider's ticks.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Specifies that ticks should be drawn on both sides of the tick bar.
        /// </summary>
        Both
    }
}
