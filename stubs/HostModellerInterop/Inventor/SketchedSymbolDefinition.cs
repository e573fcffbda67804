// Stand-in for the host modeller's interop: a sketched symbol definition of a drawing.
using System.Xml.Linq;

namespace Inventor
{
    public class SketchedSymbolDefinition
    {
        private readonly XElement _xml;

        internal SketchedSymbolDefinition(XElement xml)
        {
            _xml = xml;
        }

        public string Name { get { return (string)_xml.Attribute("Name"); } }
        public DrawingSketch Sketch { get { return new DrawingSketch(_xml); } }


        public SketchedSymbolDefinition CopyTo(_DrawingDocument TargetDocument, bool ReplaceExisting = false)
        {
            return new SketchedSymbolDefinition(TargetDocument.CopyResource(_xml, ReplaceExisting));
        }
    }
}
