// Stand-in for the host modeller's interop: the sketch of a drawing resource.
using System.Xml.Linq;

namespace Inventor
{
    public class DrawingSketch
    {
        private readonly XElement _xml;

        internal DrawingSketch(XElement xml)
        {
            _xml = xml;
        }

        public TextBoxes TextBoxes { get { return new TextBoxes(_xml); } }
    }
}
