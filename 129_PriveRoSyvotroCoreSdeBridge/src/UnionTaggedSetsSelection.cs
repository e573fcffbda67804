using System;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Data for union selection of 2 tag sets
    /// </summary>
    public class UnionTaggedSetsSelection : BinaryTaggedSetSelection
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="leftTagID"> ID of the first tag </param>
        /// <param name="rightTagID"> ID of the second tag </param>
        public UnionTaggedSetsSelection(Guid leftTagID, Guid rightTagID)
            : base(leftTagID, rightTagID)
        {
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnionTaggedSetsSelection()
        {
        }
        /// <summary>
        /// Checking the point
        /// </summary>
        /// <param name="pointIndex"> Point index </param>
        /// <returns> The result of checking the point </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            // Union selects a point tagged by the left tag or the right tag, and the right tag is
            // checked only when the left one is not set.
            return (IsMasked(0, pointIndex->ID) || IsMasked(1, pointIndex->ID)) ? (true) : (false);
        }
    };
}
