using System.Runtime.InteropServices;

// The native half of this mixed assembly, lost: the current indexer plug-in of the host and the
// reader of the custom data files it opens. Named after what the importer asks of them; they run
// on the plain stand-in stubs/CustomVectorCodec.
internal static unsafe class Module1
{
	internal const string NativeModule = "CustomVectorCodec.dll";

	[DllImport(NativeModule)] internal static extern IIndexerPlugin* getCurrentPlugin();
	[DllImport(NativeModule, CharSet = CharSet.Unicode)] internal static extern CodecFileReader* OpenCodecFileReader(IIndexerPlugin* plugin, string path);
	[DllImport(NativeModule)] internal static extern void CloseCodecFileReader(CodecFileReader* reader);
	// extent: left, bottom, right, top
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetCodecFileInfo(CodecFileReader* reader, double* extent, double* zMin, double* zMax, ulong* countPoints, int* epsg);
	[DllImport(NativeModule)] internal static extern void RewindCodecFileReader(CodecFileReader* reader);
	// Reads the next point; false past the last one. color: red, green, blue
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ReadCodecFilePoint(CodecFileReader* reader, double* location, float* intensity, byte* classification, double* gpsTime, byte* color);
}
