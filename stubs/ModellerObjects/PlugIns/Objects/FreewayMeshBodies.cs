// Stand-in for the modeller's object model: the mesh bodies of a component.
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayMeshBodies : MeshBodies
    {
        public FreewayMeshBodies(IStorageObject owner)
            : base(owner)
        {
        }
    }
}
