// Members of the bridge that 072 (the LiDAR access API) calls: opening a layer by file
// name, its extent, systems, jagges, objects, tags and raster values; the layer type of a file; reprojection and
// pyramid building by file name. Each is written from 072's calls. The work is the lost native engine's
// (LidarAccessNative below, the bridge's module name): those calls do not run here. Managed objects the engine
// reads or fills (draw and selection parameters, result lists) are handed over as GCHandles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.Sde;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class LayerNet
    {
        private string fileName;

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Closes the open layer, then opens the file; false when the engine cannot open it.
        /// </summary>
        public unsafe bool Open(string fileName)
        {
            ACLayer* opened = LidarAccessNative.OpenLayerFile(fileName);
            CloseTry();
            this.fileName = null;
            if (opened == null)
                return false;
            layer = opened;
            this.fileName = fileName;
            return true;
        }

        public void Close()
        {
            CloseTry();
            fileName = null;
        }

        /// <summary>
        /// The layer's extent; null when no layer is open.
        /// </summary>
        public unsafe Box3DNet Extent
        {
            get
            {
                if (layer == null)
                    return null;
                double* box = stackalloc double[6];
                LidarAccessNative.GetLayerExtent(layer, box);
                return new Box3DNet(box[0], box[1], box[2], box[3], box[4], box[5]);
            }
        }

        public unsafe ulong GetCountObjectsOnJagge(uint jagge)
        {
            return LidarAccessNative.GetCountObjectsOnJagge(layer, jagge);
        }

        public unsafe double GetCellSizeOnJagge(uint jagge)
        {
            return LidarAccessNative.GetCellSizeOnJagge(layer, jagge);
        }

        /// <summary>
        /// The jagge (pyramid level) the engine draws for the view the parameters describe.
        /// </summary>
        public unsafe uint GetNumberJagge(DrawParameters parameters)
        {
            return LidarAccessNative.WithHandles(h => LidarAccessNative.GetNumberJagge(layer, h[0]), parameters);
        }

        public unsafe LayerObjectsForDrawNet GetObjectsForDraw(DrawParameters parameters)
        {
            // A layer opened from its file alone is in no map: it has no layer id (0).
            LayerObjectsForDrawNet result = new LayerObjectsForDrawNet(0);
            *taskTerminateFlag = false;
            bool filled = LidarAccessNative.WithHandles(h => LidarAccessNative.GetObjectsForDraw(layer, h[0], h[1], taskProgress, taskTerminateFlag), parameters, result);
            if (*taskTerminateFlag)
                throw new ProcessTerminatedException();
            return filled ? result : null;
        }

        /// <summary>
        /// The points the selection accepts on the jagge, keyed by object id. The selection is checked first; a
        /// selection that fails its check gives none.
        /// </summary>
        public unsafe SortedList<ulong, PointLAS> GetObjects(SelectionParameters parameters, uint jagge, ulong maxCountObjects,
            bool throwLargeDataException, bool checkDeletedObjects)
        {
            SortedList<ulong, PointLAS> result = new SortedList<ulong, PointLAS>();
            if (!parameters.CheckParameters())
                return result;
            *taskTerminateFlag = false;
            bool large = LidarAccessNative.WithHandles(h => LidarAccessNative.GetObjects(layer, h[0], jagge, maxCountObjects, checkDeletedObjects, h[1], taskProgress, taskTerminateFlag), parameters, result);
            parameters.Release();
            if (*taskTerminateFlag)
                throw new ProcessTerminatedException();
            if (large && throwLargeDataException)
                throw new ACLargeDataException();
            return result;
        }

        public unsafe bool DeleteObjects(SelectionParameters parameters, bool removePyramid)
        {
            if (!parameters.CheckParameters())
                return false;
            *taskTerminateFlag = false;
            bool result = LidarAccessNative.WithHandles(h => LidarAccessNative.DeleteObjects(layer, h[0], removePyramid, taskProgress, taskTerminateFlag), parameters);
            parameters.Release();
            if (*taskTerminateFlag)
                throw new ProcessTerminatedException();
            return result;
        }

        /// <summary>
        /// Writes the objects the selection accepts into a new layer file.
        /// </summary>
        public unsafe bool MakeNewFile(SelectionParameters parameters, string fileName)
        {
            if (!parameters.CheckParameters())
                return false;
            *taskTerminateFlag = false;
            bool result = LidarAccessNative.WithHandles(h => LidarAccessNative.MakeNewFile(layer, h[0], fileName, taskProgress, taskTerminateFlag), parameters);
            parameters.Release();
            if (*taskTerminateFlag)
                throw new ProcessTerminatedException();
            return result;
        }

        public unsafe List<Guid> GetAllTaggedObjectsIDList()
        {
            List<Guid> result = new List<Guid>();
            LidarAccessNative.WithHandles(h => LidarAccessNative.GetAllTaggedObjectsIDList(layer, h[0]), result);
            return result;
        }

        public unsafe string GetTaggedObjectsDescription(Guid idTag)
        {
            char* text = LidarAccessNative.GetTaggedObjectsDescription(layer, SystemNet.GuidToGUID(ref idTag));
            return text == null ? null : new string(text);
        }

        public unsafe bool ChangeTaggedObjectsDescription(Guid idTag, string description)
        {
            return LidarAccessNative.ChangeTaggedObjectsDescription(layer, SystemNet.GuidToGUID(ref idTag), description);
        }

        /// <summary>
        /// Tags the objects the selection accepts under a new tag; Guid.Empty when the selection fails its check.
        /// </summary>
        public unsafe Guid TagObjects(SelectionParameters parameters, string description)
        {
            if (!parameters.CheckParameters())
                return Guid.Empty;
            Guid idTag = Guid.NewGuid();
            _GUID tag = SystemNet.GuidToGUID(ref idTag);
            bool tagged = LidarAccessNative.WithHandles(h => LidarAccessNative.TagObjects(layer, h[0], tag, description), parameters);
            parameters.Release();
            return tagged ? idTag : Guid.Empty;
        }

        public unsafe bool AppendTagObjects(Guid idTag, SelectionParameters parameters)
        {
            if (!parameters.CheckParameters())
                return false;
            _GUID tag = SystemNet.GuidToGUID(ref idTag);
            bool result = LidarAccessNative.WithHandles(h => LidarAccessNative.AppendTagObjects(layer, tag, h[0]), parameters);
            parameters.Release();
            return result;
        }

        /// <summary>
        /// Any tag at all (tag 0 stands for every tag, as in CheckObjectMasking).
        /// </summary>
        public unsafe bool ExistTaggedObjects()
        {
            return LidarAccessNative.ExistTaggedObjects(layer, default(_GUID));
        }

        public unsafe bool ExistTaggedObjects(Guid idTag)
        {
            return LidarAccessNative.ExistTaggedObjects(layer, SystemNet.GuidToGUID(ref idTag));
        }

        public unsafe bool ResetTaggedObjects()
        {
            return LidarAccessNative.ResetTaggedObjects(layer, default(_GUID));
        }

        public unsafe bool ResetTaggedObjects(Guid idTag)
        {
            return LidarAccessNative.ResetTaggedObjects(layer, SystemNet.GuidToGUID(ref idTag));
        }

        /// <summary>
        /// The raster's value at the point, boxed as its cell type: float for a float attribute, the packed
        /// colour (int) for an RGBA image, the byte for a gray-scale image; null where the raster has no value.
        /// </summary>
        public unsafe object GetRasterAttributeValue(LocatorNet locator, bool interpolate)
        {
            double value;
            if (!LidarAccessNative.GetRasterAttributeValue(layer, locator.x, locator.y, interpolate, &value))
                return null;
            switch (ObjectsType)
            {
                case SystemNet.ObjectsNetEnum.AttributeFloat:
                    return (float)value;
                case SystemNet.ObjectsNetEnum.ImageRGBA:
                    return (int)(uint)value;
                case SystemNet.ObjectsNetEnum.ImageGrayScale:
                    return (byte)value;
                default:
                    return value;
            }
        }
    }

    public partial class ACSdeNet
    {
        /// <summary>
        /// The kind of the layer a file holds; SDNull when the engine cannot open it.
        /// </summary>
        public static unsafe SystemNet.SpatialDataEnum LayerType(string fileName)
        {
            ACLayer* layer = LidarAccessNative.OpenLayerFile(fileName);
            try
            {
                return LayerType(new IntPtr(layer));
            }
            finally
            {
                if (layer != null)
                    Module1.DisposeAcLayer(layer);
            }
        }
    }

    public partial class ReprojectionNet
    {
        /// <summary>
        /// True when the layer in the file can be brought into the given systems (both null: nothing to do).
        /// </summary>
        public unsafe bool CanReproject(string sourceFileName, CoorSys coorSys, Projection projection)
        {
            ACLayer* layer = LidarAccessNative.OpenSourceLayer(sourceFileName);
            try
            {
                return LidarAccessNative.CanReproject(layer, coorSysToU(coorSys), projectionToU(projection));
            }
            finally
            {
                Module1.DisposeAcLayer(layer);
            }
        }

        /// <summary>
        /// size receives the size of the reprojected layer; true when the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckDiskSpace(string sourceFileName, string destFileName, CoorSys coorSys, Projection projection, ref ulong size)
        {
            ACLayer* layer = LidarAccessNative.OpenSourceLayer(sourceFileName);
            try
            {
                size = LidarAccessNative.GetReprojectedSize(layer, coorSysToU(coorSys), projectionToU(projection));
            }
            finally
            {
                Module1.DisposeAcLayer(layer);
            }
            return LidarAccessNative.FreeSpace(destFileName) >= size;
        }

        /// <summary>
        /// Reprojects the layer in sourceFileName into destFileName; false when the engine gives no layer.
        /// </summary>
        public unsafe bool Reproject(string sourceFileName, string destFileName, CoorSys coorSys, Projection projection)
        {
            ACLayer* layer = LidarAccessNative.OpenSourceLayer(sourceFileName);
            *terminate = false;
            IntPtr terminateBool = IntPtr.Zero;
            IntPtr result;
            try
            {
                result = Reproject(new IntPtr(layer), destFileName, coorSys, projection, 1, ref terminateBool);
            }
            finally
            {
                Module1.DisposeAcLayer(layer);
            }
            if (*terminate)
                throw new ProcessTerminatedException();
            if (result == IntPtr.Zero)
                return false;
            Module1.DisposeAcLayer((ACLayer*)result.ToPointer());
            return true;
        }
    }

    public partial class GeneralizationNet
    {
        /// <summary>
        /// The progress, stop flag and description a running task shares are allocated natively, as ReprojectionNet
        /// does; Release frees them.
        /// </summary>
        public unsafe GeneralizationNet()
        {
            progress = (double*)Module1.@new(8ul);
            if (progress != null)
                *progress = 0.0;
            terminateFlag = (bool*)Module1.@new(1ul);
            if (terminateFlag != null)
                *terminateFlag = false;
            ATL.NativeDescription* description = (ATL.NativeDescription*)Module1.@new(8ul);
            taskDescription = description != null ? Module1.ConstructNativeDescription(description) : null;
        }

        /// <summary>
        /// size receives the size the pyramid of the file's layer takes; true when its drive has that much free.
        /// </summary>
        public unsafe bool CheckAvaliableFreeSpace(string fileName, ref ulong size)
        {
            ACLayer* layer = LidarAccessNative.OpenSourceLayer(fileName);
            try
            {
                size = LidarAccessNative.GetPyramideSize(layer);
            }
            finally
            {
                Module1.DisposeAcLayer(layer);
            }
            return LidarAccessNative.FreeSpace(fileName) >= size;
        }

        /// <summary>
        /// Builds the pyramid (jagges) of the file's layer with this object's progress, stop flag and description.
        /// </summary>
        public unsafe bool BuildPyramide(string fileName)
        {
            ACLayer* layer = LidarAccessNative.OpenSourceLayer(fileName);
            currentLayer = layer;
            *terminateFlag = false;
            try
            {
                return LidarAccessNative.BuildPyramide(layer, progress, terminateFlag, taskDescription);
            }
            finally
            {
                currentLayer = null;
                Module1.DisposeAcLayer(layer);
            }
        }

        /// <summary>
        /// Frees the native progress, stop flag and description, once.
        /// </summary>
        public unsafe void Release()
        {
            Module1.delete(progress);
            progress = null;
            Module1.delete(terminateFlag);
            terminateFlag = null;
            if (taskDescription != null)
                Module1.ReleaseAe(taskDescription, 1u);
            taskDescription = null;
        }
    }

    internal static unsafe class LidarAccessNative
    {
        /// <summary>
        /// Calls body with GCHandles of the objects, freed afterwards.
        /// </summary>
        internal static T WithHandles<T>(Func<IntPtr[], T> body, params object[] objects)
        {
            GCHandle[] handles = new GCHandle[objects.Length];
            IntPtr[] pointers = new IntPtr[objects.Length];
            try
            {
                for (int i = 0; i < objects.Length; i++)
                {
                    handles[i] = GCHandle.Alloc(objects[i]);
                    pointers[i] = GCHandle.ToIntPtr(handles[i]);
                }
                return body(pointers);
            }
            finally
            {
                foreach (GCHandle handle in handles)
                    if (handle.IsAllocated)
                        handle.Free();
            }
        }

        /// <summary>
        /// The layer of a file that must exist and open: ACFileNotFoundException / ACOpenFileException otherwise.
        /// </summary>
        internal static ACLayer* OpenSourceLayer(string fileName)
        {
            if (!File.Exists(fileName))
                throw new ACFileNotFoundException(fileName);
            ACLayer* layer = OpenLayerFile(fileName);
            if (layer == null)
                throw new ACOpenFileException(fileName);
            return layer;
        }

        internal static ACLayer* OpenLayerFile(string fileName)
        {
            fixed (char* name = fileName)
            {
                return OpenLayer(name);
            }
        }

        internal static ulong FreeSpace(string fileName)
        {
            return (ulong)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(fileName))).AvailableFreeSpace;
        }

        [DllImport(Module1.NativeModule)] private static extern ACLayer* OpenLayer(char* fileName);
        [DllImport(Module1.NativeModule)] internal static extern void GetLayerExtent(ACLayer* layer, double* box);
        [DllImport(Module1.NativeModule)] internal static extern void SetLayerCoorSys(ACLayer* layer, GISCore.GeoCoorSys* coorSys);
        [DllImport(Module1.NativeModule)] internal static extern void SetLayerProjection(ACLayer* layer, GISCore.PrjCoorSys* projection);
        [DllImport(Module1.NativeModule)] internal static extern ulong GetCountObjectsOnJagge(ACLayer* layer, uint jagge);
        [DllImport(Module1.NativeModule)] internal static extern double GetCellSizeOnJagge(ACLayer* layer, uint jagge);
        [DllImport(Module1.NativeModule)] internal static extern uint GetNumberJagge(ACLayer* layer, IntPtr drawParameters);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetObjectsForDraw(ACLayer* layer, IntPtr drawParameters, IntPtr result, double* progress, bool* terminate);
        /// <returns>true when the selection holds more than maxCountObjects points (the list is then cut)</returns>
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetObjects(ACLayer* layer, IntPtr selection, uint jagge, ulong maxCountObjects, [MarshalAs(UnmanagedType.U1)] bool checkDeletedObjects, IntPtr result, double* progress, bool* terminate);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool DeleteObjects(ACLayer* layer, IntPtr selection, [MarshalAs(UnmanagedType.U1)] bool removePyramid, double* progress, bool* terminate);
        [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool MakeNewFile(ACLayer* layer, IntPtr selection, string fileName, double* progress, bool* terminate);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetAllTaggedObjectsIDList(ACLayer* layer, IntPtr result);
        [DllImport(Module1.NativeModule)] internal static extern char* GetTaggedObjectsDescription(ACLayer* layer, _GUID tag);
        [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ChangeTaggedObjectsDescription(ACLayer* layer, _GUID tag, string description);
        [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool TagObjects(ACLayer* layer, IntPtr selection, _GUID tag, string description);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AppendTagObjects(ACLayer* layer, _GUID tag, IntPtr selection);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ExistTaggedObjects(ACLayer* layer, _GUID tag);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ResetTaggedObjects(ACLayer* layer, _GUID tag);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetRasterAttributeValue(ACLayer* layer, double x, double y, [MarshalAs(UnmanagedType.U1)] bool interpolate, double* value);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CanReproject(ACLayer* layer, GISCore.GeoCoorSys* coorSys, GISCore.PrjCoorSys* projection);
        [DllImport(Module1.NativeModule)] internal static extern ulong GetReprojectedSize(ACLayer* layer, GISCore.GeoCoorSys* coorSys, GISCore.PrjCoorSys* projection);
        [DllImport(Module1.NativeModule)] internal static extern ulong GetPyramideSize(ACLayer* layer);
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool BuildPyramide(ACLayer* layer, double* progress, bool* terminate, ATL.NativeDescription* description);
    }
}
