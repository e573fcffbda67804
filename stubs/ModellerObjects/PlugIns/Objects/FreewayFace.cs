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
    }
}
