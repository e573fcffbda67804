// Stand-in for Excel's automation interop: the vertical page breaks of a sheet.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface VPageBreaks : IEnumerable
    {
    }
}
