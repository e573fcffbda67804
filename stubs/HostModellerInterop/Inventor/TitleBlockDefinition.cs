// Stand-in for the host modeller's interop: a title block definition of a drawing.
using System.Xml.Linq;

namespace Inventor
{
    public class TitleBlockDefinition
    {
        private readonly XElement _xml;

        internal TitleBlockDefinition(XElement xml)
        {
            _xml = xml;
        }

        public string Name { get { return (string)_xml.Attribute("Name"); } }
        public DrawingSketch Sketch { get { return new DrawingSketch(_xml); } }


        public TitleBlockDefinition CopyTo(_DrawingDocument TargetDocument, bool ReplaceExisting = false)
        {
            return new TitleBlockDefinition(TargetDocument.CopyResource(_xml, ReplaceExisting));
        }
    }
}
