using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half that Module1 uses and no file declares.
// Each is one byte unless its callers imply more: a field they read or write through it, a pointer to it
// they read as another type's, or the block they allocate for it.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] internal struct ArithCoder { }
[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] internal struct BitStream { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Butterwort { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWaveletApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Compressor_2D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Daub97 { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GcHandleSlot { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ImageRGBA { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PostRawDllMain { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SPIHT { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct SharedHandle { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct SharedHandleHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
internal enum __enative_startup_state { __uninitialized }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BstrWrapper { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ComPtrBase { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ComPtrHolder { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ComPtrSlot { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LongHolder { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongSlot { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StringBuffer { }
}

namespace Gdiplus
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpPath { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpStringFormat { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GraphicsPath { }
}

namespace PriveRo.Syvotro
{
	namespace Core
	{
		namespace GISCore
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseCodec { }
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Dimension2D { }
		}

		namespace SpatialAPI
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WaveletCompressor { }
		}
	}

	namespace WaveletCompressorCore
	{
		[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct ArithmeticCoder { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BitStream { }
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct Item { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeList { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WaveLet2D { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WaveletCompressor2D { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WaveletCompressorBase { }
	}
}

namespace boost
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad_weak_ptr { }

	namespace detail
	{
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct shared_count { }
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct weak_count { }
	}

	namespace exception_detail
	{
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ErrorInfoHolder { }
	}
}

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LanguageSupport { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AuxAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockSwapper { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerAllocatorBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ElementSwapper { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ItemIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ItemIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PairSwapper { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct PointerIterator { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct PointerIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TextValue { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueSwapper { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Aux_cont { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Fac_node { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }

	namespace locale
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct facet { }
	}
}
