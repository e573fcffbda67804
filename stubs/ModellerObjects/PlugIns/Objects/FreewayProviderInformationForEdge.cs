// Stand-in for the modeller's object model: what the modeller keeps on an edge, its tag.
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayProviderInformationForEdge : ProviderInformation
    {
        public TagIdType mEdgeID;

        public FreewayProviderInformationForEdge(TagIdType edgeId)
            : base(null)
        {
            mEdgeID = edgeId;
        }
    }
}
