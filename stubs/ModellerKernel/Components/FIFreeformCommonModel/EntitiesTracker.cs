// Stand-in for the freeform kernel's entity tracker: it follows tagged entities through a body
// change by the document's trackers, so a tag can be looked up again after the change.
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public class EntitiesTracker
    {
        private readonly FreewayDocument mDocument;
        private readonly Dictionary<TagIdType, FreewayTrackInstEnt> mTrackers = new Dictionary<TagIdType, FreewayTrackInstEnt>();

        public EntitiesTracker(FreewayDocument document)
        {
            mDocument = document;
        }

        /// <summary>Starts following the tagged edge.</summary>
        public void CreateTrackInstEnt(TagIdType tag)
        {
            mTrackers[tag] = FreewayTrackInstEnt.CreateCurveTracker(tag, mDocument, null);
        }

        /// <summary>The tag the followed entity has now, or null when it is gone or was not followed.</summary>
        public TagIdType GetUpdatedTagId(TagIdType tag)
        {
            FreewayTrackInstEnt tracker;
            if (!mTrackers.TryGetValue(tag, out tracker) || tracker == null)
            {
                return null;
            }
            return tracker.GetExistingTagID();
        }
    }
}
