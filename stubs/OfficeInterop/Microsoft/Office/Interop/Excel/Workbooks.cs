// Stand-in for Excel's automation interop: the open workbooks.
namespace Microsoft.Office.Interop.Excel
{
    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad);
        void Close();
    }
}
