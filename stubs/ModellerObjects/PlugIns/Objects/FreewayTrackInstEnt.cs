// Stand-in for the modeller's object model: a tracker that follows the geometry of a tagged entity
// of an occurrence. The geometry is the modelling kernel's, which is not here, so no entity has a
// surface or curve to track.
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayTrackInstEnt : Autodesk.Catalyst.Freeway.PlugIns.Interfaces.IConstrainableEntity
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

        /// <summary>The occurrence the tracked entity is reached through.</summary>
        public FreewayOccurrencePath OccurrencePath { get; set; }

        /// <summary>The entity tracked: its tag, while it exists.</summary>
        public object GetConstrainableEntity()
        {
            return GetExistingTagID();
        }

        public bool IsEntitySame(Autodesk.Catalyst.Freeway.PlugIns.Interfaces.IConstrainableEntity other)
        {
            return other == this;
        }

        /// <summary>A tracked entity moves with its occurrence.</summary>
        public bool IsFixed()
        {
            return false;
        }

        /// <summary>Whether the tracker follows a face (it was started on one).</summary>
        public bool TracksSurface { get; set; }

        public bool IsSurfaceType()
        {
            return TracksSurface;
        }

        /// <summary>Whether the tracker follows an edge (it was started on one).</summary>
        public bool TracksCurve { get; set; }

        public bool IsCurveType()
        {
            return TracksCurve;
        }

        public bool IsPointType()
        {
            return false;
        }
    }
}
