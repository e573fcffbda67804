internal partial class Module1
{
    /// <summary>
    /// Reports whether the 3D raster is open. It treats the map pointer as the MapDirectory it is
    /// laid out over and checks that directory's handle. A nonzero handle gives 1 and a zero handle
    /// gives 0, so callers get a number rather than a bool.
    /// </summary>
    internal static unsafe ulong Raster3DMapIsOpen(PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* _this)
    {
        return (Module1.GetDirectoryHandle((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)_this) != 0u) ? ((ulong)1L) : ((ulong)0L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool Raster3DMapCopyFrom(PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* _this, PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* @_sourceMap, double* _progress, bool* _terminate)
    {
        return false;
    }

    /// <summary>
    /// Counts records as the cells on level 0: the X, Y and Z sizes multiplied together. For
    /// example, 100 by 200 by 10 gives 200000.
    /// </summary>
    internal static unsafe ulong Raster3DMapRecordCount(PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* _this, PriveRo.Syvotro.Core.GISCore.ATTSID* _id, PriveRo.Syvotro.Core.GISCore.ATTSRecord* _record)
    {
        return Module1.Raster3DMapSizeX(_this, 0) * Module1.Raster3DMapSizeY(_this, 0) * Module1.Raster3DMapSizeZ(_this, 0);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.InfoMapDir* Raster3DMapLocateDir(PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* _this, PriveRo.Syvotro.Core.GISCore.LocatorZ* @_locator, double _distance, int _normal)
    {
        return null;
    }

    /// <summary>
    /// Raises _x to an integer power by repeated squaring. This takes about log2(|_y|)
    /// multiplications instead of |_y|. A negative exponent is handled by computing the positive
    /// power and taking its reciprocal at the end.
    /// </summary>
    internal static double PowerInteger(double _x, int _y)
    {
        double _result = 1.0;
        uint _n2;
        // For a negative exponent the magnitude goes into an unsigned counter. With int.MinValue,
        // negating in the default unchecked context gives int.MinValue again, and the uint cast
        // then yields 2147483648, which is the correct magnitude.
        if (_y < ((int)0L))
        {
            _n2 = (uint)(-_y);
        }
        else
        {
            _n2 = (uint)_y;
        }
        // Each pass uses the lowest bit of _n2. A set bit multiplies the current square of _x into
        // the result, and then _x is squared for the next bit. Trace for 3^5 (binary 101): result
        // becomes 3 and x becomes 9; the next bit is 0, so x becomes 81; the last bit gives 3
        // times 81 = 243, and _n2 reaches 0.
        for (; ; )
        {
            if ((_n2 & ((uint)1L)) != 0L)
            {
                _result *= _x;
            }
            // Testing for zero before squaring ends the loop without squaring _x after the last
            // bit. For _y equal to 0, the first pass finds no set bit, _n2 shifts to 0 and the
            // result stays 1. So any base, even 0, returns 1.
            if ((_n2 >>= 1) == ((uint)0L))
            {
                break;
            }
            _x *= _x;
        }
        // A negative exponent returns the reciprocal; for example, 2 with -2 gives 1/4 = 0.25. A
        // zero base with a negative exponent divides 1.0 by 0.0, which gives positive infinity
        // under IEEE arithmetic rather than an exception.
        return _y < ((int)0L) ? (1.0 / _result) : _result;
    }

    /// <summary>
    /// This is the integer-exponent overload of pow. It routes to PowerInteger, so that method's
    /// rules apply, including the result 1 for a zero exponent.
    /// </summary>
    internal static double pow(double _X, int _Y)
    {
        return Module1.PowerInteger(_X, _Y);
    }

    /// <summary>
    /// Resetting a RasterInfo just runs RasterInfoInitialize again on the same memory, so earlier
    /// field values are replaced by whatever that initializer sets.
    /// </summary>
    internal static unsafe void RasterInfoReset(PriveRo.Syvotro.Core.SpatialAPI.RasterInfo* _this)
    {
        Module1.RasterInfoInitialize(_this);
    }

    /// <summary>
    /// Reads the raster type straight from the first four bytes of the RasterInfo, so the type code
    /// has to remain the structure's first field.
    /// </summary>
    internal static unsafe int RasterInfoType(PriveRo.Syvotro.Core.SpatialAPI.RasterInfo* _this)
    {
        return *(int*)_this;
    }

    /// <summary>
    /// Copies a tile into a destination buffer while honoring a no-value sentinel, choosing a typed
    /// helper from the element type code. _pDest, _pTile and _pNoValue are all read as pointers to
    /// that element type. So _pNoValue must point at a value exactly one element wide; the size
    /// arguments pass through unchanged.
    /// </summary>
    internal static unsafe void CopyTileWithNoValue(int _nType, void* _pDest, void* _pTile, void* _pNoValue, uint _Width, uint _Height, uint _DW, uint _SW, uint _SH)
    {
        {
            int dataType = _nType;
            // A type code that matches no case drops out of the switch, so nothing is copied and
            // nothing signals the miss to the caller.
            switch (dataType)
            {
                // Codes 262657 and 263170 share the plain byte path and use the same helper.
                case 262657:
                case 263170:
                {
                    {
                        Module1.CopyTileByte(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                // Codes 262401 and 262402 go to the Variant helpers. These are separate routines
                // from the plain byte and UInt16 copies chosen by 262657 and 262658.
                case 262401:
                {
                    {
                        Module1.CopyTileByteVariant(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                case 262402:
                {
                    {
                        Module1.CopyTileUInt16Variant(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                case 262658:
                {
                    {
                        Module1.CopyTileUInt16(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                // Code 262659 reads elements and the sentinel as float, and code 262660 reads them
                // as double.
                case 262659:
                {
                    {
                        Module1.CopyTileFloat(((float*)_pDest), ((float*)_pTile), *(float*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                case 262660:
                {
                    {
                        Module1.CopyTileDouble(((double*)_pDest), ((double*)_pTile), *(double*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                // Code 262661 treats elements as signed 16-bit values; 262662 further down treats
                // them as signed bytes.
                case 262661:
                {
                    {
                        Module1.CopyTileInt16(((short*)_pDest), ((short*)_pTile), *(short*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                // Code 263169 copies whole ATRGBA structures, and the sentinel is also read as a
                // full ATRGBA value.
                case 263169:
                {
                    {
                        Module1.CopyTileRgba(((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pDest), ((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pTile), *(PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }

                case 262662:
                {
                    {
                        Module1.CopyTileSByte(((sbyte*)_pDest), ((sbyte*)_pTile), *(sbyte*)_pNoValue, _Width, _Height, _DW, _SW, _SH);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same type-code dispatch as CopyTileWithNoValue, but calls the one-dimensional
    /// ShiftCopy helpers, which take a length and a shift. An unknown code again copies nothing.
    /// </summary>
    internal static unsafe void CopyTileShiftWidth(int _nType, void* _pDest, void* _pTile, void* _pNoValue, uint _Width, uint _SW)
    {
        {
            int dataType = _nType;
            switch (dataType)
            {
                case 262657:
                case 263170:
                {
                    {
                        Module1.ShiftCopyByte(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262401:
                {
                    {
                        Module1.ShiftCopyByteVariant(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262402:
                {
                    {
                        Module1.ShiftCopyUInt16Variant(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262658:
                {
                    {
                        Module1.ShiftCopyUInt16(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262659:
                {
                    {
                        Module1.ShiftCopyFloat(((float*)_pDest), ((float*)_pTile), *(float*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262660:
                {
                    {
                        Module1.ShiftCopyDouble(((double*)_pDest), ((double*)_pTile), *(double*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262661:
                {
                    {
                        Module1.ShiftCopyInt16(((short*)_pDest), ((short*)_pTile), *(short*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 263169:
                {
                    {
                        Module1.ShiftCopyRgba(((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pDest), ((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pTile), *(PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pNoValue, _Width, _SW);
                    }
                    break;
                }

                case 262662:
                {
                    {
                        Module1.ShiftCopySByte(((sbyte*)_pDest), ((sbyte*)_pTile), *(sbyte*)_pNoValue, _Width, _SW);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Calls the very same ShiftCopy helpers as CopyTileShiftWidth, passing _Height and _SH where
    /// that method passes _Width and _SW. Any change to a helper's meaning therefore affects both
    /// directions. Type codes map to element types exactly as in the width version.
    /// </summary>
    internal static unsafe void CopyTileShiftHeight(int _nType, void* _pDest, void* _pTile, void* _pNoValue, uint _Height, uint _SH)
    {
        {
            int dataType = _nType;
            switch (dataType)
            {
                case 262657:
                case 263170:
                {
                    {
                        Module1.ShiftCopyByte(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262401:
                {
                    {
                        Module1.ShiftCopyByteVariant(((byte*)_pDest), ((byte*)_pTile), *(byte*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262402:
                {
                    {
                        Module1.ShiftCopyUInt16Variant(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262658:
                {
                    {
                        Module1.ShiftCopyUInt16(((ushort*)_pDest), ((ushort*)_pTile), *(ushort*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262659:
                {
                    {
                        Module1.ShiftCopyFloat(((float*)_pDest), ((float*)_pTile), *(float*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262660:
                {
                    {
                        Module1.ShiftCopyDouble(((double*)_pDest), ((double*)_pTile), *(double*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262661:
                {
                    {
                        Module1.ShiftCopyInt16(((short*)_pDest), ((short*)_pTile), *(short*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 263169:
                {
                    {
                        Module1.ShiftCopyRgba(((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pDest), ((PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pTile), *(PriveRo.Syvotro.Core.GISCore.ATRGBA*)_pNoValue, _Height, _SH);
                    }
                    break;
                }

                case 262662:
                {
                    {
                        Module1.ShiftCopySByte(((sbyte*)_pDest), ((sbyte*)_pTile), *(sbyte*)_pNoValue, _Height, _SH);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Destroys the tile buffer's contents and frees its memory only when bit 0 of _Flags is set.
    /// The input pointer is returned either way. If bit 0 was set, that address no longer refers to
    /// live memory and the caller must not use it. With bit 0 clear, the object's memory stays with
    /// its owner.
    /// </summary>
    internal static unsafe void* ReleaseBuffer(App.NativeLayouts.TileBuffer* __this, uint _Flags)
    {
        Module1.DestroyTileBuffer(__this);
        if ((_Flags & ((uint)1L)) != 0L)
        {
            delete(((void*)__this));
        }
        return ((void*)__this);
    }

    /// <summary>
    /// Releases the tile vector by reinterpreting it as its storage block and destroying that
    /// storage, so the vector must begin with that storage.
    /// </summary>
    internal static unsafe void ReleaseContainer(App.NativeLayouts.TileVector* __this)
    {
        Module1.DestroyTileVectorStorage(((App.NativeLayouts.TileVectorStorage*)__this));
    }

    /// <summary>
    /// The allocator has no fields to set up, so initialization just returns the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.BufferPointerAllocator* InitBufferPointerAllocator(App.NativeLayouts.BufferPointerAllocator* __this)
    {
        return __this;
    }

    internal static unsafe App.NativeLayouts.TileAllocator* InitTileAllocator(App.NativeLayouts.TileAllocator* __this)
    {
        return __this;
    }

    /// <summary>
    /// Initializing from another allocator (val0) copies nothing because there is no state; the
    /// target comes back as is.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe App.NativeLayouts.TileAllocator* InitTileAllocator(App.NativeLayouts.TileAllocator* __retval, App.NativeLayouts.TileAllocator* val0)
    {
        return __retval;
    }

    /// <summary>
    /// Frees the whole tile array with delete; the element count is not needed to free it.
    /// </summary>
    internal static unsafe void DeallocateTiles(App.NativeLayouts.TileAllocator* __this, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Ptr, ulong __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Gets room for _Count tiles from AllocateTileArray, passing null as its second argument.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* AllocateTiles(App.NativeLayouts.TileAllocator* __this, ulong _Count)
    {
        return Module1.AllocateTileArray(_Count, null);
    }

    /// <summary>
    /// Returns a fixed ceiling on the tile count. The comparison only ensures the result is never
    /// 0; it would fall back to 1.
    /// </summary>
    internal static unsafe ulong MaxTileCount(App.NativeLayouts.TileAllocator* _this)
    {
        ulong _val0 = 256204778801521550L;
        return (_val0 > ((ulong)0L) ? _val0 : ((ulong)1L));
    }

    /// <summary>
    /// Builds the tile iterator inside the caller's return storage. It constructs a
    /// TileConstIterator there, bound to _Ptr and the owning vector, and then returns that same
    /// storage.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord38* InitTileIterator(App.NativeLayouts.SixteenByteRecord38* __retval, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        Module1.InitTileConstIterator(((App.NativeLayouts.TileConstIterator*)__retval), _Ptr, _Pvector);
        return __retval;
    }

    /// <summary>
    /// Moves the buffer iterator by _Off elements in place, where _Off may be negative. It returns
    /// the same storage so calls can be chained.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord47* AdvanceBufferIterator(App.NativeLayouts.SixteenByteRecord47* __retval, long _Off)
    {
        Module1.AdvanceBufferConstIterator(((App.NativeLayouts.BufferConstIterator*)__retval), _Off);
        return __retval;
    }

    /// <summary>
    /// Moves a tile iterator by _Off elements in the same way, reusing the const-iterator routine
    /// through a pointer cast.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord38* AdvanceTileIterator(App.NativeLayouts.SixteenByteRecord38* __retval, long _Off)
    {
        Module1.AdvanceTileConstIterator(((App.NativeLayouts.TileConstIterator*)__retval), _Off);
        return __retval;
    }

    /// <summary>
    /// Initialization runs from IteratorBaseWrapper to WordBlock82 to the shared iterator base,
    /// each step reinterpreting the same address. All three layouts must therefore start with the
    /// iterator base.
    /// </summary>
    internal static unsafe App.NativeLayouts.IteratorBaseWrapper* InitIteratorBaseWrapper(App.NativeLayouts.IteratorBaseWrapper* __this)
    {
        Module1.InitWordBlock(((App.NativeLayouts.WordBlock82*)__this));
        return __this;
    }

    internal static unsafe App.NativeLayouts.WordBlock82* InitWordBlock(App.NativeLayouts.WordBlock82* __this)
    {
        Module1.InitIteratorBase((App.NativeLayouts._Iterator_base_aux*)__this);
        return __this;
    }

    /// <summary>
    /// Rebinding takes no state from _Al, so the target is returned untouched.
    /// </summary>
    internal static unsafe App.NativeLayouts.AllocatorRebinder* InitAllocatorRebinder(App.NativeLayouts.AllocatorRebinder* __this, App.NativeLayouts.TileAllocator* _Al)
    {
        return __this;
    }

    /// <summary>
    /// Forwards to the unchecked fill of _Count slots starting at _First. The last three parameters
    /// are never read; they exist only to select this overload.
    /// </summary>
    internal static unsafe void FillBufferPointers(App.NativeLayouts.TileBuffer** _First, ulong _Count, App.NativeLayouts.TileBuffer** _Val, App.NativeLayouts.BufferPointerAllocator* __unnamed003, App.NativeLayouts._Scalar_ptr_iterator_tag __unnamed004, App.NativeLayouts._Range_checked_iterator_tag __unnamed005)
    {
        Module1.FillBufferPointersUnchecked(_First, _Count, _Val);
    }

    /// <summary>
    /// These tag functions return an empty value whose type steers overload choice. Tile pointer
    /// ranges are tagged non-scalar, while buffer pointer ranges get the scalar tag in
    /// BufferPointerCategory.
    /// </summary>
    internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag TilePointerCategory(PriveRo.Syvotro.Core.SpatialAPI.Tile** __first, PriveRo.Syvotro.Core.SpatialAPI.Tile** __last)
    {
        return default(App.NativeLayouts._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns the _Undefined_move_tag that CopyBufferPointersWithAllocator accepts, so that path
    /// copies pointers instead of moving them.
    /// </summary>
    internal static unsafe App.NativeLayouts._Undefined_move_tag BufferPointerMoveCategory(App.NativeLayouts.TileBuffer*** _It)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    /// <summary>
    /// Gets the raw tile pointer out of a plain pointer iterator by delegating to the overload that
    /// takes the unchanged-base tag.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* UnwrapTilePointer(PriveRo.Syvotro.Core.SpatialAPI.Tile** _It)
    {
        return Module1.UnwrapTilePointer(_It, default(App.NativeLayouts._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// The random-access tag lives in caller storage and holds nothing to fill in, so the storage
    /// comes back unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* TileIteratorCategory(App.NativeLayouts.random_access_iterator_tag* __retval, PriveRo.Syvotro.Core.SpatialAPI.Tile** _First, PriveRo.Syvotro.Core.SpatialAPI.Tile** _Last)
    {
        return __retval;
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag TileMoveCategory(PriveRo.Syvotro.Core.SpatialAPI.Tile** __retval)
    {
        return default(App.NativeLayouts._Undefined_move_tag);
    }

    /// <summary>
    /// Builds a copy of *_Val in the slot at _Ptr. The allocator argument plays no part.
    /// </summary>
    internal static unsafe void ConstructTile(App.NativeLayouts.TileAllocator* _Al, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Ptr, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Val)
    {
        Module1.ConstructTileAt(_Ptr, _Val);
    }

    /// <summary>
    /// Runs DestroyTileAt on the tile at _Ptr; the allocator is not consulted.
    /// </summary>
    internal static unsafe void DestroyTile(App.NativeLayouts.TileAllocator* _Al, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Ptr)
    {
        Module1.DestroyTileAt(_Ptr);
    }

    /// <summary>
    /// A checked tile iterator needs converting to a raw pointer. The different-base-type overload
    /// does that through TileIteratorPointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* UnwrapTileIterator(App.NativeLayouts.SixteenByteRecord38* _It)
    {
        return Module1.UnwrapTileIteratorChecked(_It, default(App.NativeLayouts._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Copies the tile range into destination memory that holds no tiles yet, returning
    /// UninitializedCopyTiles' result. The two tags only select this overload.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* CopyTilesWithAllocator(PriveRo.Syvotro.Core.SpatialAPI.Tile* _First, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Last, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Dest, App.NativeLayouts.TileAllocator* _Al, App.NativeLayouts._Undefined_move_tag __unnamed004, App.NativeLayouts._Range_checked_iterator_tag __unnamed005)
    {
        return Module1.UninitializedCopyTiles(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Does the same for a range of buffer pointers, delegating to UninitializedCopyBufferPointers
    /// with the allocator.
    /// </summary>
    internal static unsafe App.NativeLayouts.TileBuffer** CopyBufferPointersWithAllocator(App.NativeLayouts.TileBuffer** _First, App.NativeLayouts.TileBuffer** _Last, App.NativeLayouts.TileBuffer** _Dest, App.NativeLayouts.BufferPointerAllocator* _Al, App.NativeLayouts._Undefined_move_tag __unnamed004, App.NativeLayouts._Range_checked_iterator_tag __unnamed005)
    {
        return Module1.UninitializedCopyBufferPointers(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// For a plain pointer iterator, the base is the pointer itself, so unwrapping is a single
    /// dereference.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* UnwrapTilePointer(PriveRo.Syvotro.Core.SpatialAPI.Tile** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *_It;
    }

    /// <summary>
    /// Copy-constructs a tile in place. The placement call returns an address at _Ptr, and CopyTile
    /// then fills it from _Val. CopyTile runs only when that address is non-null, so a null result
    /// leaves nothing constructed.
    /// </summary>
    internal static unsafe void ConstructTileAt(PriveRo.Syvotro.Core.SpatialAPI.Tile* _Ptr, PriveRo.Syvotro.Core.SpatialAPI.Tile* _Val)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Tile* _val0;
        void* place = ((void*)_Ptr);
        _val0 = (PriveRo.Syvotro.Core.SpatialAPI.Tile*)Module1.@new(((ulong)72L), place);
        if (_val0 != null)
        {
            Module1.CopyTile(_val0, _Val);
        }
    }

    /// <summary>
    /// Converts a checked tile iterator to the tile pointer it refers to by calling
    /// TileIteratorPointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Tile* UnwrapTileIteratorChecked(App.NativeLayouts.SixteenByteRecord38* _It, App.NativeLayouts._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return Module1.TileIteratorPointer(_It);
    }

    /// <summary>
    /// The category is an empty tag, so the caller's storage needs no writing and is returned as
    /// is.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* BufferPointerIteratorCategory(App.NativeLayouts.random_access_iterator_tag* __retval, App.NativeLayouts.TileBuffer*** _It)
    {
        return __retval;
    }

    /// <summary>
    /// Has the same shape as MaxTileCount but its own fixed limit for arrays of buffer pointers;
    /// the result is never 0.
    /// </summary>
    internal static unsafe ulong MaxElementCount(App.NativeLayouts.BufferPointerAllocator* _this)
    {
        ulong _val0 = 2305843009213693951L;
        return (_val0 > ((ulong)0L) ? _val0 : ((ulong)1L));
    }

    /// <summary>
    /// Gets _Count pointer slots from AllocateBufferPointerArray, again passing null as its second
    /// argument.
    /// </summary>
    internal static unsafe App.NativeLayouts.TileBuffer** AllocateElements(App.NativeLayouts.BufferPointerAllocator* __this, ulong _Count)
    {
        return Module1.AllocateBufferPointerArray(_Count, null);
    }

    internal static unsafe App.NativeLayouts.AllocatorRebinder* InitAllocatorRebinder(App.NativeLayouts.AllocatorRebinder* __this, App.NativeLayouts.BufferPointerAllocator* _Al)
    {
        return __this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe App.NativeLayouts.BufferPointerAllocator* InitBufferPointerAllocator(App.NativeLayouts.BufferPointerAllocator* __retval, App.NativeLayouts.BufferPointerAllocator* val0)
    {
        return __retval;
    }

    /// <summary>
    /// Inequality is defined as the negation of IsEqualIterator, so the two can never disagree for
    /// the same pair of iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(App.NativeLayouts.BufferConstIterator* __this, App.NativeLayouts.BufferConstIterator* _Right)
    {
        return !Module1.IsEqualIterator(__this, _Right);
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* BufferPointerRangeCategory(App.NativeLayouts.random_access_iterator_tag* __retval, App.NativeLayouts.TileBuffer*** _First, App.NativeLayouts.TileBuffer*** _Last)
    {
        return __retval;
    }

    /// <summary>
    /// Unwrapping a plain pointer-to-pointer iterator is a single dereference that yields the
    /// stored TileBuffer**.
    /// </summary>
    internal static unsafe App.NativeLayouts.TileBuffer** UnwrapBufferPointer(App.NativeLayouts.TileBuffer*** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *_It;
    }

    /// <summary>
    /// The one-argument form supplies the unchanged-base tag and reaches the dereferencing overload
    /// above.
    /// </summary>
    internal static unsafe App.NativeLayouts.TileBuffer** UnwrapBufferPointer(App.NativeLayouts.TileBuffer*** _It)
    {
        return Module1.UnwrapBufferPointer(_It, default(App.NativeLayouts._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// A buffer iterator's base starts with the shared iterator base, so it is initialized through
    /// a pointer cast.
    /// </summary>
    internal static unsafe App.NativeLayouts.BufferIteratorBase* InitBufferIteratorBase(App.NativeLayouts.BufferIteratorBase* __this)
    {
        Module1.InitIteratorBase((App.NativeLayouts._Iterator_base_aux*)__this);
        return __this;
    }

    /// <summary>
    /// The wrapper starts with BufferIteratorBase, so initializing it means initializing that base
    /// at the same address.
    /// </summary>
    internal static unsafe App.NativeLayouts.BufferIteratorWrapper* InitBufferIteratorWrapper(App.NativeLayouts.BufferIteratorWrapper* __this)
    {
        Module1.InitBufferIteratorBase(((App.NativeLayouts.BufferIteratorBase*)__this));
        return __this;
    }

    /// <summary>
    /// Builds the buffer iterator in the caller's storage, bound to _Ptr and the owning vector, and
    /// returns that storage.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord47* InitBufferIterator(App.NativeLayouts.SixteenByteRecord47* __retval, App.NativeLayouts.TileBuffer** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        Module1.InitBufferConstIterator(((App.NativeLayouts.BufferConstIterator*)__retval), _Ptr, _Pvector);
        return __retval;
    }

    /// <summary>
    /// Releases the buffer vector by reinterpreting it as its storage block and destroying that
    /// storage.
    /// </summary>
    internal static unsafe void ReleaseBufferVector(App.NativeLayouts.BufferVector* __this)
    {
        Module1.DestroyBufferVectorStorage(((App.NativeLayouts.BufferVectorStorage*)__this));
    }

    /// <summary>
    /// Buffer pointers are tagged scalar, so destroying a range of them runs no code. The
    /// TileBuffer objects they point to stay alive and must be released separately, for example
    /// through ReleaseBuffer.
    /// </summary>
    internal static unsafe void DestroyBufferPointers(App.NativeLayouts.TileBuffer** _First, App.NativeLayouts.TileBuffer** _Last, App.NativeLayouts.BufferPointerAllocator* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Gives the scalar tag, which sends buffer-pointer ranges to the no-op DestroyBufferPointers
    /// above.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag BufferPointerCategory(App.NativeLayouts.TileBuffer*** __first, App.NativeLayouts.TileBuffer*** __last)
    {
        return default(App.NativeLayouts._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Frees the pointer array with delete; the count parameter is not needed.
    /// </summary>
    internal static unsafe void DeallocateElements(App.NativeLayouts.BufferPointerAllocator* __this, App.NativeLayouts.TileBuffer** _Ptr, ulong __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Reports whether the 2D raster is open, the same way as the 3D version: 1 for a nonzero
    /// directory handle and 0 otherwise.
    /// </summary>
    internal static unsafe ulong RasterMapIsOpen(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _this)
    {
        return (Module1.GetDirectoryHandle((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)_this) != 0u) ? ((ulong)1L) : ((ulong)0L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RasterMapCopyFrom(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _this, PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* @_sourceMap, double* _progress, bool* _terminate)
    {
        return false;
    }

    /// <summary>
    /// Counts 2D records as the X size times the Y size on level 0. For example, 512 by 256 gives
    /// 131072.
    /// </summary>
    internal static unsafe ulong RasterMapRecordCount(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _this, PriveRo.Syvotro.Core.GISCore.ATTSID* _id, PriveRo.Syvotro.Core.GISCore.ATTSRecord* _record)
    {
        return Module1.RasterMapSizeX(_this, 0) * Module1.RasterMapSizeY(_this, 0);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.InfoMapDir* RasterMapLocateDir(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _this, PriveRo.Syvotro.Core.GISCore.LocatorZ* @_locator, double _distance, int _normal)
    {
        return null;
    }

    /// <summary>
    /// Turns inclusive row and column bounds into a start position and a size, in the order row,
    /// left column, row count, column count. For example, rows 10 to 19 and columns 5 to 7 give
    /// start (10, 5), 10 rows and 3 columns. The high bound must be at least the low bound minus
    /// one, which gives a count of 0. Otherwise the uint subtraction wraps to a count close to
    /// 4294967296.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RasterMapHasRegion(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _this, int _Jagge, uint uLowRow, uint uHighRow, uint uLeftColumn, uint uRightColumn)
    {
        return Module1.RasterJaggeHasRegion((Module1.GetJagge(((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)_this), _Jagge)), uLowRow, uLeftColumn, uHighRow - uLowRow + 1u, uRightColumn - uLeftColumn + 1u);
    }

    /// <summary>
    /// Releases the APIs first, then the directories, then the indexes, in the order the three
    /// calls are written.
    /// </summary>
    internal static unsafe void CompositeSpatialAPIReset(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* _this)
    {
        Module1.CompositeSpatialAPIFreeApis(_this);
        Module1.CompositeSpatialAPIFreeDirectories(_this);
        Module1.CompositeSpatialAPIFreeIndexes(_this);
    }

    /// <summary>
    /// Looks up a spatial API by its index through the integer overload of FindSpatialApi and
    /// returns whatever it yields.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* GetSpatialApiByIndex(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* _this, int n)
    {
        return Module1.FindSpatialApi(_this, n);
    }

    /// <summary>
    /// Looks up by name through the AnsiString overload of the same FindSpatialApi.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* GetSpatialApiByName(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* _this, ATL.AnsiString* _name)
    {
        return Module1.FindSpatialApi(_this, _name);
    }

    /// <summary>
    /// Directory lookup by name delegates entirely to FindMapDirectory.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* GetMapDirectoryByName(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* _this, ATL.AnsiString* _name)
    {
        return Module1.FindMapDirectory(_this, _name);
    }

    /// <summary>
    /// Two strings count as equal exactly when CompareAnsi returns 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEqualsAnsi(ATL.AnsiString* _str1, sbyte* _psz2)
    {
        return Module1.CompareAnsi(_str1, _psz2) == 0;
    }

    /// <summary>
    /// Gets the second string's character buffer first, because CompareAnsi takes a raw character
    /// pointer. Any nonzero result means the strings differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringNotEquals(ATL.AnsiString* _str1, ATL.AnsiString* _str2)
    {
        return Module1.CompareAnsi(_str1, Module1.AnsiStringBuffer(((ATL.AnsiStringBase*)_str2))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringNotEqualsAnsi(ATL.AnsiString* _str1, sbyte* _psz2)
    {
        return Module1.CompareAnsi(_str1, _psz2) != 0;
    }

    /// <summary>
    /// The wide-string form of the same test gets the second string's buffer and looks for a zero
    /// from CompareWide.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WideStringEquals(ATL.WideString* _str1, ATL.WideString* _str2)
    {
        return Module1.CompareWide(_str1, Module1.WideStringBuffer(((ATL.WideStringBase*)_str2))) == 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WideStringEqualsChars(ATL.WideString* _str1, char* _psz2)
    {
        return Module1.CompareWide(_str1, _psz2) == 0;
    }

    /// <summary>
    /// The begin iterator is built from the tree's leftmost node, which holds the smallest key. The
    /// iterator is bound to this map so it can be checked against it.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameIndexMap.const_iterator* MapBeginIterator(App.NativeLayouts.AnsiNameIndexMap* __this, App.NativeLayouts.AnsiNameIndexMap.const_iterator* __retval)
    {
        Module1.InitMapConstIterator(__retval, *Module1.MapLeftmostNode(__this), __this);
        return __retval;
    }

    /// <summary>
    /// The set's begin iterator is built the same way, from the set's leftmost node.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameSet.const_iterator* SetBeginIterator(App.NativeLayouts.AnsiNameSet* __this, App.NativeLayouts.AnsiNameSet.const_iterator* __retval)
    {
        Module1.InitSetConstIterator(__retval, *Module1.SetLeftmostNode(__this), __this);
        return __retval;
    }

    /// <summary>
    /// Despite the name, this builds a begin iterator for the field description map from that map's
    /// leftmost node.
    /// </summary>
    internal static unsafe App.NativeLayouts.FieldDescriptionMap.const_iterator* DequeBeginIterator(App.NativeLayouts.FieldDescriptionMap* __this, App.NativeLayouts.FieldDescriptionMap.const_iterator* __retval)
    {
        Module1.InitFieldMapConstIterator(__retval, *Module1.FieldMapLeftmostNode(__this), __this);
        return __retval;
    }

    /// <summary>
    /// The collection is empty exactly when FieldMapCount returns 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmptyCollection(App.NativeLayouts.FieldDescriptionMap* __this)
    {
        return Module1.FieldMapCount(__this) == ((ulong)0L);
    }

    /// <summary>
    /// Finds the first node whose key is not less than *_Keyval and wraps it in an iterator bound
    /// to this map.
    /// </summary>
    internal static unsafe App.NativeLayouts.SpatialApiMap.iterator* SpatialApiMapLowerBound(App.NativeLayouts.SpatialApiMap* __this, App.NativeLayouts.SpatialApiMap.iterator* __retval, ulong* _Keyval)
    {
        Module1.InitVectorIterator(__retval, Module1.SpatialApiMapLowerBoundNode(__this, _Keyval), __this);
        return __retval;
    }

    /// <summary>
    /// Finds the first node whose key is greater than *_Keyval, so the lower and upper bounds
    /// together cover all entries equal to the key.
    /// </summary>
    internal static unsafe App.NativeLayouts.SpatialApiMap.iterator* SpatialApiMapUpperBound(App.NativeLayouts.SpatialApiMap* __this, App.NativeLayouts.SpatialApiMap.iterator* __retval, ulong* _Keyval)
    {
        Module1.InitVectorIterator(__retval, Module1.SpatialApiMapUpperBoundNode(__this, _Keyval), __this);
        return __retval;
    }

    internal static unsafe App.NativeLayouts.AnsiNameIndexPair* MapIteratorValue(App.NativeLayouts.AnsiNameIndexMap.iterator* __this)
    {
        return Module1.MapIteratorPair(__this);
    }

    /// <summary>
    /// Advances the iterator in place through the const-iterator step routine and returns it for
    /// chaining.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameIndexMap.iterator* MapIteratorIncrement(App.NativeLayouts.AnsiNameIndexMap.iterator* __this)
    {
        Module1.AdvanceMapConstIteratorStep(((App.NativeLayouts.AnsiNameIndexMap.const_iterator*)__this));
        return __this;
    }

    internal static unsafe App.NativeLayouts.AnsiNameIndexPair* MapConstIteratorValue(App.NativeLayouts.AnsiNameIndexMap.const_iterator* __this)
    {
        return Module1.MapConstIteratorPair(__this);
    }

    /// <summary>
    /// The value of a wide-map iterator is obtained through IteratorToListHead, which gives the
    /// WideNameIndexPair.
    /// </summary>
    internal static unsafe App.NativeLayouts.WideNameIndexPair* WideMapIteratorValue(App.NativeLayouts.WideNameIndexMap.iterator* __this)
    {
        return Module1.IteratorToListHead(__this);
    }

    internal static unsafe App.NativeLayouts.WideNameIndexPair* WideMapConstIteratorValue(App.NativeLayouts.WideNameIndexMap.const_iterator* __this)
    {
        return Module1.WideMapConstIteratorPair(__this);
    }

    /// <summary>
    /// The set's iterator value is obtained through IteratorToSetHead and gives the stored entry.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameSetEntry* SetIteratorValue(App.NativeLayouts.AnsiNameSet.iterator* __this)
    {
        return Module1.IteratorToSetHead(__this);
    }

    internal static unsafe App.NativeLayouts.AnsiNameSetEntry* SetConstIteratorValue(App.NativeLayouts.AnsiNameSet.const_iterator* __this)
    {
        return Module1.SetConstIteratorPair(__this);
    }

    internal static unsafe App.NativeLayouts.IntKeyPair* FieldMapConstIteratorValue(App.NativeLayouts.FieldDescriptionMap.const_iterator* __this)
    {
        return Module1.FieldMapConstIteratorPair(__this);
    }

    internal static unsafe App.NativeLayouts.IntKeyPair* SpatialApiMapConstIteratorValue(App.NativeLayouts.SpatialApiMap.const_iterator* __this)
    {
        return Module1.SpatialApiMapConstIteratorPair(__this);
    }

    /// <summary>
    /// Stores the raw list pointer as the holder's only field, without copying the list.
    /// </summary>
    internal static unsafe App.NativeLayouts.FieldDescriptionListHolder* InitFieldDescriptionListHolder(App.NativeLayouts.FieldDescriptionListHolder* __this, PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* _Ptr)
    {
        *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**)__this = _Ptr;
        return __this;
    }

    /// <summary>
    /// The copying form takes the list out of _Right through TakeGISFieldDescriptionList, so the
    /// list is moved rather than shared.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe App.NativeLayouts.FieldDescriptionListHolder* InitFieldDescriptionListHolder(App.NativeLayouts.FieldDescriptionListHolder* __this, App.NativeLayouts.FieldDescriptionListHolder* _Right)
    {
        *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**)__this = Module1.TakeGISFieldDescriptionList(_Right);
        return __this;
    }

    /// <summary>
    /// Releasing an empty holder does nothing. A holder with a list passes it to
    /// DeleteFieldDescriptionList with flag 1.
    /// </summary>
    internal static unsafe void ReleaseFieldDescriptionListHolder(App.NativeLayouts.FieldDescriptionListHolder* __this)
    {
        PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* list = *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**)__this;
        void* released;
        if (list != null)
        {
            released = Module1.DeleteFieldDescriptionList(list, ((uint)1L));
        }
        else
        {
            released = null;
        }
    }

    /// <summary>
    /// Reads the stored pointer through FieldDescriptionListHolderGet; the holder keeps the list.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* FieldDescriptionListHolderValue(App.NativeLayouts.FieldDescriptionListHolder* __this)
    {
        return Module1.FieldDescriptionListHolderGet(__this);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* FieldDescriptionListHolderGet(App.NativeLayouts.FieldDescriptionListHolder* __this)
    {
        return *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**)__this;
    }

    /// <summary>
    /// Stores the spatial API pointer as the holder's only field.
    /// </summary>
    internal static unsafe App.NativeLayouts.SpatialApiHolder* InitSpatialApiHolder(App.NativeLayouts.SpatialApiHolder* __this, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* _Ptr)
    {
        *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)__this = _Ptr;
        return __this;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* SpatialApiHolderValue(App.NativeLayouts.SpatialApiHolder* __this)
    {
        return Module1.ReadSpatialApiPointer(__this);
    }

    /// <summary>
    /// Hands back the stored pointer and sets the holder to null. Later reads through the holder
    /// give null, and the caller now holds the only reference the holder had.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* SpatialApiHolderRelease(App.NativeLayouts.SpatialApiHolder* __this)
    {
        PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* result = *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)__this;
        *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)__this = null;
        return result;
    }

    /// <summary>
    /// A node's key is found by taking the node's stored pair and then that pair's key.
    /// </summary>
    internal static unsafe ATL.AnsiString* AnsiNameIndexNodeKey(App.NativeLayouts.AnsiNameIndexTree._Node* _Pnode)
    {
        return Module1.AnsiNameIndexPairKey(Module1.AnsiNameIndexNodeValue(_Pnode));
    }

    /// <summary>
    /// Finds the node for _Keyval and wraps it in a mutable iterator bound to this map. The const
    /// overload below differs only in the iterator type.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameIndexMap.iterator* MapFind(App.NativeLayouts.AnsiNameIndexMap* __this, App.NativeLayouts.AnsiNameIndexMap.iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitMapIterator(__retval, Module1.MapFindNode(__this, _Keyval), __this);
        return __retval;
    }

    internal static unsafe App.NativeLayouts.AnsiNameIndexMap.const_iterator* MapFind(App.NativeLayouts.AnsiNameIndexMap* __this, App.NativeLayouts.AnsiNameIndexMap.const_iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitMapConstIterator(__retval, Module1.MapFindNode(__this, _Keyval), __this);
        return __retval;
    }

    /// <summary>
    /// The key sits at the start of the pair, so the pair pointer itself serves as the key pointer.
    /// </summary>
    internal static unsafe ATL.AnsiString* AnsiNameIndexPairKey(App.NativeLayouts.AnsiNameIndexPair* _Val)
    {
        return ((ATL.AnsiString*)_Val);
    }

    /// <summary>
    /// The handle has nothing to initialize, so its storage is returned untouched.
    /// </summary>
    internal static unsafe App.NativeLayouts.MapHandle* InitMapHandle(App.NativeLayouts.MapHandle* __retval)
    {
        return __retval;
    }

    /// <summary>
    /// The wide map's node key is also returned as an AnsiString, taken from the start of the
    /// node's pair.
    /// </summary>
    internal static unsafe ATL.AnsiString* WideNameIndexNodeKey(App.NativeLayouts.WideNameIndexTree._Node* _Pnode)
    {
        return Module1.WideNameIndexPairKey(Module1.WideNameIndexNodeValue(_Pnode));
    }

    /// <summary>
    /// Finds the node for _Keyval and builds an iterator on it through InitListIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.WideNameIndexMap.iterator* WideMapFind(App.NativeLayouts.WideNameIndexMap* __this, App.NativeLayouts.WideNameIndexMap.iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitListIterator(__retval, Module1.WideMapFindNode(__this, _Keyval), __this);
        return __retval;
    }

    internal static unsafe App.NativeLayouts.WideNameIndexMap.const_iterator* WideMapFind(App.NativeLayouts.WideNameIndexMap* __this, App.NativeLayouts.WideNameIndexMap.const_iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitWideMapConstIterator(__retval, Module1.WideMapFindNode(__this, _Keyval), __this);
        return __retval;
    }

    /// <summary>
    /// Like the Ansi pair, the key here sits at the pair's start, so a pointer cast is enough.
    /// </summary>
    internal static unsafe ATL.AnsiString* WideNameIndexPairKey(App.NativeLayouts.WideNameIndexPair* _Val)
    {
        return ((ATL.AnsiString*)_Val);
    }

    internal static unsafe App.NativeLayouts.ListHandle* InitListHandle(App.NativeLayouts.ListHandle* __retval)
    {
        return __retval;
    }

    /// <summary>
    /// A set node's key is found by taking the node's entry and then that entry's key.
    /// </summary>
    internal static unsafe ATL.AnsiString* AnsiNameSetNodeKey(App.NativeLayouts.AnsiNameSetTree._Node* _Pnode)
    {
        return Module1.AnsiNameSetEntryKey(Module1.AnsiNameSetNodeValue(_Pnode));
    }

    /// <summary>
    /// Finds the set node for _Keyval and wraps it in a mutable iterator; the const overload below
    /// differs only in the iterator type.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameSet.iterator* SetFind(App.NativeLayouts.AnsiNameSet* __this, App.NativeLayouts.AnsiNameSet.iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitSetIterator(__retval, Module1.SetFindNode(__this, _Keyval), __this);
        return __retval;
    }

    internal static unsafe App.NativeLayouts.AnsiNameSet.const_iterator* SetFind(App.NativeLayouts.AnsiNameSet* __this, App.NativeLayouts.AnsiNameSet.const_iterator* __retval, ATL.AnsiString* _Keyval)
    {
        Module1.InitSetConstIterator(__retval, Module1.SetFindNode(__this, _Keyval), __this);
        return __retval;
    }

    /// <summary>
    /// The entry's key is at its start, so the entry pointer doubles as the key pointer.
    /// </summary>
    internal static unsafe ATL.AnsiString* AnsiNameSetEntryKey(App.NativeLayouts.AnsiNameSetEntry* _Val)
    {
        return ((ATL.AnsiString*)_Val);
    }

    internal static unsafe App.NativeLayouts.SetHandle* InitSetHandle(App.NativeLayouts.SetHandle* __retval)
    {
        return __retval;
    }

    /// <summary>
    /// The field map's key comes back as a ulong pointer obtained by applying StringBufferAddress
    /// to the node's value.
    /// </summary>
    internal static unsafe ulong* FieldMapNodeKey(App.NativeLayouts.FieldDescriptionTree._Node* _Pnode)
    {
        return Module1.StringBufferAddress(Module1.FieldMapNodeValue(_Pnode));
    }

    /// <summary>
    /// Finds the node for *_Keyval and builds an iterator on it through InitDequeIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.FieldDescriptionMap.iterator* FieldMapFind(App.NativeLayouts.FieldDescriptionMap* __this, App.NativeLayouts.FieldDescriptionMap.iterator* __retval, ulong* _Keyval)
    {
        Module1.InitDequeIterator(__retval, Module1.FieldMapFindNode(__this, _Keyval), __this);
        return __retval;
    }

    internal static unsafe App.NativeLayouts.NodeHandle* InitNodeHandle(App.NativeLayouts.NodeHandle* __retval)
    {
        return __retval;
    }

    /// <summary>
    /// The spatial API map's key is taken from the node value through StringBufferAddress2.
    /// </summary>
    internal static unsafe ulong* SpatialApiMapNodeKey(App.NativeLayouts.SpatialApiTree._Node* _Pnode)
    {
        return Module1.StringBufferAddress2(Module1.SpatialApiMapNodeValue(_Pnode));
    }

    /// <summary>
    /// Reuses the const version by reinterpreting the mutable iterator, which relies on both
    /// iterators having the same layout.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameIndexPair* MapIteratorPair(App.NativeLayouts.AnsiNameIndexMap.iterator* __this)
    {
        return Module1.MapConstIteratorPair(((App.NativeLayouts.AnsiNameIndexMap.const_iterator*)__this));
    }

    /// <summary>
    /// Unlike MapIteratorIncrement, which calls AdvanceMapConstIteratorStep, this calls
    /// AdvanceMapConstIterator. Both change the iterator in place and return it.
    /// </summary>
    internal static unsafe App.NativeLayouts.AnsiNameIndexMap.iterator* MapIteratorAdvance(App.NativeLayouts.AnsiNameIndexMap.iterator* __this)
    {
        Module1.AdvanceMapConstIterator(((App.NativeLayouts.AnsiNameIndexMap.const_iterator*)__this));
        return __this;
    }
}
