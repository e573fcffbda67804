// Stand-in for the modeller's object model: a body of the design; its tag comes from the provider
// information the modeller keeps on it.
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayBody : Body
    {
        public FreewayBody(Bodies bodies)
            : base(bodies)
        {
        }

        public TagIdType Tag
        {
            get
            {
                FreewayProviderInformationForBody info = ProviderInformation as FreewayProviderInformationForBody;
                return info != null ? info.mBodyID : null;
            }
        }

        public FreewayBodyType BodyType { get; set; }

        /// <summary>The body's name in the modeller's browser.</summary>
        public string FreewayName { get; set; }
    }
}
