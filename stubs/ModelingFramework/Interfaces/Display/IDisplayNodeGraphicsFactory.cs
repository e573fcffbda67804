// Stand-in for the modelling framework: builds the display nodes of a document object.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IDisplayNodeGraphicsFactory
    {
        void Create(DisplayNodeGraphicsFactoryCreateRequest request);

        void Attach(DisplayNodeGraphicsFactoryAttachRequest request);

        void Update(DisplayNodeGraphicsFactoryUpdateRequest request);

        void Detach(DisplayNodeGraphicsFactoryDetachRequest request);
    }
}
