using System;
using System.Runtime.InteropServices;

// The native functions of this mixed assembly's lost native half (the AutoCam engine thunks, the C++
// runtime's start-up and container code) that Module1 and the wrappers call. They do not run here.
// Blocks that the wrappers construct in place come from the process heap through Marshal, and the
// C++ runtime's lock object lives in a GCHandle, as the rest of Module1 expects.
internal unsafe partial class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Components.AutoCamLink.dll";

	// The C++ runtime's start-up state (Module1.ObserverHandlesAndStartup.cs, Module1.GuardedLoadAndLocks.cs); the DllMain reasons start unset.
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static void* StoredHandle;
	internal static int LockCount;
	internal static delegate*<void>* cok;
	internal static delegate*<void>* col;
	internal static ulong coj;
	internal static delegate*<void>* __onexitbegin_app_domain;
	internal static delegate*<void>* __onexitend_app_domain;
	internal static ulong __exit_list_size_app_domain;
	internal static int cmc;
	internal static int clu;
	internal static int clw;
	internal static bool cll;
	internal static bool cly;
	internal static bool cma;
	internal static bool cmb;
	internal static bool cmk;
	internal static CrtImplementationDetails.Progress.State clj;
	internal static CrtImplementationDetails.Progress.State clo;
	internal static CrtImplementationDetails.Progress.State clr;
	internal static CrtImplementationDetails.Progress.State clz;

	internal static void* @new(ulong size)
	{
		return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
	}

	internal static void delete(void* block)
	{
		Marshal.FreeHGlobal((IntPtr)block);
	}

	/// <summary>
	/// Keeps value as the lock object, in a new handle in the stored slot.
	/// </summary>
	internal static void drf(object value)
	{
		StoredHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The lock object, or null when none is stored.
	/// </summary>
	internal static object drg()
	{
		ValueType handle = GetStoredHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Frees the stored lock object's handle and clears the slot.
	/// </summary>
	internal static void drh()
	{
		ValueType handle = GetStoredHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			StoredHandle = null;
		}
	}

	// Exit callbacks registered by RegisterExitCleanupA/B and RegisterExitHandler.
	[DllImport(NativeModule)] internal static extern void cqt();
	[DllImport(NativeModule)] internal static extern void cqv();
	[DllImport(NativeModule)] internal static extern void dlx();
	[DllImport(NativeModule)] internal static extern void _atexit_m(delegate*<void> function);
	[DllImport(NativeModule)] internal static extern void _cexit();
	[DllImport(NativeModule)] internal static extern void __ExceptionPtrCopy(void* dest, void* src);
	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern std.AyPointer* crh(std.AyPointer* self, std.AyPointer* right, ulong pos, ulong count);
	[DllImport(NativeModule)] internal static extern std.AyPointer* ctf(std.AyPointer* self, std.AyPointer* last, std.AyPointer* dest, std.NativeStructC* al, long unused, std._Nonscalar_ptr_iterator_tag tag);
	[DllImport(NativeModule)] internal static extern int ctm(char* psz, ulong cchMax, ulong* pcchLength);
	[DllImport(NativeModule)] internal static extern void cwf(std.HgContainer* self);
	[DllImport(NativeModule)] internal static extern void czo(DelayLoadDependencies._structModules* self, ulong count, DelayLoadDependencies._structModules* pval, std.NativeHandleA* al, long unused, std._Nonscalar_ptr_iterator_tag tag);
	[DllImport(NativeModule)] internal static extern DelayLoadDependencies._structModules* czz(DelayLoadDependencies._structModules* self, DelayLoadDependencies._structModules* last, DelayLoadDependencies._structModules* dest, std.NativeHandleA* al, long unused, std._Nonscalar_ptr_iterator_tag tag);
	[DllImport(NativeModule)] internal static extern void daa(std.NativeHandleA* self, DelayLoadDependencies._structModules* pdest, DelayLoadDependencies._structModules* src);
	[DllImport(NativeModule)] internal static extern void dak(int hr);
	[DllImport(NativeModule)] internal static extern void DestroyModulesRange(DelayLoadDependencies._structModules* self, DelayLoadDependencies._structModules* last, std.NativeHandleA* al, std._Nonscalar_ptr_iterator_tag tag);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dpx();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dpy();
	[DllImport(NativeModule)] internal static extern void dqb();
	[DllImport(NativeModule)] internal static extern void dqp(CrtImplementationDetails.LanguageSupport* self);
	[DllImport(NativeModule)] internal static extern void dqs();
	[DllImport(NativeModule)] internal static extern void dru(long value);
	[DllImport(NativeModule)] internal static extern void drz(std.exception* self);
	[DllImport(NativeModule)] internal static extern void dsb(AutoCam.Vector2* self);
	[DllImport(NativeModule)] internal static extern void dse(AutoCam.Vector3* self);
	[DllImport(NativeModule)] internal static extern void dsk(AutoCam.Box2* self);
	[DllImport(NativeModule)] internal static extern void dsl(AutoCam.CameraParameters* self);
	[DllImport(NativeModule)] internal static extern void dsw(AutoCam.CameraParameters* self);
	[DllImport(NativeModule)] internal static extern void due(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern void dvn(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern void dvr(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern void dvv(AutoCam.RewindHistory* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ViewCube* dxy(AutoCam.ViewCubeObserver* self);
	[DllImport(NativeModule)] internal static extern void eat(AutoCam.ToolbarItem* self);
	[DllImport(NativeModule)] internal static extern void eau(AutoCam.ToolbarItem.List* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* edl(AutoCam.ShotEditor* self);
	[DllImport(NativeModule)] internal static extern AutoCam.DynamicIcon2D* edw(AutoCam.ShotEditor* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Cam3DController* eej(AutoCam.Cam3DControllerObserver* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Storyboard* efd(AutoCam.StoryboardObserver* self);
	[DllImport(NativeModule)] internal static extern AutoCam.SteeringWheel* ehy(AutoCam.SteeringWheelObserver* self);
	[DllImport(NativeModule)] internal static extern char* fdn(char* str, char ch);
	[DllImport(NativeModule)] internal static extern void AssignCameraParameters(AutoCam.CameraParameters* self, AutoCam.CameraParameters* value);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* ConstructSequence(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* ConstructShotSpecification(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* ConstructShotSpecification(AutoCam.ShotSpecification* self, AutoCam.CameraParameters* cameraParams);
	[DllImport(NativeModule)] internal static extern AutoCam.Story* ConstructStory(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern void DestructCameraParameters(AutoCam.CameraParameters* self);
	[DllImport(NativeModule)] internal static extern void DestructSequence(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern void DestructShotSpecification(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern void DestructStory(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern void dry(void* array);
	[DllImport(NativeModule)] internal static extern AutoCam.Vector2* dsa(AutoCam.Vector2* self, double value);
	[DllImport(NativeModule)] internal static extern void dsc(AutoCam.Vector2* self, AutoCam.Vector2* other);
	[DllImport(NativeModule)] internal static extern AutoCam.Vector3* dsd(AutoCam.Vector3* self, double value);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dsq(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dsr(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Storyboard.Mode dss(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dst(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dsu(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dsv(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern void duf(AutoCam.Storyboard* self, AutoCam.StoryboardObserver* observer);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dug(AutoCam.Storyboard* self, AutoCam.StoryboardObserver* observer);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool duh(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dui(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern void duj(AutoCam.Storyboard* self, AutoCam.Story* story);
	[DllImport(NativeModule)] internal static extern AutoCam.Story* duk(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dul(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dum(AutoCam.Storyboard* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] internal static extern AutoCam.DynamicIcon2D* dun(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern void duo(AutoCam.Storyboard* self, AutoCam.Sequence* sequence, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern void dup(AutoCam.Storyboard* self, AutoCam.Sequence* sequence, AutoCam.Sequence* before);
	[DllImport(NativeModule)] internal static extern void duq(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot, AutoCam.ShotSpecification* before);
	[DllImport(NativeModule)] internal static extern void dur(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern void dus(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* dut(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern void duu(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* duv(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* duw(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dux(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* duy(AutoCam.Storyboard* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool duz(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dva(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dvb(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dvc(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot, [MarshalAs(UnmanagedType.U1)] bool looped);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dvd(AutoCam.Storyboard* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dve(AutoCam.Storyboard* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dvf(AutoCam.Storyboard* self, AutoCam.Story* story);
	[DllImport(NativeModule)] internal static extern void dvg(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern void dvh(AutoCam.Storyboard* self, int x, int y);
	[DllImport(NativeModule)] internal static extern void dvi(AutoCam.Storyboard* self, int viewportWidth, int viewportHeight);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dwl(AutoCam.Storyboard* self);
	[DllImport(NativeModule)] internal static extern void dwm(AutoCam.Storyboard* self, AutoCam.Storyboard.Mode value);
	[DllImport(NativeModule)] internal static extern void dwn(AutoCam.Storyboard* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(NativeModule)] internal static extern uint SequenceAddShot(AutoCam.Sequence* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SequenceDeleteShot(AutoCam.Sequence* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* SequenceGetFirstShot(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* SequenceGetShot(AutoCam.Sequence* self, uint index);
	[DllImport(NativeModule)] internal static extern uint SequenceInsertShot(AutoCam.Sequence* self, uint index, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SequenceIsEmpty(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern void SequenceMoveShot(AutoCam.Sequence* self, AutoCam.ShotSpecification* toMove, AutoCam.ShotSpecification* before);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification* SequenceRemoveShot(AutoCam.Sequence* self, AutoCam.ShotSpecification* shot);
	[DllImport(NativeModule)] internal static extern uint SequenceShotCount(AutoCam.Sequence* self);
	[DllImport(NativeModule)] internal static extern void ShotAddRecordedElement(AutoCam.ShotSpecification* self, AutoCam.ShotSpecification.RecordedElement* e);
	[DllImport(NativeModule)] internal static extern void ShotAddRecordedElement(AutoCam.ShotSpecification* self, AutoCam.CameraParameters* camera, double elapsedTime);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ShotBeginShot(AutoCam.ShotSpecification* self, AutoCam.CameraOperations* cameraOps);
	[DllImport(NativeModule)] internal static extern void ShotClearRecordedElements(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.CameraParameters* ShotGetCameraParameters(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.TargetCamPos ShotGetCameraPosition(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetDuration(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetInOutDistance(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetLeftRightAngle(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetLeftRightDistance(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ShotGetLookAtCenterOfInterest(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification.RecordedElement* ShotGetRecordedElement(AutoCam.ShotSpecification* self, uint j);
	[DllImport(NativeModule)] internal static extern double ShotGetTransitionDuration(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification.TransitionType ShotGetTransitionType(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ShotSpecification.ShotType ShotGetType(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetUpDownAngle(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern double ShotGetUpDownDistance(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern int ShotRecordedElementCount(AutoCam.ShotSpecification* self);
	[DllImport(NativeModule)] internal static extern void ShotSetCameraParameters(AutoCam.ShotSpecification* self, AutoCam.CameraParameters* value);
	[DllImport(NativeModule)] internal static extern void ShotSetCameraPosition(AutoCam.ShotSpecification* self, AutoCam.TargetCamPos value);
	[DllImport(NativeModule)] internal static extern void ShotSetDuration(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetInOutDistance(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetLeftRightAngle(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetLeftRightDistance(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetLookAtCenterOfInterest(AutoCam.ShotSpecification* self, [MarshalAs(UnmanagedType.U1)] bool value);
	[DllImport(NativeModule)] internal static extern void ShotSetTransitionDuration(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetTransitionType(AutoCam.ShotSpecification* self, AutoCam.ShotSpecification.TransitionType value);
	[DllImport(NativeModule)] internal static extern void ShotSetType(AutoCam.ShotSpecification* self, AutoCam.ShotSpecification.ShotType value);
	[DllImport(NativeModule)] internal static extern void ShotSetUpDownAngle(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern void ShotSetUpDownDistance(AutoCam.ShotSpecification* self, double value);
	[DllImport(NativeModule)] internal static extern uint StoryAddSequence(AutoCam.Story* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] internal static extern AutoCam.Storyboard* StoryboardInstance(AutoCam.StoryboardObserver* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool StoryDeleteSequence(AutoCam.Story* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* StoryGetFirstSequence(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* StoryGetSequence(AutoCam.Story* self, uint index);
	[DllImport(NativeModule)] internal static extern uint StoryInsertSequence(AutoCam.Story* self, uint index, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool StoryIsEmpty(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern void StoryMoveSequence(AutoCam.Story* self, AutoCam.Sequence* toMove, AutoCam.Sequence* before);
	[DllImport(NativeModule)] internal static extern AutoCam.Sequence* StoryRemoveSequence(AutoCam.Story* self, AutoCam.Sequence* sequence);
	[DllImport(NativeModule)] internal static extern uint StorySequenceCount(AutoCam.Story* self);
	[DllImport(NativeModule)] internal static extern int ViewCubeActiveGeometryPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern int ViewCubeActiveOverlayPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern char* ViewCubeActiveUCS(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeAddObserver(AutoCam.ViewCube* self, AutoCam.ViewCubeObserver* observer);
	[DllImport(NativeModule)] internal static extern void ViewCubeAlignToOrbitUpDirection(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern int ViewCubeClosestGeometryPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern AutoCam.ViewCubeParameters* ViewCubeGetParameters(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern int ViewCubeGetScreenSize(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsDragActive(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseInRegion(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseOnCompassPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseOnGeometryPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseOnOverlayPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseOnPart(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeIsMouseOnUCSMenu(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern void ViewCubeLockToCurrentSelection(AutoCam.ViewCube* self, [MarshalAs(UnmanagedType.U1)] bool arg);
	[DllImport(NativeModule)] internal static extern AutoCam.Vector3* ViewCubeClosestViewDirection(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Vector3* ViewCubeActivePartDirection(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] internal static extern AutoCam.Vector3* ViewCubeGeometryPartDirection(AutoCam.ViewCube* self, int n);
	[DllImport(NativeModule)] internal static extern AutoCam.ViewCube* ViewCubeObserverGetViewCube(AutoCam.ViewCubeObserver* self);
	[DllImport(NativeModule)] internal static extern void ViewCubeRemoveObserver(AutoCam.ViewCube* self, AutoCam.ViewCubeObserver* observer);
	[DllImport(NativeModule)] internal static extern void ViewCubeSetViewportMousePosition(AutoCam.ViewCube* self, int mouseX, int mouseY);
	[DllImport(NativeModule)] internal static extern void ViewCubeSetViewportSize(AutoCam.ViewCube* self, int viewportWidth, int viewportHeight);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeViewOnPartAxis(AutoCam.ViewCube* self);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ViewCubeViewOnPrincipalAxis(AutoCam.ViewCube* self);

	// Win32 and C runtime functions the native half imports.
	[DllImport("kernel32.dll")] internal static extern uint GetEnvironmentVariableW(char* lpName, char* lpBuffer, uint nSize);
	[DllImport("kernel32.dll")] internal static extern void* EncodePointer(void* ptr);
	[DllImport("kernel32.dll")] internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section);
	[DllImport("oleaut32.dll")] internal static extern char* SysAllocStringByteLen(long psz, uint len);
	[DllImport("oleaut32.dll")] internal static extern uint SysStringByteLen(ulong bstr);
	[DllImport("oleaut32.dll")] internal static extern int VariantCopy(tagVARIANT* dest, tagVARIANT* src);
	[DllImport("msvcrt.dll")] internal static extern void* memmove(void* dest, void* src, ulong count);
	[DllImport("msvcrt.dll")] internal static extern int memcpy_s(void* dest, ulong destSize, void* src, ulong count);
	[DllImport("msvcrt.dll")] internal static extern int memmove_s(void* dest, ulong destSize, void* src, ulong count);
}
