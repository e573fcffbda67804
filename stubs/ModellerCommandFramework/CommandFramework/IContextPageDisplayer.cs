// Stand-in for the modeller's command layer: an interactor that shows a ribbon context page while
// it runs, named by its plug-in.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface IContextPageDisplayer
    {
        string PluginName { get; }
        string ContextPageName { get; }
    }
}
