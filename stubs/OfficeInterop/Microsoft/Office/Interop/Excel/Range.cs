// Stand-in for Excel's automation interop: a range of cells.
namespace Microsoft.Office.Interop.Excel
{
    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; }
        object Left { get; }
        object Top { get; }
        object Select();
    }
}
