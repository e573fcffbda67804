using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half: the host's indexer plug-in that
// the importer reads through, and the file reader it opens. Only their pointers are held.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IIndexerPlugin { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CodecFileReader { }
