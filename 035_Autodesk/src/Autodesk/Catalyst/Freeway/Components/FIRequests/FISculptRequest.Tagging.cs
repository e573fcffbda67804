using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The tagging step PostExecute calls: the faces the sculpt made on each
    // affected body get the tag of the component's current feature, so that PopulateFeatureData finds
    // them. The tags are the native naming manager's (the lost half).
    public partial class FISculptRequest
    {
        private unsafe void TagFeatureFaces()
        {
            foreach (KeyValuePair<FreewayComponent, List<TagIdType>> entry in this.mgcAffectedComponentBodyIds)
            {
                foreach (TagIdType bodyId in entry.Value)
                {
                    void* body = FITagUtil.FIGetBodyFromTag(bodyId);
                    if (body != null)
                    {
                        Module1.TagFeatureFaces((BODY*)body, entry.Key.CurFeatureId);
                    }
                }
            }
        }
    }
}
