// Stand-in for the modeller's object model: a work plane, axis or point held by an assembly
// constraint, through an occurrence of its component.
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayTrackWorkGeometry : IConstrainableEntity
    {
        private readonly object mWorkGeometry;
        private FreewayOccurrencePath mOccurrencePath;

        public FreewayTrackWorkGeometry(FreewayWorkPlane workPlane, FreewayOccurrencePath path)
            : this((object)workPlane, path)
        {
        }

        public FreewayTrackWorkGeometry(FreewayWorkAxis workAxis, FreewayOccurrencePath path)
            : this((object)workAxis, path)
        {
        }

        public FreewayTrackWorkGeometry(FreewayWorkPoint workPoint, FreewayOccurrencePath path)
            : this((object)workPoint, path)
        {
        }

        private FreewayTrackWorkGeometry(object workGeometry, FreewayOccurrencePath path)
        {
            mWorkGeometry = workGeometry;
            mOccurrencePath = path;
        }

        public FreewayOccurrencePath OccurrencePath
        {
            get { return mOccurrencePath; }
            set { mOccurrencePath = value; }
        }

        public object GetConstrainableEntity()
        {
            return mWorkGeometry;
        }

        /// <summary>The same work feature through the same occurrence.</summary>
        public bool IsEntitySame(IConstrainableEntity other)
        {
            return other != null && other.GetConstrainableEntity() == mWorkGeometry
                && (mOccurrencePath == null ? other.OccurrencePath == null : mOccurrencePath.IsSame(other.OccurrencePath));
        }

        public bool IsFixed()
        {
            FreewayWorkPlane plane = mWorkGeometry as FreewayWorkPlane;
            FreewayWorkAxis axis = mWorkGeometry as FreewayWorkAxis;
            return plane != null ? plane.Fixed : axis != null && axis.Fixed;
        }

        public bool IsSurfaceType()
        {
            return mWorkGeometry is FreewayWorkPlane;
        }

        public bool IsCurveType()
        {
            return mWorkGeometry is FreewayWorkAxis;
        }

        public bool IsPointType()
        {
            return mWorkGeometry is FreewayWorkPoint;
        }
    }
}
