// Stand-in for the file server client's request framework: what a change of operation type does.
namespace Connectivity.Request.Document.Currency
{
    public enum PluginStateChangeAction
    {
        ChangeState
    }
}
