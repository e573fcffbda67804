// Stand-in for the host modeller's interop: a border definition of a drawing.
using System.Xml.Linq;

namespace Inventor
{
    public class BorderDefinition
    {
        private readonly XElement _xml;

        internal BorderDefinition(XElement xml)
        {
            _xml = xml;
        }

        public string Name { get { return (string)_xml.Attribute("Name"); } }
        public DrawingSketch Sketch { get { return new DrawingSketch(_xml); } }
        public bool IsDefault { get { return (bool?)_xml.Attribute("IsDefault") ?? false; } }

        public BorderDefinition CopyTo(_DrawingDocument TargetDocument, bool ReplaceExisting = false)
        {
            return new BorderDefinition(TargetDocument.CopyResource(_xml, ReplaceExisting));
        }
    }
}
