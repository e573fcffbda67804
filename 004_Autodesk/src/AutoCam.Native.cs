using System.Runtime.InteropServices;

// The AutoCam engine's functions that the wrappers call, in this mixed assembly's lost native half.
// They do not run here.
public static unsafe partial class AutoCam
{
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DController_AddObserver(Cam3DController* self, Cam3DControllerObserver* observer);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DController_enableTranslation(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_enableTranslation(Cam3DController* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern double Cam3DController_inputThreshold(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_inputThreshold(Cam3DController* self, double value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DController_keepSceneUpright(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_keepSceneUpright(Cam3DController* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern int Cam3DController_pivotBallThreshold(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_pivotBallThreshold(Cam3DController* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_RemoveObserver(Cam3DController* self, Cam3DControllerObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern RewindHistory* Cam3DController_rewindHistory(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_rewindHistory(Cam3DController* self, RewindHistory* value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DController_selectionSensitivity(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_selectionSensitivity(Cam3DController* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern double Cam3DController_sensitivity(Cam3DController* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_sensitivity(Cam3DController* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_SetAutoCam(Cam3DController* self, CameraOperations* autoCam);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DController_SetKeyID(Cam3DController* self, int id, Cam3DControllerKeyID key);
	[DllImport(Module1.NativeModule)] internal static extern Cam3DController* Cam3DControllerObserver_SpaceMouse_P(Cam3DControllerObserver* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DControllerParameters_enableRotation(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_enableRotation(Cam3DControllerParameters* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DControllerParameters_enableTranslation(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_enableTranslation(Cam3DControllerParameters* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_GetRotationMultipliers(Cam3DControllerParameters* self, Cam3DControllerParameters.NavigationMode mode, double* multipliers);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_GetTranslationMultipliers(Cam3DControllerParameters* self, Cam3DControllerParameters.NavigationMode mode, double* multipliers);
	[DllImport(Module1.NativeModule)] internal static extern double Cam3DControllerParameters_inputThreshold(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_inputThreshold(Cam3DControllerParameters* self, double value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Cam3DControllerParameters_keepSceneUprights(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_keepSceneUprights(Cam3DControllerParameters* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern Cam3DControllerParameters.NavigationMode Cam3DControllerParameters_navigationMode(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_navigationMode(Cam3DControllerParameters* self, Cam3DControllerParameters.NavigationMode value);
	[DllImport(Module1.NativeModule)] internal static extern double Cam3DControllerParameters_pivotBallHideDelay(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_pivotBallHideDelay(Cam3DControllerParameters* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern int Cam3DControllerParameters_pivotBallThreshold(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_pivotBallThreshold(Cam3DControllerParameters* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern double Cam3DControllerParameters_sensitivity(Cam3DControllerParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_sensitivity(Cam3DControllerParameters* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_SetRotationMultipliers(Cam3DControllerParameters* self, Cam3DControllerParameters.NavigationMode mode, double* multipliers);
	[DllImport(Module1.NativeModule)] internal static extern void Cam3DControllerParameters_SetTranslationMultipliers(Cam3DControllerParameters* self, Cam3DControllerParameters.NavigationMode mode, double* multipliers);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NavigationBar_AddObserver(NavigationBar* self, NavigationBarObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern NavigationBar.Location NavigationBar_Location(NavigationBar* self);
	[DllImport(Module1.NativeModule)] internal static extern Vector2* NavigationBar_LocationOffset(NavigationBar* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NavigationBar_MouseDownOnItem(NavigationBar* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NavigationBar_MouseInBounds(NavigationBar* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NavigationBar_MouseInRegion(NavigationBar* self);
	[DllImport(Module1.NativeModule)] internal static extern void NavigationBar_RemoveObserver(NavigationBar* self, NavigationBarObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern void NavigationBar_SetAutoCam(NavigationBar* self, CameraOperations* autoCam);
	[DllImport(Module1.NativeModule)] internal static extern void NavigationBar_SetLocation(NavigationBar* self, NavigationBar.Location location, Vector2* offset);
	[DllImport(Module1.NativeModule)] internal static extern void NavigationBar_SetRenderer(NavigationBar* self, Renderer* renderer);
	[DllImport(Module1.NativeModule)] internal static extern Toolbar* NavigationBar_Toolbar_P(NavigationBar* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NavigationBar_Visible(NavigationBar* self);
	[DllImport(Module1.NativeModule)] internal static extern void NavigationBar_Visible(NavigationBar* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern float Toolbar_ActiveOpacity(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_ActiveOpacity(Toolbar* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern Vector2* Toolbar_CornerOffset(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern Vector2* Toolbar_EdgeOffset(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern float Toolbar_InactiveOpacity(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_InactiveOpacity(Toolbar* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern ToolbarItem.List* Toolbar_Items(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern Toolbar.Orientation Toolbar_Orientation(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_Orientation(Toolbar* self, Toolbar.Orientation value);
	[DllImport(Module1.NativeModule)] internal static extern Toolbar.Position Toolbar_Position(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_Position(Toolbar* self, Toolbar.Position value);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_SetAutoCam(Toolbar* self, CameraOperations* autocam);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_SetCornerOffset(Toolbar* self, Vector2* value);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_SetEdgeOffset(Toolbar* self, Vector2* value);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_SetRenderer(Toolbar* self, Renderer* renderer);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_SetViewportSize(Toolbar* self, int viewportWidth, int viewportHeight);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Toolbar_Visible(Toolbar* self);
	[DllImport(Module1.NativeModule)] internal static extern void Toolbar_Visible(Toolbar* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_destroy(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ToolbarItem_enabled(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_enabled(ToolbarItem* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ToolbarItem_excludeFromOverflow(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_excludeFromOverflow(ToolbarItem* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern int ToolbarItem_FlyoutIconSize(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_FlyoutIconSize(ToolbarItem* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern ToolbarItem.List* ToolbarItem_FlyoutItems(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ToolbarItem_HasFlyoutItems(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern int ToolbarItem_height(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ToolbarItem_hidden(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_hidden(ToolbarItem* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ToolbarItem_selected(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_selected(ToolbarItem* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_SetSize(ToolbarItem* self, int width, int height);
	[DllImport(Module1.NativeModule)] internal static extern ToolbarItem.State ToolbarItem_state(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_state(ToolbarItem* self, ToolbarItem.State value);
	[DllImport(Module1.NativeModule)] internal static extern int ToolbarItem_tag(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_tag(ToolbarItem* self, int value);
	[DllImport(Module1.NativeModule)] internal static extern ToolbarItem.Type ToolbarItem_type(ToolbarItem* self);
	[DllImport(Module1.NativeModule)] internal static extern void ToolbarItem_type(ToolbarItem* self, ToolbarItem.Type value);
	[DllImport(Module1.NativeModule)] internal static extern int ToolbarItem_width(ToolbarItem* self);

	public partial struct ToolbarItem
	{
		[DllImport(Module1.NativeModule)] internal static extern void List_AppendToolbarItem(ToolbarItem.List* self, ToolbarItem* item);
		[DllImport(Module1.NativeModule)] internal static extern int List_Count(ToolbarItem.List* self);
		[DllImport(Module1.NativeModule)] internal static extern void List_destroy(ToolbarItem.List* self);
		[DllImport(Module1.NativeModule)] internal static extern ToolbarItem* List_GetAt(ToolbarItem.List* self, ulong index);
		[DllImport(Module1.NativeModule)] internal static extern void List_insertAt(ToolbarItem.List* self, ulong index, ToolbarItem* item);
		[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool List_IsEmpty(ToolbarItem.List* self);
		[DllImport(Module1.NativeModule)] internal static extern void List_RemoveAll(ToolbarItem.List* self);
		[DllImport(Module1.NativeModule)] internal static extern void List_RemoveAt(ToolbarItem.List* self, ulong index);
	}

	/// <summary>
	/// Destroys and frees an object of the engine.
	/// </summary>
	internal static class HelperRoutines
	{
		[DllImport(Module1.NativeModule)] internal static extern void delete(void* self);
	}
}
