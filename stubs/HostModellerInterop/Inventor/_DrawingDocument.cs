// Stand-in for the host modeller's interop: the drawing document interface (its drawing resources).
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    public class _DrawingDocument : Document
    {
        public BorderDefinitions BorderDefinitions { get { return new BorderDefinitions(this); } }
        public TitleBlockDefinitions TitleBlockDefinitions { get { return new TitleBlockDefinitions(this); } }
        public SketchedSymbolDefinitions SketchedSymbolDefinitions { get { return new SketchedSymbolDefinitions(this); } }

        // Puts a copy of a resource into this drawing; one of the same kind and name is replaced only when asked.
        internal XElement CopyResource(XElement source, bool ReplaceExisting)
        {
            XElement existing = Xml.Elements(source.Name).FirstOrDefault(e => (string)e.Attribute("Name") == (string)source.Attribute("Name"));
            if (existing != null)
            {
                if (!ReplaceExisting)
                {
                    throw new System.ArgumentException("The drawing already has a resource named " + (string)source.Attribute("Name"));
                }
                existing.Remove();
            }
            XElement copy = new XElement(source);
            Xml.Add(copy);
            return copy;
        }
    }
}
