using System;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.AutoCamLink;

// The native functions of this mixed assembly's lost native half that the wrapper types call
// (NativeWrapperTypes.cs, NativeWrapperTypesMethodTable.cs). They do not run here. The blocks that the
// wrappers construct in place come from the process heap through Marshal.
internal static unsafe partial class NativeMethods
{
	internal static void* operator_new(int size)
	{
		return Marshal.AllocHGlobal(size).ToPointer();
	}

	internal static void operator_delete(void* block)
	{
		Marshal.FreeHGlobal((IntPtr)block);
	}

	[DllImport(Module1.NativeModule)] internal static extern AutoCam.Sequence* __AutoCam_ShotEditor_Sequence_P_get(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.DynamicIcon2D* __AutoCam_ShotEditor_Thumbnail_get(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern double ApplicationParameters_GetFlyMoveMultiplier(AutoCam.ApplicationParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void ApplicationParameters_SetFlyMoveMultiplier(AutoCam.ApplicationParameters* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern void Box2_destructor(AutoCam.Box2* self);
	[DllImport(Module1.NativeModule)] internal static extern CameraOperationsNative* CameraOperationsNative_constructor(CameraOperationsNative* self, CameraOps cameraOps);
	[DllImport(Module1.NativeModule)] internal static extern void CameraOperationsNative_destructor(CameraOperationsNative* self);
	[DllImport(Module1.NativeModule)] internal static extern void CameraParameters_assign(AutoCam.CameraParameters* self, AutoCam.CameraParameters* other);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.CameraParameters* CameraParameters_constructor(AutoCam.CameraParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.CameraParameters* CameraParameters_copy_constructor(AutoCam.CameraParameters* self, AutoCam.CameraParameters* other);
	[DllImport(Module1.NativeModule)] internal static extern void CameraParameters_destructor(AutoCam.CameraParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern double CameraParameters_GetHorizontalFOV(AutoCam.CameraParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern double CameraParameters_GetVerticalFOV(AutoCam.CameraParameters* self);
	[DllImport(Module1.NativeModule)] internal static extern void CameraParameters_SetHorizontalFOV(AutoCam.CameraParameters* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern void CameraParameters_SetVerticalFOV(AutoCam.CameraParameters* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern int DynamicIcon2D_GetID(AutoCam.DynamicIcon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.Box2* Icon2D_GetBounds(AutoCam.Icon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern double Icon2D_GetHeight(AutoCam.Icon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_GetIcon2DCoords(AutoCam.Icon2D* self, AutoCam.Vector2* location, AutoCam.Vector2* nativeRef);
	[DllImport(Module1.NativeModule)] internal static extern double Icon2D_GetOpacity(AutoCam.Icon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.Vector2* Icon2D_GetPosition(AutoCam.Icon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern double Icon2D_GetWidth(AutoCam.Icon2D* self);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_Move(AutoCam.Icon2D* self, AutoCam.Vector2* delta);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_SetBounds(AutoCam.Icon2D* self, AutoCam.Box2* value);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_SetOpacity(AutoCam.Icon2D* self, double value);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_SetPosition(AutoCam.Icon2D* self, AutoCam.Vector2* value);
	[DllImport(Module1.NativeModule)] internal static extern void Icon2D_SetSize(AutoCam.Icon2D* self, double width, double height);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Box2_GetLocalCoords(AutoCam.Box2* self, AutoCam.Vector2* point, AutoCam.Vector2* nativeRef);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Box2_IsPointInside(AutoCam.Box2* self, AutoCam.Vector2* point);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_AddElementSubrecord_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_AddObserver_Observer(AutoCam.RewindHistory* self, AutoCam.RewindHistoryObserver* observer);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_BeginElementRecord_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_EndElementRecord_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_GetElementCamera_i_Cam(AutoCam.RewindHistory* self, int index, AutoCam.CameraParameters* cameraParameters);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_GetInterpolatedCamera_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* cameraParameters);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_GetTransitionCamera_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* cameraParameters);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_IsTimelineEmpty(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_IsTimelineOpen(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_SetCurrentElementIndex_i(AutoCam.RewindHistory* self, int index);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_ShiftBackOneElement(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_UpdateCurrentElement_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RewindHistory_UpdateLastElement_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ShotEditor_CanRecordWalk(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ShotEditor_GetIsRecordingWalk(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ShotEditor_ResetParameters(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CameraOperationsNative_UpdateOperationParams(CameraOperationsNative* self, int cursorX, int cursorY, eOperationType_t type);
	[DllImport(Module1.NativeModule)] internal static extern RendererNative* RendererNative_constructor(RendererNative* self);
	[DllImport(Module1.NativeModule)] internal static extern void RendererNative_destructor(RendererNative* self);
	[DllImport(Module1.NativeModule)] internal static extern void RendererNative_FlushQueuedRequests(RendererNative* self);
	[DllImport(Module1.NativeModule)] internal static extern int RewindHistory_AddHistoryElement_Cam_b(AutoCam.RewindHistory* self, AutoCam.CameraParameters* elementCamera, void* reserved);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_ClearHistory(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.RewindHistory* RewindHistory_constructor(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_destructor(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_Draw_Cam(AutoCam.RewindHistory* self, AutoCam.CameraParameters* camera);
	[DllImport(Module1.NativeModule)] internal static extern int RewindHistory_GetCurrentElementIndex(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern int RewindHistory_GetElementCount(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern int RewindHistory_RemoveHistoryElements_i(AutoCam.RewindHistory* self, int count);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_RemoveObserver_Observer(AutoCam.RewindHistory* self, AutoCam.RewindHistoryObserver* observer);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_SetAutoCam_CameraOps(AutoCam.RewindHistory* self, AutoCam.CameraOperations* camOps);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_SetRenderer_Renderer(AutoCam.RewindHistory* self, AutoCam.Renderer* renderer);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_SetThumbnailGapSize_dd(AutoCam.RewindHistory* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_SetThumbnailSize_dd(AutoCam.RewindHistory* self, float value);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_SetViewportSize_ii(AutoCam.RewindHistory* self, int viewportWidth, int viewportHeight);
	[DllImport(Module1.NativeModule)] internal static extern void RewindHistory_UpdateThumbnails(AutoCam.RewindHistory* self);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_CancelRecordWalk(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern AutoCam.ShotSpecification* ShotEditor_GetShot(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_PreviewShot(AutoCam.ShotEditor* self, [MarshalAs(UnmanagedType.U1)] bool looped);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_RecordWalk(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_ResetCamera(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_SaveChanges(AutoCam.ShotEditor* self);
	[DllImport(Module1.NativeModule)] internal static extern void ShotEditor_SetStoryboard_Storyboard(AutoCam.ShotEditor* self, AutoCam.Storyboard* storyboard);
	[DllImport(Module1.NativeModule)] internal static extern void Vector2_assign(AutoCam.Vector2* self, AutoCam.Vector2* value);
	[DllImport(Module1.NativeModule)] internal static extern void Vector3_assign(AutoCam.Vector3* self, AutoCam.Vector3* value);
}
