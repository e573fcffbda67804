using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    unsafe public class SphereSelection : RadiusSelection
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="radius"> radius</param>
        unsafe public SphereSelection(double radius, double x, double y, double z)
            : base(radius)
        {
            // The native center o starts as null and must be set before CheckPoint runs.
            Center = new LocatorZNet(x, y, z);
            o = null;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        unsafe public SphereSelection()
        {
            Center = new LocatorZNet();
            o = null;
        }
        /// <summary>
        /// Checking the point
        /// </summary>
        /// <param name="pointIndex"> the point index </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            // This uses the native center o and tests the point against the sphere with the given
            // radius in three dimensions.
            return ((LocatorZ *)(pointIndex->pPosition))->InnerSphere(o, Radius);
        }
        /// <summary>
        /// Release resources
        /// </summary>
        unsafe public override void Release()
        {
            // Pointer o is cleared after deletion so that a repeated Release does not free it
            // twice.
            Module1.delete((void *)o);
            o = null;
        }

        private unsafe LocatorZ *o;
        public LocatorZNet Center;
    };
}
