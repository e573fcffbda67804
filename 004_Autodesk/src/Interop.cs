/*
 * Declares platform-invoke entry points into the native module named by Module1.NativeModule, so
 * managed code can read and set state on the navigation tools, the steering wheel, its observer
 * and the view manager. Each method takes the native object as a raw pointer in its first
 * parameter, self, which the caller must keep valid for the call. Nothing here allocates, frees or
 * checks those pointers. Several tool settings come as getter and setter pairs. The view manager
 * getters return further native pointers, and the steering wheel pointer among them can be passed
 * to the wheel methods declared here.
 */
using System.Runtime.InteropServices;

// The navigation tools' native accessors that Tool.cs calls, in this mixed assembly's lost native half.
// They do not run here.
internal static unsafe class Interop
{
	/// <summary>
	/// No EntryPoint is given, so the runtime looks up a native export with exactly this method
	/// name, and renaming the method makes its first call fail with EntryPointNotFoundException.
	/// The library is loaded on the first call of any of these methods, not when the class is
	/// touched.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern double LookMoveTool_get_SpeedFactor(AutoCam.LookMoveTool* self);
	/// <summary>
	/// The double is passed by value as 8 bytes. The declared types must match the native
	/// signature, or the argument is read at the wrong width with no managed error.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern void LookMoveTool_set_SpeedFactor(AutoCam.LookMoveTool* self, double value);
	/// <summary>
	/// UnmanagedType.U1 marshals the bool as one byte, where 0 reads as false and any nonzero value
	/// as true. Without it the default would marshal a 4-byte BOOL and read the wrong width from a
	/// one-byte native result.
	/// </summary>
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool LookTool_get_InvertVerticalAxis(AutoCam.LookTool* self);
	/// <summary>
	/// The same one-byte form applies to bool parameters, so a set call passes a single byte rather
	/// than a 4-byte BOOL.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern void LookTool_set_InvertVerticalAxis(AutoCam.LookTool* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool OrbitTool_get_PreserveSceneUp(AutoCam.OrbitTool* self);
	[DllImport(Module1.NativeModule)] internal static extern void OrbitTool_set_PreserveSceneUp(AutoCam.OrbitTool* self, [MarshalAs(UnmanagedType.U1)] bool value);
	/// <summary>
	/// Takes a wheel pointer and an observer pointer and returns the native one-byte result as a
	/// bool.
	/// </summary>
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SteeringWheel_AddObserver(AutoCam.SteeringWheel* self, AutoCam.SteeringWheelObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_DecrementWalkSpeed(AutoCam.SteeringWheel* self);
	[DllImport(Module1.NativeModule)] internal static extern int SteeringWheel_get_CurrentCursor(AutoCam.SteeringWheel* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SteeringWheel_get_Enabled(AutoCam.SteeringWheel* self);
	/// <summary>
	/// The returned pointer is handed back as is, including null, and the managed side takes no
	/// ownership of the memory it points to.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.RewindHistory* SteeringWheel_get_History(AutoCam.SteeringWheel* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.SteeringWheelParameters* SteeringWheel_get_Parameters(AutoCam.SteeringWheel* self);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_IncrementWalkSpeed(AutoCam.SteeringWheel* self);
	/// <summary>
	/// Takes the same pair of pointers as SteeringWheel_AddObserver but returns nothing, so the
	/// caller has no result to check here.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_RemoveObserver(AutoCam.SteeringWheel* self, AutoCam.SteeringWheelObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_Enabled(AutoCam.SteeringWheel* self, [MarshalAs(UnmanagedType.U1)] bool value);
	/// <summary>
	/// Opacity crosses as a 4-byte float and the size setters below take an int, unlike the double
	/// settings on the tools.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_LargeWheelOpacity(AutoCam.SteeringWheel* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_LargeWheelSize(AutoCam.SteeringWheel* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_MiniWheelOpacity(AutoCam.SteeringWheel* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_MiniWheelSize(AutoCam.SteeringWheel* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_set_Visible(AutoCam.SteeringWheel* self, [MarshalAs(UnmanagedType.U1)] bool value);
	/// <summary>
	/// Width and height are separate ints in that order. ViewManager_get_ViewportWidth and
	/// ViewManager_get_ViewportHeight return the same int types, so their results can be passed
	/// straight in.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_SetViewportSize(AutoCam.SteeringWheel* self, int viewportWidth, int viewportHeight);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_SetWelcomeMenuPosition(AutoCam.SteeringWheel* self, int x, int y);
	[DllImport(Module1.NativeModule)] internal static extern void SteeringWheel_UpdateSettings(AutoCam.SteeringWheel* self);
	/// <summary>
	/// The returned wheel pointer can be passed as self to the SteeringWheel methods above.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.SteeringWheel* SteeringWheelObserver_get_SteeringWheel(AutoCam.SteeringWheelObserver* self);
	[DllImport(Module1.NativeModule)] internal static extern int Tool_get_CursorID(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_IsAnimating(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_IsCtrlKeyDown(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_IsMouseDown(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_IsOperating(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_IsShiftKeyDown(AutoCam.Tool* self);
	/// <summary>
	/// The mouse coordinates are returned as plain ints with no conversion on the managed side.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern int Tool_get_MouseX(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] internal static extern int Tool_get_MouseY(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Tool_get_WasMouseDragged(AutoCam.Tool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewManager_get_IsLeftMouseDown(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewManager_get_IsMiddleMouseDown(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewManager_get_IsRightMouseDown(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewManager_get_IsShiftKeyDown(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern int ViewManager_get_MouseX(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern int ViewManager_get_MouseY(AutoCam.ViewManager* self);
	/// <summary>
	/// These getters return pointers to further native objects. Of those types, only SteeringWheel
	/// has accessors declared in this class.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.NavigationBar* ViewManager_get_NavigationBar(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.RewindHistory* ViewManager_get_RewindHistory(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.Cam3DController* ViewManager_get_SpaceMouse(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.SteeringWheel* ViewManager_get_SteeringWheel(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.Storyboard* ViewManager_get_Storyboard(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.ViewCube* ViewManager_get_ViewCube(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern int ViewManager_get_ViewportHeight(AutoCam.ViewManager* self);
	[DllImport(Module1.NativeModule)] internal static extern int ViewManager_get_ViewportWidth(AutoCam.ViewManager* self);
	/// <summary>
	/// The interval crosses as a double, like SpeedFactor, so both of its pair of methods must keep
	/// that type.
	/// </summary>
	[DllImport(Module1.NativeModule)] internal static extern double WalkTool_get_RewindHistoryInterval(AutoCam.WalkTool* self);
	[DllImport(Module1.NativeModule)] internal static extern void WalkTool_set_RewindHistoryInterval(AutoCam.WalkTool* self, double value);
	/// <summary>
	/// Each of the three zoom settings has a getter and a setter, all of them using the one-byte
	/// bool form.
	/// </summary>
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ZoomTool_get_ClickZoomEnabled(AutoCam.ZoomTool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ZoomTool_get_ConstrainZoom(AutoCam.ZoomTool* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ZoomTool_get_UseCurrentPivotPoint(AutoCam.ZoomTool* self);
	[DllImport(Module1.NativeModule)] internal static extern void ZoomTool_set_ClickZoomEnabled(AutoCam.ZoomTool* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern void ZoomTool_set_ConstrainZoom(AutoCam.ZoomTool* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern void ZoomTool_set_UseCurrentPivotPoint(AutoCam.ZoomTool* self, [MarshalAs(UnmanagedType.U1)] bool value);
}
