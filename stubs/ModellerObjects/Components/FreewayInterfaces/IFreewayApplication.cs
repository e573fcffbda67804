// Stand-in for the modeller's interfaces: what the modeller's application offers its plug-ins
// beyond the framework's application (its settings).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayApplication
    {
        object FreewayViewSettings { get; }
    }
}
