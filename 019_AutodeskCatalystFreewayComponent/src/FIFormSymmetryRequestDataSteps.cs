using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The constructors of the symmetry steps (the other halves of these partial classes): each
    // takes the fields its ExecuteRequest reads and whether the mirror plane is to be found anew.

    public partial class FISetPlaneData
    {
        public FISetPlaneData(Point3d origin, Vector3d normal)
            : base(true)
        {
            mOrigin = origin;
            mNormal = normal;
        }
    }

    public partial class FISetPlaneFromEdgeData
    {
        public FISetPlaneFromEdgeData(TagIdType edge)
            : base(true)
        {
            mEd = edge;
        }
    }

    public partial class FISetOnPlaneData
    {
        public FISetOnPlaneData(TagIdType edge, bool resetPlane)
            : base(resetPlane)
        {
            mEd = edge;
        }
    }

    public partial class FISetFaceSymmetryData
    {
        public FISetFaceSymmetryData(TagIdType face1, TagIdType face2)
            : base(false)
        {
            mFace1 = face1;
            mFace2 = face2;
        }
    }

    public partial class FISetSelfSymmetryData
    {
        public FISetSelfSymmetryData(TagIdType edge, bool resetPlane)
            : base(resetPlane)
        {
            mEd = edge;
        }
    }

    public partial class FISetTwinSymmetryData
    {
        public FISetTwinSymmetryData(TagIdType edge1, TagIdType edge2, bool resetPlane)
            : base(resetPlane)
        {
            mEd1 = edge1;
            mEd2 = edge2;
        }
    }

    public partial class FIFormSymmetrySplitBodyRequestData
    {
        public FIFormSymmetrySplitBodyRequestData(TagIdType bodyId, TagIdType edge1, TagIdType edge2)
            : base(false)
        {
            mBodyId = bodyId;
            mEd1 = edge1;
            mEd2 = edge2;
        }
    }
}
