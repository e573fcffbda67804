// Stand-in for the drafting host's drawing database API: a single-line text.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : DBObject
    {
        public string TextString { get; set; }
        public Extents3d GeometricExtents { get; set; }
    }
}
