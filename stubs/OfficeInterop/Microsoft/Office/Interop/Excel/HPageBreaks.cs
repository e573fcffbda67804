// Stand-in for Excel's automation interop: the horizontal page breaks of a sheet.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface HPageBreaks : IEnumerable
    {
    }
}
