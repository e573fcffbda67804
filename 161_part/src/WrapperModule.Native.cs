// Opaque native types of the lost native half that WrapperModule uses and no file declares. Each is a
// value type of the size its callers imply: one 8-byte pointer slot unless noted. The Windows
// structures take their Windows sizes.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0806

internal partial class WrapperModule
{
	/// <summary>
	/// The native module of this mixed assembly, which every native call of the part goes to. It
	/// is lost, so those calls do not run here.
	/// </summary>
	internal const string NativeModule = "WpfHost.dll";

	// Functions of the lost native half that the wrapper calls and no file declares.
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool ajl(tagMSG* msg);
	[DllImport(NativeModule)] internal static extern unsafe void aho(WpfHost.WpfHost* host);
	[DllImport(NativeModule)] internal static extern unsafe int aio(WpfHost.WpfHostImpl* impl);
	[DllImport(NativeModule)] internal static extern unsafe int aip(WpfHost.WpfHostImpl* impl);
	[DllImport(NativeModule)] internal static extern unsafe void aiq(WpfHost.WpfHostImpl* impl, int width, int height, int dockState);
	[DllImport(NativeModule)] internal static extern unsafe void ait(WpfHost.WpfHostImpl* impl, JalbeMex.InvAIRLookContent.DocTabBar docTabBar);
	[DllImport(NativeModule)] internal static extern unsafe void aiu(WpfHost.WpfHostImpl* impl, RMxIDocTabMessages* handler);
	[DllImport(NativeModule)] internal static extern unsafe int aiv(WpfHost.WpfHostImpl* impl);
	[DllImport(NativeModule)] internal static extern unsafe int aiw(WpfHost.WpfHostImpl* impl);
	[DllImport(NativeModule)] internal static extern unsafe void aiz(WpfHost.WpfHostImpl* impl, JalbeMex.InvTutorial.TutorialPanel panel);
	[DllImport(NativeModule)] internal static extern unsafe void aja(WpfHost.WpfHostImpl* impl, RMxITutorialMessages* handler);
	[DllImport(NativeModule)] internal static extern unsafe void ajb(WpfHost.WpfHostImpl* impl, tagSIZE* newSize);
	[DllImport(NativeModule)] internal static extern unsafe string th(char* str);
	[DllImport(NativeModule)] internal static extern unsafe System.Windows.Size tl(tagSIZE* size);
	[DllImport(NativeModule)] internal static extern unsafe InfoCenterHostImp* sd(InfoCenterHostImp* imp, HWND__* hParent, [MarshalAs(UnmanagedType.U1)] bool bShowInfoCenterHelpOnly);
	[DllImport(NativeModule)] internal static extern unsafe void sl(InfoCenterHostImp* imp, std.i* strBalloonKey);
	[DllImport(NativeModule)] internal static extern unsafe void sn(InfoCenterHostImp* imp, std.i* strBalloonTitle, std.i* strBalloonMessage);
	[DllImport(NativeModule)] internal static extern unsafe void so(InfoCenterHostImp* imp, std.i* strDocTitle);
	[DllImport(NativeModule)] internal static extern unsafe int sr(InfoCenterHostImp* imp);
	[DllImport(NativeModule)] internal static extern void ss(object sender, System.EventArgs e);
	[DllImport(NativeModule)] internal static extern void st(object sender, Autodesk.Internal.InfoCenter.HelpEventArgs e);
	[DllImport(NativeModule)] internal static extern void sw(object sender, Autodesk.Internal.InfoCenter.InfoToolbarItemEventArgs e);
	[DllImport(NativeModule)] internal static extern unsafe RM_MSGMAP* ua();

	// The C++ runtime's module start-up and exit support.
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool akj();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool akk();
	[DllImport(NativeModule)] internal static extern void akn();
	[DllImport(NativeModule)] internal static extern unsafe void alb(LanguageSupport* support);
	[DllImport(NativeModule)] internal static extern void ale();
	[DllImport(NativeModule)] internal static extern void alr(object value);
	[DllImport(NativeModule)] internal static extern object als();
	[DllImport(NativeModule)] internal static extern void alt();
	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern void _exit_callback();

	// Globals of the native half and the C++ runtime that the wrapper reads and writes.
	internal unsafe static InfoCenterHost* bt;
	internal static int dk;
	internal static int dj;
	internal static bool qp;
	internal static bool qr;
	internal static bool qs;
	internal static bool qw;
	internal static int qt;
	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal unsafe static delegate*<void>* re;
	internal unsafe static delegate*<void>* rf;
	internal static ulong rd;
}

internal enum __enative_startup_state
{
	__native_startup_uninitialized
}

// Windows handles and structures.
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, MiscellaneousBits(64)] internal struct HWND__ { private int unused; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, MiscellaneousBits(64)] internal struct HDC__ { private int unused; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, MiscellaneousBits(64)] internal struct HICON__ { private int unused; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, MiscellaneousBits(64)] internal struct HBITMAP__ { private int unused; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, MiscellaneousBits(64)] internal struct HKEY__ { private int unused; }
// SIZE and POINT: two ints; RECT: four; MSG: 48 bytes on a 64-bit machine.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct tagSIZE { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct tagPOINT { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass, MiscellaneousBits(64)] internal struct tagRECT { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass, MiscellaneousBits(64)] internal struct tagMSG { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _EXCEPTION_POINTERS { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _s__ThrowInfo { private long alignment; }

// The host bridge: message senders, receivers and dispatchers, and the host's message interfaces.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxBridgeManager { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxMessageSender
{
	private long alignment;
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass, MiscellaneousBits(64)] internal struct VirtualEnter { }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxMessageReceiver { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxMessageDispatcher { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RM_MSGMAP { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxIDocMessages { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxIDocTabMessages { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxIProgressiveTooltip { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxITutorialMessages { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxITutorialDocMessages { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RMxComboAdapter { private long alignment; }
internal enum RMxMessageEnum { }

// The host's side of the WPF content: application messages, tooltips and the info center host.
// InfoCenterHost and InfoCenterHostImp are allocated with 8 bytes each.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WHxAppMessages { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WHxAppMessagesImpl { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WHxProgressiveTooltip { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct InfoCenterHost { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct InfoCenterHostImp { private long alignment; }

namespace WpfHost
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WpfHost { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WpfHostImpl { private long alignment; }

	internal struct IOPxUtil
	{
		// The element count is its first int.
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringArray { private long alignment; }
	}
}

// GCHandle slots for the managed objects the native half keeps: one 8-byte handle each.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct an { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ao { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct at { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bm { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bn { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bo { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bp { private long alignment; }

// The C++ runtime's module support object.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LanguageSupport { private long alignment; }

namespace std
{
	// The counted buffers (ab, ac) hold a pointer just past an 8-byte header.
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct i { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ab { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ac { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ad { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ba { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bk { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct exception { private long alignment; }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_base0 { }
}
