// Stand-in for the modeller's object model: a vertex of a modeller body (a 126 Vertex the modeller tags).
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayVertex : Vertex
    {
        public FreewayVertex(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
    }
}
