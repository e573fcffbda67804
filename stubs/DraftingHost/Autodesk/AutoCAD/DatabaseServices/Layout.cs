// Stand-in for the drafting host's drawing database API: a layout (a sheet) of a drawing.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Layout : DBObject
    {
        // The position of the layout's tab.
        public int TabOrder { get; set; }
    }
}
