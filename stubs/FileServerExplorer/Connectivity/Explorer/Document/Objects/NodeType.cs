// Stand-in for the file server explorer: the kinds of node in a file tree.
namespace Connectivity.Explorer.Document.Objects
{
    public enum NodeType
    {
        Folder, File
    }
}
