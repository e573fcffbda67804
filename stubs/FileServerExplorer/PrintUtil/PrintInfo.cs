// Stand-in for the file server client's printer library: the printers of this machine.
using System.Collections.Generic;
using System.Drawing.Printing;

namespace PrintUtil
{
    public class PrintInfo
    {
        public List<Printer> printers()
        {
            List<Printer> printers = new List<Printer>();
            foreach (string name in PrinterSettings.InstalledPrinters)
                printers.Add(new Printer(name));
            return printers;
        }
    }
}
