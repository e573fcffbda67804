// Stand-in for Excel's automation interop: the print settings of a sheet.
namespace Microsoft.Office.Interop.Excel
{
    public interface PageSetup
    {
        XlPageOrientation Orientation { get; set; }
        XlPaperSize PaperSize { get; set; }
        object FitToPagesTall { get; set; }
        object FitToPagesWide { get; set; }
        object Zoom { get; set; }
        bool BlackAndWhite { get; set; }
        double TopMargin { get; }
        double BottomMargin { get; }
        double HeaderMargin { get; }
        double FooterMargin { get; }
        double LeftMargin { get; }
        double RightMargin { get; }
        string LeftHeader { get; set; }
        string RightHeader { get; set; }
        string LeftFooter { get; set; }
        string RightFooter { get; set; }
        Graphic LeftHeaderPicture { get; }
        Graphic RightHeaderPicture { get; }
        Graphic LeftFooterPicture { get; }
        Graphic RightFooterPicture { get; }
    }
}
