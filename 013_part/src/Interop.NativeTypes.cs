using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half that Module1 uses and no file declares.
// Each is one byte unless its callers imply more: a field they read or write through it, a pointer to it
// they read as another type's, or the block they allocate for it.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinThread { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HBRUSH__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HMENU__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ProteinMaterialBrowserHost { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ProteinMaterialBrowserWindow { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
internal enum __enative_startup_state { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aio { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagRECT { }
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
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bt { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cm { }
}

namespace Autodesk
{
	namespace MaterialUI
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BrowserContext { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Command { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InSceneMaterialList { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MaterialBrowser { internal enum CommandId { } }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MaterialBrowserHost { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MaterialInfo { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MaterialUIManager { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Menu { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Widget { }
	}

	namespace UICore
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoreUIManager { }
	}
}

namespace OGS
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dz { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ef { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ei { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iz { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ja { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jb { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jc { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct je { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jf { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jh { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jp { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct js { }

	namespace Devices
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AVirtualDevice { }
	}

	namespace Objects
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FactoryPrototype { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UString { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abj { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abk { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abl { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abm { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abs { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abu { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ek { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gu { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kh { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kt { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ku { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kv { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kw { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ky { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kz { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct la { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lb { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lc { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ld { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct le { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lf { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lg { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lh { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct li { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lj { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lk { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ll { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ln { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lx { }

		namespace aam
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace aao
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace ee
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace en
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace fo
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace gw
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace gy
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace hi
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}

		namespace ir
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ValueList { }
		}
	}
}

namespace autodesk.platform
{
	namespace assets
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAssetDefinition { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAssetInstance { }
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAssetLibraryManager { }
	}

	namespace core
	{
		namespace @string
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideString { }
		}

		namespace units
		{
			[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UnitsManager { }
		}
	}
}

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LanguageSupport { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base12 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Exception_ptr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Fac_node { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Fac_tidy_reg_t { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base12 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aap { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abn { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct locale { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct facet { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct runtime_error { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct system_error { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct vs { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yc { }

	namespace ios_base
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct failure { }
	}
}
