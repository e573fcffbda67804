// Stand-in for the modeller's interfaces: a component instance as the browser's context menu asks it
// (whether it is grounded).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayBrowserContextForComponentInstance
    {
        bool IsGrounded();
    }
}
