// Stand-in for the file server explorer: the kinds of model in a file hierarchy.
namespace Connectivity.Explorer.Document.Objects
{
    public enum ModelType
    {
        Part, Assembly, Drawing
    }
}
