/*
 * Thin unsafe helpers let managed code drive native layer, map, list and string objects through
 * raw pointers. Grid-map edits and layer queries pass an ACLayer through hlz, hlx or hly and then
 * to a native routine, returning that routine's result. Pointer holders keep one address in their
 * first pointer-sized slot: Init* stores it, Get* reads it, Release* hands it back and zeroes the
 * slot. The InfoLayer, InfoMapDir, InfoObject and InfoField destroyers run a cleanup call and then
 * delete, and skip both when the address is null. Proxy constructors link a holder to a new 8-byte
 * block, the layer-lock helpers clear their slot after unlocking, and the last functions map style
 * and type codes to booleans, flags and dimensions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SpatialAPI;

internal partial class Module1 {
	/// <summary>
	/// Each grid update overload treats the grid layer as a plain ACLayer and passes it through
	/// hlz. It then forwards the map index, cell coordinates and value to kge and returns kge's
	/// bool unchanged, marshalled as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointValue(ACGridLayer* e, int map, uint row, uint col, short value) => kge(hlz((ACLayer*)e), map, row, col, value);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointValue(ACGridLayer* e, int map, uint row, uint col, ATRGBA value) => kge(hlz((ACLayer*)e), map, row, col, value);
	/// <summary>
	/// The raw variant hands kgd an untyped pointer instead of a typed value, so the caller must
	/// point at data laid out as the target map expects.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointRawValue(ACGridLayer* e, int map, uint row, uint col, void* value) => kgd(hlz((ACLayer*)e), map, row, col, value);
	/// <summary>
	/// These overloads put a plane index ahead of row and column; the parameter name palne is kept
	/// as written.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointValue(ACGridLayer* e, int map, uint palne, uint row, uint col, byte value) => kge(hlz((ACLayer*)e), map, palne, row, col, value);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointValue(ACGridLayer* e, int map, uint palne, uint row, uint col, float value) => kge(hlz((ACLayer*)e), map, palne, row, col, value);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateMapPointRawValue(ACGridLayer* e, int map, uint palne, uint row, uint col, void* value) => kgd(hlz((ACLayer*)e), map, palne, row, col, value);
	/// <summary>
	/// Release, no-data and max-data all reach the map through hlz on the same ACLayer view, so
	/// they act on whatever hlz yields for that layer.
	/// </summary>
	internal unsafe static void ReleaseMap(ACGridLayer* e, int map)
	{
		kga(hlz((ACLayer*)e), map);
	}
	internal unsafe static void ApplyNoDataToMap(ACGridLayer* e, int map, float value)
	{
		kfz(hlz((ACLayer*)e), map, value);
	}
	internal unsafe static void ApplyMaxDataToMap(ACGridLayer* e, int map, float value)
	{
		kfy(hlz((ACLayer*)e), map, value);
	}
	/// <summary>
	/// Each Init helper writes the given pointer into the holder's first pointer-sized slot and
	/// returns the holder so construction can be chained; only the address is stored.
	/// </summary>
	internal unsafe static kf* InitPixelBuffer(kf* e, byte* data)
	{
		*(nint*)e = (nint)data;
		return e;
	}
	internal unsafe static std.kg* InitStylePointer(std.kg* e, ACStyle* _Ptr)
	{
		*(nint*)e = (nint)_Ptr;
		return e;
	}
	/// <summary>
	/// The const and non-const getters read the same slot, so they differ only in name.
	/// </summary>
	internal unsafe static ACStyle* GetStyle(std.kg* e) => (ACStyle*)(*(nint*)e);
	internal unsafe static ACStyle* GetStyleConst(std.kg* e) => (ACStyle*)(*(nint*)e);
	internal unsafe static kh* InitDataBuffer(kh* e, void* data)
	{
		*(nint*)e = (nint)data;
		return e;
	}
	/// <summary>
	/// Forwards to hip with a count of 1 and the requested size, returning hip's pointer.
	/// </summary>
	internal unsafe static void* AllocateBytes(kh* e, ulong size) => hip(e, 1uL, size);
	internal unsafe static std.ki* InitLayerPointer(std.ki* e, InfoLayer* _Ptr)
	{
		*(nint*)e = (nint)_Ptr;
		return e;
	}
	/// <summary>
	/// Runs kdk and then delete on the held InfoLayer, and skips both when the slot is null. The
	/// slot is not cleared here, unlike in ReleaseLayer.
	/// </summary>
	internal unsafe static void DestroyLayerPointer(std.ki* e)
	{
		InfoLayer* infoLayer = (InfoLayer*)(*(nint*)e);
		if (null != infoLayer)
		{
			kdk(infoLayer);
			delete((void*)infoLayer);
		}
	}
	internal unsafe static InfoLayer* GetLayer(std.ki* e) => (InfoLayer*)(*(nint*)e);
	internal unsafe static InfoLayer* GetLayerPointer(std.ki* e) => (InfoLayer*)(*(nint*)e);
	/// <summary>
	/// Hands ownership back to the caller: returns the stored pointer and zeroes the slot, so a
	/// later DestroyLayerPointer on this holder sees null and does nothing.
	/// </summary>
	internal unsafe static InfoLayer* ReleaseLayer(std.ki* e)
	{
		InfoLayer* ptr = (InfoLayer*)(*(nint*)e);
		*(nint*)e = (nint)0;
		return ptr;
	}
	internal unsafe static std.kj* InitMapDirPointer(std.kj* e, InfoMapDir* _Ptr)
	{
		*(nint*)e = (nint)_Ptr;
		return e;
	}
	/// <summary>
	/// Same pattern for map directories, with kdj as the cleanup step before delete.
	/// </summary>
	internal unsafe static void DestroyMapDirPointer(std.kj* e)
	{
		InfoMapDir* infoMapDir = (InfoMapDir*)(*(nint*)e);
		if (null != infoMapDir)
		{
			kdj(infoMapDir);
			delete((void*)infoMapDir);
		}
	}
	internal unsafe static InfoMapDir* GetMapDir(std.kj* e) => (InfoMapDir*)(*(nint*)e);
	/// <summary>
	/// Returns the map directory and zeroes the slot, so destroying the holder afterwards frees
	/// nothing.
	/// </summary>
	internal unsafe static InfoMapDir* ReleaseMapDir(std.kj* e)
	{
		InfoMapDir* ptr = (InfoMapDir*)(*(nint*)e);
		*(nint*)e = (nint)0;
		return ptr;
	}
	internal unsafe static std.kk* InitObjectPointer(std.kk* e, InfoObject* _Ptr)
	{
		*(nint*)e = (nint)_Ptr;
		return e;
	}
	/// <summary>
	/// Same null-checked cleanup and delete for InfoObject, using kdi.
	/// </summary>
	internal unsafe static void DestroyObjectPointer(std.kk* e)
	{
		InfoObject* infoObject = (InfoObject*)(*(nint*)e);
		if (null != infoObject)
		{
			kdi(infoObject);
			delete((void*)infoObject);
		}
	}
	internal unsafe static InfoObject* GetInfoObject(std.kk* e) => (InfoObject*)(*(nint*)e);
	/// <summary>
	/// Returns the object pointer and clears the slot, transferring responsibility for freeing it
	/// to the caller.
	/// </summary>
	internal unsafe static InfoObject* ReleaseObject(std.kk* e)
	{
		InfoObject* ptr = (InfoObject*)(*(nint*)e);
		*(nint*)e = (nint)0;
		return ptr;
	}
	internal unsafe static std.kl* InitFieldPointer(std.kl* e, InfoField* _Ptr)
	{
		*(nint*)e = (nint)_Ptr;
		return e;
	}
	/// <summary>
	/// Same null-checked cleanup and delete for InfoField, using kdh.
	/// </summary>
	internal unsafe static void DestroyFieldPointer(std.kl* e)
	{
		InfoField* infoField = (InfoField*)(*(nint*)e);
		if (null != infoField)
		{
			kdh(infoField);
			delete((void*)infoField);
		}
	}
	internal unsafe static InfoField* GetField(std.kl* e) => (InfoField*)(*(nint*)e);
	/// <summary>
	/// Returns the field pointer and zeroes the slot so the holder no longer frees it.
	/// </summary>
	internal unsafe static InfoField* ReleaseField(std.kl* e)
	{
		InfoField* ptr = (InfoField*)(*(nint*)e);
		*(nint*)e = (nint)0;
		return ptr;
	}
	/// <summary>
	/// Stores the collection pointer in the holder's first slot; GetCollection reads it back as an
	/// ACObjectCollection pointer.
	/// </summary>
	internal unsafe static km* InitCollectionHolder(km* e, ACObjectCollection* p)
	{
		*(nint*)e = (nint)p;
		return e;
	}
	internal unsafe static ACObjectCollection* GetCollection(km* e) => (ACObjectCollection*)(*(nint*)e);
	internal unsafe static kn* InitObjectHolder(kn* e, BaseObject* p)
	{
		*(nint*)e = (nint)p;
		return e;
	}
	/// <summary>
	/// Frees the 8-byte block that CreateIntProxy placed in the holder's first slot.
	/// </summary>
	internal unsafe static void DestroyIntProxy(std.ku* e)
	{
		delete((void*)(*(nint*)e));
	}
	/// <summary>
	/// The low bit of n decides whether storage is freed. kdk cleanup runs in every case, then
	/// delete runs only when n &amp; 1 is set: n = 1 frees, while n = 0 or n = 2 only cleans up. e
	/// is returned either way.
	/// </summary>
	internal unsafe static void* DeleteInfoLayer(InfoLayer* e, uint n)
	{
		kdk(e);
		if (0 != (n & 1))
		{
			delete((void*)e);
		}
		return e;
	}
	/// <summary>
	/// Same flag rule as DeleteInfoLayer, with kdj as the cleanup step.
	/// </summary>
	internal unsafe static void* DeleteInfoMapDir(InfoMapDir* e, uint n)
	{
		kdj(e);
		if (0 != (n & 1))
		{
			delete((void*)e);
		}
		return e;
	}
	/// <summary>
	/// Same flag rule, with kdi as the cleanup step.
	/// </summary>
	internal unsafe static void* DeleteInfoObject(InfoObject* e, uint n)
	{
		kdi(e);
		if (0 != (n & 1))
		{
			delete((void*)e);
		}
		return e;
	}
	/// <summary>
	/// Same flag rule, with kdh as the cleanup step.
	/// </summary>
	internal unsafe static void* DeleteInfoField(InfoField* e, uint n)
	{
		kdh(e);
		if (0 != (n & 1))
		{
			delete((void*)e);
		}
		return e;
	}
	internal unsafe static std.ku* CreateIntProxy(std.ku* e, std.kr* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* container;
		try
		{
			if (null != memory)
			{
				*(nint*)memory = (nint)e;
				container = (std._Aux_cont*)memory;
			}
			else
			{
				container = null;
			}
		}
		catch
		{
			delete(memory, memory);
			throw;
		}
		*(nint*)e = (nint)container;
		return e;
	}
	/// <summary>
	/// Frees the block created by CreateIntVectorProxy.
	/// </summary>
	internal unsafe static void DestroyIntVectorProxy(std.kv* e)
	{
		delete((void*)(*(nint*)e));
	}
	/// <summary>
	/// Both allocator-copy overloads return the target unchanged and read nothing from the source.
	/// </summary>
	internal unsafe static std.kr* CopyIntAllocator(std.kr* e) => e;
	[SpecialName]
	internal unsafe static std.kr* CopyIntAllocator(std.kr* e, std.kr* other) => e;
	internal unsafe static InfoMapDir* GetMapDirConst(std.kj* e) => (InfoMapDir*)(*(nint*)e);
	internal unsafe static InfoObject* GetInfoObjectConst(std.kk* e) => (InfoObject*)(*(nint*)e);
	internal unsafe static InfoField* GetFieldConst(std.kl* e) => (InfoField*)(*(nint*)e);
	internal unsafe static void OrphanIntRange(std.ke* e, int* _First, int* _Last)
	{
	}
	/// <summary>
	/// Same layout as CreateIntProxy: an 8-byte block pointing back at the holder, stored in the
	/// holder's first slot.
	/// </summary>
	internal unsafe static std.kv* CreateIntVectorProxy(std.kv* e, std.kr* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* container;
		try
		{
			if (null != memory)
			{
				*(nint*)memory = (nint)e;
				container = (std._Aux_cont*)memory;
			}
			else
			{
				container = null;
			}
		}
		catch
		{
			delete(memory, memory);
			throw;
		}
		*(nint*)e = (nint)container;
		return e;
	}
	/// <summary>
	/// Releases the array with delete; the element count is not read.
	/// </summary>
	internal unsafe static void DeallocateInts(std.kr* e, int* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// 4611686018427387903 equals 2^62 − 1, which is ulong.MaxValue divided by 4, the largest count
	/// of 4-byte ints whose total byte size fits in 64 bits.
	/// </summary>
	internal unsafe static ulong MaxIntCount(std.ke* e) => 4611686018427387903uL;
	internal unsafe static ulong AllocatorMaxIntCount(std.kr* e) => 4611686018427387903uL;
	/// <summary>
	/// The address check skips a self-swap; otherwise the two stored pointer values are exchanged
	/// through a temporary.
	/// </summary>
	internal unsafe static void SwapObjects(BaseObject** _Left, BaseObject** _Right)
	{
		if ((nint)_Left != (nint)_Right)
		{
			BaseObject* ptr = (BaseObject*)(*(nint*)_Left);
			*(nint*)_Left = *(nint*)_Right;
			*(nint*)_Right = (nint)ptr;
		}
	}
	/// <summary>
	/// Same exchange for collection pointers, with the same self-swap check.
	/// </summary>
	internal unsafe static void SwapCollections(ACObjectCollection** _Left, ACObjectCollection** _Right)
	{
		if ((nint)_Left != (nint)_Right)
		{
			ACObjectCollection* ptr = (ACObjectCollection*)(*(nint*)_Left);
			*(nint*)_Left = *(nint*)_Right;
			*(nint*)_Right = (nint)ptr;
		}
	}
	internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.kr* _Al)
	{
	}
	internal unsafe static std.gl* AssignIntAllocator(std.gl* e, std.kr* allocator) => e;
	/// <summary>
	/// Returns a default scalar-pointer tag without reading either argument.
	/// </summary>
	internal unsafe static std._Scalar_ptr_iterator_tag IntPointerCategory(int** first, int** last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}
	internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.kr* _Al, std._Scalar_ptr_iterator_tag category)
	{
	}
	internal unsafe static std.random_access_iterator_tag* IntIteratorCategory(std.random_access_iterator_tag* e, int** iterator) => e;
	/// <summary>
	/// Reads the int pointer stored at the iterator's address; the tagged overload below does the
	/// same.
	/// </summary>
	internal unsafe static int* UnwrapIntIterator(int** _It) => (int*)(*(nint*)_It);
	internal unsafe static int* UnwrapIntIterator(int** _It, std._Unchanged_checked_iterator_base_type_tag tag) => (int*)(*(nint*)_It);
	internal unsafe static ATL.IAtlStringMgr* GetStringManager() => AfxGetStringManager();
	/// <summary>
	/// The three accessors pass the layer to hlx, hly and hlz. The Base getters and setter below go
	/// through hlx, the Syvotro ones through hly, and the spatial check through hlz.
	/// </summary>
	internal unsafe static BaseSpatialAPI* GetBaseSpatialApi(ACLayer* e) => hlx(e);
	internal unsafe static SYVOTROSpatialAPI* GetSyvotroSpatialApi(ACLayer* e) => hly(e);
	internal unsafe static SpatialAPI* GetSpatialApi(ACLayer* e) => hlz(e);
	internal unsafe static int GetBaseKind(ACLayer* e) => jza(hlx(e));
	internal unsafe static int GetBaseId(ACLayer* e) => klt(hlx(e));
	internal unsafe static void SetBaseId(ACLayer* e, int id)
	{
		kcz(hlx(e), id);
	}
	internal unsafe static int GetSyvotroValue(ACLayer* e) => klq(hly(e));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSyvotroSupported(ACLayer* e) => klh(hly(e));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSpatialSupported(ACLayer* e) => klg(hlz(e));
	/// <summary>
	/// Calls kks only when hly returns non-null; hly is evaluated once for the check and again for
	/// the call.
	/// </summary>
	internal unsafe static void EnsureFieldValues(ACLayer* e)
	{
		if (null != hly(e))
		{
			kks(hly(e));
		}
	}
	/// <summary>
	/// Both overloads return false without using their arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RecalculateExtent(ACLayer* e, bool* terminate, double* progress, ATL.cf* taskDescription) => false;
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RecalculateExtent(ACLayer* e, Box2D* updateExtent, bool* terminate, double* progress, ATL.cf* taskDescription) => false;
	/// <summary>
	/// Null-tolerant delete for a lone InfoField: kdh cleanup, then delete.
	/// </summary>
	internal unsafe static void DeleteField(InfoField* infoField)
	{
		if (null != infoField)
		{
			kdh(infoField);
			delete((void*)infoField);
		}
	}
	/// <summary>
	/// Same flag rule as DeleteInfoLayer, with kjj as the cleanup step.
	/// </summary>
	internal unsafe static void* DeleteInfoLayerList(InfoLayerList* e, uint n)
	{
		kjj(e);
		if (0 != (n & 1))
		{
			delete((void*)e);
		}
		return e;
	}
	/// <summary>
	/// Chooses the path by applying kbr to kbs of the source name. When that is false, hre runs
	/// with false as its third argument; when it is true, haq runs instead. MoveLayer mirrors this,
	/// passing true to hre and using har as the alternative.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CopyLayer(ATL.cx* sourceName, ATL.cx* destName, bool* terminate, double* progress, ATL.cf* taskDescription) => !kbr(kbs(sourceName)) ? hre(sourceName, destName, false, terminate, progress, taskDescription) : haq(sourceName, destName, terminate, progress, taskDescription);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MoveLayer(ATL.cx* sourceName, ATL.cx* destName, bool* terminate, double* progress, ATL.cf* taskDescription) => !kbr(kbs(sourceName)) ? hre(sourceName, destName, true, terminate, progress, taskDescription) : har(sourceName, destName, terminate, progress, taskDescription);
	internal unsafe static void DestroyStringProxy(std.ma* e)
	{
		delete((void*)(*(nint*)e));
	}
	/// <summary>
	/// String proxy creation follows CreateIntProxy exactly: an 8-byte back-pointer block stored in
	/// the holder, freed on exception.
	/// </summary>
	internal unsafe static std.ma* CreateStringProxy(std.ma* e, std.lx* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* container;
		try
		{
			if (null != memory)
			{
				*(nint*)memory = (nint)e;
				container = (std._Aux_cont*)memory;
			}
			else
			{
				container = null;
			}
		}
		catch
		{
			delete(memory, memory);
			throw;
		}
		*(nint*)e = (nint)container;
		return e;
	}
	internal unsafe static void DestroyStringVectorProxy(std.mc* e)
	{
		delete((void*)(*(nint*)e));
	}
	internal unsafe static std.lx* CopyStringAllocator(std.lx* e) => e;
	[SpecialName]
	internal unsafe static std.lx* CopyStringAllocator(std.lx* e, std.lx* other) => e;
	/// <summary>
	/// 2305843009213693951 equals 2^61 − 1, which is ulong.MaxValue divided by 8;
	/// AllocatorMaxStringCount returns the same value.
	/// </summary>
	internal unsafe static ulong MaxStringCount(std.lw* e) => 2305843009213693951uL;
	internal unsafe static std.mc* CreateStringVectorProxy(std.mc* e, std.lx* _Al)
	{
		void* memory = @new(8uL);
		std._Aux_cont* container;
		try
		{
			if (null != memory)
			{
				*(nint*)memory = (nint)e;
				container = (std._Aux_cont*)memory;
			}
			else
			{
				container = null;
			}
		}
		catch
		{
			delete(memory, memory);
			throw;
		}
		*(nint*)e = (nint)container;
		return e;
	}
	/// <summary>
	/// Frees the block with delete; the count is not read.
	/// </summary>
	internal unsafe static void DeallocateStrings(std.lx* e, ATL.cx* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Both initialisers start the holder with a zero pointer.
	/// </summary>
	internal unsafe static std.md* InitEmptyPointer(std.md* e)
	{
		*(nint*)e = 0;
		return e;
	}
	internal unsafe static std.me* InitEmptyIterator(std.me* e)
	{
		*(nint*)e = 0;
		return e;
	}
	internal unsafe static ulong AllocatorMaxStringCount(std.lx* e) => 2305843009213693951uL;
	/// <summary>
	/// Advances the iterator by _Off through hsp, viewing it as std.ls, and returns the same
	/// iterator for chaining.
	/// </summary>
	internal unsafe static std.mb* AdvanceStringIterator(std.mb* e, long _Off)
	{
		hsp((std.ls*)e, _Off);
		return e;
	}
	internal unsafe static std.gl* AssignStringAllocator(std.gl* e, std.lx* allocator) => e;
	internal unsafe static std._Nonscalar_ptr_iterator_tag StringPointerCategory(ATL.cx** first, ATL.cx** last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}
	internal unsafe static ATL.cx* UnwrapStringIterator(ATL.cx** _It) => (ATL.cx*)(*(nint*)_It);
	internal unsafe static std.random_access_iterator_tag* StringIteratorCategory(std.random_access_iterator_tag* e, ATL.cx** first, ATL.cx** last) => e;
	internal unsafe static std._Undefined_move_tag StringMoveCategory(ATL.cx** iterator)
	{
		return default(std._Undefined_move_tag);
	}
	/// <summary>
	/// Runs kav on the target only when it is non-null. If kav throws, the target memory is freed
	/// and the exception rethrown.
	/// </summary>
	internal unsafe static void ConstructString(std.lx* e, ATL.cx* _Ptr, ATL.cx* _Val)
	{
		try
		{
			if (null != _Ptr)
			{
				kav(_Ptr, _Val);
			}
		}
		catch
		{
			delete((void*)_Ptr, (void*)_Ptr);
			throw;
		}
	}
	/// <summary>
	/// Runs kaw on the element; the memory itself is not freed here.
	/// </summary>
	internal unsafe static void DestroyString(std.lx* e, ATL.cx* _Ptr)
	{
		kaw(_Ptr);
	}
	internal unsafe static std._Nonscalar_ptr_iterator_tag StringAllocatorCategory(std.ls* e, ATL.cx** iterator)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}
	internal unsafe static ATL.cx* UnwrapStringIterator(ATL.cx** _It, std._Unchanged_checked_iterator_base_type_tag tag) => (ATL.cx*)(*(nint*)_It);
	/// <summary>
	/// Same construction and failure handling as ConstructString, without an allocator argument.
	/// </summary>
	internal unsafe static void ConstructStringInPlace(ATL.cx* _Ptr, ATL.cx* _Val)
	{
		try
		{
			if (null != _Ptr)
			{
				kav(_Ptr, _Val);
			}
		}
		catch
		{
			delete((void*)_Ptr, (void*)_Ptr);
			throw;
		}
	}
	internal unsafe static void DestroyStringInPlace(ATL.cx* _Ptr)
	{
		kaw(_Ptr);
	}
	internal unsafe static ATL.IAtlStringMgr* GetAfxStringManager() => AfxGetStringManager();
	/// <summary>
	/// Reads the stored handle; when it is non-zero, it is passed to hlw and the slot is zeroed, so
	/// a second call finds zero and does nothing. ReleaseLayerLock below is identical.
	/// </summary>
	internal unsafe static void UnlockLayer(LayerLocker* e)
	{
		ulong num = (ulong)(*(nint*)e);
		if (0 != num)
		{
			hlw(num);
			*(nint*)e = 0;
		}
	}
	/// <summary>
	/// Both getters view the same slot as an ACLayer pointer, so after an unlock they return null.
	/// </summary>
	internal unsafe static ACLayer* GetLockedLayer(LayerLocker* e) => (ACLayer*)(*(nint*)e);
	internal unsafe static ACLayer* GetLockedLayerConst(LayerLocker* e) => (ACLayer*)(*(nint*)e);
	internal unsafe static void ReleaseLayerLock(LayerLocker* e)
	{
		ulong num = (ulong)(*(nint*)e);
		if (0 != num)
		{
			hlw(num);
			*(nint*)e = 0;
		}
	}
	/// <summary>
	/// Only the type value 268435456 gives true; the layer pointer is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsMineLayerType(MineLayer* e, int type) => type switch
	{
		268435456 => true,
		_ => false,
	};
	/// <summary>
	/// Each WriteFileKind helper calls hwe with a fixed kind number and passes -1 for the last two
	/// arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind3(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 3, -1, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind2(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 2, -1, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind4(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 4, -1, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind5(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 5, -1, -1);
	/// <summary>
	/// The level variants first resolve levelName with hwm on the same layer, then pass that result
	/// to their own writer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelFile1(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName) => hws(e, fileName, hwm(e, levelName));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelFile2(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName) => hwt(e, fileName, hwm(e, levelName));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelFile3(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName) => hwu(e, fileName, hwm(e, levelName));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelFile4(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName) => hwv(e, fileName, hwm(e, levelName));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelFile5(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName) => hww(e, fileName, hwm(e, levelName));
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind11(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 11, -1, -1);
	/// <summary>
	/// The style variants pass stype after the resolved level.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelStyleFile(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName, int stype) => hwy(e, fileName, hwm(e, levelName), stype);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFileKind12(MineLayer* e, ATL.cx* fileName) => hwe(e, fileName, 12, -1, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteLevelStyleFile2(MineLayer* e, ATL.cx* fileName, ATL.cf* levelName, int stype) => hxb(e, fileName, hwm(e, levelName), stype);
	/// <summary>
	/// Without a level, the link helpers pass -1 as the last argument to hwi or hwj. The level
	/// variants instead resolve the name through hwm and call hxh or hxl.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LinkObjects(MineLayer* e, int type, ulong id1, ulong id2) => hwi(e, type, id1, id2, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LinkObjectsOnLevel(MineLayer* e, int type, ATL.cf* levelName, ulong id1, ulong id2) => hxh(e, type, hwm(e, levelName), id1, id2);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LinkRelations(MineLayer* e, int type, std.cs* relations) => hwj(e, type, relations, -1);
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LinkRelationsOnLevel(MineLayer* e, int type, ATL.cf* levelName, std.cs* relations) => hxl(e, type, hwm(e, levelName), relations);
	/// <summary>
	/// 0 through 8 count as basic. For example, stype 8 is basic and extended but not area, 9 is
	/// extended and area but not basic, and 5 is only basic.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBasicStyleType(int stype) => stype switch
	{
		0 or 1 or 2 or 3 or 4 or 5 or 6 or 7 or 8 => true,
		_ => false,
	};
	/// <summary>
	/// The extended set is 4 and 6 through 10; 5 is left out.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExtendedStyleType(int stype) => stype switch
	{
		4 or 6 or 7 or 8 or 9 or 10 => true,
		_ => false,
	};
	/// <summary>
	/// The area set is the extended set without 8.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAreaStyleType(int stype) => stype switch
	{
		4 or 6 or 7 or 9 or 10 => true,
		_ => false,
	};
	/// <summary>
	/// Type 3 has its own value, 11 and 12 each have theirs, and the other codes from 0 to 10 share
	/// 1048576. Any other code, including negatives, gives 0.
	/// </summary>
	internal static int GetTypeFlags(int type) => type switch
	{
		0 or 1 or 2 or 4 or 5 or 6 or 7 or 8 or 9 or 10 => 1048576, 
		3 => 67108864, 
		11 => 65571, 
		12 => 65586, 
		_ => 0, 
	};
	/// <summary>
	/// Codes 0–8 and 20 give 2, 9–19 give 1, and anything else gives 0; for example 3 gives 2, 12
	/// gives 1 and 21 gives 0.
	/// </summary>
	internal static int GetTypeDimension(int type) => type switch
	{
		0 or 1 or 2 or 3 or 4 or 5 or 6 or 7 or 8 => 2, 
		9 or 10 or 11 or 12 or 13 or 14 => 1, 
		15 or 16 or 17 or 18 or 19 => 1, 
		20 => 2, 
		_ => 0, 
	};
}
