// Stand-in for the file server client's printer library: a printer and its papers.
using System.Collections.Generic;
using System.Drawing.Printing;

namespace PrintUtil
{
    public class Printer
    {
        private readonly string m_name;

        public Printer(string name)
        {
            m_name = name;
        }

        public string name()
        {
            return m_name;
        }

        public List<Paper> papers()
        {
            List<Paper> papers = new List<Paper>();
            foreach (PaperSize size in new PrinterSettings { PrinterName = m_name }.PaperSizes)
                papers.Add(new Paper(size.PaperName, size.RawKind));
            return papers;
        }
    }
}
