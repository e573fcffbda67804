// Stand-in for the file server client's batch plot library: a paper size in hundredths of an inch.
using System.Drawing.Printing;

namespace Connectivity.Common.BatchPlot
{
    public class PaperSize
    {
        public PaperSize(double width, double height)
        {
            Width = width;
            Height = height;
            PaperKind = PaperKind.Custom;
            IsInch = true;
        }

        public double Width { get; private set; }
        public double Height { get; private set; }
        public string PaperName { get; set; }
        public PaperKind PaperKind { get; set; }
        // The sides in the unit the sheet is measured in: inches, or millimetres when IsInch is false.
        public bool IsInch { get; set; }
        public double MeasureWidth { get { return IsInch ? Width / 100.0 : Width * 0.254; } }
        public double MeasureHeight { get { return IsInch ? Height / 100.0 : Height * 0.254; } }
    }
}
