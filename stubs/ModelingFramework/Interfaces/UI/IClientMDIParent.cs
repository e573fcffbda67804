// Stand-in for the modelling framework: the host's main (MDI parent) frame, as the framework knows it.
namespace Autodesk.Catalyst.Components.Interfaces.UI
{
    public interface IClientMDIParent
    {
    }
}
