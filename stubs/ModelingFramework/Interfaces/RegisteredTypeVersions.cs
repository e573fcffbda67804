// Stand-in for the modelling framework: the stored versions of a registered type that keeps no
// version list of its own; Version1 is the first, the one a type is registered with.
namespace Autodesk.Catalyst.Components.Interfaces
{
    public enum RegisteredTypeVersions : ulong
    {
        Version1 = 0,
    }
}
