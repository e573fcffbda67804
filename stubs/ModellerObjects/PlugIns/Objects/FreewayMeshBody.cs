// Stand-in for the modeller's object model: a mesh body of a component.
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayMeshBody : MeshBody
    {
        public FreewayMeshBody(FreewayMeshBodies meshBodies)
            : base(meshBodies)
        {
        }
        public object BrowserParent()
        {
            FreewayComponent component = Owner as FreewayComponent;
            return component == null ? null : component.MeshBodies;
        }
    }
}
