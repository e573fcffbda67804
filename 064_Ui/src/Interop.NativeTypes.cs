using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's native half (the toolkit's colour wheel, its panes,
// strings, signals and the C++ runtime) that Module1 and the Ui classes use and no file declares.
// Each is one byte unless its callers imply more (an eight- or four-byte slot read through a cast).
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8A { private long slot; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8B { private long slot; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8C { private long slot; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8D { private long slot; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct NativeBlock4A { private int slot; }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct NativeBlock4B { private int slot; }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QBoxLayout { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QColor { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QHBoxLayout { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QLayout { internal enum SizeConstraint { } }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QSize { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QWidget { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
internal enum __enative_startup_state { }

namespace Qt
{
	internal enum WidgetAttribute { }

	/// <summary>The toolkit's mouse buttons that Module1.convertToQtButton hands on (the toolkit's values).</summary>
	internal enum MouseButton
	{
		NoButton = 0,
		LeftButton = 1,
		RightButton = 2,
		MiddleButton = 4
	}
}

namespace awString
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CString { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IString { }
	internal enum Encoding { }
}

namespace awLinear
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Point2 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Tuple2 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Tuple4 { }
}

namespace AwCore
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8E { private long slot; }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct NativeBlock8F { private long slot; }
}

namespace aiGUI
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QtColorWheel { }
}

namespace Ui
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BackendHostPane { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ColorValue { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ColorValueObserver { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ColorWheelPane { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Entity { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Message { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QtApplicationObject { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QtFactory { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QtHostPane { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QtToolkitPaneImpl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RealValue4 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Rectangle { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ToolkitPaneImpl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WindowPane { }
}

namespace Signals
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterA { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterB { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterC { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterD { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterE { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AdapterF { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Connection { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FunctionBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FunctionVoid { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SignalBase { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct connectionItem { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SignalClient { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
}

namespace Os
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AppMain { }
}

namespace CrtImplementationDetails
{
	/// <summary>The runtime's load-failure message slot (Module1 reads it as an eight-byte handle).</summary>
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LanguageSupport { private long slot; }
}
