// Stand-in for the modeller's kernel: starts trackers on tagged entities of an occurrence. The
// kernel holds no B-rep here, so a tracker finds no geometry.
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil
{
    public static class FIEntityTrackingInterface
    {
        /// <summary>A tracker following the tagged edge of the occurrence.</summary>
        public static void TrackInstCurve(TagIdType edgeId, FreewayDocument document, FreewayOccurrencePath path, ref FreewayTrackInstEnt trackInstEnt)
        {
            trackInstEnt = new FreewayTrackInstEnt();
            trackInstEnt.OccurrencePath = path;
            trackInstEnt.TracksCurve = true;
        }

        /// <summary>A tracker following the tagged face of the occurrence.</summary>
        public static void TrackInstSurface(TagIdType faceId, FreewayDocument document, FreewayOccurrencePath path, ref FreewayTrackInstEnt trackInstEnt)
        {
            trackInstEnt = new FreewayTrackInstEnt();
            trackInstEnt.OccurrencePath = path;
            trackInstEnt.TracksSurface = true;
        }
    }
}
