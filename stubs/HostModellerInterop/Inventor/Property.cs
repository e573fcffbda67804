// Stand-in for the host modeller's interop: a document property.
using System.Xml.Linq;

namespace Inventor
{
    public class Property
    {
        private readonly XElement _xml;

        internal Property(XElement xml)
        {
            _xml = xml;
        }

        public string Name { get { return (string)_xml.Attribute("Name"); } }

        public object Value
        {
            get { return _xml.Value; }
            set { _xml.Value = System.Convert.ToString(value); }
        }
    }
}
