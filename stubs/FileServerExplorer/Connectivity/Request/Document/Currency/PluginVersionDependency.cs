// Stand-in for the file server client's request framework: a parent-to-child dependency edge.
namespace Connectivity.Request.Document.Currency
{
    public class PluginVersionDependency
    {
        public PluginVersionDependency(PluginOperationNode operationNode, string linkType, bool manualAdd)
        {
            OperationNode = operationNode;
            LinkType = linkType;
            ManualAdd = manualAdd;
        }

        public PluginOperationNode OperationNode { get; private set; }
        public string LinkType { get; private set; }
        public bool ManualAdd { get; private set; }
    }
}
