// Stand-in for PowerPoint's automation interop: the print settings of a presentation.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface PrintOptions
    {
        string ActivePrinter { get; set; }
        PpPrintColorType PrintColorType { get; set; }
        MsoTriState FitToPage { get; set; }
        MsoTriState PrintInBackground { get; set; }
    }
}
