/*
 * Gathers static pointer-based helpers on Module1 for node sets, arcs, multipoints, points,
 * regular nets, unmapped objects, polygons and polylines. Many methods pass their arguments
 * straight to another Module1 routine, sometimes after casting the pointer to MultiPoint* or
 * MultiPointZ*, or after turning an ObjectNode3D* into a locator through afhn. Other methods
 * return a fixed value and do not read their inputs. A further group works on Node3D* and Node*
 * pointer arrays: allocating, filling, moving, resizing and deleting them, where most tag
 * parameters are accepted but never read. None of these helpers keeps state of its own, so the
 * order of calls is left to callers.
 */
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;

internal partial class Module1
{
	/// <summary>
	/// Returns 0.0 for every set; a is not read.
	/// </summary>
	internal static unsafe double GetNode3DSetMeasure(Node3DSet* a)
	{
		return 0.0;
	}
	
	/// <summary>
	/// Hands the set, locator and control flag to aezt unchanged and returns its int as is, so the
	/// meaning of the result, including any not-found value, comes from aezt.
	/// </summary>
	internal static unsafe int FindLocatorInNode3DSet(Node3DSet* a, LocatorZ* locator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		return aezt(a, locator, control);
	}
	
	/// <summary>
	/// Always returns double.MaxValue and writes nothing to vert1, vert2 or minVert, so a set
	/// reached this way never lowers a running minimum kept by a caller.
	/// </summary>
	internal static unsafe double GetNode3DSetMinDistance(Node3DSet* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		return double.MaxValue;
	}
	
	/// <summary>
	/// Delegates to afac with a third argument of 0; no bounds check is made on _Newsize here.
	/// </summary>
	internal static unsafe void ResizeContainer(NativeTypes.nq* a, ulong _Newsize)
	{
		afac(a, _Newsize, 0L);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsContainerEmpty(NativeTypes.nq* a)
	{
		// True only when acwi reports exactly zero; any nonzero count, however large, gives false.
		return (acwi(a) == 0UL) ? true : false;
	}
	
	internal static unsafe NativeTypes.sp* GetAllocatorPointer(NativeTypes.sp* a)
	{
		// Returns the same pointer it receives.
		return a;
	}
	
	internal static unsafe void FillNode3DRange(Node3D** _First, ulong _Count, Node3D** _Val, NativeTypes.sp* allocator, NativeTypes._Scalar_ptr_iterator_tag iteratorTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		// Only _First, _Count and _Val reach afax; the allocator and both tags are dropped.
		afax(_First, _Count, _Val);
	}
	
	internal static unsafe NativeTypes._Undefined_move_tag CreateUndefinedMoveTag(Node3D*** iterator)
	{
		// The iterator is ignored; each call builds a fresh default tag.
		return new NativeTypes._Undefined_move_tag();
	}
	
	internal static unsafe Node3D** GetNode3DBaseIterator(NativeTypes.NativeBlock70* _It)
	{
		// The tag is built only to fit GetNode3DCheckedBase's signature; that method ignores it
		// and returns afbc(_It).
		NativeTypes._Different_checked_iterator_base_type_tag tag = new NativeTypes._Different_checked_iterator_base_type_tag();
		return GetNode3DCheckedBase(_It, tag);
	}
	
	internal static unsafe Node3D** MoveNode3DRange(Node3D** _First, Node3D** _Last, Node3D** _Dest, NativeTypes.sp* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		// Passes the range bounds, destination and allocator to afbe and returns its pointer; both
		// tag arguments are discarded.
		return afbe(_First, _Last, _Dest, _Al);
	}
	
	internal static unsafe Node3D** GetNode3DCheckedBase(NativeTypes.NativeBlock70* _It, NativeTypes._Different_checked_iterator_base_type_tag baseTag)
	{
		return afbc(_It);
	}
	
	internal static unsafe NativeTypes.random_access_iterator_tag* AdvanceNode3DIterator(NativeTypes.random_access_iterator_tag* a, Node3D*** b)
	{
		// Returns a unchanged; b is neither read nor advanced.
		return a;
	}
	
	internal static unsafe ulong GetAllocatorMaxSize(NativeTypes.sp* allocator)
	{
		ulong maxCount = 2305843009213693951UL;
		// maxCount is positive, so the comparison always picks it and the method returns that
		// constant for any allocator.
		return (0UL < maxCount) ? maxCount : 1UL;
	}
	
	internal static unsafe Node3D** AllocateNode3DArray(NativeTypes.sp* allocator, ulong _Count)
	{
		// The allocator is not passed on; afbj gets the count and a second argument of 0.
		return afbj(_Count, 0L);
	}
	
	internal static unsafe NativeTypes.AllocatorRef* ForwardEgAllocator(NativeTypes.AllocatorRef* a, NativeTypes.sp* b)
	{
		// Returns a; b is not read.
		return a;
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeTypes.sp* AssignAllocatorPair(NativeTypes.sp* a, NativeTypes.sp* b)
	{
		// Returns a unchanged and ignores b, despite the SpecialName attribute.
		return a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBaNotEqual(NativeTypes.ba* a, NativeTypes.ba* _Right)
	{
		// True exactly when afbp returns false for the same pair.
		return (!afbp(a, _Right)) ? true : false;
	}
	
	internal static unsafe void DestroyTbElement(NativeTypes.Block24Slot68* a)
	{
		// The slot pointer is cast to NativeTypes.ta* with no conversion before afbt receives it.
		afbt((NativeTypes.ta*)a);
	}
	
	internal static unsafe void DeallocateNode3DArray(NativeTypes.sp* allocator, Node3D** _Ptr, ulong count)
	{
		// Only _Ptr reaches delete; the allocator and count are not used.
		delete(_Ptr);
	}
	
	/// <summary>
	/// Has no effect for any file, key or optimization flag.
	/// </summary>
	internal static unsafe void SaveNodeSetToFile(NodeSet* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadNodeSetFromFile(NodeSet* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Reports 0 for every input; the file is not read.
		return 0U;
	}
	
	/// <summary>
	/// Writes nothing through pointer.
	/// </summary>
	internal static unsafe void SaveNodeSetToPointer(NodeSet* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadNodeSetFromPointer(NodeSet* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading pointer.
		return 0U;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsNodeSetObjects(NodeSet* a, NativeTypes.ObjectList* objectList)
	{
		// Returns false for any object list.
		return false;
	}
	
	internal static unsafe double GetNodeSetMinimum(NodeSet* a)
	{
		// Returns 0.0 for every set.
		return 0.0;
	}
	
	internal static unsafe double GetNodeSetMaximum(NodeSet* a)
	{
		// Returns 0.0 for every set, the same value as GetNodeSetMinimum.
		return 0.0;
	}
	
	internal static unsafe int FindLocatorInNodeSet(NodeSet* a, LocatorZ* locator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		// Forwards unchanged to afdb, as FindLocatorInNode3DSet does to aezt.
		return afdb(a, locator, control);
	}
	
	internal static unsafe double GetNodeSetDistanceLimit(NodeSet* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; none of the locator pointers is written.
		return double.MaxValue;
	}
	
	internal static unsafe void ResizeNmContainer(NativeTypes.nm* a, ulong _Newsize)
	{
		// Same pattern as ResizeContainer, here through afdk with a third argument of 0.
		afdk(a, _Newsize, 0L);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNmContainerEmpty(NativeTypes.nm* a)
	{
		// True only when acvt reports zero.
		return (acvt(a) == 0UL) ? true : false;
	}
	
	internal static unsafe NativeTypes.rz* GetNodeAllocatorPointer(NativeTypes.rz* a)
	{
		// Returns the same pointer it receives.
		return a;
	}
	
	internal static unsafe void FillNodeRange(Node** _First, ulong _Count, Node** _Val, NativeTypes.rz* allocator, NativeTypes._Scalar_ptr_iterator_tag iteratorTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		// Node counterpart of FillNode3DRange: only the first three arguments reach afef.
		afef(_First, _Count, _Val);
	}
	
	internal static unsafe NativeTypes._Undefined_move_tag CreateNodeMoveTag(Node*** iterator)
	{
		// The iterator is ignored and a fresh default tag is returned.
		return new NativeTypes._Undefined_move_tag();
	}
	
	internal static unsafe Node** GetNodeBaseIterator(NativeTypes.NativeBlock69* _It)
	{
		NativeTypes._Different_checked_iterator_base_type_tag tag = new NativeTypes._Different_checked_iterator_base_type_tag();
		// Tag is built only for GetNodeCheckedBase, which ignores it and returns afek(_It).
		return GetNodeCheckedBase(_It, tag);
	}
	
	internal static unsafe Node** MoveNodeRange(Node** _First, Node** _Last, Node** _Dest, NativeTypes.rz* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		// Forwards range, destination and allocator to afem; the tags are discarded.
		return afem(_First, _Last, _Dest, _Al);
	}
	
	internal static unsafe Node** GetNodeCheckedBase(NativeTypes.NativeBlock69* _It, NativeTypes._Different_checked_iterator_base_type_tag baseTag)
	{
		return afek(_It);
	}
	
	internal static unsafe NativeTypes.random_access_iterator_tag* AdvanceNodeIterator(NativeTypes.random_access_iterator_tag* a, Node*** b)
	{
		// Returns a; b is not read.
		return a;
	}
	
	internal static unsafe ulong GetNodeAllocatorMaxSize(NativeTypes.rz* allocator)
	{
		ulong maxCount = 2305843009213693951UL;
		// Same constant as GetAllocatorMaxSize, always returned.
		return (0UL < maxCount) ? maxCount : 1UL;
	}
	
	internal static unsafe Node** AllocateNodeArray(NativeTypes.rz* allocator, ulong _Count)
	{
		// Allocator ignored; afer gets the count and 0.
		return afer(_Count, 0L);
	}
	
	internal static unsafe NativeTypes.AllocatorRef* ForwardNodeEgAllocator(NativeTypes.AllocatorRef* a, NativeTypes.rz* b)
	{
		// Returns a; b is not read.
		return a;
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeTypes.rz* AssignNodeAllocatorPair(NativeTypes.rz* a, NativeTypes.rz* b)
	{
		// Returns a; b is not read.
		return a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAwNotEqual(NativeTypes.aw* a, NativeTypes.aw* _Right)
	{
		// True exactly when afex returns false.
		return (!afex(a, _Right)) ? true : false;
	}
	
	internal static unsafe void DestroyTdElement(NativeTypes.Block24Slot67* a)
	{
		// Casts the slot pointer to NativeTypes.tc* before affb receives it.
		affb((NativeTypes.tc*)a);
	}
	
	internal static unsafe void DeallocateNodeArray(NativeTypes.rz* allocator, Node** _Ptr, ulong count)
	{
		// Only _Ptr is deleted; allocator and count are unused.
		delete(_Ptr);
	}
	
	internal static unsafe void ConnectArcLocators(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// Both locators go straight to affx; ConnectArcNodes reaches the same affx after
		// converting each node with afhn.
		affx(a, loc1, loc2);
	}
	
	internal static unsafe void ConnectArcNodes(ObjectArc3D* a, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// afhn runs on fNode and then on lNode, since C# evaluates arguments left to right, before
		// affx is called.
		affx(a, afhn(fNode), afhn(lNode));
	}
	
	internal static unsafe LocatorZ* InsertArcLocator(ObjectArc3D* a, LocatorZ* b, LocatorZ* loc1, LocatorZ* loc2)
	{
		affy(a, b, loc1, loc2);
		// Returns b, the same pointer the caller passed in, after affy has been called with it.
		return b;
	}
	
	internal static unsafe LocatorZ* InsertArcNodeLocator(ObjectArc3D* a, LocatorZ* b, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// As InsertArcLocator, but the end locators come from afhn on each node.
		affy(a, b, afhn(fNode), afhn(lNode));
		return b;
	}
	
	internal static unsafe double GetArcLocatorLength(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// GetArcLocatorSpan also calls affz directly, and GetArcLocatorSegmentLength calls this
		// method, so all three give the same value for the same arguments.
		return affz(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcNodeLength(ObjectArc3D* a, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// Node form of the affz length; GetArcNodeSpan returns this result unchanged.
		return affz(a, afhn(fNode), afhn(lNode));
	}
	
	internal static unsafe double GetArcLocatorSpan(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// Same call as GetArcLocatorLength.
		return affz(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcLocatorSegmentLength(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// Delegates to GetArcLocatorLength, so it ends in affz.
		return GetArcLocatorLength(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcNodeSpan(ObjectArc3D* a, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// Delegates to GetArcNodeLength.
		return GetArcNodeLength(a, fNode, lNode);
	}
	
	internal static unsafe double GetArcLocatorGap(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// GetArcLocatorSpacing calls afgb the same way, and GetArcLocatorOffset calls this method,
		// so all three agree.
		return afgb(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcNodeGap(ObjectArc3D* a, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// Node form of afgb; GetArcNodeSpacing returns this unchanged.
		return afgb(a, afhn(fNode), afhn(lNode));
	}
	
	internal static unsafe double GetArcLocatorSpacing(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// Same call as GetArcLocatorGap.
		return afgb(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcLocatorOffset(ObjectArc3D* a, LocatorZ* loc1, LocatorZ* loc2)
	{
		// Delegates to GetArcLocatorGap.
		return GetArcLocatorGap(a, loc1, loc2);
	}
	
	internal static unsafe double GetArcNodeSpacing(ObjectArc3D* a, ObjectNode3D* fNode, ObjectNode3D* lNode)
	{
		// Delegates to GetArcNodeGap.
		return GetArcNodeGap(a, fNode, lNode);
	}
	
	internal static unsafe int FindArcLocatorIndex(ObjectArc3D* a, LocatorZ* locator)
	{
		// Returns avao's int unchanged.
		return avao(a, locator);
	}
	
	internal static unsafe double GetArcDistanceLimit(ObjectArc3D* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; nothing is written to the locator pointers.
		return double.MaxValue;
	}
	
	internal static unsafe double GetMultiPointMinimum(ObjectMultiPoint* a)
	{
		// Returns 0.0 for every multipoint.
		return 0.0;
	}
	
	internal static unsafe double GetMultiPointMaximum(ObjectMultiPoint* a)
	{
		// Returns 0.0, the same as GetMultiPointMinimum.
		return 0.0;
	}
	
	internal static unsafe int FindMultiPointLocatorAtDistance(ObjectMultiPoint* a, Locator* locator, double distance, double* realDistance)
	{
		// realDistance is passed to afhg as is; this method neither reads nor initializes it.
		return afhg(a, locator, distance, realDistance);
	}
	
	internal static unsafe double GetMultiPointDistanceLimit(ObjectMultiPoint* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; no locator is written.
		return double.MaxValue;
	}
	
	internal static unsafe double GetNode3DDistanceLimit(ObjectNode3D* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue for any node.
		return double.MaxValue;
	}
	
	/// <summary>
	/// Has no effect for any file or key.
	/// </summary>
	internal static unsafe void SavePointToFile(ObjectPoint* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadPointFromFile(ObjectPoint* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading the file.
		return 0U;
	}
	
	/// <summary>
	/// Writes nothing through pointer.
	/// </summary>
	internal static unsafe void SavePointToPointer(ObjectPoint* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadPointFromPointer(ObjectPoint* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading pointer.
		return 0U;
	}
	
	internal static unsafe double GetPointMinimum(ObjectPoint* a)
	{
		// Returns 0.0 for every point.
		return 0.0;
	}
	
	internal static unsafe double GetPointMaximum(ObjectPoint* a)
	{
		// Returns 0.0, the same as GetPointMinimum.
		return 0.0;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsPointObjects(ObjectPoint* a, NativeTypes.ObjectList* objectList)
	{
		// Returns false for any object list.
		return false;
	}
	
	internal static unsafe double GetPointDistanceLimit(ObjectPoint* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; no locator is written.
		return double.MaxValue;
	}
	
	/// <summary>
	/// Has no effect for any file or key.
	/// </summary>
	internal static unsafe void SaveRegularNetToFile(ObjectRegularNet* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadRegularNetFromFile(ObjectRegularNet* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading the file.
		return 0U;
	}
	
	/// <summary>
	/// Writes nothing through pointer.
	/// </summary>
	internal static unsafe void SaveRegularNetToPointer(ObjectRegularNet* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadRegularNetFromPointer(ObjectRegularNet* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading pointer.
		return 0U;
	}
	
	/// <summary>
	/// Leaves a untouched.
	/// </summary>
	internal static unsafe void ClearRegularNet(ObjectRegularNet* a)
	{
	}
	
	internal static unsafe double GetRegularNetMinimum(ObjectRegularNet* a)
	{
		// Returns 0.0 for every net.
		return 0.0;
	}
	
	internal static unsafe double GetRegularNetMaximum(ObjectRegularNet* a)
	{
		// Returns 0.0 for every net, as the minimum does.
		return 0.0;
	}
	
	internal static unsafe double GetRegularNetSpacing(ObjectRegularNet* a)
	{
		// Returns 0.0 for every net.
		return 0.0;
	}
	
	internal static unsafe LocatorZ* ResetRegularNetLocator(ObjectRegularNet* a, LocatorZ* b)
	{
		// abvs acts on b alone, and a is never read, so the result does not depend on the net; b
		// itself is returned.
		abvs(b);
		return b;
	}
	
	internal static unsafe double GetRegularNetLocatorIndex(ObjectRegularNet* a, Locator* locator)
	{
		// Returns -1.0 for any locator.
		return -1.0;
	}
	
	internal static unsafe double GetRegularNetPositionIndex(ObjectRegularNet* a, Locator* locator, Locator* position)
	{
		// Returns -1.0; position is not written.
		return -1.0;
	}
	
	internal static unsafe double GetRegularNetDistanceLimit(ObjectRegularNet* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; no locator is written.
		return double.MaxValue;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRegularNetNearLocator(ObjectRegularNet* a, LocatorZ* locator, double distance, int normal)
	{
		// False for any distance and normal.
		return false;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRegularNetInBox(ObjectRegularNet* a, Box2D* box)
	{
		// False for any box.
		return false;
	}
	
	/// <summary>
	/// Leaves a untouched.
	/// </summary>
	internal static unsafe void ClearUnmapped(ObjectUnmapped* a)
	{
	}
	
	/// <summary>
	/// baseObject is not stored or read; the call has no effect.
	/// </summary>
	internal static unsafe void AddUnmappedObject(ObjectUnmapped* a, BaseObject* baseObject)
	{
	}

	/// <summary>
	/// Has no effect for any file or key.
	/// </summary>
	internal static unsafe void SaveUnmappedToFile(ObjectUnmapped* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadUnmappedFromFile(ObjectUnmapped* a, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading the file.
		return 0U;
	}
	
	/// <summary>
	/// Writes nothing through pointer.
	/// </summary>
	internal static unsafe void SaveUnmappedToPointer(ObjectUnmapped* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	
	internal static unsafe uint ReadUnmappedFromPointer(ObjectUnmapped* a, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		// Returns 0 without reading pointer.
		return 0U;
	}
	
	/// <summary>
	/// Leaves a untouched.
	/// </summary>
	internal static unsafe void ResetUnmapped(ObjectUnmapped* a)
	{
	}
	
	internal static unsafe double GetUnmappedMinimum(ObjectUnmapped* a)
	{
		// Returns 0.0 for every object.
		return 0.0;
	}
	
	internal static unsafe double GetUnmappedMaximum(ObjectUnmapped* a)
	{
		// Returns 0.0, the same as the minimum.
		return 0.0;
	}
	
	internal static unsafe LocatorZ* ResetUnmappedLocator(ObjectUnmapped* a, LocatorZ* b)
	{
		// Same as ResetRegularNetLocator: abvs on b, a unread, b returned.
		abvs(b);
		return b;
	}
	
	internal static unsafe double GetUnmappedLocatorIndex(ObjectUnmapped* a, Locator* locator)
	{
		// Returns -1.0 for any locator.
		return -1.0;
	}
	
	internal static unsafe double GetUnmappedPositionIndex(ObjectUnmapped* a, Locator* locator, Locator* position)
	{
		// Returns -1.0; position is not written.
		return -1.0;
	}
	
	internal static unsafe double GetUnmappedDistanceLimit(ObjectUnmapped* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; no locator is written.
		return double.MaxValue;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUnmappedNearLocator(ObjectUnmapped* a, LocatorZ* locator, double distance, int normal)
	{
		// False for any distance and normal.
		return false;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUnmappedInBox(ObjectUnmapped* a, Box2D* box)
	{
		// False for any box.
		return false;
	}
	
	internal static unsafe double GetPolygonLocatorIndex(Polygon* a, Locator* locator)
	{
		// Returns -1.0 for any locator.
		return -1.0;
	}
	
	internal static unsafe double GetPolygonPositionIndex(Polygon* a, Locator* locator, Locator* position)
	{
		// Returns -1.0; position is not written.
		return -1.0;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPolygonNearLocator(Polygon* a, LocatorZ* locator, double distance, int normal)
	{
		// False for any distance and normal.
		return false;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPolygonInBox(Polygon* a, Box2D* box)
	{
		// False for any box.
		return false;
	}
	
	internal static unsafe double GetPolygonDistanceLimit(Polygon* a, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
	{
		// Always double.MaxValue; no locator is written.
		return double.MaxValue;
	}
	
	internal static unsafe int GetPolyLinePointCount(PolyLine* a)
	{
		// Counts through the MultiPoint view of the polyline; the cast changes only the pointer
		// type, not the data.
		return aekp((MultiPoint*)a);
	}
	
	internal static unsafe int FindPolyLinePartLocator(PolyLine* a, int part, Locator* locator)
	{
		// Forwards part and locator to afot and returns its int unchanged.
		return afot(a, part, locator);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPolyLineLocatorAt(PolyLine* a, int part, int index, Locator* locator)
	{
		// Returns afou's answer for the given part and index.
		return afou(a, part, index, locator);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPolyLineIndexValid(PolyLine* a, int index)
	{
		// Checks the index through aekt on the MultiPoint view; the part number plays no role
		// here.
		return aekt((MultiPoint*)a, index);
	}
	
	internal static unsafe Locator* GetPolyLinePointLocator(PolyLine* a, int index)
	{
		// aeku gives the point locator for index; GetPolyLineVertexLocator uses auzi on the same
		// view instead.
		return aeku((MultiPoint*)a, index);
	}
	
	internal static unsafe Locator* GetPolyLineVertexLocator(PolyLine* a, int index)
	{
		// Uses auzi rather than aeku, so the two getters can differ for the same index.
		return auzi((MultiPoint*)a, index);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetPolyLineLocator(PolyLine* a, int part, int index, Locator* locator)
	{
		// Returns afox's success flag unchanged.
		return afox(a, part, index, locator);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FillPolyLinePartLocators(PolyLine* a, int part, LocatorArray* locators)
	{
		// Passes the caller's locator array to afoz, which receives it for filling, and returns
		// afoz's flag.
		return afoz(a, part, locators);
	}
	
	internal static unsafe void ResizePsContainer(NativeTypes.ps* a, ulong _Newsize)
	{
		// afpo gets the new size and a third argument of 0.
		afpo(a, _Newsize, 0);
	}
	
	internal static unsafe NativeTypes.Block16Slot15* OffsetPtIterator(NativeTypes.Block16Slot15* a, long _Off)
	{
		// Negates _Off before adlm, so _Off = 3 is passed as -3; long.MinValue negates to itself
		// under C#'s default unchecked arithmetic.
		return adlm(a, -_Off);
	}
	
	internal static unsafe int GetPolyLineZPointCount(PolyLineZ* a)
	{
		// Counts points through the MultiPointZ view, the Z counterpart of GetPolyLinePointCount.
		return aels((MultiPointZ*)a);
	}
}
