// Stand-in for the ribbon library: a progress bar item of a status bar: its range, value, the
// operation it shows and its cancel button.
using System;

namespace Autodesk.Windows.ToolBars
{
    public class ProgressBarSource : RibbonItem
    {
        public bool HasCancelButton { get { return Get("HasCancelButton", false); } set { Set("HasCancelButton", value); } }
        public double MinimumValue { get { return Get("MinimumValue", 0.0); } set { Set("MinimumValue", value); } }
        public double MaximumValue { get { return Get("MaximumValue", 100.0); } set { Set("MaximumValue", value); } }
        public double CurrentValue { get { return Get("CurrentValue", 0.0); } set { Set("CurrentValue", value); } }
        public string CurrentOperation { get { return Get<string>("CurrentOperation"); } set { Set("CurrentOperation", value); } }

        public event EventHandler CancelButtonPressed;

        /// <summary>The cancel button was pressed.</summary>
        public void PressCancelButton()
        {
            if (HasCancelButton && CancelButtonPressed != null)
                CancelButtonPressed(this, EventArgs.Empty);
        }
    }
}
