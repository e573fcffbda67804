using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    unsafe public class CircleSelection : RadiusSelection
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="radius"> radius</param>
        unsafe public CircleSelection(double radius, double x, double y)
            : base(radius)
        {
            // The native center o starts as null and must be set before CheckPoint runs.
            Center = new LocatorNet(x, y);
            o = null;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        unsafe public CircleSelection()
        {
            Center = new LocatorNet();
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
            // This uses the native center o, not the managed Center, so the two must match when
            // CheckPoint runs.
            return ((Locator *)(pointIndex->pPosition))->innerCircle(o, Radius);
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

        private unsafe Locator *o;
        public LocatorNet Center;
    };
}
