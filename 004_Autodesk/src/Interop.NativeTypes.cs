// Opaque native types of the lost native half (the AutoCam view-navigation engine, the C++ and ATL
// runtimes) that the part uses and no file declares. Each is a value type of the size its callers imply:
// one 8-byte pointer slot unless noted. The native enums hold only the members the code names. Iterator tags are
// empty C++ classes, passed by value (one byte).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_base0 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Exception_ptr { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base0 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass, MiscellaneousBits(64)] internal struct AyPointer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CqHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DyContainer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EgHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EjIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EkRange { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct exception { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GsIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GtIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GuIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GzPointer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HgContainer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HzIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IaHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IbHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct locale { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeHandleA { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeHandleB { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeValue { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct runtime_error { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct system_error { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass, MiscellaneousBits(64)] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass, MiscellaneousBits(64)] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ios_base
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct failure { private long alignment; }
    }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AtlStringHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CAtlException { private long alignment; }
    // The string data header sits 24 bytes before the characters (GetCStringData).
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, MiscellaneousBits(64)] internal struct CStringData { private long alignment; }
}

// The AutoCam engine's classes; its functions are declared in AutoCam.Native.cs.
public static unsafe partial class AutoCam
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ApplicationParameters { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Box2 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Cam3DController { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Cam3DControllerObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Cam3DControllerParameters
    {
        private long alignment;
        public enum NavigationMode { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct CameraOperations { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=184), NativeCppClass, MiscellaneousBits(64)] public struct CameraParameters { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct CenterTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct DynamicIcon2D { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Icon2D { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct LookMoveTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct LookTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct MouseWheelZoomTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct NavigationBar
    {
        private long alignment;
        public enum Location { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct NavigationBarObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct OperationObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct OrbitTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct PanTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct RectZoomTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Renderer
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct MaterialParams { private long alignment; }
        public enum RenderMode { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ResourceIcon2D { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ResourceIcon3D { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=440), NativeCppClass, MiscellaneousBits(64)] public struct RewindHistory { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct RewindHistoryObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=72), NativeCppClass, MiscellaneousBits(64)] public struct Sequence { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ShotEditor { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=336), NativeCppClass, MiscellaneousBits(64)] public struct ShotSpecification
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct RecordedElement { private long alignment; }
        public enum ShotType { }
        public enum TransitionType { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct SteeringWheel { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct SteeringWheelObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct SteeringWheelParameters { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=72), NativeCppClass, MiscellaneousBits(64)] public struct Story { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Storyboard
    {
        private long alignment;
        public enum Mode { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct StoryboardObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Tool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct Toolbar
    {
        private long alignment;
        public enum Orientation { }
        public enum Position { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public partial struct ToolbarItem
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct List { private long alignment; }
        public enum State { }
        public enum Type { }
    }
    [StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass, MiscellaneousBits(64)] public struct Vector2 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, MiscellaneousBits(64)] public struct Vector3 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ViewCube { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ViewCubeObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ViewCubeParameters
    {
        private long alignment;
        public enum Location { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ViewManager { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct WalkTool { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct ZoomTool { private long alignment; }
    public enum Cam3DControllerKeyID { SM_KEY_BUTTON1, SM_KEY_BUTTON2, SM_KEY_BUTTON3, SM_KEY_BUTTON4, SM_KEY_BUTTON5, SM_KEY_BUTTON6, SM_KEY_BUTTON7, SM_KEY_BUTTON8, SM_KEY_BUTTON9, SM_KEY_BUTTON10, SM_KEY_BUTTON11, SM_KEY_BUTTON14, SM_KEY_BUTTON15, SM_KEY_BUTTON21, }
    public enum TargetCamPos { }
    public enum TextureID { }
}

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    // This assembly's own native classes: they derive from the engine's renderer and observer classes
    // and call back into the managed wrappers through the handles beside them. Sizes as allocated
    // (AcRenderer, CameraOps).
    [StructLayout(LayoutKind.Sequential, Size=2496), NativeCppClass, MiscellaneousBits(64)] internal struct CameraOperationsNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeRewindHistoryObserver { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NavBarInitializer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NavBarObserverNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=312), NativeCppClass, MiscellaneousBits(64)] internal struct RendererNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShotEditorNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SpaceMouseNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SpaceMouseObserverNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SteeringWheelObserverNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StoryboardObserverNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ViewCubeNative { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ViewCubeObserverNative { private long alignment; }
}

// Slots holding a GCHandle to a managed object, as a 64-bit value.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AppReceiverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CameraOpsHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleHp { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleHq { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleSlot { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MenuProviderHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ModelDocumentHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NavigationBarObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OperationObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RewindHistoryObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShotEditorHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SpaceMouseObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SteeringWheelObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StoryboardObserverHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ViewCubeObserverHandle { private long alignment; }

// Win32, COM and ATL runtime types.
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CAtlReleaseManagedClassFactories { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComBSTR { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComCriticalSection { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComVariant { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _RTL_CRITICAL_SECTION { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct tagVARIANT { private long alignment; }

// The delay-load bookkeeping of the native half; its module entries are 48 bytes apart (AdvanceGs).
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DelayLoadDependencies
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass, MiscellaneousBits(64)] internal struct _structModules { private long alignment; }
}

internal enum __enative_startup_state { uninitialized }
