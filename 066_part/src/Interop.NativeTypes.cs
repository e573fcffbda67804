using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's native half that Module1 uses and no file declares.
// Each is one byte unless its callers imply more: a field they read or write through it, a pointer to it
// they read as another type's, or the block they allocate for it.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CRefCounter { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ContentQueryHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContextImpl { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ErrorMessageHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FindProp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeArrayBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PostRawDllMain { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct SecurityContextHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _BrId_less { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
internal enum __enative_startup_state { __uninitialized }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _variant_t { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CAtlReleaseManagedClassFactories { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
}

namespace CMAPI
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CContext { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFavoritesData { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CHistoryData { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CSearchData { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CSearchQueryData { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CSearchResultsData { }
	internal enum ErrorCodes { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FilterStruct { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PropertyData { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ReturnValue { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SSecurityContext { }

	namespace Utils
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XMLNode { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XMLNodeArray { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XMLParser { }
	}
}

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LanguageSupport { }
}

namespace std
{
	internal enum EAllocTypeCodes { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Container_base0 { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base12 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Exception_ptr { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Iterator_base0 { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base12 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ah { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct al { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct am { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct an { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ao { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ap { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct av { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bidirectional_iterator_tag { public static explicit operator forward_iterator_tag(bidirectional_iterator_tag tag) { return default(forward_iterator_tag); } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bp { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct br { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bs { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct bu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct bv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ca { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct cb { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cg { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ch { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ci { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ee { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ef { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct eg { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eh { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ei { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ek { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct em { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eq { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct er { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct es { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ev { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ew { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ex { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ey { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ez { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fa { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fd { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fe { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fh { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fj { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fo { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct forward_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fp { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fr { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fs { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ft { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ig { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ii { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct im { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct input_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ir { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct it { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iv { }
}
