using System;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Fields for tagged Set Selection
    /// </summary>
    public abstract class TaggedSetSelection : SelectionParameters
    {
        /// <summary>
        /// Checking the reliability of the layer
        /// </summary>
        /// <param name="layer"> the layer </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckLayer(PriveRo.Syvotro.Core.Sde.ACFeatureLayer *layer)
        {
            // The masking service is fetched lazily from the first layer checked and kept until
            // Release, so later layers reuse the same service.
            if (maskingAPI == null)
            {
                maskingAPI = layer->GetMaskingAPI();
            }
            // If the service is not valid the layer is rejected without looking at any tag.
            if (maskingAPI->IsValidService())
            {
                // The layer is rejected as soon as one listed tag is reported as not existing; it
                // passes when every listed tag exists.
                for (ulong i = 0; i < tagIDs->Size(); ++i)
                {
                    if (!maskingAPI->IsExistTag((*tagIDs)[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checking the reliability of the map directory
        /// </summary>
        /// <param name="map"> the map directory </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool CheckMap(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap *map)
        {
            // This reads the cached masking service, so CheckLayer must have run first to set it.
            if (maskingAPI->IsExistFeature(map->ID()))
            {
                // The map passes when at least one listed tag is attached to it; an empty tag list
                // rejects every map.
                for (ulong i = 0; i < tagIDs->Size(); ++i)
                {
                    if (maskingAPI->IsExistFeature(map->ID(), (*tagIDs)[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// This frees the native tag list and drops the cached service, so the next CheckLayer
        /// fetches the service again.
        /// </summary>
        public override unsafe void Release()
        {
            if (tagIDs != null)
            {
                Module1.ReleaseGiObject(tagIDs, 1u);
            }
            // Clearing the pointer after the free lets Release be called more than once without
            // freeing the list twice.
            tagIDs = null;
            maskingAPI = null;
        }

        /// <summary>
        /// Checking if an object is masked?
        /// </summary>
        /// <param name="n"> Object number </param>
        /// <param name="id"> Object ID </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected unsafe bool IsMasked(ulong n, ulong id)
        {
            // The index n picks a tag from the native list, so it must be below the list size.
            return maskingAPI->IsMasked((*tagIDs)[n], id);
        }
        public unsafe TaggedSetSelection()
        {
            maskingAPI = null;
            tagIDs = null;
        }
		/// <summary>
		/// Derived classes read these pointers; they stay null until set natively and are reset by
		/// Release.
		/// </summary>
		protected unsafe PriveRo.Syvotro.Core.SpatialAPI.Masking *maskingAPI;
        protected unsafe CppStd.TagIdList *tagIDs;
    }
    /// <summary>
    /// Data for binary setting of tags
    /// </summary>
    public abstract class BinaryTaggedSetSelection : TaggedSetSelection
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="leftTagID"> ID of the first tag </param>
        /// <param name="rightTagID"> ID of the second tag </param>
        public BinaryTaggedSetSelection(Guid leftTagID, Guid rightTagID)
        {
            // The binary set operations pass index 0 for the left tag and index 1 for the right
            // tag to IsMasked.
            LeftOperandTagID = leftTagID;
            RightOperandTagID = rightTagID;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public BinaryTaggedSetSelection()
        {
            // An empty Guid means no tag has been chosen yet.
            LeftOperandTagID = Guid.Empty;
            RightOperandTagID = Guid.Empty;
        }
        /// <summary>
        /// Identifier of the first tag
        /// </summary>
        public Guid LeftOperandTagID;
        /// <summary>
        /// ID of the second tag
        /// </summary>
        public Guid RightOperandTagID;
    };
}
