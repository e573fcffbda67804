// Stand-in for Word's automation interop: the running Word.
using System.Drawing.Printing;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            ActivePrinter = new PrinterSettings().PrinterName;
        }

        public WdAlertLevel DisplayAlerts { get; set; }
        // Word starts with the system's default printer.
        public string ActivePrinter { get; set; }
        public Documents Documents { get; private set; }

        public void Quit(WdSaveOptions SaveChanges)
        {
        }
    }
}
