/*
 * Wraps a native layer pointer for managed callers. It holds the layer and three natively
 * allocated task cells (a terminate flag, a progress value and a description), and exposes
 * read-only queries about geometry type, object counts, pyramid levels, grid sizes, styles and
 * coordinate systems. Most getters check the layer or its first map directory and return 0,
 * NullObject or null when neither is present. The constructor allocates the task cells, and
 * Dispose closes the layer through CloseTry before freeing them, once, guarded by the disposed
 * flag.
 */
using System; // For IDisposable
using System.Runtime.InteropServices; // For MarshalAs
namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class LayerNet : IDisposable
    {
        public virtual void Dispose()
        {
            // Frees everything now and tells the garbage collector not to run a finalizer for this
            // object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
        {
            // The disposed flag makes repeated calls harmless: a second call skips every delete,
            // so no native cell is freed twice.
            if (!this.disposed)
            {
                CloseTry();
                // Free unmanaged objects
                Module1.delete((void*)taskTerminateFlag);
                // Each pointer is nulled after deletion; TaskProgress, TaskDescription and
                // TerminateTask dereference these cells directly, so they must not be used after
                // Dispose.
                taskTerminateFlag = null;
                Module1.delete((void*)taskProgress);
                taskProgress = null;
                // The description is released only when the constructor managed to create it.
                if (taskDescription != null)
                {
                    Module1.ReleaseAe(taskDescription, 1u);
                }
                taskDescription = null;
                disposed = true;
            }
        }

        /// <summary>
        /// Task progress
        /// </summary>
        public unsafe double TaskProgress
        {
            get
            {
                // Reads the progress cell the constructor set to 0; valid only between
                // construction and Dispose.
                return *taskProgress;
            }
        }

        /// <summary>
        /// Task description
        /// </summary>
        public unsafe string TaskDescription
        {
            get
            {
                // Builds a new managed string from the native description's characters on every
                // read.
                return new string(((ATL.TaskDescriptionChars *)taskDescription)->CString());
            }
        }
        /// <summary>
        /// Layer type
        /// </summary>
        public unsafe SystemNet.ObjectsNetEnum ObjectsType
        {
            get
            {
                // Without a layer or a first map directory the type is NullObject and no native
                // call is made.
                if (!CheckExistMapDirectory())
                {
                    return SystemNet.ObjectsNetEnum.NullObject;
                }
                // The native geometry type for index 0 is cast straight to the managed enum, so
                // both enumerations must keep matching values.
                return (SystemNet.ObjectsNetEnum)layer->GetGeometryType(0);
            }
        }
        /// <summary>
        /// Number of objects
        /// </summary>
        public unsafe ulong CountObjects
        {
            get
            {
                if (!CheckExistMapDirectory())
                {
                    return 0;
                }
                ulong count = 0;
                // Feature layers count records minus the map directory's boxesN; combination and
                // table layers count grid cells; any other type gives 0.
                switch (layer->GetObjectsType())
                {
                    case ObjectsTypeEnum.OT_Feature:
                        {
                            ulong countRecords = (ulong)layer->CountObjects();
                            ulong countDeleted = GetMapDirectory()->boxesN;
                            // Guards the unsigned subtraction: 10 records and 3 in boxesN give 7,
                            // while 3 records and 10 in boxesN leave 0 instead of wrapping around.
                            if (countRecords > countDeleted)
                            {
                                count = countRecords - countDeleted;
                            }
                        }
                        break;
                    case ObjectsTypeEnum.OT_Combination:
                    case ObjectsTypeEnum.OT_Table:
                        {
                            PriveRo.Syvotro.Core.Sde.ACGridLayer *gridLayer = (PriveRo.Syvotro.Core.Sde.ACGridLayer *)(layer);
                            // Both factors are widened to ulong before multiplying, so the product
                            // cannot overflow 32 bits; a 1000 by 2000 grid gives 2,000,000.
                            count = (ulong)gridLayer->GetTileHeight(0) * (ulong)gridLayer->GetTileWidth(0);
                        }
                        break;
                }
                return count;
            }
        }
        /// <summary>
        /// Number of jags
        /// </summary>
        public unsafe uint CountJagges
        {
            get
            {
                // The level count of index 0, or 0 when there is no map directory.
                return (uint)(CheckExistMapDirectory() ? layer->GetCountLevels(0) : 0);
            }
        }
        /// <summary>
        /// Pyramid validity
        /// </summary>
        public unsafe bool IsPyramidValid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // The map directory's own validity is asked only when more than one level exists,
                // which also guarantees GetMapDirectory is not null at that point.
                return IsPyramidExist && GetMapDirectory()->IsValidPyramid() ? (true) : (false);
            }
        }
        /// <summary>
        /// Pyramid exists
        /// </summary>
        public bool IsPyramidExist
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // One level does not count as a pyramid; at least two are needed.
                return CountJagges > (uint)1 ? (true) : (false);
            }
        }
        /// <summary>
        /// Coordinate system
        /// </summary>
        public unsafe CoorSys CoorSys
        {
            get
            {
                // Returns null when no layer is open or the layer has no coordinate descriptor;
                // otherwise the descriptor is converted to a managed object.
                return layer != null && layer->GetCoordinateDescriptor() != null
                    ? PriveRo.Syvotro.Core.SdeBridge.ReprojectionNet.CoorSysToManaged(layer->GetCoordinateDescriptor())
                    : null;
            }
            // Writes the system into the open layer (072 assigns it); null clears it. The engine does the work.
            set
            {
                LidarAccessNative.SetLayerCoorSys(layer, (GISCore.GeoCoorSys*)ReprojectionNet.CoorSysToU(value).ToPointer());
            }
        }
        /// <summary>
        /// Projection
        /// </summary>
        public unsafe Projection Projection 
        {
            get
            {
                return layer != null && layer->GetProjectionDescriptor() != null
                    ? PriveRo.Syvotro.Core.SdeBridge.ReprojectionNet.ProjectionToManaged(layer->GetProjectionDescriptor())
                    : null;
            }
            set
            {
                // Converts the managed projection to a native pointer and passes it with the layer
                // to the native setter.
                LidarAccessNative.SetLayerProjection(layer, (GISCore.PrjCoorSys*)ReprojectionNet.ProjectionToU(value).ToPointer());
            }
        }
        /// <summary>
        /// Number of styles
        /// </summary>
        public unsafe uint CountStyles
        {
            get
            {
                // Without a layer the count is 0; with one, the layer's style container is read
                // directly.
                return (uint)(layer != null ? layer->GetLayerStyle()->CountStyles() : 0);
            }
        }
        /// <summary>
        /// Matrix width
        /// </summary>
        public unsafe uint Width
        {
            get
            {
                // Grid sizes are read only when ObjectsType names a grid object, otherwise 0; the
                // matrix size comes from the tile getters, while TileWidth and TileHeight below
                // read the frame getters.
                return SystemNet.IsGridObject(ObjectsType) ? ((PriveRo.Syvotro.Core.Sde.ACGridLayer *)(layer))->GetTileWidth(0) : 0;
            }
        }
        /// <summary>
        /// Matrix height
        /// </summary>
        public unsafe uint Height
        {
            get
            {
                return SystemNet.IsGridObject(ObjectsType) ? ((PriveRo.Syvotro.Core.Sde.ACGridLayer *)(layer))->GetTileHeight(0) : 0;
            }
        }
        /// <summary>
        /// Tile width
        /// </summary>
        public unsafe uint TileWidth
        {
            get
            {
                return SystemNet.IsGridObject(ObjectsType) ? ((PriveRo.Syvotro.Core.Sde.ACGridLayer *)(layer))->GetFrameWidth(0) : 0;
            }
        }
        /// <summary>
        /// The height of the tile
        /// </summary>
        public unsafe uint TileHeight
        {
            get
            {
                return SystemNet.IsGridObject(ObjectsType) ? ((PriveRo.Syvotro.Core.Sde.ACGridLayer *)(layer))->GetFrameHeight(0) : 0;
            }
        }

        /// <summary>
        /// Checking if map directory exists?
        /// </summary>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe private bool CheckExistMapDirectory()
        {
            // Used as the guard by the feature and level queries; true needs both an open layer
            // and a non-null first map directory.
            return GetMapDirectory() != null ? (true) : (false);
        }
        /// <summary>
        /// Checking object masking
        /// </summary>
        /// <param name="tagID"> Identifier to check tagging </param>
        /// <param name="maskingType"> Type of masking </param>
        /// <param name="id"> Object identifier </param>
        /// <returns> the result </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe private bool CheckObjectMasking(Guid tagID, SystemNet.MaskingType maskingType, ulong id)
        {
			// MT_Non selects every object without asking the masking service.
			if (maskingType == SystemNet.MaskingType.MT_Non)
			{
				return true;
			}
            bool result = false;
            // An empty Guid queries the masking service with 0u instead of a converted GUID.
            if (tagID == Guid.Empty)
            {
                result = layer->GetMaskingAPI()->IsMasked(0u, id);
            }
            else
            {
                // Any other tag is first converted to the native GUID layout.
                _GUID guid = SystemNet.GuidToGUID(ref tagID);

                result = layer->GetMaskingAPI()->IsMasked(guid, id);
            }
			// MT_Masked keeps masked objects, MT_NotMasked keeps the rest, and any other type
			// selects everything.
			switch (maskingType)
			{
				case SystemNet.MaskingType.MT_Masked:
					return result;
				case SystemNet.MaskingType.MT_NotMasked:
					return !result;
				default:
					return true;
			}
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public unsafe LayerNet()
        {
            layer = null;
            disposed = false;
            // Each task cell is allocated natively (1 byte for the flag, 8 for the double) and
            // initialised only if allocation succeeded; a failed allocation leaves the field null.
            bool *flag = (bool *)Module1.@new(1ul);
            if (flag != null)
            {
                *flag = false;
            }
            taskTerminateFlag = flag;
            double *progress = (double *)Module1.@new(8ul);
            if (progress != null)
            {
                *progress = 0;
            }
            taskProgress = progress;
            // Eight bytes are allocated for the description and constructed in place; on
            // allocation failure the field stays null, which Dispose accepts.
            ATL.NativeDescription *description = (ATL.NativeDescription *)Module1.@new(8ul);
            taskDescription = description != null ? Module1.ConstructNativeDescription(description) : null;
            needAddNewBlockObjects = true;
        }

        /// <summary>
        /// Closes the layer when one is open; with none it does nothing.
        /// </summary>
        unsafe private void CloseTry()
        {
            // Lets Dispose call it even when no layer was ever opened.
            if (layer != null)
            {
                Module1.DisposeAcLayer(layer);
                layer = null;
            }
        }

        /// <summary>
        /// The first map directory of the layer, or null when there is no layer.
        /// </summary>
        unsafe private PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* GetMapDirectory()
        {
            // Only the map directory at index 0 is used by the properties here.
            return layer != null ? layer->GetMapDirectory(0) : null;
        }

        /// <summary>
        /// Terminating the task
        /// </summary>
        public unsafe void TerminateTask()
        {
            *taskTerminateFlag = true;
        }

        /// <summary>
        /// Getting the style
        /// </summary>
        /// <param name="n"> Style number </param>
        /// <returns> the style </returns>
        public unsafe BaseStyleNet GetStyle(uint n)
        {
            // Without a layer the result is null; otherwise n is cast to int and the style is
            // looked up through the layer's spatial API.
            return layer != null
                ? BaseStyleNet.GetBaseStyleNet(((PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI *)layer->GetSpatialAPI())->GetStyle((int)n, false))
                : null;
        }

        /// <summary>
        /// Native layer owned by this object and freed through CloseTry; null when none is open.
        /// </summary>
        private unsafe PriveRo.Syvotro.Core.Sde.ACLayer *layer;
        private bool disposed;
        /// <summary>
        /// Native cells owned by this object, allocated in the constructor and freed in Dispose.
        /// </summary>
        private unsafe bool *taskTerminateFlag;
        private unsafe double *taskProgress;
        private unsafe ATL.NativeDescription *taskDescription;
        private bool needAddNewBlockObjects;
    };
}
