using System.Runtime.InteropServices;

// The native half of the ISD converters, lost with the rest of the native module: making, opening
// and closing layers, reprojecting, and moving points and raster values in and out of a layer.
// Named after what the converters ask of them; they run on the native stand-in (stubs/SdeBridge).
internal unsafe partial class Module1
{
	[DllImport(NativeModule)] internal static extern global::PriveRo.Syvotro.Core.Sde.ACLayer* IsdConverter_CreateLayer(char* path, int dataType, global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* coorSys, global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* projection, [MarshalAs(UnmanagedType.U1)] bool buildPyramid);
	[DllImport(NativeModule)] internal static extern global::PriveRo.Syvotro.Core.Sde.ACLayer* IsdConverter_OpenLayer(char* path);
	[DllImport(NativeModule)] internal static extern void IsdConverter_CloseLayer(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer);
	[DllImport(NativeModule)] internal static extern global::Reprojector* IsdConverter_CreateReprojector(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* sourceCoorSys, global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* sourceProjection, global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* coorSys, global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* projection);
	[DllImport(NativeModule)] internal static extern void IsdConverter_ReleaseReprojector(global::Reprojector* reprojector);
	// box: left, bottom, right, top, Z min, Z max, in the target's coordinates
	[DllImport(NativeModule)] internal static extern void IsdConverter_GetLayerExtent(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::Reprojector* reprojector, double* box);
	[DllImport(NativeModule)] internal static extern int IsdConverter_CountFields(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer);
	[DllImport(NativeModule)] internal static extern char* IsdConverter_GetFieldName(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, int field);
	[DllImport(NativeModule)] internal static extern int IsdConverter_GetFieldType(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, int field);
	[DllImport(NativeModule)] internal static extern void IsdConverter_SetPointZAttrStorage(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* xy, global::PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* z, int packerType, [MarshalAs(UnmanagedType.U1)] bool indexing, [MarshalAs(UnmanagedType.U1)] bool indexingByZ);
	[DllImport(NativeModule)] internal static extern void IsdConverter_AddPointZAttrField(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, char* name, int type, global::PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* storage, [MarshalAs(UnmanagedType.U1)] bool indexing);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsdConverter_AddPointZAttr(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::Reprojector* reprojector, double x, double y, double z, byte* values);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsdConverter_GetPointZAttr(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::Reprojector* reprojector, ulong index, double* location, byte* values);
	// box: left, bottom, right, top of the raster (null when the importer gives none)
	[DllImport(NativeModule)] internal static extern void IsdConverter_SetRasterSize(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, uint width, uint height, double noValue, double* box);
	[DllImport(NativeModule)] internal static extern void IsdConverter_GetRasterSize(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, uint* width, uint* height, double* noValue);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsdConverter_AddRasterData(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::Reprojector* reprojector, double* values, uint count, int storage, int rowOrientation, int columnOrientation);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsdConverter_GetRasterData(global::PriveRo.Syvotro.Core.Sde.ACLayer* layer, global::Reprojector* reprojector, uint line, double* values, uint count, int storage, int rowOrientation, int columnOrientation);
}
