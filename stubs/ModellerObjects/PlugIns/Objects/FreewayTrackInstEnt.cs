// Stand-in for the modeller's object model: a tracker that follows the geometry of a tagged entity
// of an occurrence. The geometry is the modelling kernel's, which is not here, so no entity has a
// surface or curve to track.
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayTrackInstEnt
    {
        public static FreewayTrackInstEnt CreateSurfaceTracker(TagIdType tag, FreewayDocument document, FreewayOccurrencePath path)
        {
            return null;
        }

        public static FreewayTrackInstEnt CreateCurveTracker(TagIdType tag, FreewayDocument document, FreewayOccurrencePath path)
        {
            return null;
        }
    
        /// <summary>The tag of the entity tracked, when it still exists; none here.</summary>
        public TagIdType GetExistingTagID()
        {
            return null;
        }

        /// <summary>The tags of the entities the tracker finds now that pass the filter (none here: no kernel).</summary>
        public void GetEntities(object filter, System.Collections.Generic.List<TagIdType> tags)
        {
        }

        /// <summary>The geometry of the entities the tracker finds that pass the filter (none here: no kernel).</summary>
        public void GetGeometries(object filter, object matchScheme, System.Collections.IList geometries)
        {
        }
    }
}
