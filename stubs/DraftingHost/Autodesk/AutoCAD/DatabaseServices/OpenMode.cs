// Stand-in for the drafting host's drawing database API: how an object is opened.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead, ForWrite, ForNotify
    }
}
