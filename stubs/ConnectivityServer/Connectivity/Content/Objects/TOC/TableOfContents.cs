// Stand-in for the data server's table of contents of a library.
using System.Collections;

namespace Connectivity.Content.Objects.TOC
{
    public class TableOfContents
    {
        public ArrayList Libraries = new ArrayList();
        public ArrayList Families = new ArrayList();
        public ArrayList Categories = new ArrayList();
        public string Lang;
    }
}
