// Stand-in for the modeller's object model: a body shown as a preview only.
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPreviewBody : FreewayBody
    {
        public FreewayPreviewBody(Bodies bodies)
            : base(bodies)
        {
        }
    }
}
