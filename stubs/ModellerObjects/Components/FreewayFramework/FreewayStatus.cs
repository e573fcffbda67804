// Stand-in for the modeller's request framework: the status a request reports back to its caller.
namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    public class FreewayStatus
    {
    }
}
