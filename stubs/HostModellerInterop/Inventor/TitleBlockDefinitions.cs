// Stand-in for the host modeller's interop: the title block definitions of a drawing.
using System.Collections;
using System.Linq;

namespace Inventor
{
    public class TitleBlockDefinitions : IEnumerable
    {
        private readonly _DrawingDocument _drawing;

        internal TitleBlockDefinitions(_DrawingDocument drawing)
        {
            _drawing = drawing;
        }

        public IEnumerator GetEnumerator()
        {
            return _drawing.Xml.Elements("TitleBlockDefinition").Select(e => new TitleBlockDefinition(e)).GetEnumerator();
        }
    }
}
