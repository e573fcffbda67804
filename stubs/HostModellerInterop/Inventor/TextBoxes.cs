// Stand-in for the host modeller's interop: the text boxes of a sketch.
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    public class TextBoxes : IEnumerable
    {
        private readonly XElement _xml;

        internal TextBoxes(XElement xml)
        {
            _xml = xml;
        }

        public IEnumerator GetEnumerator()
        {
            return _xml.Elements("TextBox").Select(e => new TextBox { FormattedText = e.Value }).GetEnumerator();
        }
    }
}
