// Stand-in for the modelling framework: an object that copied objects can be pasted into.
namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public interface IPasteContainer
    {
        void Paste(PasteContainerContext context);
    }
}
