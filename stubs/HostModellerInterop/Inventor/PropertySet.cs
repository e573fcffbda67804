// Stand-in for the host modeller's interop: one property set of a document.
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    public class PropertySet : IEnumerable
    {
        private readonly XElement _xml;

        internal PropertySet(XElement xml)
        {
            _xml = xml;
        }

        public IEnumerator GetEnumerator()
        {
            return _xml.Elements("Property").Select(e => new Property(e)).GetEnumerator();
        }

        public Property get_ItemByPropId(int PropId)
        {
            XElement property = _xml.Elements("Property").FirstOrDefault(e => (int)e.Attribute("Id") == PropId);
            if (property == null && !IsUserDefined)
            {
                // The host's own sets hold each of their properties; one not in the file is empty.
                property = new XElement("Property", new XAttribute("Id", PropId));
            }
            return property == null ? null : new Property(property);
        }

        private bool IsUserDefined
        {
            get { return ((string)_xml.Attribute("Id")).Trim('{', '}').ToUpperInvariant() == "D5CDD505-2E9C-101B-9397-08002B2CF9AE"; }
        }

        public int Count { get { return _xml.Elements("Property").Count(); } }

        // Properties in file order, from 1.
        public Property this[int Index] { get { return new Property(_xml.Elements("Property").ElementAt(Index - 1)); } }

        // A property added without an id gets the next free one.
        public Property Add(object PropValue, string Name, object PropId)
        {
            int id = PropId is int ? (int)PropId : _xml.Elements("Property").Select(e => (int)e.Attribute("Id")).DefaultIfEmpty(1).Max() + 1;
            XElement property = new XElement("Property", new XAttribute("Id", id), new XAttribute("Name", Name), PropValue);
            _xml.Add(property);
            return new Property(property);
        }
    }
}
