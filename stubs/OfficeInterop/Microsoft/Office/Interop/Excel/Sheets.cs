// Stand-in for Excel's automation interop: the sheets of a workbook.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Sheets : IEnumerable
    {
    }
}
