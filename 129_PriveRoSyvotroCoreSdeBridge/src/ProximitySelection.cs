namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Selection parameters relative to the point
    /// </summary>
    public class ProximitySelection : SelectionParameters
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="x"> abscissa </param>
        /// <param name="y"> ordinate </param>
        /// <param name="count"> Number of objects </param>
        public ProximitySelection(double x, double y, ulong count)
        {
            // Every check in this class passes everything, so the nearest-object limit must be
            // applied by the caller.
            Point = new LocatorNet(x, y);
            MaxCountObjects = count;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProximitySelection()
        {
            Point = new LocatorNet();
            // A MaxCountObjects of zero is accepted by CheckParameters, which always returns true.
            MaxCountObjects = 0;
        }
        /// <summary>
        /// Checking the reliability of the parameters
        /// </summary>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool CheckParameters()
        {
            // Release is empty here, and it is called only to match the other selection types.
            Release();
            return true;
        }
        /// <summary>
        /// Checking the reliability of the layer
        /// </summary>
        /// <param name="layer"> the layer </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckLayer(PriveRo.Syvotro.Core.Sde.ACFeatureLayer *layer)
        {
            return true;
        }
        /// <summary>
        /// Checking the reliability of the map directory
        /// </summary>
        /// <param name="map"> the map directory </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckMap(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap *map)
        {
            return true;
        }
        /// <summary>
        /// Checking the block points
        /// </summary>
        /// <param name="block"> unit of points </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckBlock(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock *block)
        {
            return true;
        }
        /// <summary>
        /// Checking the point
        /// </summary>
        /// <param name="pointIndex"> the point index </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            return true;
        }
        /// <summary>
        /// Release resources
        /// </summary>
        public override void Release()
        {
        }
        /// <summary>
        /// The center of the layer 
        /// </summary>
        public LocatorNet Point;
        /// <summary>
        /// Number of objects in the layer
        /// </summary>
        public ulong MaxCountObjects;
    }
}
