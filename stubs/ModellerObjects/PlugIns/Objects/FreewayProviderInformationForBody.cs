// Stand-in for the modeller's object model: what the modeller keeps on a body, its tag.
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayProviderInformationForBody : ProviderInformation
    {
        public TagIdType mBodyID;

        /// <summary>The drawing handle of the body's solid.</summary>
        public ulong SolidHandle { get; set; }

        public FreewayProviderInformationForBody(TagIdType bodyId)
            : base(null)
        {
            mBodyID = bodyId;
        }
    }
}
