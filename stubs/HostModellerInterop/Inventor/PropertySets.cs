// Stand-in for the host modeller's interop: the property sets of a document, by format id.
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    public class PropertySets
    {
        private readonly Document _document;

        internal PropertySets(Document document)
        {
            _document = document;
        }

        // A document has every set the host knows; one not yet in the file starts empty. A format id
        // is found with or without braces.
        public PropertySet this[object Index]
        {
            get
            {
                string id = (string)Index;
                XElement set = _document.Xml.Elements("PropertySet").FirstOrDefault(e => string.Equals(((string)e.Attribute("Id")).Trim('{', '}'), id.Trim('{', '}'), System.StringComparison.OrdinalIgnoreCase));
                if (set == null)
                {
                    set = new XElement("PropertySet", new XAttribute("Id", id));
                    _document.Xml.Add(set);
                }
                return new PropertySet(set);
            }
        }
    }
}
