// Stand-in for Excel's automation interop: the orientation of a printed sheet.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPageOrientation
    {
        xlPortrait = 1, xlLandscape = 2
    }
}
