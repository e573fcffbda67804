// Stand-in for the modeller's freeform-modelling kernel: flattening an edge loop into a plane. The
// kernel is not here (see FICurveNetController): it keeps the settings and writes nothing.
using System;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public class FIPlanarizeCurveController : FICurveNetController
    {
        private TagIdType mEdge;
        private ValueType mPlaneNormal, mPointOnPlane, mViewDirection;
        private bool mBestFit;

        public void SetEdge(TagIdType edgeId)
        {
            mEdge = edgeId;
        }

        public void SetPlaneNormal(ValueType normal)
        {
            mPlaneNormal = normal;
        }

        public void SetPointOnPlane(ValueType point)
        {
            mPointOnPlane = point;
        }

        public void SetPlanarizeMethod(bool bestFit)
        {
            mBestFit = bestFit;
        }

        public void SetViewDirection(ValueType direction)
        {
            mViewDirection = direction;
        }
    }
}
