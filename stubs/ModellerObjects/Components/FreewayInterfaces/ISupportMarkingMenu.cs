// Stand-in for the modeller's interfaces: marks an interaction (a running tool) that shows the
// command marking menu while it runs.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface ISupportMarkingMenu
    {
    }
}
