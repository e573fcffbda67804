// Stand-in for the modeller's object model: a face of a modeller body (a 126 Face the modeller tags).
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFace : Face
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        public FreewayFace(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>A face of the body the payload belongs to: its triangles (payload indices) and surface.</summary>
        public FreewayFace(Payload payload, System.Collections.Generic.List<int> payloadIndices, Autodesk.Catalyst.Components.Core.Math.Surface surface)
            : base(payload, payloadIndices, surface)
        {
        }
    }
}
