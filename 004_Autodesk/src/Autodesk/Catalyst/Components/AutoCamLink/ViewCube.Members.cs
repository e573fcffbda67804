using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public partial class ViewCube
    {
        /// <summary>
        /// A native Vector3 holds its three doubles in order.
        /// </summary>
        private static unsafe Vector3d ToVector3d(AutoCam.Vector3* v)
        {
            double* d = (double*)v;
            return new Vector3d(d[0], d[1], d[2]);
        }

        private unsafe Vector3d _getClosestViewDirection()
        {
            return ToVector3d(Module1.ViewCubeClosestViewDirection(_pViewCube));
        }

        private unsafe Vector3d _getActivePartDirection()
        {
            return ToVector3d(Module1.ViewCubeActivePartDirection(_pViewCube));
        }

        private unsafe Vector3d _getGeometryPartDirection(int n)
        {
            return ToVector3d(Module1.ViewCubeGeometryPartDirection(_pViewCube, n));
        }

        private void DestroyCube()
        {
            FinalizeCube();
        }

        /// <summary>
        /// Frees the native cube once, only when this wrapper owns it (no owner).
        /// </summary>
        private unsafe void FinalizeCube()
        {
            if (!_bIsDestroyed)
            {
                if (_pOwner == null && _pViewCube != null)
                    AutoCam.HelperRoutines.delete(_pViewCube);
                _pViewCube = null;
                _bIsDestroyed = true;
            }
        }
    }

    public abstract partial class ViewCubeObserver
    {
        private void DestroyObserver()
        {
            FinalizeObserver();
        }

        /// <summary>
        /// Frees the native observer that calls back into this one, once.
        /// </summary>
        private unsafe void FinalizeObserver()
        {
            if (_pObserver != null)
            {
                AutoCam.HelperRoutines.delete(_pObserver);
                _pObserver = null;
            }
        }
    }
}
