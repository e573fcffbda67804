// Stand-in for the modelling framework: application object.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IDocument
    {
        void Activate();
    }
}
