using System;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Class of the range selection parameters of the attributes
    /// </summary>
    public class AttributeRangeSelection : SelectionParameters
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="attribute"> attribute </param>
        /// <param name="amin"> minimum value </param>
        /// <param name="amax"> maximum value </param>
        public AttributeRangeSelection(PointLAS.Attribute attribute, double amin, double amax)
        {
            Attribute = attribute;
            AMin = amin;
            AMax = amax;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public AttributeRangeSelection()
        {
            // The default range 0 to 0 on Z selects only points whose height is exactly 0.
            Attribute = PointLAS.Attribute.Attribute_Z;
            AMin = 0;
            AMax = 0;
        }
        /// <summary>
        /// Checking the reliability of the parameters
        /// </summary>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool CheckParameters()
        {
            // Validation first releases any earlier state; an inverted range such as AMin 5 and
            // AMax 2 fails.
            Release();
            return (AMin <= AMax) ? (true) : (false);
        }
        /// <summary>
        /// Checking the reliability of the layer
        /// </summary>
        /// <param name="layer"> the layer </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckLayer(PriveRo.Syvotro.Core.Sde.ACFeatureLayer *layer)
        {
            // The attribute filter accepts any layer.
            return true;
        }
        /// <summary>
        /// Checking the point block
        /// </summary>
        /// <param name="block"> the point block </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckBlock(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock *block)
        {
            // The block passes only when its whole min to max span lies inside the range; a block
            // that only partly overlaps fails here.
            return (AMin <= block->innerMin() && block->innerMax() <= AMax) ? (true) : (false);
        }
        /// <summary>
        /// Checking the point
        /// </summary>
        /// <param name="pointIndex"> the point index </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckPoint(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex)
        {
            // A point without attribute rings is rejected before its attribute value is read.
            if (pointIndex->pRings == null)
            {
                return false;
            }
            double value = PointLAS.GetAttributeValue(pointIndex, Attribute);
            // Both bounds are inclusive, so with a range of 1 to 3 a value of 3 passes.
            return (AMin <= value && value <= AMax) ? (true) : (false);
        }
        /// <summary>
        /// Release resources
        /// </summary>
        public override void Release()
        {
        }
        /// <summary>
        /// Attribute
        /// </summary>
        public PointLAS.Attribute Attribute;
        /// <summary>
        /// Minimum value
        /// </summary>
        public double AMin;
        /// <summary>
        /// Maximum value
        /// </summary>
        public double AMax;
    };
}
