/*
 * Provides low-level helpers for the spatial index and theme types. Most methods pass their
 * pointers straight on to another routine and return that routine's result, or hand back the same
 * self pointer they received. The few that compute something here are the count-versus-limit
 * checks, the byte-wise key comparison built on the imported memcmp, and the node walks that
 * follow link fields until a stop condition holds. Many helpers cast one layout pointer to another
 * before forwarding, so the callee reads the same memory as its own type; C# does not check these
 * casts.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Imports a native memcmp with the cdecl convention. By the C standard it compares _Size bytes
    /// as unsigned chars and returns a negative, zero or positive int. In this file only
    /// CompareIdKeys calls it.
    /// </summary>
    [DllImport(NativeModule, CallingConvention=CallingConvention.Cdecl, SetLastError=true )]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memcmp(void* _Buf1, void* _Buf2, ulong _Size);

    /// <summary>
    /// Gives the first, last and destination block pointers and the allocator to bcql, and returns
    /// its pointer unchanged. The move and check tag arguments are not passed on.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* MoveNodeBlocks(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* _First, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* _Dest, App.NativeLayouts.NodeBlockAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        return bcql(_First, _Last, _Dest, _Al );
    }

    /// <summary>
    /// Same shape as MoveNodeBlocks, but for arc blocks: the four pointers go to bcqr and its
    /// result is returned as is.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* MoveArcBlocks(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* _First, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* _Dest, App.NativeLayouts.ArcBlockAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        return bcqr(_First, _Last, _Dest, _Al );
    }

    internal static unsafe void LoadAttrIndexFile(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex* self, CFile* file, long key)
    {
    }

    internal static unsafe void SaveAttrIndexFile(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex* self, CFile* file, long key)
    {
    }

    internal static unsafe void LoadAttrIndexBuffer(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex* self, void* pointer, long key)
    {
    }

    internal static unsafe void SaveAttrIndexBuffer(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex* self, void* pointer, long key)
    {
    }

    /// <summary>
    /// U1 marshalling makes the bool cross to native callers as a single byte, as on the other
    /// bool-returning helpers here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckShellCountRange(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex* self, int count, int maxNumber)
    {
        // A positive maxNumber bounds count on both sides, and a maxNumber of zero or less means
        // no upper bound. A negative count always fails. Examples: count 3 with max 5 gives true;
        // count 6 with max 5 gives false; count 6 with max 0 gives true; count -1 with any max
        // gives false.
        return maxNumber > 0 && 0 <= count && count <= maxNumber || maxNumber <= 0 && 0 <= count;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadShellLocator(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex* self, CFile* file, long key, int block, int junction, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator)
    {
        // Forwards the shell, file, key, block and junction indexes to bfbs, which fills the
        // locator the caller supplies. The bool result comes back unchanged.
        return bfbs(self, file, key, block, junction, locator );
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadShellJunction3D(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex* self, CFile* file, long key, int block, int junction, PriveRo.Syvotro.Core.GISCore.Junction3D* objJunction)
    {
        // Same forwarding pattern as ReadShellLocator, but to bfbt, filling a Junction3D instead
        // of a locator.
        return bfbt(self, file, key, block, junction, objJunction );
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadShellEdge3D(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex* self, CFile* file, long key, int block, int edge, PriveRo.Syvotro.Core.GISCore.Edge3D* objEdge)
    {
        // Takes an edge index in place of a junction index and forwards to bfbu, which fills the
        // Edge3D the caller supplies.
        return bfbu(self, file, key, block, edge, objEdge );
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyAoy(App.NativeLayouts.aoy* self)
    {
        // True only when azrz reports zero for self. Any nonzero value counts as non-empty.
        return azrz(self) == 0;
    }

    internal static unsafe App.NativeLayouts.ShellBlockAllocator* AsAqlPointer(App.NativeLayouts.ShellBlockAllocator* self)
    {
        // Returns the pointer it was given, with the same type and no adjustment.
        return self;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord30* AdvanceBbpPointer(App.NativeLayouts.SixteenByteRecord30* self, long _Off)
    {
        // Reinterprets the 16-byte record as a ShellBlockIterator so bfcn can move it by _Off in
        // place. The same pointer is then returned.
        bfcn((App.NativeLayouts.ShellBlockIterator*)self, _Off );
        return self;
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag DefaultMoveTagShellBlocks(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem** self)
    {
        // Returns a default-valued move tag. self is not read.
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* MoveShellBlocks(PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* _First, PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* _Dest, App.NativeLayouts.ShellBlockAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Forwards the shell block range, destination and allocator to bcqf and returns its
        // pointer.
        return bcqf(_First, _Last, _Dest, _Al );
    }

    internal static unsafe void ClearVkFullRange(vk* self)
    {
        // Calls aual on self with the fixed arguments 0 and -1.
        aual(self, 0, -1);
    }

    internal static unsafe void ClearVlFullRange(vl* self)
    {
        // Calls auaq on self with the same fixed arguments, 0 and -1, that ClearVkFullRange gives
        // aual.
        auaq(self, 0, -1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckCountWithinMax(int count, int maxNumber)
    {
        // Applies the same test as CheckShellCountRange without needing an index pointer, so equal
        // arguments give equal answers. For example, count 0 with max 0 gives true.
        return maxNumber > 0 && 0 <= count && count <= maxNumber || maxNumber <= 0 && 0 <= count;
    }

    internal static int MaxOfCountAndLimit(int count, int maxNumber)
    {
        // Returns maxNumber only when it is positive and larger than count; otherwise it returns
        // count. Examples: count 4 with max 10 gives 10; count 12 with max 10 gives 12; count -3
        // with max 0 gives -3.
        return maxNumber > 0 && maxNumber > count ? maxNumber : count;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadTinLocator(PriveRo.Syvotro.Core.SpatialAPI.TINIndex* self, CFile* file, long key, int block, int junction, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator)
    {
        // TIN version of ReadShellLocator: the same arguments go to bfhl, and its bool comes back.
        return bfhl(self, file, key, block, junction, locator );
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadTinJunction(PriveRo.Syvotro.Core.SpatialAPI.TINIndex* self, CFile* file, long key, int block, int junction, PriveRo.Syvotro.Core.GISCore.Junction* objJunction)
    {
        // Forwards to bfhm, which fills a two-dimensional Junction rather than a Junction3D.
        return bfhm(self, file, key, block, junction, objJunction );
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadTinEdge(PriveRo.Syvotro.Core.SpatialAPI.TINIndex* self, CFile* file, long key, int block, int edge, PriveRo.Syvotro.Core.GISCore.Edge* objEdge)
    {
        // Forwards to bfhn with an edge index, filling the caller's Edge.
        return bfhn(self, file, key, block, edge, objEdge );
    }

    internal static unsafe void ResizeAkyWithDefault(App.NativeLayouts.aky* self, ulong _Newsize)
    {
        // Passes the new size to bfhw with 0 as the third argument.
        bfhw(self, _Newsize, 0);
    }

    internal static unsafe void ResizeAkzWithDefault(App.NativeLayouts.akz* self, ulong _Newsize)
    {
        // Passes the new size to bfia with 0 as the third argument, the same pattern as
        // ResizeAkyWithDefault.
        bfia(self, _Newsize, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyAox(App.NativeLayouts.aox* self)
    {
        // True only when azrn reports zero for self.
        return azrn(self) == 0;
    }

    internal static unsafe App.NativeLayouts.TinBlockAllocator* AsAqhPointer(App.NativeLayouts.TinBlockAllocator* self)
    {
        // Identity return for the TIN block allocator pointer.
        return self;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord08* ConstructJunctionIterator(App.NativeLayouts.SixteenByteRecord08* self, PriveRo.Syvotro.Core.GISCore.Junction** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        // Treats the caller-owned 16-byte record as a bvd and lets bfjv set it from the element
        // pointer and the container. The record itself is returned, so it must be large enough for
        // a bvd.
        bfjv((App.NativeLayouts.bvd*)self, _Ptr, _Pvector );
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsJunctionIteratorDifferent(App.NativeLayouts.bvd* self, App.NativeLayouts.bvd* _Right)
    {
        // Inverts bfjw, so this is true exactly when bfjw reports the two iterators as not
        // matching.
        return !bfjw(self, _Right );
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord04* ConstructEdgeIterator(App.NativeLayouts.SixteenByteRecord04* self, PriveRo.Syvotro.Core.GISCore.Edge** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        // Edge counterpart of ConstructJunctionIterator: the record is cast to bve and filled by
        // bfjy.
        bfjy((App.NativeLayouts.bve*)self, _Ptr, _Pvector );
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEdgeIteratorDifferent(App.NativeLayouts.bve* self, App.NativeLayouts.bve* _Right)
    {
        // True exactly when bfjz returns false for the pair.
        return !bfjz(self, _Right );
    }

    internal static unsafe void DeallocateJunctionArray(App.NativeLayouts.bvi* self, PriveRo.Syvotro.Core.GISCore.Junction** _Ptr, ulong count)
    {
        // count and self are not read; the whole block is released through delete using only the
        // pointer.
        delete(_Ptr);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** AllocateJunctionArray(App.NativeLayouts.bvi* self, ulong _Count)
    {
        // Passes the requested element count to bfky with 0 as its second argument, and returns
        // the array pointer it yields.
        return bfky(_Count, 0 );
    }

    internal static unsafe void DeallocateEdgeArray(App.NativeLayouts.bvl* self, PriveRo.Syvotro.Core.GISCore.Edge** _Ptr, ulong count)
    {
        // As with junction arrays, the pointer alone is released through delete, and count is not
        // read.
        delete(_Ptr);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** AllocateEdgeArray(App.NativeLayouts.bvl* self, ulong _Count)
    {
        // Passes the element count to bfla with 0 as its second argument.
        return bfla(_Count, 0 );
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord33* AdvanceAmIterator(App.NativeLayouts.SixteenByteRecord33* self, long _Off)
    {
        // Casts the record to TinBlockIterator for bfkg, which moves it by _Off. The same pointer
        // is returned.
        bfkg((App.NativeLayouts.TinBlockIterator*)self, _Off );
        return self;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord08* AdvanceJunctionIterator(App.NativeLayouts.SixteenByteRecord08* self, long _Off)
    {
        // Moves a junction iterator by _Off through bfkh, after casting it to bvd.
        bfkh((App.NativeLayouts.bvd*)self, _Off );
        return self;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord04* AdvanceEdgeIterator(App.NativeLayouts.SixteenByteRecord04* self, long _Off)
    {
        // Moves an edge iterator by _Off through bfki, after casting it to bve.
        bfki((App.NativeLayouts.bve*)self, _Off );
        return self;
    }

    internal static unsafe App.NativeLayouts.bvo* AdvanceBvoIterator(App.NativeLayouts.bvo* self)
    {
        // Reaches arpf through AdvanceBvqBase. The bvp, bwd and bvo paths all end in that same
        // arpf call on an _Iterator_base_aux view of the pointer.
        AdvanceBvqBase((App.NativeLayouts.WordBlock51*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bvp* AdvanceBvpIterator(App.NativeLayouts.bvp* self)
    {
        // Goes through AdvanceBvrBase to the same arpf step.
        AdvanceBvrBase((App.NativeLayouts.WordBlock47*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock51* AdvanceBvqBase(App.NativeLayouts.WordBlock51* self)
    {
        // Reinterprets the word block as _Iterator_base_aux and hands it to arpf.
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock47* AdvanceBvrBase(App.NativeLayouts.WordBlock47* self)
    {
        // Identical to AdvanceBvqBase apart from the incoming pointer type.
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe ulong MaxJunctionArrayCount(App.NativeLayouts.bvi* self)
    {
        const ulong alim = 2305843009213693951;
        // 1 < alim always holds, so alim is returned. The ceiling is fixed, and self is not read.
        return 1 < alim ? alim : 1;
    }

    internal static unsafe ulong MaxEdgeArrayCount(App.NativeLayouts.bvl* self)
    {
        const ulong alim = 2305843009213693951;
        // Same fixed ceiling as MaxJunctionArrayCount.
        return 1 < alim ? alim : 1;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** JunctionPointerFromIterator(PriveRo.Syvotro.Core.GISCore.Junction*** _It)
    {
        // Picks the two-argument overload by passing a default tag; that overload returns *_It,
        // the junction pointer stored at _It.
        return JunctionPointerFromIterator(_It, default(App.NativeLayouts._Unchanged_checked_iterator_base_type_tag) );
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* JunctionIteratorTagIdentity(App.NativeLayouts.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.Junction*** first, PriveRo.Syvotro.Core.GISCore.Junction*** last)
    {
        // Returns self; first and last are not read.
        return self;
    }

    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag JunctionScalarPtrTag(PriveRo.Syvotro.Core.GISCore.Junction*** first, PriveRo.Syvotro.Core.GISCore.Junction*** last)
    {
        // Returns a default scalar-pointer tag, whatever range is passed.
        return default(App.NativeLayouts._Scalar_ptr_iterator_tag);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** EdgePointerFromIterator(PriveRo.Syvotro.Core.GISCore.Edge*** _It)
    {
        // Like JunctionPointerFromIterator, this resolves to *_It through the tagged overload.
        return EdgePointerFromIterator(_It, default(App.NativeLayouts._Unchanged_checked_iterator_base_type_tag) );
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* EdgeIteratorTagIdentity(App.NativeLayouts.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.Edge*** first, PriveRo.Syvotro.Core.GISCore.Edge*** last)
    {
        return self;
    }

    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag EdgeScalarPtrTag(PriveRo.Syvotro.Core.GISCore.Edge*** first, PriveRo.Syvotro.Core.GISCore.Edge*** last)
    {
        return default(App.NativeLayouts._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyJunctionRange(PriveRo.Syvotro.Core.GISCore.Junction** _First, PriveRo.Syvotro.Core.GISCore.Junction** _Last, App.NativeLayouts.bvi* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag DefaultMoveTagJunction(PriveRo.Syvotro.Core.GISCore.Junction*** self)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    internal static unsafe void DestroyEdgeRange(PriveRo.Syvotro.Core.GISCore.Edge** _First, PriveRo.Syvotro.Core.GISCore.Edge** _Last, App.NativeLayouts.bvl* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag DefaultMoveTagEdge(PriveRo.Syvotro.Core.GISCore.Edge*** self)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag DefaultMoveTagTinBlocks(PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem** self)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    /// <summary>
    /// Passes the destination, the count and the pointer to the fill value to bfme. The allocator
    /// and tags are not passed on.
    /// </summary>
    internal static unsafe void FillJunctionRange(PriveRo.Syvotro.Core.GISCore.Junction** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Junction** _Val, App.NativeLayouts.bvi* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        bfme(_First, _Count, _Val );
    }

    /// <summary>
    /// Edge version of FillJunctionRange, forwarding to bfmf.
    /// </summary>
    internal static unsafe void FillEdgeRange(PriveRo.Syvotro.Core.GISCore.Edge** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Edge** _Val, App.NativeLayouts.bvl* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        bfmf(_First, _Count, _Val );
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** JunctionPointerFromIterator(PriveRo.Syvotro.Core.GISCore.Junction*** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        // Dereferences once: the iterator here is a plain pointer to the element slot.
        return *_It;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** EdgePointerFromIterator(PriveRo.Syvotro.Core.GISCore.Edge*** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        // Returns the Edge pointer stored at _It.
        return *_It;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** MoveJunctionRange(PriveRo.Syvotro.Core.GISCore.Junction** _First, PriveRo.Syvotro.Core.GISCore.Junction** _Last, PriveRo.Syvotro.Core.GISCore.Junction** _Dest, App.NativeLayouts.bvi* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Forwards the range, destination and allocator to bfmg and returns the pointer it gives
        // back.
        return bfmg(_First, _Last, _Dest, _Al );
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** MoveEdgeRange(PriveRo.Syvotro.Core.GISCore.Edge** _First, PriveRo.Syvotro.Core.GISCore.Edge** _Last, PriveRo.Syvotro.Core.GISCore.Edge** _Dest, App.NativeLayouts.bvl* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Same as MoveJunctionRange, but for edges, through bfmh.
        return bfmh(_First, _Last, _Dest, _Al );
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* MoveTinBlocks(PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* _First, PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* _Dest, App.NativeLayouts.TinBlockAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Moves TIN block items through bcpz and returns its result.
        return bcpz(_First, _Last, _Dest, _Al );
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* JunctionIteratorTag(App.NativeLayouts.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.Junction*** pIter)
    {
        // Identity tag return; pIter is not read.
        return self;
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* EdgeIteratorTag(App.NativeLayouts.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.Edge*** pIter)
    {
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.UCSOIndex.FenceIndex* GetFenceIndex(bvt* self, long nIndex)
    {
        // Looks up the fence index at nIndex through bfnl and returns its pointer unchanged. The
        // range of nIndex is whatever bfnl accepts.
        return bfnl(self, nIndex );
    }

    internal static unsafe uint ThemeRecordSize(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme* self)
    {
        // Returns a fixed value; self is not read.
        return 68;
    }

    /// <summary>
    /// The leading int of the comparer is the byte count that CompareIdKeys gives memcmp. With 0
    /// stored, memcmp compares nothing and returns 0, so CompareIdKeys with a default comparer is
    /// always false.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme.idComparer* SetIdComparerDefault(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme.idComparer* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Stores typeSize as the number of key bytes that later comparisons read. Both keys must have
    /// at least this many readable bytes.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme.idComparer* SetIdComparerSize(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme.idComparer* self, int typeSize)
    {
        *(int*)self = typeSize;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareIdKeys(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme.idComparer* self, void* left, void* right)
    {
        // A strict less-than over the raw bytes. Example with size 4: left 01 00 00 00 against
        // right 02 00 00 00 makes memcmp negative, giving true. Swapping the keys or using equal
        // keys gives false. If either pointer is null the result is false, and memcmp is not
        // called.
        return left != null && right != null && memcmp(left, right, (ulong)(*(int*)self)) < 0;
    }

    internal static unsafe int GetThemeTypeCode(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme* self)
    {
        // Returns a fixed value; self is not read.
        return 22;
    }

    internal static unsafe int SetThemeDoubleValue(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme* self, double value)
    {
        return 0;
    }

    internal static unsafe int SetThemeBufferValue(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme* self, void* value, int dataSize)
    {
        return 0;
    }

    internal static unsafe void* DestroyBvw(App.NativeLayouts.bvw* self, uint _Mode)
    {
        // The base state is released first, and in either case that happens before any delete, so
        // the release never works on freed memory.
        ReleaseBvwBase(self);
        // Only bit 0 of _Mode decides whether self is also deleted; other bits are ignored. For
        // example, mode 3 deletes and mode 2 does not.
        if ((_Mode & 1u) != 0)
        {
            delete(self);
        }
        // self is returned in both cases. After a mode with bit 0 set, callers must not
        // dereference it.
        return self;
    }

    internal static unsafe void ReleaseBvwBase(App.NativeLayouts.bvw* self)
    {
        // Views bvw as bvv and lets bfpj release it.
        bfpj((App.NativeLayouts.bvv*)self);
    }

    internal static unsafe void ReleaseThemeEmpty(PriveRo.Syvotro.Core.SpatialAPI.AnimationNet3DTheme* self)
    {
    }

    internal static unsafe App.NativeLayouts.bvv.const_iterator* BeginConstIterator(App.NativeLayouts.bvv* self, App.NativeLayouts.bvv.const_iterator* iter)
    {
        // Builds the iterator from the node pointer read through bfqt(self), with self as its
        // owner. The caller supplies the iterator storage and gets the same pointer back.
        bfpt(iter, *bfqt(self), self );
        return iter;
    }

    internal static unsafe App.NativeLayouts.bez* ValueFromMapIterator(App.NativeLayouts.bq.iterator* self)
    {
        // Goes through DerefMapIterator, which casts the iterator to bq.const_iterator and calls
        // bfps.
        return DerefMapIterator(self);
    }

    internal static unsafe App.NativeLayouts.bvy* ValueFromConstIterator(App.NativeLayouts.bvv.const_iterator* self)
    {
        // Returns whatever bfpu yields for the iterator.
        return bfpu(self);
    }

    internal static unsafe App.NativeLayouts.bvv.const_iterator* IncrementConstIterator3(App.NativeLayouts.bvv.const_iterator* self)
    {
        // Steps the iterator in place through bfrg.
        bfrg(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bvv.const_iterator* DecrementConstIterator(App.NativeLayouts.bvv.const_iterator* self)
    {
        // Steps the iterator in place through bfrf. AdvanceListIterator2 also takes this step.
        bfrf(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConstIteratorDifferent(App.NativeLayouts.bvv.const_iterator* self, App.NativeLayouts.bvv.const_iterator* _Right)
    {
        // True exactly when bfpy reports the two const iterators as not matching.
        return !bfpy(self, _Right );
    }

    internal static unsafe void ResetBwcBase(App.NativeLayouts.bwc* self)
    {
        // First step of a chain of casts: bwc is viewed as bwe, then bwg, then bwh, and finally
        // bwp for bfqx. Every layout along the chain must share the start of bwp.
        ResetBweBase((App.NativeLayouts.bwe*)self);
    }

    internal static unsafe App.NativeLayouts.bwd* IncrementBwdIterator(App.NativeLayouts.bwd* self)
    {
        // Advances through AdvanceBwfBase, which ends in arpf like the other word-block iterators.
        AdvanceBwfBase((App.NativeLayouts.WordBlock06*)self);
        return self;
    }

    internal static unsafe void ResetBweBase(App.NativeLayouts.bwe* self)
    {
        // Continues the reset chain from bwe to bwg.
        ResetBwgBase((App.NativeLayouts.bwg*)self);
    }

    internal static unsafe App.NativeLayouts.WordBlock06* AdvanceBwfBase(App.NativeLayouts.WordBlock06* self)
    {
        // Same arpf step as AdvanceBvqBase, for WordBlock06.
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe void ResetBwgBase(App.NativeLayouts.bwg* self)
    {
        // Continues the reset chain from bwg to bwh.
        ResetBwhBase((App.NativeLayouts.bwh*)self);
    }

    internal static unsafe void ResetBwhBase(App.NativeLayouts.bwh* self)
    {
        // Last link of the chain: bfqx receives the pointer as bwp.
        bfqx((App.NativeLayouts.bwp*)self);
    }

    internal static unsafe long* NodeValuePointer(App.NativeLayouts.bwg._Node* _Pnode)
    {
        // Gets the node's value pointer from bfqp and reinterprets it as a long pointer, through
        // ValueToLongPointer.
        return ValueToLongPointer(bfqp(_Pnode ));
    }

    internal static unsafe App.NativeLayouts.bwg._Node** NodeLinkPointer(App.NativeLayouts.bwg._Node* _Pnode)
    {
        // Reinterprets the node itself as a pointer to a node pointer, so the result addresses the
        // node's first pointer-sized field.
        return (App.NativeLayouts.bwg._Node**)_Pnode;
    }

    internal static unsafe App.NativeLayouts.bvv.iterator* BeginIterator(App.NativeLayouts.bvv* self, App.NativeLayouts.bvv.iterator* iter)
    {
        // Builds a mutable iterator from the node read through bfqt(self). SetListIterator does
        // this with the same bfpt call that BeginConstIterator uses.
        SetListIterator(iter, *bfqt(self), self );
        return iter;
    }

    internal static unsafe App.NativeLayouts.bvv.iterator* FindIterator(App.NativeLayouts.bvv* self, App.NativeLayouts.bvv.iterator* iter, long* _Keyval)
    {
        // The node comes from bfrs(self, _Keyval); the iterator simply wraps whatever node bfrs
        // returns for the key.
        SetListIterator(iter, bfrs(self, _Keyval ), self );
        return iter;
    }

    internal static unsafe long* ValueToLongPointer(App.NativeLayouts.bvy* _Val)
    {
        // Only a pointer cast; no value is read.
        return (long*)_Val;
    }

    internal static unsafe App.NativeLayouts.bwi* AsBwiPointer(App.NativeLayouts.bwi* self)
    {
        // Identity return for bwi.
        return self;
    }

    internal static unsafe void** NodeValueVoidPointer(App.NativeLayouts.ayk._Node* _Pnode)
    {
        // Gets the node's value from bbbu and views it as void**.
        return ConvertToVoidPointer(bbbu(_Pnode ));
    }

    internal static unsafe App.NativeLayouts.bq.iterator* FindMapIterator(App.NativeLayouts.bq* self, App.NativeLayouts.bq.iterator* iter, void** _Keyval)
    {
        // Sets the caller's iterator from the node that bfsd returns for the key, with self as the
        // owner, and returns the same iterator.
        BqIteratorInitialize(iter, bfsd(self, _Keyval ), self );
        return iter;
    }

    internal static unsafe void** ConvertToVoidPointer(App.NativeLayouts.bez* _Val)
    {
        // Reinterprets bez as void** without reading it.
        return (void**)_Val;
    }

    internal static unsafe App.NativeLayouts.awv* AsAwvPointer(App.NativeLayouts.awv* self)
    {
        // Identity return for awv.
        return self;
    }

    internal static unsafe App.NativeLayouts.bez* DerefMapIterator(App.NativeLayouts.bq.iterator* self)
    {
        // Views the mutable iterator as bq.const_iterator so bfps can read its value.
        return bfps((App.NativeLayouts.bq.const_iterator*)self);
    }

    internal static unsafe App.NativeLayouts.bq.iterator* IncrementMapIterator(App.NativeLayouts.bq.iterator* self)
    {
        // Advances in place through AdvanceMapConstIterator2, which calls bfsn.
        AdvanceMapConstIterator2((App.NativeLayouts.bq.const_iterator*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bvv.iterator* SetListIterator(App.NativeLayouts.bvv.iterator* self, App.NativeLayouts.bwg._Node* _Pnode, App.NativeLayouts.bvv* _Plist)
    {
        // Relies on bvv.iterator and bvv.const_iterator sharing layout: the mutable iterator is
        // set up by the const iterator's bfpt.
        bfpt((App.NativeLayouts.bvv.const_iterator*)self, _Pnode, _Plist );
        return self;
    }

    internal static unsafe App.NativeLayouts.bvv.iterator* AdvanceListIterator2(App.NativeLayouts.bvv.iterator* self)
    {
        // Takes the bfrf step through DecrementConstIterator, on a const view of the iterator.
        DecrementConstIterator((App.NativeLayouts.bvv.const_iterator*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bwg._Node* FindMinNode(App.NativeLayouts.bwg._Node* _Pnode)
    {
        // Moves to the node bfqo links to while bfql reads 0 for that target. It stops on the
        // first node whose bfqo target gives a nonzero value, so that target must exist on every
        // path.
        while (*bfql(*bfqo(_Pnode )) == 0)
        {
            _Pnode = *bfqo(_Pnode);
        }
        return _Pnode;
    }

    internal static unsafe App.NativeLayouts.bwg._Node* FindMaxNode(App.NativeLayouts.bwg._Node* _Pnode)
    {
        // Same walk as FindMinNode, but it follows the node's first pointer-sized field, read
        // through NodeLinkPointer, instead of the bfqo link.
        while (*bfql(*NodeLinkPointer(_Pnode )) == 0)
        {
            _Pnode = *NodeLinkPointer(_Pnode);
        }
        return _Pnode;
    }

    [SpecialName()]
    internal static unsafe App.NativeLayouts.bwi* AssignBwiOperator(App.NativeLayouts.bwi* self, App.NativeLayouts.bwi* other)
    {
        // Nothing is copied from other, and self is returned as it was.
        return self;
    }

    internal static unsafe void DeallocateBwqNode(App.NativeLayouts.bwq* self, App.NativeLayouts.bwg._Node* _Ptr, ulong count)
    {
        // The count is not read; the node block is released with delete.
        delete(_Ptr);
    }

    internal static unsafe void DestroyBwrNodePointer(App.NativeLayouts.bwr* self, App.NativeLayouts.bwg._Node** _Ptr)
    {
        DestroyNodeLinkEmpty(_Ptr);
    }

    internal static unsafe App.NativeLayouts.bq.const_iterator* AdvanceMapConstIterator2(App.NativeLayouts.bq.const_iterator* self)
    {
        // Advances the bq const iterator in place through bfsn.
        bfsn(self);
        return self;
    }

    internal static unsafe ulong MaxNodeCount(App.NativeLayouts.bwi* self)
    {
        // 1 < alim always holds, so this fixed ceiling is returned without reading self.
        const ulong alim = 1152921504606846975;
        return 1 < alim ? alim : 1;
    }

    internal static unsafe App.NativeLayouts.bwg._Node* AllocateNodes(App.NativeLayouts.bwq* self, ulong _Count)
    {
        // Passes the node count to bftg with 0 as its second argument.
        return bftg(_Count, 0 );
    }

    internal static unsafe ulong MaxAwvCount(App.NativeLayouts.awv* self)
    {
        const ulong alim = 1152921504606846975;
        // Same fixed ceiling as MaxNodeCount.
        return 1 < alim ? alim : 1;
    }

    internal static unsafe App.NativeLayouts.bbk* AdvanceBbkIterator(App.NativeLayouts.bbk* self, long _Off)
    {
        // Views bbk as StyleIterator so bfsu can move it by _Off.
        bfsu((App.NativeLayouts.StyleIterator*)self, _Off );
        return self;
    }

    internal static unsafe void DeallocateNode(App.NativeLayouts.bwq* self, App.NativeLayouts.bwg._Node* _Ptr)
    {
        DestroyNode(_Ptr);
    }

    internal static unsafe void ConstructNodeLink(App.NativeLayouts.bwr* self, App.NativeLayouts.bwg._Node** _Ptr, App.NativeLayouts.bwg._Node** _Val)
    {
        // Writes the link value into the slot at _Ptr through CopyNodeLinkValue.
        CopyNodeLinkValue(_Ptr, _Val );
    }

    internal static unsafe void DestroyNodeLinkEmpty(App.NativeLayouts.bwg._Node** _Ptr)
    {
    }

    internal static unsafe App.NativeLayouts.bwr* AsBwrPointer(App.NativeLayouts.bwr* self, App.NativeLayouts.bwi* source)
    {
        return self;
    }

    internal static unsafe App.NativeLayouts.bwq* AsBwqPointer(App.NativeLayouts.bwq* self, App.NativeLayouts.bwi* source)
    {
        return self;
    }

    internal static unsafe void DestroyNode(App.NativeLayouts.bwg._Node* _Ptr)
    {
    }

    internal static unsafe void CopyNodeLinkValue(App.NativeLayouts.bwg._Node** _Ptr, App.NativeLayouts.bwg._Node** _Val)
    {
        // Asks @new for 8 bytes at the caller's address _Ptr. The link is written only when a
        // non-null pointer comes back, and the write goes through that returned pointer.
        App.NativeLayouts.bwg._Node** result = @new(8, (void*)_Ptr );
        if (result != null)
            result[0] = *_Val;
    }

    internal static unsafe App.NativeLayouts.AllocatorRebinder* AsDwPointer(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.bwi* source)
    {
        return self;
    }

    internal static unsafe void FillACStyleRange(PriveRo.Syvotro.Core.GISCore.ACStyle** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.ACStyle** _Val, App.NativeLayouts.StyleAllocator* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Fills ACStyle pointer slots through bftt, using the count and the value pointer.
        bftt(_First, _Count, _Val );
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag DefaultMoveTagACStyle(PriveRo.Syvotro.Core.GISCore.ACStyle*** self)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle** ACStyleIteratorPointer(App.NativeLayouts.bbk* _It)
    {
        // Passing the default tag picks the overload that unwraps the iterator through bfty.
        return UncheckedACStyleIterator(_It, default(App.NativeLayouts._Different_checked_iterator_base_type_tag) );
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle** MoveACStyleBlocks(PriveRo.Syvotro.Core.GISCore.ACStyle** _First, PriveRo.Syvotro.Core.GISCore.ACStyle** _Last, PriveRo.Syvotro.Core.GISCore.ACStyle** _Dest, App.NativeLayouts.StyleAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkTag)
    {
        // Moves the ACStyle pointer range through bcpb and returns its pointer.
        return bcpb(_First, _Last, _Dest, _Al );
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle** UncheckedACStyleIterator(App.NativeLayouts.bbk* _It, App.NativeLayouts._Different_checked_iterator_base_type_tag baseTag)
    {
        // Returns the raw ACStyle slot pointer that bfty gives for the bbk iterator.
        return bfty(_It );
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ACStyleIteratorTag(App.NativeLayouts.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.ACStyle*** pIter)
    {
        return self;
    }

    internal static unsafe uint GetLasClassificationCode(PriveRo.Syvotro.Core.SpatialAPI.PointLASClassificationTheme* self)
    {
        // Returns a fixed code; self is not read.
        return 33;
    }

    internal static unsafe int GetLasClassificationLength(PriveRo.Syvotro.Core.SpatialAPI.PointLASClassificationTheme* self)
    {
        // Returns a fixed length; self is not read.
        return 23;
    }

    internal static unsafe App.NativeLayouts.bey* ValueFromBoIterator(App.NativeLayouts.bo.iterator* self)
    {
        // Reads the value through DerefBoIterator, which calls bfvk on a const view of the
        // iterator.
        return DerefBoIterator(self);
    }

    internal static unsafe App.NativeLayouts.bo.iterator* AdvanceBoIterator(App.NativeLayouts.bo.iterator* self)
    {
        // Steps the iterator in place through its const-iterator form.
        BoConstIteratorIncrement((App.NativeLayouts.bo.const_iterator*)self);
        return self;
    }

    internal static unsafe byte* NodeBytePointer(App.NativeLayouts.ayj._Node* _Pnode)
    {
        // Gets the value from bbbj and views it as a byte pointer.
        return ConvertToBytePointer(bbbj(_Pnode ));
    }

    internal static unsafe App.NativeLayouts.bo.iterator* FindBoIterator(App.NativeLayouts.bo* self, App.NativeLayouts.bo.iterator* iter, byte* _Keyval)
    {
        // Sets the iterator from the node that bfvj returns for the byte key, with self as the
        // owner.
        BoIteratorInitialize(iter, bfvj(self, _Keyval ), self );
        return iter;
    }

    internal static unsafe byte* ConvertToBytePointer(App.NativeLayouts.bey* _Val)
    {
        // Pointer cast only; the value is not read.
        return (byte*)_Val;
    }

    internal static unsafe App.NativeLayouts.awj* AsAwjPointer(App.NativeLayouts.awj* self)
    {
        return self;
    }

    internal static unsafe App.NativeLayouts.bey* DerefBoIterator(App.NativeLayouts.bo.iterator* self)
    {
        // Views the mutable iterator as bo.const_iterator for bfvk.
        return bfvk((App.NativeLayouts.bo.const_iterator*)self);
    }
}
