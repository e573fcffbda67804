// Stand-in for the modeller's interfaces: one occurrence of a pattern feature (the browser can
// suppress it).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayPatternOccurrenceObject
    {
    }
}
