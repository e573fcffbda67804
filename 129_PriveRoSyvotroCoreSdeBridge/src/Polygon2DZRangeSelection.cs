using System.Collections.Generic;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Class of the generalized surface selection parameters
    /// </summary>
    public class Polygon2DZRangeSelection : SelectionParameters
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="polygon"> the generalized surface </param>
        /// <param name="zMin"> the minimum height </param>
        /// <param name="zMax"> the maximum height </param>
        unsafe public Polygon2DZRangeSelection(List<LocatorNet> polygon, double zMin, double zMax)
        {
            // Only managed values are stored here; box and polygon stay null until native code
            // fills them.
            Polygon = polygon;
            ZMin = zMin;
            ZMax = zMax;
            box = null;
            this.polygon = null;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        unsafe public Polygon2DZRangeSelection()
        {
            Polygon = new List<LocatorNet>();
            ZMin = 0;
            ZMax = 0;
            box = null;
            polygon = null;
        }

        /// <summary>
        /// Checking the point
        /// </summary>
        /// <param name="pointIndex"> the point index </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            LocatorZ *position = (LocatorZ *)(pointIndex->pPosition);
            // The box test runs first because it is cheaper, and the polygon test then runs only
            // for points that pass it.
            return (box->innerLocator(position)
                && ((Locator *)(position))->innerGA2DArea(polygon, (Box2D *)(box))) ? (true) : (false);
        }
        /// <summary>
        /// Release resources
        /// </summary>
        unsafe public override void Release()
        {
            // Releasing twice is allowed because the pointers are set back to null.
            Module1.delete((void *)box);
            box = null;
            if (polygon != null)
            {
                Module1.ReleaseLocatorArray(polygon, 1u);
            }
            polygon = null;
        }

        /// <summary>
        /// the generalized surface
        /// </summary>
        public List<LocatorNet> Polygon;
        /// <summary>
        /// the minimum height
        /// </summary>
        public double ZMin;
        /// <summary>
        /// the maximum height
        /// </summary>
        public double ZMax;

        unsafe private ATBox *box;
        unsafe private LocatorArray *polygon;
    };
}
