namespace PriveRo.LidarAccessAPI.Merge
{
    /// <summary>
    /// Defines vector merge parameters.
    /// </summary>
    public sealed class VectorMergeParameters : MergeParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VectorMergeParameters"/> class. 
        /// </summary>
        public VectorMergeParameters()
        {
        }
    }
}
