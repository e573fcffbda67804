// Stand-in for the modeller's object model: what the modeller keeps on a face, its tag.
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayProviderInformationForFace : ProviderInformation
    {
        public TagIdType mFaceID;

        public FreewayProviderInformationForFace(TagIdType faceId)
            : base(null)
        {
            mFaceID = faceId;
        }
    }
}
