// Stand-in for Excel's automation interop: the running program.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public string ActivePrinter { get; set; }
        public string Version { get; protected set; }
        public Workbooks Workbooks { get; protected set; }
        public LanguageSettings LanguageSettings { get; protected set; }

        public double InchesToPoints(double Inches)
        {
            return Inches * 72.0;
        }

        public void Quit()
        {
        }
    }
}
