// Stand-in for the modelling framework: a stored reference to an object through its path.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class PathedStorageObject
    {
    }
}
