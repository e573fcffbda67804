// Stand-in for the modeller's command layer: an interactor that draws preview graphics under the
// node the document hands it on each redraw.
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface IDisplaysTemporaryGraphics
    {
        void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status);
    }
}
