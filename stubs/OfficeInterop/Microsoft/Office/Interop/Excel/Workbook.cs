// Stand-in for Excel's automation interop: an open workbook.
namespace Microsoft.Office.Interop.Excel
{
    public interface Workbook
    {
        bool MultiUserEditing { get; }
        Sheets Worksheets { get; }
        bool ExclusiveAccess();
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }
}
