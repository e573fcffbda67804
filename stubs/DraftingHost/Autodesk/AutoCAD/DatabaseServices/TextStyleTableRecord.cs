// Stand-in for the drafting host's drawing database API: a text style.
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : DBObject
    {
        public string Name { get; set; }
        public FontDescriptor Font { get; set; }
        // The font file.
        public string FileName { get; set; }
    }
}
