// Stand-in for the modelling framework: a set of pathed objects whose objects are of type T.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TypedPathedObjectSet<T> : Set<PathedObject> where T : class
    {
    }
}
