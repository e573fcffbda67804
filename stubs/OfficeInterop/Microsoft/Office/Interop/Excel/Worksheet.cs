// Stand-in for Excel's automation interop: a sheet.
namespace Microsoft.Office.Interop.Excel
{
    public interface Worksheet
    {
        string Name { get; }
        PageSetup PageSetup { get; }
        Range Cells { get; }
        VPageBreaks VPageBreaks { get; }
        HPageBreaks HPageBreaks { get; }
        Shapes Shapes { get; }
        void Activate();
        object PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName);
    }
}
