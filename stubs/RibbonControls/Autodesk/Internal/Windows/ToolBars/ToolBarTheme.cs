// Stand-in for the ribbon library: the brushes a toolbar is drawn with.
using System.Windows.Media;

namespace Autodesk.Internal.Windows.ToolBars
{
    public class ToolBarTheme
    {
        public Brush ActiveBrush { get; set; }
        public Brush InactiveBrush { get; set; }
    }
}
