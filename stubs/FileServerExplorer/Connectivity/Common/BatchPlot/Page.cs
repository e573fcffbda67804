// Stand-in for the file server client's batch plot library: one sheet of a file to print, with its settings.
using System.IO;

namespace Connectivity.Common.BatchPlot
{
    public class Page
    {
        public Page(FileInfo file, string sheet)
        {
            File = file;
            Sheet = sheet;
            Setup = new PageSetup();
            Watermark = new Watermark();
            Stamp = new Stamp();
            Copies = 1;
        }

        public FileInfo File { get; private set; }
        public string Sheet { get; private set; }
        public string Device { get; set; }
        public PaperSize Size { get; set; }
        public PageSetup Setup { get; private set; }
        public Watermark Watermark { get; private set; }
        public Stamp Stamp { get; private set; }
        public int Copies { get; set; }
    }
}
