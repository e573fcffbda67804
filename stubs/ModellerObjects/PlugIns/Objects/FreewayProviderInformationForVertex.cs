// Stand-in for the modeller's object model: what the modeller keeps on a vertex, its tag.
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayProviderInformationForVertex : ProviderInformation
    {
        public TagIdType mVertexID;

        public FreewayProviderInformationForVertex(TagIdType vertexId)
            : base(null)
        {
            mVertexID = vertexId;
        }
    }
}
