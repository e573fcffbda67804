namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Base of the selection parameters that the native engine checks a layer with: it asks each
    /// check in turn for the layer, each map directory, each point block and each point. A check
    /// that a selection does not override lets everything through.
    /// </summary>
    public abstract class SelectionParameters
    {
        /// <summary>
        /// Checking the reliability of the parameters; like the derived checks, it first releases
        /// any earlier state.
        /// </summary>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool CheckParameters()
        {
            Release();
            return true;
        }
        /// <summary>
        /// Checking the reliability of the layer
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool CheckLayer(PriveRo.Syvotro.Core.Sde.ACFeatureLayer *layer)
        {
            return true;
        }
        /// <summary>
        /// Checking the reliability of the map directory
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool CheckMap(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap *map)
        {
            return true;
        }
        /// <summary>
        /// Checking the point block
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool CheckBlock(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock *block)
        {
            return true;
        }
        /// <summary>
        /// Checking the point
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            return true;
        }
        /// <summary>
        /// Release resources
        /// </summary>
        public virtual void Release()
        {
        }
    }
}
