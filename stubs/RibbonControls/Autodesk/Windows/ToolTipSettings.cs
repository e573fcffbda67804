// Stand-in for the ribbon library: when and how tooltips show.

namespace Autodesk.Windows
{
    public class ToolTipSettings
    {
        public ToolTipSettings()
        {
            IsEnabled = true;
            IsProgressiveDisplayEnabled = true;
        }

        public bool IsEnabled { get; set; }
        public bool IsProgressiveDisplayEnabled { get; set; }
        public bool IsVideoToolClipAutoPlayEnabled { get; set; }
        public int InitialShowDelay { get; set; }
        public int ProgressiveDisplayDelay { get; set; }
    }
}
