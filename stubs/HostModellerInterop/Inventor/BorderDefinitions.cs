// Stand-in for the host modeller's interop: the border definitions of a drawing.
using System.Collections;
using System.Linq;

namespace Inventor
{
    public class BorderDefinitions : IEnumerable
    {
        private readonly _DrawingDocument _drawing;

        internal BorderDefinitions(_DrawingDocument drawing)
        {
            _drawing = drawing;
        }

        public IEnumerator GetEnumerator()
        {
            return _drawing.Xml.Elements("BorderDefinition").Select(e => new BorderDefinition(e)).GetEnumerator();
        }
    }
}
