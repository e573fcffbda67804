using System;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Data for symmetric difference selection of 2 tag sets
    /// </summary>
    public class SymmetricDifferenceTaggedSetsSelection : BinaryTaggedSetSelection
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="leftTagID"> ID of the first tag </param>
        /// <param name="rightTagID"> ID of the second tag </param>
        public SymmetricDifferenceTaggedSetsSelection(Guid leftTagID, Guid rightTagID)
            : base(leftTagID, rightTagID)
        {
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SymmetricDifferenceTaggedSetsSelection()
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
            // Both tags are read before the comparison because the exclusive test needs both
            // values.
            bool isMaskedLeftTag = IsMasked(0, pointIndex->ID);
            bool isMaskedRightTag = IsMasked(1, pointIndex->ID);
            // This acts as an exclusive or, so a point marked by both tags or by neither is left
            // out.
            return ((isMaskedLeftTag && !isMaskedRightTag) || (!isMaskedLeftTag && isMaskedRightTag)) ? (true) : (false);
        }
    };
}
