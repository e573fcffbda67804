// Stand-in for the modelling framework's model layer: base of the graphics factories of dimensions.
// A dimension's own factory builds and rebuilds its nodes; the base's part of an update is empty.
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Model.Graphics
{
    public abstract class DimensionGraphicsFactory : DisplayNodeGraphicsFactory
    {
        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
        }
    }
}
