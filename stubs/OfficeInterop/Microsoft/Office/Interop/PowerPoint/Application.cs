// Stand-in for PowerPoint's automation interop: the running program.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Application
    {
        public PpAlertLevel DisplayAlerts { get; set; }
        public string Version { get; protected set; }
        public Presentations Presentations { get; protected set; }

        public void Quit()
        {
        }
    }
}
