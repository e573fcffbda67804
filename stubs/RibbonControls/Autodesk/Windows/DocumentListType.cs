// Stand-in for the ribbon library: which document list the application menu shows.

namespace Autodesk.Windows
{
    public enum DocumentListType
    {
        Recent,
        Open
    }
}
