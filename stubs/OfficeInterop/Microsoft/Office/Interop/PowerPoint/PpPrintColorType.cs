// Stand-in for PowerPoint's automation interop: the colours of a print.
namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpPrintColorType
    {
        ppPrintColor = 1, ppPrintBlackAndWhite = 2, ppPrintPureBlackAndWhite = 3
    }
}
