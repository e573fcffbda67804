// Stand-in for the host modeller's interop: the sketched symbol definitions of a drawing.
using System.Collections;
using System.Linq;

namespace Inventor
{
    public class SketchedSymbolDefinitions : IEnumerable
    {
        private readonly _DrawingDocument _drawing;

        internal SketchedSymbolDefinitions(_DrawingDocument drawing)
        {
            _drawing = drawing;
        }

        public IEnumerator GetEnumerator()
        {
            return _drawing.Xml.Elements("SketchedSymbolDefinition").Select(e => new SketchedSymbolDefinition(e)).GetEnumerator();
        }
    }
}
