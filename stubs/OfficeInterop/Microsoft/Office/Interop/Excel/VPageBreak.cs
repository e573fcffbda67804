// Stand-in for Excel's automation interop: a vertical page break.
namespace Microsoft.Office.Interop.Excel
{
    public interface VPageBreak
    {
        Range Location { get; }
    }
}
