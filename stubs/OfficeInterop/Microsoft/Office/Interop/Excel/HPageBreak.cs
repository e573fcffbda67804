// Stand-in for Excel's automation interop: a horizontal page break.
namespace Microsoft.Office.Interop.Excel
{
    public interface HPageBreak
    {
        Range Location { get; }
    }
}
