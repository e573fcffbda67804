// Stand-in for the modelling framework: a host child frame showing a document's window.
namespace Autodesk.Catalyst.Components.Interfaces.UI
{
    public interface IClientMDIChild
    {
    }
}
