/*
 * Declares the static state and the native entry points through which this module's managed code
 * reaches the C runtime, Windows kernel32 and a native geometry, solid-modelling and feature
 * library. The fixed-address static fields hold start-up progress values, counters and the begin,
 * end and size of a list of native function pointers, all at addresses native code can keep. Most
 * entry points are Cdecl DllImports against NativeModule that save the native last-error code and
 * skip the runtime security stack walk. Native objects cross only as raw pointers, so callers work
 * in unsafe code and pair each Create call with its Destroy or release call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ASM;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.Components.UCASMInterface;

#pragma warning disable 1591

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can hold a pointer to it across calls; the field holds a
	/// CrtImplementationDetails.Progress.State value.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressState1;

	/// <summary>
	/// One-byte CLR bool at a fixed address, so native code that reads or writes it through a
	/// pointer sees the same byte the managed side uses.
	/// </summary>
	[FixedAddressValueType]
	internal static bool moduleFlag;

	/// <summary>
	/// Second fixed-address Progress.State value, kept apart from progressState1 so each tracks its
	/// own step.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressState2;

	/// <summary>
	/// Third fixed-address Progress.State value; like the others it can be reached through a stable
	/// native pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressState3;

	/// <summary>
	/// Fixed-address 32-bit counter; a stable address lets it be handed to native code by pointer
	/// instead of being copied.
	/// </summary>
	[FixedAddressValueType]
	internal static int counter1;

	/// <summary>
	/// Second fixed-address 32-bit counter, separate storage from counter1.
	/// </summary>
	[FixedAddressValueType]
	internal static int counter2;

	/// <summary>
	/// Fourth fixed-address Progress.State value.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressState4;

	/// <summary>
	/// Unsigned 64-bit size that goes with the begin and end pointers below; being a ulong it
	/// cannot hold a negative value, so any code that subtracts from it must check for zero first
	/// or it wraps to a huge number.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Pointer to the first slot of a run of parameterless native function pointers. Together with
	/// __onexitend_app_domain it bounds the filled part of that run, so the filled count is end
	/// minus begin in slots: with begin at slot address A and end at A plus three slots, three
	/// entries are filled.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End bound for the run that starts at __onexitbegin_app_domain; when it equals the begin
	/// pointer the run is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Fixed-address integer state for module initialisation, readable by native code through a
	/// pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitState;

	/// <summary>
	/// Fixed-address untyped native pointer tied to module initialisation; being void* it carries
	/// no type, so the code that reads it decides what it points to.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* moduleInitCookie;

	/// <summary>
	/// Windows kernel32 call that turns a value produced by EncodePointer in the same process back
	/// into a usable address. It sets no CallingConvention, so the platform default applies, unlike
	/// the Cdecl imports further down. The ReliabilityContract allows it inside constrained
	/// execution regions such as cleanup paths.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// C runtime export that returns the encoded form of a null pointer, so a stored encoded
	/// pointer can be compared with it directly instead of being decoded first. It is bound with
	/// Cdecl, the convention C runtime exports use.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Counterpart of DecodePointer: a value encoded here decodes correctly only within the same
	/// process, so encoded pointers must not be saved to disk or passed to another process.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// First of the Cdecl imports bound to NativeModule. SetLastError makes the marshaler save the
	/// native last-error code after each such call for Marshal.GetLastWin32Error, and
	/// SuppressUnmanagedCodeSecurity drops the runtime security stack walk, making calls cheaper
	/// while leaving permission checks to callers. This one takes a raw std::locale::facet pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void LocaleFacetDestroy(std.locale.facet* p0);

	/// <summary>
	/// Tears down a plane at the given pointer; call it once per pointer that AcGePlaneCreate set
	/// up, since nothing on the managed side tracks which pointers are still live.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void AcGePlaneDestroy(AcGePlane* p0);

	/// <summary>
	/// Counterpart of AcGeLine3dCreate; the same once-per-pointer rule applies.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AcGeLine3dDestroy(AcGeLine3d* p0);

	/// <summary>
	/// Counterpart of both AcGeCircArc3dCreate overloads, whichever one initialised the arc.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void AcGeCircArc3dDestroy(AcGeCircArc3d* p0);

	/// <summary>
	/// Applies the AcGeMatrix3d at p1 to the entity at p0. Arc, line and other geometry pointers
	/// must be cast explicitly to AcGeEntity3d* to reach it, because C# pointer types do not
	/// convert to a base type on their own.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGeEntity3d* AcGeEntity3dTransformBy(AcGeEntity3d* p0, AcGeMatrix3d* p1);

	/// <summary>
	/// Overload that takes a point, a vector and a radius: the point and vector are read through
	/// pointers while the radius passes by value as a double. The result has the same pointer type
	/// as p0.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGeCircArc3d* AcGeCircArc3dCreate(AcGeCircArc3d* p0, AcGePoint3d* p1, AcGeVector3d* p2, double p3);

	/// <summary>
	/// Single-argument overload with no geometry supplied; C# picks between the two overloads by
	/// argument count alone.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGeCircArc3d* AcGeCircArc3dCreate(AcGeCircArc3d* p0);

	/// <summary>
	/// Has no DllImport attribute and relies on MethodImplOptions.Unmanaged with PreserveSig, so
	/// the returned pointer comes back as is, with no HRESULT translation into an exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSMVector3d* VCSMVector3dCreate(VCSMVector3d* p0);

	/// <summary>
	/// Release call for native memory taken as void*, so any native pointer type converts to it;
	/// once a pointer has gone through here it must not be used or released again.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Array form of the release call; a block must go to the release form that matches how it was
	/// allocated, so single-object and array releases are not interchangeable.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DeleteArray(void* p0);

	/// <summary>
	/// Builds a plane at p0 from a point (p1) and a vector (p2), in that order; DataPlaneCreate
	/// below takes its normal and origin the other way round.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGePlane* AcGePlaneCreate(AcGePlane* p0, AcGePoint3d* p1, AcGeVector3d* p2);

	/// <summary>
	/// Single-argument matrix creation; SetCoordSystem can then fill the matrix from an origin and
	/// three axes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGeMatrix3d* AcGeMatrix3dCreate(AcGeMatrix3d* p0);

	/// <summary>
	/// Fills the matrix at p0 from an origin point p1 and three axis vectors p2, p3 and p4, and
	/// returns a matrix pointer so calls can be chained. AcGeMatrix3dGetCoordSystem reads the same
	/// four pieces back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGeMatrix3d* AcGeMatrix3dSetCoordSystem(AcGeMatrix3d* p0, AcGePoint3d* p1, AcGeVector3d* p2, AcGeVector3d* p3, AcGeVector3d* p4);

	/// <summary>
	/// Reads the matrix at p0 out into four caller-supplied buffers, p1 for the origin and p2 to p4
	/// for the axes; each must point to writable storage of the right type, since nothing checks
	/// them here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AcGeMatrix3dGetCoordSystem(AcGeMatrix3d* p0, AcGePoint3d* p1, AcGeVector3d* p2, AcGeVector3d* p3, AcGeVector3d* p4);

	/// <summary>
	/// Transforms the point at p0 by the matrix at p1 and returns a point pointer, the point
	/// counterpart of AcGeEntity3dTransformBy.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGePoint3d* AcGePoint3dTransformBy(AcGePoint3d* p0, AcGeMatrix3d* p1);

	/// <summary>
	/// Builds a line at p0 from a point and a direction vector; AcGeLinearEnt3dPointOnLine and
	/// AcGeLinearEnt3dDirection read those two back out.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGeLine3d* AcGeLine3dCreate(AcGeLine3d* p0, AcGePoint3d* p1, AcGeVector3d* p2);

	/// <summary>
	/// Two-pointer overload that takes another collection at p1 besides the target at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSCollection* VCSCollectionCreate(VCSCollection* p0, VCSCollection* p1);

	/// <summary>
	/// Single-pointer overload for a collection built without a source.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCSCollection* VCSCollectionCreate(VCSCollection* p0);

	/// <summary>
	/// Ends the life of a collection made by either VCSCollectionCreate overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VCSCollectionDestroy(VCSCollection* p0);

	/// <summary>
	/// Adds an untyped void* item, so the collection keeps no record of element types; callers
	/// reading items back must know what was stored.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VCSCollectionAdd(VCSCollection* p0, void* p1);

	/// <summary>
	/// Builds a VCSM matrix from an origin and three axis vectors, the same shape as
	/// AcGeMatrix3dSetCoordSystem but on the separate VCSM types.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSMMatrix3d* VCSMMatrix3dCreate(VCSMMatrix3d* p0, VCSMPoint3d* p1, VCSMVector3d* p2, VCSMVector3d* p3, VCSMVector3d* p4);

	/// <summary>
	/// Overload that builds the matrix at p0 from another matrix at p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCSMMatrix3d* VCSMMatrix3dCreate(VCSMMatrix3d* p0, VCSMMatrix3d* p1);

	/// <summary>
	/// Single-argument VCSM matrix creation.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCSMMatrix3d* VCSMMatrix3dCreate(VCSMMatrix3d* p0);

	/// <summary>
	/// VCSM twin of AcGeMatrix3dSetCoordSystem. The AcGe and VCSM point and vector types are
	/// distinct pointer types, so values cannot be handed from one family to the other without
	/// copying them across.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSMMatrix3d* VCSMMatrix3dSetCoordSystem(VCSMMatrix3d* p0, VCSMPoint3d* p1, VCSMVector3d* p2, VCSMVector3d* p3, VCSMVector3d* p4);

	/// <summary>
	/// Reads origin and axes back into four caller buffers, mirroring AcGeMatrix3dGetCoordSystem.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void VCSMMatrix3dGetCoordSystem(VCSMMatrix3d* p0, VCSMPoint3d* p1, VCSMVector3d* p2, VCSMVector3d* p3, VCSMVector3d* p4);

	/// <summary>
	/// Takes two untyped pointers to exception-holder storage; both must point at valid storage of
	/// the size the native side expects.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Overload taking a second exception at p1 as its source; the overload at the end of the file
	/// takes a string pointer instead.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.exception* StdExceptionCreate(std.exception* p0, std.exception* p1);

	/// <summary>
	/// Ends the life of an exception object made by either StdExceptionCreate overload.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void StdExceptionDestroy(std.exception* p0);

	/// <summary>
	/// Builds a VCSM line from a point and a direction, the VCSM counterpart of AcGeLine3dCreate.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCSMLine3d* VCSMLine3dCreate(VCSMLine3d* p0, VCSMPoint3d* p1, VCSMVector3d* p2);

	/// <summary>
	/// Writes a point on the plane into the buffer at p1 and returns a point pointer; the plane
	/// must be passed as the base AcGePlanarEnt* type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGePoint3d* AcGePlanarEntPointOnPlane(AcGePlanarEnt* p0, AcGePoint3d* p1);

	/// <summary>
	/// Writes the plane normal into the vector buffer at p1; with AcGePlanarEntPointOnPlane it
	/// recovers the point and vector a plane was built from.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AcGeVector3d* AcGePlanarEntNormal(AcGePlanarEnt* p0, AcGeVector3d* p1);

	/// <summary>
	/// Writes the arc centre into p1; with AcGeCircArc3dNormal and AcGeCircArc3dRadius it recovers
	/// the three inputs of the three-argument create overload.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGePoint3d* AcGeCircArc3dCenter(AcGeCircArc3d* p0, AcGePoint3d* p1);

	/// <summary>
	/// Writes the arc normal into the caller's vector buffer p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGeVector3d* AcGeCircArc3dNormal(AcGeCircArc3d* p0, AcGeVector3d* p1);

	/// <summary>
	/// Returns the radius directly as a double rather than through a buffer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double AcGeCircArc3dRadius(AcGeCircArc3d* p0);

	/// <summary>
	/// Writes a point of the line into p1; the line must be passed as the base AcGeLinearEnt3d*
	/// type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AcGePoint3d* AcGeLinearEnt3dPointOnLine(AcGeLinearEnt3d* p0, AcGePoint3d* p1);

	/// <summary>
	/// Writes the line direction into the buffer p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe AcGeVector3d* AcGeLinearEnt3dDirection(AcGeLinearEnt3d* p0, AcGeVector3d* p1);

	/// <summary>
	/// Takes no arguments and returns a VCSSystem pointer; like the other PreserveSig entries, it
	/// has no DllImport.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSSystem* GetVCSSystem();

	/// <summary>
	/// Builds a VCSM plane from a point and a vector.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe VCSMPlane* VCSMPlaneCreate(VCSMPlane* p0, VCSMPoint3d* p1, VCSMVector3d* p2);

	/// <summary>
	/// Builds a VCSM circle from a centre point, a normal vector and a radius passed by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCSMCircle3d* VCSMCircle3dCreate(VCSMCircle3d* p0, VCSMPoint3d* p1, VCSMVector3d* p2, double p3);

	/// <summary>
	/// Takes a std::_Container_base0 pointer; the container must still be valid when it is passed.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ContainerOrphanAll(std._Container_base0* p0);

	/// <summary>
	/// Single-argument checksum creation; a second overload further down also takes a string
	/// pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe UCFeatureChecksum* FeatureChecksumCreate(UCFeatureChecksum* p0);

	/// <summary>
	/// Builds name-tag data at p0 from two ints; NameTagDataGetFirst and NameTagDataGetSecond read
	/// ints back from the same object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe NameTagData* NameTagDataCreate(NameTagData* p0, int p1, int p2);

	/// <summary>
	/// Returns an int read from the name-tag object.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int NameTagDataGetFirst(NameTagData* p0);

	/// <summary>
	/// Returns the second int read from the name-tag object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int NameTagDataGetSecond(NameTagData* p0);

	/// <summary>
	/// Passes FeatureTypeEnum by value, so it travels as the enum's underlying integer;
	/// FRFeatureGetType reads it back.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FRFeatureSetType(FRFeature* p0, FeatureTypeEnum p1);

	/// <summary>
	/// Returns a pointer to a std container type; the pointer refers to native memory, so it is
	/// valid only while the feature at p0 exists.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.ht* FRFeatureGetList(FRFeature* p0);

	/// <summary>
	/// Stores an int index on the feature; it is passed by value.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FRFeatureSetIndex(FRFeature* p0, int p1);

	/// <summary>
	/// Reads the first index stored on an occurrence; PatternOccurrenceSetFirstIndex writes it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int PatternOccurrenceGetFirstIndex(PatternOccurrence* p0);

	/// <summary>
	/// Writes the first index as an int passed by value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PatternOccurrenceSetFirstIndex(PatternOccurrence* p0, int p1);

	/// <summary>
	/// Reads the second index of an occurrence.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PatternOccurrenceGetSecondIndex(PatternOccurrence* p0);

	/// <summary>
	/// Writes the second index of an occurrence.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PatternOccurrenceSetSecondIndex(PatternOccurrence* p0, int p1);

	/// <summary>
	/// Returns a std container pointer for the pattern's features, native memory tied to the
	/// pattern object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.hu* FeaturePatternGetFeatures(FeaturePattern* p0);

	/// <summary>
	/// Returns the pattern's count as an int; FeaturePatternSetCount writes it.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int FeaturePatternGetCount(FeaturePattern* p0);

	/// <summary>
	/// Writes the pattern's count; as an int it can carry zero or negative values, and nothing here
	/// rejects them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FeaturePatternSetCount(FeaturePattern* p0, int p1);

	/// <summary>
	/// Returns a position pointer itself, while CircularPatternGetOrigin fills a buffer the caller
	/// supplies; the two styles need different handling of the result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe position* CircularPatternGetAxisPoint(FeatureCircularPattern* p0);

	/// <summary>
	/// Returns the pattern angle as a double, by value.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double CircularPatternGetAngle(FeatureCircularPattern* p0);

	/// <summary>
	/// Returns a unit_vector pointer for the axis direction, held in native memory.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe unit_vector* CircularPatternGetAxisDirection(FeatureCircularPattern* p0);

	/// <summary>
	/// Reads the number of circular-pattern instances as an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int CircularPatternGetCount(FeatureCircularPattern* p0);

	/// <summary>
	/// Writes the circular-pattern count.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void CircularPatternSetCount(FeatureCircularPattern* p0, int p1);

	/// <summary>
	/// Reads the increment angle; nothing on this side converts between increment and total angle.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double CircularPatternGetIncrementAngle(FeatureCircularPattern* p0);

	/// <summary>
	/// Writes the increment angle by value.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void CircularPatternSetIncrementAngle(FeatureCircularPattern* p0, double p1);

	/// <summary>
	/// Reads the total angle as a double.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double CircularPatternGetTotalAngle(FeatureCircularPattern* p0);

	/// <summary>
	/// Writes the total angle; setting it and the increment angle are independent calls here.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void CircularPatternSetTotalAngle(FeatureCircularPattern* p0, double p1);

	/// <summary>
	/// The U1 return attribute marshals a one-byte C++ bool. Without it the default bool marshaling
	/// reads four bytes, a Win32 BOOL, and could pick up junk above the first byte.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CircularPatternGetFirstOption(FeatureCircularPattern* p0);

	/// <summary>
	/// The bool argument is also marshaled as one byte to match the native parameter.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void CircularPatternSetFirstOption(FeatureCircularPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Reads the second option flag as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool CircularPatternGetSecondOption(FeatureCircularPattern* p0);

	/// <summary>
	/// Writes the second option flag as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CircularPatternSetSecondOption(FeatureCircularPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Fills the caller's position buffer p1 with the origin and returns a position pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe position* CircularPatternGetOrigin(FeatureCircularPattern* p0, position* p1);

	/// <summary>
	/// Sets the origin from the position at p1, which the native side reads through the pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void CircularPatternSetOrigin(FeatureCircularPattern* p0, position* p1);

	/// <summary>
	/// Returns the first direction as a unit_vector pointer in native memory.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe unit_vector* RectangularPatternGetFirstDirection(FeatureRectangularPattern* p0);

	/// <summary>
	/// Sets the first direction from a unit_vector pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void RectangularPatternSetFirstDirection(FeatureRectangularPattern* p0, unit_vector* p1);

	/// <summary>
	/// Reads the instance count along the first direction.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int RectangularPatternGetFirstCount(FeatureRectangularPattern* p0);

	/// <summary>
	/// Writes the instance count along the first direction.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void RectangularPatternSetFirstCount(FeatureRectangularPattern* p0, int p1);

	/// <summary>
	/// Reads the spacing along the first direction as a double.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double RectangularPatternGetFirstSpacing(FeatureRectangularPattern* p0);

	/// <summary>
	/// Writes the spacing along the first direction.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RectangularPatternSetFirstSpacing(FeatureRectangularPattern* p0, double p1);

	/// <summary>
	/// Returns the second direction as a unit_vector pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe unit_vector* RectangularPatternGetSecondDirection(FeatureRectangularPattern* p0);

	/// <summary>
	/// Sets the second direction from a unit_vector pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void RectangularPatternSetSecondDirection(FeatureRectangularPattern* p0, unit_vector* p1);

	/// <summary>
	/// Reads the instance count along the second direction.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int RectangularPatternGetSecondCount(FeatureRectangularPattern* p0);

	/// <summary>
	/// Writes the instance count along the second direction.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void RectangularPatternSetSecondCount(FeatureRectangularPattern* p0, int p1);

	/// <summary>
	/// Reads the spacing along the second direction.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double RectangularPatternGetSecondSpacing(FeatureRectangularPattern* p0);

	/// <summary>
	/// Writes the spacing along the second direction.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void RectangularPatternSetSecondSpacing(FeatureRectangularPattern* p0, double p1);

	/// <summary>
	/// Reads the first option flag, marshaled as one byte.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool RectangularPatternGetFirstOption(FeatureRectangularPattern* p0);

	/// <summary>
	/// Reads the second option flag, marshaled as one byte.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool RectangularPatternGetSecondOption(FeatureRectangularPattern* p0);

	/// <summary>
	/// Writes the first option flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RectangularPatternSetFirstOption(FeatureRectangularPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Writes the second option flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RectangularPatternSetSecondOption(FeatureRectangularPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Returns the plane normal as a unit_vector pointer held by the FRDataPlane.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe unit_vector* DataPlaneGetNormal(FRDataPlane* p0);

	/// <summary>
	/// Returns the plane origin as a position pointer held by the FRDataPlane.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe position* DataPlaneGetOrigin(FRDataPlane* p0);

	/// <summary>
	/// Returns the mirror plane as an FRDataPlane pointer, so DataPlaneGetNormal and
	/// DataPlaneGetOrigin can read it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FRDataPlane* MirrorPatternGetPlane(FeatureMirrorPattern* p0);

	/// <summary>
	/// Sets the mirror plane from an FRDataPlane pointer, which can come from DataPlaneCreate.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MirrorPatternSetPlane(FeatureMirrorPattern* p0, FRDataPlane* p1);

	/// <summary>
	/// Reads the path-pattern count.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int PathPatternGetCount(FeaturePathPattern* p0);

	/// <summary>
	/// Writes the path-pattern count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PathPatternSetCount(FeaturePathPattern* p0, int p1);

	/// <summary>
	/// Writes a distance as a double passed by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PathPatternSetDistance(FeaturePathPattern* p0, double p1);

	/// <summary>
	/// Writes the first of three option flags, each marshaled as one byte.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PathPatternSetFirstOption(FeaturePathPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Writes the second option flag.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void PathPatternSetSecondOption(FeaturePathPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Writes the third option flag.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PathPatternSetThirdOption(FeaturePathPattern* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Fills the caller's buffer p1 with the start point and returns a position pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe position* PathPatternGetStartPoint(FeaturePathPattern* p0, position* p1);

	/// <summary>
	/// Sets the start point from the position at p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PathPatternSetStartPoint(FeaturePathPattern* p0, position* p1);

	/// <summary>
	/// Adds a constant-radius edge object, which FilletConstantRadiusEdgeCreate can supply.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void FilletAddConstantRadiusEdge(FeatureFillet* p0, FRFilletConstantRadiusEdge* p1);

	/// <summary>
	/// Adds a variable-radius edge object, which FilletVariableRadiusEdgeCreate can supply.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void FilletAddVariableRadiusEdge(FeatureFillet* p0, FRFilletVariableRadiusEdge* p1);

	/// <summary>
	/// Returns a std container pointer for the constant-radius edges.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe std.hv* FilletGetConstantRadiusEdges(FeatureFillet* p0);

	/// <summary>
	/// Returns a std container pointer for the variable-radius edges.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.hw* FilletGetVariableRadiusEdges(FeatureFillet* p0);

	/// <summary>
	/// Sets both distances in one call, while ChamferGetFirstDistance and ChamferGetSecondDistance
	/// read them separately.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ChamferSetDistances(FeatureChamfer* p0, double p1, double p2);

	/// <summary>
	/// Reads the first chamfer distance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double ChamferGetFirstDistance(FeatureChamfer* p0);

	/// <summary>
	/// Reads the second chamfer distance.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe double ChamferGetSecondDistance(FeatureChamfer* p0);

	/// <summary>
	/// Fills the caller's buffer p1 with the line's point and returns it as a position pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe position* DataLineGetPoint(FRDataLine* p0, position* p1);

	/// <summary>
	/// Fills the caller's buffer p1 with the line's direction.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe unit_vector* DataLineGetDirection(FRDataLine* p0, unit_vector* p1);

	/// <summary>
	/// Reads the revolve option as a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool RevolveGetOption(FeatureRevolve* p0);

	/// <summary>
	/// Writes the first shell thickness.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ShellSetFirstThickness(FeatureShell* p0, double p1);

	/// <summary>
	/// Writes the second shell thickness.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ShellSetSecondThickness(FeatureShell* p0, double p1);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as a method name. It takes a byte count as ulong,
	/// so requested sizes cannot be negative, and the block it returns is the kind handed to
	/// delete.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* @new(ulong p0);

	/// <summary>
	/// Takes no arguments and returns nothing; acdbIsModelerStarted and QueryModelerState read the
	/// state back as an int and a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void acdbModelerStart();

	/// <summary>
	/// Returns an exception size as an int.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Takes an untyped exception-record pointer and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Compares two handles passed by pointer and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool AcDbHandleEquals(AcDbHandle* p0, AcDbHandle* p1);

	/// <summary>
	/// Reads a state flag as a one-byte bool, with no arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern bool QueryModelerState();

	/// <summary>
	/// Takes the handle by value rather than by pointer, unlike AcDbHandleEquals, writes a matrix
	/// into p1 and reports success as a one-byte bool; p1 should only be read on true.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetEntityTransform(AcDbHandle p0, AcGeMatrix3d* p1);

	/// <summary>
	/// Creates a sweep feature at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeatureSweep* FeatureSweepCreate(FeatureSweep* p0);

	/// <summary>
	/// Takes and returns narrow C strings as sbyte*: the name must be null-terminated, and a null
	/// result means the variable is not set. The returned text stays in native memory.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* getenv(sbyte* p0);

	/// <summary>
	/// Returns a vector length as a double by value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double AcGeVector3dLength(AcGeVector3d* p0);

	/// <summary>
	/// Takes three vector pointers and returns one vector pointer; all three must point to valid
	/// vectors.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe AcGeVector3d* AcGeVector3dCrossProduct(AcGeVector3d* p0, AcGeVector3d* p1, AcGeVector3d* p2);

	/// <summary>
	/// Takes an untyped exception-object pointer and a _s__ThrowInfo describing its type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Creates an extrude feature at p0; the distance, operation and direction accessors below work
	/// on the same object.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeatureExtrude* FeatureExtrudeCreate(FeatureExtrude* p0);

	/// <summary>
	/// Reads the extrude distance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe double ExtrudeGetDistance(FeatureExtrude* p0);

	/// <summary>
	/// Writes the extrude distance.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void ExtrudeSetDistance(FeatureExtrude* p0, double p1);

	/// <summary>
	/// Reads the operation as a PartFeatureOperationEnum.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe PartFeatureOperationEnum ExtrudeGetOperation(FeatureExtrude* p0);

	/// <summary>
	/// Writes the operation; the enum passes as its underlying integer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExtrudeSetOperation(FeatureExtrude* p0, PartFeatureOperationEnum p1);

	/// <summary>
	/// Returns the direction as a unit_vector pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe unit_vector* ExtrudeGetDirection(FeatureExtrude* p0);

	/// <summary>
	/// Sets the direction from a unit_vector pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExtrudeSetDirection(FeatureExtrude* p0, unit_vector* p1);

	/// <summary>
	/// Creates a VOID_LIST at p0 with an int argument passed by value.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VOID_LIST* VoidListCreate(VOID_LIST* p0, int p1);

	/// <summary>
	/// Creates a mirror-pattern feature; MirrorPatternSetPlane then gives it its plane.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeatureMirrorPattern* FeatureMirrorPatternCreate(FeatureMirrorPattern* p0);

	/// <summary>
	/// Creates a generic feature; FRFeatureSetType, FRFeatureSetId and FRFeatureAddFace fill it in.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FRFeature* FRFeatureCreate(FRFeature* p0);

	/// <summary>
	/// Adds a face together with a FeatureEntityTypeEnum, which GetFeatureEntityType can supply for
	/// an entity.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FRFeatureAddFace(FRFeature* p0, FACE* p1, FeatureEntityTypeEnum p2);

	/// <summary>
	/// Writes the feature id as an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void FRFeatureSetId(FRFeature* p0, int p1);

	/// <summary>
	/// Reads the feature id.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FRFeatureGetId(FRFeature* p0);

	/// <summary>
	/// Reads the feature type written by FRFeatureSetType.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FeatureTypeEnum FRFeatureGetType(FRFeature* p0);

	/// <summary>
	/// Creates a draft feature at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FeatureDraft* FeatureDraftCreate(FeatureDraft* p0);

	/// <summary>
	/// Takes an untyped pointer and an int; it pairs with __CxxRegisterExceptionObject further
	/// down.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Counterpart of acdbModelerStart, again with no arguments.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void acdbModelerEnd();

	/// <summary>
	/// Two-list overload that takes another list at p1 besides the target at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe ENTITY_LIST* EntityListCreate(ENTITY_LIST* p0, ENTITY_LIST* p1);

	/// <summary>
	/// Overload that takes a one-byte bool flag instead of a source list.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ENTITY_LIST* EntityListCreate(ENTITY_LIST* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Ends the life of a list made by either EntityListCreate overload.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void EntityListDestroy(ENTITY_LIST* p0);

	/// <summary>
	/// Adds an entity and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EntityListAdd(ENTITY_LIST* p0, ENTITY* p1);

	/// <summary>
	/// Looks up an entity and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int EntityListLookup(ENTITY_LIST* p0, ENTITY* p1);

	/// <summary>
	/// Returns the entity count as an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EntityListCount(ENTITY_LIST* p0);

	/// <summary>
	/// Removes an entity and returns an int.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int EntityListRemove(ENTITY_LIST* p0, ENTITY* p1);

	/// <summary>
	/// Takes only the list; walking a list pairs this with repeated EntityListNext calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EntityListInit(ENTITY_LIST* p0);

	/// <summary>
	/// Returns the next ENTITY pointer from the list; callers must test the result for null before
	/// using it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe ENTITY* EntityListNext(ENTITY_LIST* p0);

	/// <summary>
	/// Creates a circular-pattern feature; CircularPatternSetAxis and the count and angle setters
	/// then fill it.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeatureCircularPattern* FeatureCircularPatternCreate(FeatureCircularPattern* p0);

	/// <summary>
	/// Sets an angle, an axis point and an axis direction in one call, while the getters read them
	/// separately.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void CircularPatternSetAxis(FeatureCircularPattern* p0, double p1, position* p2, unit_vector* p3);

	/// <summary>
	/// Takes three untyped pointers and an int, and returns an int filter result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Creates a constant-radius edge object for FilletAddConstantRadiusEdge.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRFilletConstantRadiusEdge* FilletConstantRadiusEdgeCreate(FRFilletConstantRadiusEdge* p0);

	/// <summary>
	/// Creates a variable-radius edge object for FilletAddVariableRadiusEdge.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRFilletVariableRadiusEdge* FilletVariableRadiusEdgeCreate(FRFilletVariableRadiusEdge* p0);

	/// <summary>
	/// Reports state as a plain int rather than a marshaled bool, so callers test for zero and
	/// non-zero.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int acdbIsModelerStarted();

	/// <summary>
	/// Creates a chamfer feature; ChamferSetDistances gives it its two distances.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FeatureChamfer* FeatureChamferCreate(FeatureChamfer* p0);

	/// <summary>
	/// Creates a hole feature; the position, direction, type and value accessors below work on it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FeatureHole* FeatureHoleCreate(FeatureHole* p0);

	/// <summary>
	/// Sets the hole position from a position pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void HoleSetPosition(FeatureHole* p0, position* p1);

	/// <summary>
	/// Returns the hole position as a position pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe position* HoleGetPosition(FeatureHole* p0);

	/// <summary>
	/// Sets the hole direction from a unit_vector pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void HoleSetDirection(FeatureHole* p0, unit_vector* p1);

	/// <summary>
	/// Returns the hole direction as a unit_vector pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe unit_vector* HoleGetDirection(FeatureHole* p0);

	/// <summary>
	/// Writes Value1 as a double; each of the seven value slots has its own setter and getter.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HoleSetValue1(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double HoleGetValue1(FeatureHole* p0);

	/// <summary>
	/// Writes Value2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HoleSetValue2(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value2.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe double HoleGetValue2(FeatureHole* p0);

	/// <summary>
	/// Writes Value3.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void HoleSetValue3(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value3.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double HoleGetValue3(FeatureHole* p0);

	/// <summary>
	/// Writes the hole type as a FeatureHoleTypeEnum.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void HoleSetType(FeatureHole* p0, FeatureHoleTypeEnum p1);

	/// <summary>
	/// Reads the hole type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FeatureHoleTypeEnum HoleGetType(FeatureHole* p0);

	/// <summary>
	/// Writes Value4.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void HoleSetValue4(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value4.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double HoleGetValue4(FeatureHole* p0);

	/// <summary>
	/// Writes Value5.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void HoleSetValue5(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value5.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double HoleGetValue5(FeatureHole* p0);

	/// <summary>
	/// Writes Value6.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HoleSetValue6(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value6.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double HoleGetValue6(FeatureHole* p0);

	/// <summary>
	/// Writes Value7.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HoleSetValue7(FeatureHole* p0, double p1);

	/// <summary>
	/// Reads Value7.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double HoleGetValue7(FeatureHole* p0);

	/// <summary>
	/// Writes a FACE pointer through p1 and returns a one-byte bool; the written pointer should
	/// only be used when the result is true.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HoleGetFace(FeatureHole* p0, FACE** p1);

	/// <summary>
	/// Fills six caller-supplied entity lists in one call; each must already be created, and each
	/// should be destroyed afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void HoleGetEntities(FeatureHole* p0, ENTITY_LIST* p1, ENTITY_LIST* p2, ENTITY_LIST* p3, ENTITY_LIST* p4, ENTITY_LIST* p5, ENTITY_LIST* p6);

	/// <summary>
	/// Creates a rectangular-pattern feature for the direction, count, spacing and option accessors
	/// above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FeatureRectangularPattern* FeatureRectangularPatternCreate(FeatureRectangularPattern* p0);

	/// <summary>
	/// Creates a revolve feature; RevolveSetAxis and RevolveSetAngle then fill it.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeatureRevolve* FeatureRevolveCreate(FeatureRevolve* p0);

	/// <summary>
	/// Sets the axis from an FRDataLine, which DataLineCreate and DataLineSet can prepare.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void RevolveSetAxis(FeatureRevolve* p0, FRDataLine* p1);

	/// <summary>
	/// Sets the revolve angle as a double.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RevolveSetAngle(FeatureRevolve* p0, double p1);

	/// <summary>
	/// Reads the revolve operation.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe PartFeatureOperationEnum RevolveGetOperation(FeatureRevolve* p0);

	/// <summary>
	/// Reads the revolve angle.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe double RevolveGetAngle(FeatureRevolve* p0);

	/// <summary>
	/// Returns the axis as an FRDataLine pointer, so DataLineGetPoint and DataLineGetDirection can
	/// read it.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRDataLine* RevolveGetAxis(FeatureRevolve* p0);

	/// <summary>
	/// Takes a char*, which in C# is UTF-16, the encoding the wide form expects; the path must be
	/// null-terminated, and a null result means the library did not load.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

	/// <summary>
	/// The critical-section structure must stay at a fixed address and be set up once before any
	/// use, so it should not live in movable managed memory.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Creates an occurrence at p0 with an int argument; FeaturePatternAddOccurrence then attaches
	/// it to a pattern.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe PatternOccurrence* PatternOccurrenceCreate(PatternOccurrence* p0, int p1);

	/// <summary>
	/// Adds a feature to the occurrence; PatternOccurrenceGetFeatures returns the collected set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void PatternOccurrenceAddFeature(PatternOccurrence* p0, FRFeature* p1);

	/// <summary>
	/// Returns a std container pointer for the occurrence's features.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ic* PatternOccurrenceGetFeatures(PatternOccurrence* p0);

	/// <summary>
	/// Takes two untyped pointers and returns an int; it pairs with __CxxUnregisterExceptionObject.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Takes an object pointer, an int offset, two type-descriptor pointers and an int flag, and
	/// returns an untyped pointer that callers must test for null.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	/// <summary>
	/// Creates a shell feature; the two thickness setters then fill it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FeatureShell* FeatureShellCreate(FeatureShell* p0);

	/// <summary>
	/// Creates a fillet feature for the edge add and get calls above.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FeatureFillet* FeatureFilletCreate(FeatureFillet* p0);

	/// <summary>
	/// Takes an ENTITY and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool EntityCheck1(ENTITY* p0);

	/// <summary>
	/// The result buffer comes first, then the mesh and an int index; the index is expected to come
	/// from IndexedMeshGetVertexIndex.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe unit_vector* IndexedMeshGetNormal(unit_vector* p0, INDEXED_MESH* p1, int p2);

	/// <summary>
	/// Takes a face, an input position, and output buffers for a position, a unit normal and a
	/// parameter pair.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void FaceEvaluatePoint(FACE* p0, position* p1, position* p2, unit_vector* p3, par_pos* p4);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool FaceCheck1(FACE* p0);

	/// <summary>
	/// Takes no arguments and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InvokeNativeRoutine1();

	/// <summary>
	/// The result buffer comes first and the edge second; EdgeEndPoint has the same shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe position* EdgeStartPoint(position* p0, EDGE* p1);

	/// <summary>
	/// Takes an untyped pointer; once a block has gone through it, the pointer must not be used
	/// again.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void FreeMemory(void* p0);

	/// <summary>
	/// Writes the end point of the edge into the buffer p0.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe position* EdgeEndPoint(position* p0, EDGE* p1);

	/// <summary>
	/// Deletes an entity and reports problems through an error object from ErrorObjectCreate; after
	/// this call the entity pointer must not be used.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EntityDelete(ENTITY* p0, UCASMErrorObject* p1);

	/// <summary>
	/// Takes no arguments and returns nothing.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InvokeNativeRoutine2();

	/// <summary>
	/// Maps a polygon_vertex from PolygonGetVertex to an int index, which IndexedMeshGetPosition,
	/// IndexedMeshGetNormal and IndexedMeshGetParameter all take.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int IndexedMeshGetVertexIndex(INDEXED_MESH* p0, polygon_vertex* p1);

	/// <summary>
	/// Evaluates a surface from FaceGetSurface at a parameter pair, writing the position to p2; the
	/// output is usable only on true.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SurfaceEvaluate(SURFACE* p0, par_pos* p1, position* p2);

	/// <summary>
	/// Ends the life of a mesh made by TriMeshCreate.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void TriMeshDestroy(TriMesh* p0);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceCheck2(FACE* p0);

	/// <summary>
	/// Reads a flag as a one-byte bool, with no arguments.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool QueryNativeFlag1();

	/// <summary>
	/// Writes the position for a vertex index into the buffer p0.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe position* IndexedMeshGetPosition(position* p0, INDEXED_MESH* p1, int p2);

	/// <summary>
	/// Fills a position, a unit vector, three doubles and a vector through six output pointers; all
	/// must point to writable storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceGetCurvature(FACE* p0, position* p1, unit_vector* p2, double* p3, double* p4, vector* p5, double* p6);

	/// <summary>
	/// Ends the life of a mesh obtained through FaceGetMesh.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IndexedMeshDestroy(INDEXED_MESH* p0);

	/// <summary>
	/// Returns a DELTA_STATE pointer, which DeltaStateGetChanges reads.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe DELTA_STATE* HistoryStreamGetCurrentState(HISTORY_STREAM* p0);

	/// <summary>
	/// Splits a delta state's changes into three caller-supplied entity lists, each of which must
	/// already be created.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void DeltaStateGetChanges(DELTA_STATE* p0, ENTITY_LIST* p1, ENTITY_LIST* p2, ENTITY_LIST* p3);

	/// <summary>
	/// Reads a second flag as a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern bool QueryNativeFlag2();

	/// <summary>
	/// Creates a triangle mesh at p0; TriMeshClear and TriMeshGetManager work on it until
	/// TriMeshDestroy.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe TriMesh* TriMeshCreate(TriMesh* p0);

	/// <summary>
	/// Clears the mesh while keeping the object, so it can be reused before TriMeshDestroy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void TriMeshClear(TriMesh* p0);

	/// <summary>
	/// Takes a UTF-16 path or name as char* and an entity list, and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool TransferEntities(char* p0, ENTITY_LIST* p1);

	/// <summary>
	/// Fills a caller-supplied list with a face's edges.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void FaceGetEdges(FACE* p0, ENTITY_LIST* p1);

	/// <summary>
	/// Returns a polygon by int index; valid indices run from zero to IndexedMeshPolygonCount minus
	/// one.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe indexed_polygon* IndexedMeshGetPolygon(INDEXED_MESH* p0, int p1);

	/// <summary>
	/// Takes an ENTITY and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool EntityCheck2(ENTITY* p0);

	/// <summary>
	/// Writes a mesh pointer through p1; on true, the mesh is walked with IndexedMeshPolygonCount
	/// and IndexedMeshGetPolygon and then released with IndexedMeshDestroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceGetMesh(FACE* p0, INDEXED_MESH** p1);

	/// <summary>
	/// Returns the face's SURFACE pointer for SurfaceEvaluate.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe SURFACE* FaceGetSurface(FACE* p0);

	/// <summary>
	/// Takes a ray origin and direction, a target entity, an output position and a double by value,
	/// and returns a one-byte bool; the output is only meaningful on true.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool RayIntersectEntity(position* p0, unit_vector* p1, ENTITY* p2, position* p3, double p4);

	/// <summary>
	/// Returns a tolerance as a double, with no arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern double GetTolerance();

	/// <summary>
	/// Returns the manager pointer of a TriMesh, valid while that mesh exists.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TriMeshMgr* TriMeshGetManager(TriMesh* p0);

	/// <summary>
	/// Returns a PointInFaceContainment value for a position tested against a face.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe PointInFaceContainment PointInFace(position* p0, FACE* p1);

	/// <summary>
	/// The result buffer comes first, then the entity.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe box* EntityGetBox(box* p0, ENTITY* p1);

	/// <summary>
	/// Writes a double, a position, a unit vector and a raw bool through pointers. The bool* is not
	/// marshaled, but a C# bool is one byte, which matches a native bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceGetGeometry(FACE* p0, double* p1, position* p2, unit_vector* p3, bool* p4);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool FaceCheck3(FACE* p0);

	/// <summary>
	/// Writes the parameter pair for a vertex index into the buffer p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe par_pos* IndexedMeshGetParameter(par_pos* p0, INDEXED_MESH* p1, int p2);

	/// <summary>
	/// Takes an ENTITY and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool EntityCheck3(ENTITY* p0);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceCheck4(FACE* p0);

	/// <summary>
	/// Returns how many polygons the mesh holds, the upper bound for IndexedMeshGetPolygon; zero
	/// means there is nothing to walk.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int IndexedMeshPolygonCount(INDEXED_MESH* p0);

	/// <summary>
	/// Returns how many vertices a polygon has, the upper bound for PolygonGetVertex.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PolygonVertexCount(indexed_polygon* p0);

	/// <summary>
	/// Fills a caller-supplied list with a body's faces.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void BodyGetFaces(BODY* p0, ENTITY_LIST* p1);

	/// <summary>
	/// Builds a scale transform into p0 from a double factor; BodyApplyTransform can then apply it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe transf* ScaleTransform(transf* p0, double p1);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceCheck5(FACE* p0);

	/// <summary>
	/// Applies a transform to a body, reporting problems through an error object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void BodyApplyTransform(BODY* p0, transf* p1, UCASMErrorObject* p2);

	/// <summary>
	/// Writes a new ENTITY pointer through p1 and returns a one-byte bool; the copy exists only on
	/// true.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool EntityCopy(ENTITY* p0, ENTITY** p1);

	/// <summary>
	/// Creates an error object for calls such as EntityDelete and BodyApplyTransform;
	/// ErrorObjectDestroy ends it.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCASMErrorObject* ErrorObjectCreate(UCASMErrorObject* p0);

	/// <summary>
	/// Ends the life of an error object.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ErrorObjectDestroy(UCASMErrorObject* p0);

	/// <summary>
	/// Writes a position array pointer through p1 and its length through p2; the array lives in
	/// native memory and is valid only on true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool EdgeGetPoints(EDGE* p0, position** p1, int* p2);

	/// <summary>
	/// Fills a caller-supplied list with faces collected from an entity.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void EntityCollectFaces(ENTITY* p0, ENTITY_LIST* p1);

	/// <summary>
	/// Writes a copied body pointer through p1 and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool BodyCopy(BODY* p0, BODY** p1);

	/// <summary>
	/// Returns a polygon vertex by int index, from zero to PolygonVertexCount minus one.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe polygon_vertex* PolygonGetVertex(indexed_polygon* p0, int p1);

	/// <summary>
	/// Takes an entity list and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool EntityListCheck(ENTITY_LIST* p0);

	/// <summary>
	/// Takes a FACE and returns a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceCheck6(FACE* p0);

	/// <summary>
	/// Returns the FACE held by name-tag data.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FACE* NameTagDataGetFace(NameTagData* p0);

	/// <summary>
	/// Fills a caller-supplied list with a body's faces for an int tag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void BodyGetTaggedFaces(BODY* p0, int p1, ENTITY_LIST* p2);

	/// <summary>
	/// Takes an int, a face and a std container pointer, and returns an int.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MatchFace1(int p0, FACE* p1, std.il* p2);

	/// <summary>
	/// Writes into a std container pointer and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FaceGetTagData(FACE* p0, std.ip* p1);

	/// <summary>
	/// Like MatchFace1 but also takes an entity list and a different std container.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int MatchFace2(int p0, FACE* p1, ENTITY_LIST* p2, std.hy* p3);

	/// <summary>
	/// Fills a caller-supplied list with the entities for an int id.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetEntitiesById(int p0, ENTITY_LIST* p1);

	/// <summary>
	/// Builds name-tag data at p0 from a face; NameTagDataGetFace reads a face back.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe NameTagData* NameTagDataCreateFromFace(NameTagData* p0, FACE* p1);

	/// <summary>
	/// Returns the FeatureEntityTypeEnum for an entity, the value FRFeatureAddFace takes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FeatureEntityTypeEnum GetFeatureEntityType(ENTITY* p0);

	/// <summary>
	/// Takes an entity and a one-byte bool option, and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool EntityCheckWithOption(ENTITY* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Like MatchFace2 but takes two entity lists.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MatchFace3(int p0, FACE* p1, ENTITY_LIST* p2, ENTITY_LIST* p3);

	/// <summary>
	/// Reads an int tag from a face for an int argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int FaceGetTag(FACE* p0, int p1);

	/// <summary>
	/// Fills two caller-supplied lists for an int id, against one list for GetEntitiesById.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void GetEntitiesByIdSplit(int p0, ENTITY_LIST* p1, ENTITY_LIST* p2);

	/// <summary>
	/// Fills a std container pointer with a body's tag map.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void BodyGetTagMap(BODY* p0, std.hx* p1);

	/// <summary>
	/// Overload that also takes a pointer to a narrow string pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe UCFeatureChecksum* FeatureChecksumCreate(UCFeatureChecksum* p0, sbyte** p1);

	/// <summary>
	/// Ends the life of a checksum made by either FeatureChecksumCreate overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FeatureChecksumDestroy(UCFeatureChecksum* p0);

	/// <summary>
	/// Adds a feature to the checksum and returns a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FeatureChecksumAddFeature(UCFeatureChecksum* p0, FRFeature* p1);

	/// <summary>
	/// Writes a narrow string pointer through p1 and returns a one-byte bool; the text is native
	/// memory.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FeatureChecksumGetText(UCFeatureChecksum* p0, sbyte** p1);

	/// <summary>
	/// Takes an array of narrow strings with its int count, writes a raw bool through p3 and a
	/// string through p4, and returns a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FeatureChecksumCompare(UCFeatureChecksum* p0, sbyte** p1, int p2, bool* p3, sbyte** p4);

	/// <summary>
	/// Like TransferEntities with an extra int argument.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool TransferEntities1(char* p0, ENTITY_LIST* p1, int p2);

	/// <summary>
	/// Same signature as TransferEntities1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool TransferEntities2(char* p0, ENTITY_LIST* p1, int p2);

	/// <summary>
	/// Writes a one-byte bool flag on the feature.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void FRFeatureSetFlag(FRFeature* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Takes the normal first and the origin second, the opposite order from AcGePlaneCreate's
	/// point then vector, so arguments must not be swapped by habit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRDataPlane* DataPlaneCreate(FRDataPlane* p0, unit_vector* p1, position* p2);

	/// <summary>
	/// Ends the life of a plane made by DataPlaneCreate.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DataPlaneDestroy(FRDataPlane* p0);

	/// <summary>
	/// Releases an error_info pointer; it must not be used afterwards.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ErrorInfoRelease(error_info* p0);

	/// <summary>
	/// Creates an empty data line; DataLineSet then gives it a point and direction.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FRDataLine* DataLineCreate(FRDataLine* p0);

	/// <summary>
	/// Sets a point and direction on a data line and returns a one-byte bool, so a false result
	/// leaves the line unusable for RevolveSetAxis.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe bool DataLineSet(FRDataLine* p0, position* p1, unit_vector* p2);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0; as a memmove, source and target may overlap,
	/// and the count is a ulong byte count, not an element count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Builds a unit vector at p0 from three doubles passed by value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe unit_vector* UnitVectorCreate(unit_vector* p0, double p1, double p2, double p3);

	/// <summary>
	/// Takes an untyped pointer; once a block has gone through it, the pointer must not be used
	/// again.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void ReleaseMemory(void* p0);

	/// <summary>
	/// Copies the unit vector at p1 into p0 and returns a unit_vector pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe unit_vector* UnitVectorCopy(unit_vector* p0, unit_vector* p1);

	/// <summary>
	/// Attaches an occurrence from PatternOccurrenceCreate to a pattern.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void FeaturePatternAddOccurrence(FeaturePattern* p0, PatternOccurrence* p1);

	/// <summary>
	/// Returns a std container pointer for the pattern's occurrences.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.gq* FeaturePatternGetOccurrences(FeaturePattern* p0);

	/// <summary>
	/// Returns one occurrence by int index.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe PatternOccurrence* FeaturePatternGetOccurrence(FeaturePattern* p0, int p1);

	/// <summary>
	/// Takes a narrow, null-terminated string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ProcessText1(sbyte* p0);

	/// <summary>
	/// Takes a narrow, null-terminated string pointer, like ProcessText1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void ProcessText2(sbyte* p0);

	/// <summary>
	/// Overload that builds the exception from a pointer to a narrow message string rather than
	/// from another exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.exception* StdExceptionCreate(std.exception* p0, sbyte** p1);

	/// <summary>
	/// Creates a path-pattern feature for the path-pattern setters above.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe FeaturePathPattern* FeaturePathPatternCreate(FeaturePathPattern* p0);

	/// <summary>
	/// Sets the path from a std container pointer.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void PathPatternSetPath(FeaturePathPattern* p0, std.ii* p1);

	/// <summary>
	/// Creates a loft feature at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe FeatureLoft* FeatureLoftCreate(FeatureLoft* p0);

	/// <summary>
	/// Returns an untyped pointer with no arguments, through a PreserveSig entry with no DllImport.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// Takes an int code passed by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	/// <summary>
	/// Initialises the C runtime's stack-guard cookie; it runs before code that depends on that
	/// cookie.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Takes a uint duration, so negative waits cannot be expressed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs C runtime exit-time cleanup without ending the process.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// Takes an _EXCEPTION_POINTERS and returns an int filter result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Ends the program abnormally through the C++ terminate handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void terminate();
}
