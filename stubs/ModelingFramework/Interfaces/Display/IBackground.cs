// Stand-in for the modelling framework: a view background.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IBackground : IStorageObject
    {
    }
}
