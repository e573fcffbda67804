/*
 * Static unsafe helpers over native structures: a gradient colour lookup, wrappers for three kinds
 * of locator array, triangle signed-area helpers, and iterator and allocator shims.
 * ComputeGradientColor reads the gradient's stop positions and folds the input value into one of
 * colorCycles repeats. It then blends the packed colours of the two stops that bound the value.
 * The locator wrappers cast each array to its storage type and hand off to helper routines, adding
 * bounds-checked getters and copies on top. Many of the shims return their first argument, a
 * constant or null unchanged, and keep no state of their own.
 */
#pragma warning disable 1591

using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;
using global::PriveRo.Syvotro.Core.GISCore;
using global::NativeTypes;

internal partial class Module1
{
    /// <summary>
    /// Maps a value to a packed colour, repeating the gradient colorCycles times between the first
    /// and last stop. The result holds lowChannel in bits 0–7, midChannel in bits 8–15 and
    /// highChannel in bits 16–23. The top byte is always zero.
    /// </summary>
    internal static unsafe uint ComputeGradientColor(ACGradient* a, float value, int colorCycles)
    {
        int i;
        int j;
        double num;
        uint color;
        uint upperColor;
        uint lowerColor;
        double span;
        double cycleLength;
        double firstStop;
        double lastStop;
        double upper;
        double lower;
        int cycleIndex;
        byte highChannel = 0;
        byte midChannel = 0;
        byte lowChannel = 0;
        // i is used as the stop count: index 0 is read as the first stop and index i - 1 as the
        // last.
        i = abms(a);
        // The non-short-circuit | evaluates both tests. An empty gradient or zero cycles returns
        // packed 0, because all three channels still hold their initial zero.
        if (i == 0 | (colorCycles == 0))
        {
            color = (uint)(lowChannel | (midChannel << 8) | (highChannel << 16));
        }
        else
        {
            // The stops are treated as ascending positions. A gradient with a single stop gives
            // firstStop == lastStop, so span and cycleLength are 0 and the next test returns
            // packed 0.
            firstStop = *auwy(a, 0);
            lastStop = *auwy(a, i - 1);
            span = lastStop - firstStop;
            // The division is done in double, so a count that doesn't divide evenly is not
            // truncated. Example: span 100 with 3 cycles gives 33.33…
            cycleLength = span / colorCycles;
            // Zero here also covers a gradient whose first and last stops sit at the same
            // position.
            if (cycleLength == 0.0)
            {
                color = (uint)(lowChannel | (midChannel << 8) | (highChannel << 16));
            }
            else
            {
                // Folds value into one cycle and stretches that cycle back over the whole span.
                // Example: stops 0..100 and colorCycles 4 give cycleLength 25. Value 60 gives
                // cycleIndex = 2 and remainder 10, which is scaled by 4 to 40, so 60 takes the
                // colour of 40.
                value = (float)(value - firstStop);
                // The int cast truncates toward zero, so a value below the first stop keeps a
                // negative remainder and ends in the first-stop branch below. Example: -10 with
                // the numbers above gives cycleIndex = 0 and ends at -40.
                cycleIndex = (int)(value / cycleLength);
                value = (float)(value - cycleLength * cycleIndex);
                // span / cycleLength equals colorCycles, so a remainder under cycleLength maps
                // back into the first-to-last span.
                value = (float)(value * (span / cycleLength));
                // Adding firstStop moves the folded offset from zero-based back into stop
                // coordinates. Example: stops 50..150 with 4 cycles and value 110 give offset 60,
                // folded to 40, and a final 90.
                value = (float)(value + firstStop);
                // A value exactly on the first stop takes this branch as well, so it never reaches
                // the interpolation loop.
                if (value <= firstStop)
                {
                    // The double overload of abmy returns a packed colour for a stop position.
                    // Here it is asked for the first stop's position.
                    color = abmy(a, *auwy(a, 0));
                }
                else if (value > lastStop)
                {
                    color = abmy(a, *auwy(a, i - 1));
                }
                else
                {
                    // The loop scans segments from the top down and takes the first one with lower
                    // < value <= upper. A value equal to an inner stop k therefore matches the
                    // segment whose upper end is k, giving num = 0 and exactly stop k's colour.
                    for (j = i - 1; j >= 1; j--)
                    {
                        upper = *auwy(a, j);
                        lower = *auwy(a, j - 1);
                        if ((value <= upper) && (value > lower))
                        {
                            // The segment width is cast to float before the absolute value is
                            // taken, so precision beyond float is lost in this width.
                            num = AbsoluteValue((float)(upper - lower));
                            // num is the distance from the upper stop as a num of the segment
                            // width: 0 at upper, 1 at lower. Example: stops 0 and 10 with value
                            // 7.5 give 0.25.
                            num = (upper - value) / num;
                            // upperColor and lowerColor are the packed colours at the segment's
                            // upper and lower stops. They are unpacked below channel by channel,
                            // using the same bit layout as the result.
                            upperColor = abmy(a, *auwy(a, j));
                            lowerColor = abmy(a, *auwy(a, j - 1));
                            // Each channel is upper + (lower - upper) × num, masked to one byte.
                            // Example: upper channel 100, lower channel 200 and num 0.25 give 100
                            // + 25 = 125. The next two lines repeat this for bits 8–15 and 16–23.
                            lowChannel = (byte)((byte)(upperColor & 255u) + ((uint)(((byte)(lowerColor & 255u) - (byte)(upperColor & 255u)) * num) & 255u));
                            midChannel = (byte)((byte)((upperColor >> 8) & 255u) + ((uint)(((byte)((lowerColor >> 8) & 255u) - (byte)((upperColor >> 8) & 255u)) * num) & 255u));
                            highChannel = (byte)((byte)((upperColor >> 16) & 255u) + ((uint)(((byte)((lowerColor >> 16) & 255u) - (byte)((upperColor >> 16) & 255u)) * num) & 255u));
                            // Only the first matching segment is blended, so the channels are
                            // written at most once.
                            break;
                        }
                    }
                    // If no segment matched, for example when the stops are not ascending, the
                    // channels keep their zero start and the result is 0.
                    color = (uint)(lowChannel | (midChannel << 8) | (highChannel << 16));
                }
            }
        }
        return color;
    }

    /// <summary>
    /// Alpha is always set to 0xff. The three colour channels are written by the abmy overload that
    /// takes output byte pointers.
    /// </summary>
    internal static unsafe void GetOpaqueGradientColor(ACGradient* a, float value, byte* red, byte* green, byte* blue, byte* alpha)
    {
        *alpha = 0xff;
        abmy(a, value, red, green, blue);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInflectionLess(ATInflectionDesc* elem1, ATInflectionDesc* elem2)
    {
        int num;
        // Only the leading float of each ATInflectionDesc is compared. The result is true just
        // when elem1's value is strictly smaller, so equal values, or a NaN on either side, give
        // false.
        if (*(float*)elem2 > *(float*)elem1)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    /// <summary>
    /// Identity shim: the pointer comes back unchanged.
    /// </summary>
    internal static unsafe IteratorBase* AsIteratorBase(IteratorBase* a)
    {
        return a;
    }

    /// <summary>
    /// The NativeBlock32 pointer is reinterpreted as an IteratorOperand so that abjk can compute
    /// the difference against _Right.
    /// </summary>
    internal static unsafe long DifferenceOf(NativeBlock32* a, IteratorOperand* _Right)
    {
        return abjk((IteratorOperand*)a, _Right);
    }

    internal static unsafe ATInflectionDesc* GetUncheckedBase(NativeBlock32* _It)
    {
        // The default tag carries no data and only selects the tagged overload below.
        _Different_checked_iterator_base_type_tag _Iterator_base_type = default(_Different_checked_iterator_base_type_tag);
        return GetUncheckedBaseTagged(_It, _Iterator_base_type);
    }

    internal static unsafe ATInflectionDesc* GetUncheckedBaseTagged(NativeBlock32* _It, _Different_checked_iterator_base_type_tag __unnamed002)
    {
        return abnt(_It);
    }

    internal static unsafe void TransferInflection(ATInflectionDesc* _Left, ATInflectionDesc* _Right)
    {
        abod(_Left, _Right);
    }

    /// <summary>
    /// Returns null whatever pointer is passed.
    /// </summary>
    internal static unsafe long* NullLongPointer(ATInflectionDesc* a)
    {
        return null;
    }

    /// <summary>
    /// Returns null whatever pointer is passed.
    /// </summary>
    internal static unsafe ATInflectionDesc* NullInflectionDesc(ATInflectionDesc* a)
    {
        return null;
    }

    /// <summary>
    /// Both arguments are ignored apart from returning a unchanged.
    /// </summary>
    internal static unsafe AllocatorRef* AsAllocatorBaseFromIterator(AllocatorRef* a, IteratorBase* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe IteratorBase* AddAssign(IteratorBase* a, IteratorBase* b)
    {
        // Assignment shim that copies nothing and returns a as it is.
        return a;
    }

    internal static unsafe void* DestroyGradient(ACGradient* a, uint b)
    {
        // ablu runs on every call. The block is freed only when bit 0 of b is set; for example, b
        // = 1 frees and b = 0 does not.
        ablu(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        // a is returned even after it has been freed, so after a call with bit 0 set the result
        // must not be dereferenced.
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualOperand(IteratorOperand* a, IteratorOperand* _Right)
    {
        int num;
        // The result is the logical negation of aboq on the same two operands.
        if (!aboq(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    internal static unsafe void ReleaseIteratorHolder(Block24Slot30* a)
    {
        // The holder is reinterpreted as an IteratorCore before being passed to abow.
        abow((IteratorCore*)a);
    }

    internal static unsafe int GetInitialSize(Incremental* a)
    {
        // Returns the constant 20 and ignores a.
        return 20;
    }

    internal static unsafe int GetHeaderSize(Incremental* a)
    {
        // Returns the constant 36 and ignores a.
        return 36;
    }

    internal static unsafe Allocator* AsAllocatorRef(Allocator* a)
    {
        return a;
    }

    internal static unsafe NativeBlock63* AdvanceIteratorRange(NativeBlock63* a, long _Off)
    {
        // The offset is applied by abqu in place, and a is returned so calls can be chained.
        abqu((IteratorWrapper*)a, _Off);
        return a;
    }

    internal static unsafe _Undefined_move_tag GetMoveTag(IncrementalDesc** a)
    {
        return default(_Undefined_move_tag);
    }

    internal static unsafe IncrementalDesc* UninitializedMoveDescriptors(IncrementalDesc* _First, IncrementalDesc* _Last, IncrementalDesc* _Dest, Allocator* _Al, _Undefined_move_tag __unnamed005, _Range_checked_iterator_tag __unnamed006)
    {
        // The move and range tags are unused, so only the four pointers reach abri.
        return abri(_First, _Last, _Dest, _Al);
    }

    internal static unsafe void ConstructDescriptor(Allocator* a, IncrementalDesc* _Ptr, IncrementalDesc* _Val)
    {
        // The allocator pointer is ignored, and the construction is done by abrj from _Val into
        // _Ptr.
        abrj(_Ptr, _Val);
    }

    internal static unsafe ulong GetMaxDescriptorCount(Allocator* a)
    {
        // 0 < maxCount always holds for this constant, so the fallback of 1 is never taken and
        // the constant is returned unchanged.
        ulong maxCount = 124640162660199673ul;
        ulong result;
        if (0 < maxCount)
        {
            result = maxCount;
        }
        else
        {
            result = 1L;
        }
        return result;
    }

    internal static unsafe IncrementalDesc* AllocateDescriptors(Allocator* a, ulong _Count)
    {
        // The allocator is unused. The count and a second argument of 0 go to abrp.
        return abrp(_Count, 0L);
    }

    internal static unsafe AllocatorRef* AsAllocatorBaseRef(AllocatorRef* a, Allocator* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe Allocator* AssignAllocator(Allocator* a, Allocator* b)
    {
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualWrapper(IteratorWrapper* a, IteratorWrapper* _Right)
    {
        int num;
        // The result is the negation of abrx on the two wrappers.
        if (!abrx(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    internal static unsafe random_access_iterator_tag* AsRandomAccessTagDesc(random_access_iterator_tag* a, IncrementalDesc** b, IncrementalDesc** c)
    {
        return a;
    }

    internal static unsafe IncrementalDesc* DereferenceBaseTagged(IncrementalDesc** _It, _Unchanged_checked_iterator_base_type_tag __unnamed002)
    {
        // Reads the pointer stored at _It. _It itself must be a valid address.
        return *_It;
    }

    internal static unsafe IncrementalDesc* GetBaseAddress(IncrementalDesc** _It)
    {
        _Unchanged_checked_iterator_base_type_tag _Iterator_base_type = default(_Unchanged_checked_iterator_base_type_tag);
        // The default tag is built only to pick the overload above.
        return DereferenceBaseTagged(_It, _Iterator_base_type);
    }

    internal static unsafe LongValue48* ResetBaseIterator(LongValue48* a)
    {
        // The holder is treated as an iterator base and cleared in place. It is returned for
        // chaining.
        ClearIteratorBase((_Iterator_base_aux*)a);
        return a;
    }

    internal static unsafe DerivedIteratorAux* ResetDerivedIterator(DerivedIteratorAux* a)
    {
        // The derived holder is reset through its base view, so the same clearing as in
        // ResetBaseIterator applies.
        ResetBaseIterator((LongValue48*)a);
        return a;
    }

    internal static unsafe NativeBlock63* EmplaceIteratorRange(NativeBlock63* a, IncrementalDesc* _Ptr, _Container_base_aux* _Pvector)
    {
        // a is reinterpreted as an IteratorWrapper and bound by absh to _Ptr inside _Pvector.
        absh((IteratorWrapper*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe void ClearVectorIterator(Block24Slot61* a)
    {
        absl((VectorIteratorCore*)a);
    }

    /// <summary>
    /// Intentionally empty: destroying a descriptor runs no per-element teardown.
    /// </summary>
    internal static unsafe void NoOpDestroy(IncrementalDesc* _Ptr)
    {
    }

    internal static unsafe void DestroyDescriptor(Allocator* a, IncrementalDesc* _Ptr)
    {
        // Because NoOpDestroy has an empty body, this call has no effect.
        NoOpDestroy(_Ptr);
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag GetNonscalarTag(IncrementalDesc** a, IncrementalDesc** b)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void DeallocateDescriptors(Allocator* a, IncrementalDesc* _Ptr, ulong __unnamed002)
    {
        // The element count is ignored. The whole block at _Ptr is released with one delete.
        delete(_Ptr);
    }

    /// <summary>
    /// Empty body, so DestroyInfoField does no field teardown before freeing.
    /// </summary>
    internal static unsafe void ResetInfoField(InfoField* a)
    {
    }

    /// <summary>
    /// Empty body: nothing is cleared.
    /// </summary>
    internal static unsafe void ClearInfoField(InfoField* a)
    {
    }

    internal static unsafe void DestroyInfoFieldPointer(InfoField** infoField)
    {
        InfoField* pointer = *infoField;
        // A null slot skips destruction, but the slot is still set to null below. A second call on
        // the same slot therefore does nothing.
        if (pointer != null)
        {
            // Passing 1 sets bit 0, so the InfoField memory is freed and not only reset.
            DestroyInfoField(pointer, 1u);
        }
        *infoField = null;
    }

    internal static unsafe void* DestroyInfoField(InfoField* a, uint b)
    {
        // ResetInfoField is empty, so the only effect of this method is the conditional delete.
        ResetInfoField(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        return a;
    }

    internal static unsafe InfoLayerList* InitializeLayerList(InfoLayerList* a)
    {
        // The list is initialised through its storage view by abui and returned for chaining.
        abui((InfoLayerStorage*)a);
        return a;
    }

    internal static unsafe void ClearLayerList(InfoLayerList* a)
    {
        abvq((InfoLayerStorage*)a);
    }

    internal static unsafe void ResetRangeHolder(RangeHolder* a)
    {
        // Passes 0 and -1 to abuk. The -1 is written as an unchecked long literal.
        abuk(a, 0L, unchecked(-1L));
    }

    internal static unsafe void ResetRangeHolderB(RangeHolderB* a)
    {
        abvd(a, 0L, unchecked(-1L));
    }

    internal static unsafe LocatorArray* AssignLocatorArray2(LocatorArray* a, LocatorArray* sourceLocators)
    {
        // Assigning an array to itself skips the copy, so abxq never sees the same storage as both
        // source and target.
        if ((nint)sourceLocators != (nint)a)
        {
            abxq((LocatorStorage*)a, (LocatorStorage*)sourceLocators);
        }
        return a;
    }

    internal static unsafe Locator* GetLocatorAt(LocatorArray* a, int index)
    {
        // No bounds check is done here. A negative index becomes a value near 2^64 under the
        // unchecked cast; for example, -1 becomes 18446744073709551615. GetLocatorOrNull gives
        // checked access.
        return auxu((LocatorStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe Locator* GetLocatorPointer(LocatorArray* a, int index)
    {
        // Same unchecked index conversion as GetLocatorAt, but the lookup goes through abxu
        // instead of auxu.
        return abxu((LocatorStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe void ResizeLocatorArray(LocatorArray* a, int size)
    {
        // A negative size turns into a very large unsigned count under the unchecked cast.
        abxr((LocatorStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReserveLocatorArray(LocatorArray* a, int size)
    {
        abxt((LocatorStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReleaseLocatorArray(LocatorArray* a)
    {
        abxy((LocatorStorage*)a);
    }

    /// <summary>
    /// Returns the new element's index as count - 1. Example: a 3-element array becomes 4 long and
    /// 3 is returned.
    /// </summary>
    internal static unsafe int AddLocator(LocatorArray* a, Locator* locator)
    {
        abxv((LocatorStorage*)a, locator);
        return (int)acie((LocatorStorage*)a) - 1;
    }

    /// <summary>
    /// Same body as AddLocator: append through abxv, then return count - 1.
    /// </summary>
    internal static unsafe int AppendLocator(LocatorArray* a, Locator* locator)
    {
        abxv((LocatorStorage*)a, locator);
        return (int)acie((LocatorStorage*)a) - 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetLocatorAt(LocatorArray* a, int index, Locator* locator)
    {
        // Index checking, if any, happens inside abwc, which receives the array itself and not its
        // storage view.
        return abwc(a, index, locator);
    }

    internal static unsafe Locator* GetLocatorOrNull(LocatorArray* a, int index)
    {
        Locator* locatorPtr;
        // The | evaluates both comparisons. Valid indices are 0 to count - 1, so with 5 elements
        // index 5 and index -1 both give null.
        if ((index >= (int)acie((LocatorStorage*)a)) | (index < 0))
        {
            locatorPtr = null;
        }
        else
        {
            locatorPtr = abxu((LocatorStorage*)a, unchecked((ulong)index));
        }
        return locatorPtr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCopyLocator(LocatorArray* a, int index, Locator* locator)
    {
        bool flag;
        if ((index >= (int)acie((LocatorStorage*)a)) | (index < 0))
        {
            flag = false;
        }
        else
        {
            // Copies 16 bytes, so the caller's locator buffer must hold at least that many.
            memcpy(locator, abxu((LocatorStorage*)a, unchecked((ulong)index)), 16L);
            flag = true;
        }
        return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryReadLocator(LocatorArray* a, int index, Locator* locator)
    {
        // Just forwards to TryCopyLocator, so it behaves identically.
        return TryCopyLocator(a, index, locator);
    }

    internal static unsafe int GetLocatorCount(LocatorArray* a)
    {
        return (int)acie((LocatorStorage*)a);
    }

    internal static unsafe int GetLocatorLastIndex(LocatorArray* a)
    {
        // An empty array gives -1.
        return (int)acie((LocatorStorage*)a) - 1;
    }

    internal static unsafe LocatorZArray* AssignLocatorZArray(LocatorZArray* a, LocatorZArray* sourceLocators)
    {
        // Self-assignment guard, as in AssignLocatorArray2.
        if ((nint)sourceLocators != (nint)a)
        {
            abya((LocatorZStorage*)a, (LocatorZStorage*)sourceLocators);
        }
        return a;
    }

    internal static unsafe LocatorZ* GetLocatorZAt(LocatorZArray* a, int index)
    {
        // Unchecked access through auxv. A negative index wraps to a huge unsigned value.
        return auxv((LocatorZStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe LocatorZ* GetLocatorZPointer(LocatorZArray* a, int index)
    {
        return abye((LocatorZStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe void ResizeLocatorZArray(LocatorZArray* a, int size)
    {
        abyb((LocatorZStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReserveLocatorZArray(LocatorZArray* a, int size)
    {
        abyd((LocatorZStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReleaseLocatorZArray(LocatorZArray* a)
    {
        abyi((LocatorZStorage*)a);
    }

    internal static unsafe int AddLocatorZ(LocatorZArray* a, LocatorZ* locator)
    {
        abyf((LocatorZStorage*)a, locator);
        // Returns the appended element's index, count - 1.
        return (int)acht((LocatorZStorage*)a) - 1;
    }

    internal static unsafe int AppendLocatorZ(LocatorZArray* a, LocatorZ* locator)
    {
        abyf((LocatorZStorage*)a, locator);
        return (int)acht((LocatorZStorage*)a) - 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetLocatorZAt(LocatorZArray* a, int index, LocatorZ* locator)
    {
        // Bounds handling is left to abwq.
        return abwq(a, index, locator);
    }

    internal static unsafe LocatorZ* GetLocatorZOrNull(LocatorZArray* a, int index)
    {
        LocatorZ* locatorPtr;
        // Both bounds are tested without short-circuit. Out-of-range indices, including negatives,
        // give null.
        if ((index >= (int)acht((LocatorZStorage*)a)) | (index < 0))
        {
            locatorPtr = null;
        }
        else
        {
            locatorPtr = abye((LocatorZStorage*)a, unchecked((ulong)index));
        }
        return locatorPtr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCopyLocatorZ(LocatorZArray* a, int index, LocatorZ* locator)
    {
        bool flag;
        if ((index >= (int)acht((LocatorZStorage*)a)) | (index < 0))
        {
            flag = false;
        }
        else
        {
            // LocatorZ entries are copied as 24 bytes, so the destination must be at least that
            // large.
            memcpy(locator, abye((LocatorZStorage*)a, unchecked((ulong)index)), 24L);
            flag = true;
        }
        return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryReadLocatorZ(LocatorZArray* a, int index, LocatorZ* locator)
    {
        return TryCopyLocatorZ(a, index, locator);
    }

    internal static unsafe int GetLocatorZCount(LocatorZArray* a)
    {
        return (int)acht((LocatorZStorage*)a);
    }

    internal static unsafe int GetLocatorZLastIndex(LocatorZArray* a)
    {
        // Returns -1 when the array is empty.
        return (int)acht((LocatorZStorage*)a) - 1;
    }

    internal static unsafe LocatorZAArray* AssignLocatorZAArray2(LocatorZAArray* a, LocatorZAArray* sourceLocators)
    {
        if ((nint)sourceLocators != (nint)a)
        {
            // Skips the copy when source and destination are the same address.
            abyk((LocatorZAStorage*)a, (LocatorZAStorage*)sourceLocators);
        }
        return a;
    }

    internal static unsafe LocatorZA* GetLocatorZAAt(LocatorZAArray* a, int index)
    {
        // Unchecked lookup through auxw with no range test.
        return auxw((LocatorZAStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe LocatorZA* GetLocatorZAPointer(LocatorZAArray* a, int index)
    {
        return abyo((LocatorZAStorage*)a, unchecked((ulong)index));
    }

    internal static unsafe void ResizeLocatorZAArray(LocatorZAArray* a, int size)
    {
        abyl((LocatorZAStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReserveLocatorZAArray(LocatorZAArray* a, int size)
    {
        abyn((LocatorZAStorage*)a, unchecked((ulong)size));
    }

    internal static unsafe void ReleaseLocatorZAArray(LocatorZAArray* a)
    {
        abys((LocatorZAStorage*)a);
    }

    internal static unsafe int AddLocatorZA(LocatorZAArray* a, LocatorZA* locator)
    {
        abyp((LocatorZAStorage*)a, locator);
        // Returns count - 1, the index just filled.
        return (int)achi((LocatorZAStorage*)a) - 1;
    }

    internal static unsafe int AppendLocatorZA(LocatorZAArray* a, LocatorZA* locator)
    {
        abyp((LocatorZAStorage*)a, locator);
        return (int)achi((LocatorZAStorage*)a) - 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetLocatorZAAt(LocatorZAArray* a, int index, LocatorZA* locator)
    {
        // Bounds handling is left to abxe.
        return abxe(a, index, locator);
    }

    internal static unsafe LocatorZA* GetLocatorZAOrNull(LocatorZAArray* a, int index)
    {
        LocatorZA* locatorPtr;
        // Indices outside 0 to count - 1 give null.
        if ((index >= (int)achi((LocatorZAStorage*)a)) | (index < 0))
        {
            locatorPtr = null;
        }
        else
        {
            locatorPtr = abyo((LocatorZAStorage*)a, unchecked((ulong)index));
        }
        return locatorPtr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCopyLocatorZA(LocatorZAArray* a, int index, LocatorZA* locator)
    {
        bool flag;
        if ((index >= (int)achi((LocatorZAStorage*)a)) | (index < 0))
        {
            flag = false;
        }
        else
        {
            // Copies 24 bytes, the same width as LocatorZ.
            memcpy(locator, abyo((LocatorZAStorage*)a, unchecked((ulong)index)), 24L);
            flag = true;
        }
        return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryReadLocatorZA(LocatorZAArray* a, int index, LocatorZA* locator)
    {
        return TryCopyLocatorZA(a, index, locator);
    }

    internal static unsafe int GetLocatorZACount(LocatorZAArray* a)
    {
        return (int)achi((LocatorZAStorage*)a);
    }

    internal static unsafe int GetLocatorZALastIndex(LocatorZAArray* a)
    {
        // Returns -1 for an empty array.
        return (int)achi((LocatorZAStorage*)a) - 1;
    }

    internal static unsafe double TriangleSignedArea(int i1, int i2, int i, LocatorStorage* vertices)
    {
        // The vertices are passed in the order i2, i1, i, with -1.0 as the last argument to aciw.
        // Changing this order changes what aciw receives.
        return aciw(auxu(vertices, unchecked((ulong)i2)), auxu(vertices, unchecked((ulong)i1)), auxu(vertices, unchecked((ulong)i)), -1.0);
    }

    internal static unsafe double TriangleSignedAreaZ(int i1, int i2, int i, LocatorZStorage* vertices)
    {
        // Each LocatorZ pointer is reinterpreted as a Locator, so aciw reads only the leading
        // Locator-sized part of each entry. This relies on that part sharing Locator's layout.
        return aciw(((Locator*)auxv(vertices, unchecked((ulong)i2))), ((Locator*)auxv(vertices, unchecked((ulong)i1))), ((Locator*)auxv(vertices, unchecked((ulong)i))), -1.0);
    }

    internal static unsafe double TriangleSignedAreaZA(int i1, int i2, int i, LocatorZAStorage* vertices)
    {
        // As in the Z variant, each LocatorZA entry is read through a Locator view of its leading
        // fields.
        return aciw(((Locator*)auxw(vertices, unchecked((ulong)i2))), ((Locator*)auxw(vertices, unchecked((ulong)i1))), ((Locator*)auxw(vertices, unchecked((ulong)i))), -1.0);
    }

    internal static unsafe void ReleaseListIterator(ListIteratorHolder* a)
    {
        // The holder is reinterpreted as a ListIteratorCore and handed to acat.
        acat((ListIteratorCore*)a);
    }

    internal static unsafe ListSlotHolder* AsListSlotHolder(ListSlotHolder* a)
    {
        return a;
    }

    internal static unsafe ListSlot* AsListSlot(ListSlot* a)
    {
        return a;
    }

    internal static unsafe ListSlotRef* AsListSlotRef(ListSlotRef* a)
    {
        return a;
    }

    internal static unsafe NativeBlock66* EmplaceLocatorIterator(NativeBlock66* a, Locator* _Ptr, _Container_base_aux* _Pvector)
    {
        // a is bound by acgg through an IntIteratorBase view, even though the element pointer is a
        // Locator.
        acgg((IntIteratorBase*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe NativeBlock66* AdvanceLocatorIterator(NativeBlock66* a, long _Off)
    {
        // Advances in place by _Off through the IntIteratorBase view and returns a.
        acba((IntIteratorBase*)a, _Off);
        return a;
    }

    internal static unsafe NativeBlock67* EmplaceLocatorZIterator(NativeBlock67* a, LocatorZ* _Ptr, _Container_base_aux* _Pvector)
    {
        // Binds the iterator to a LocatorZ element inside _Pvector.
        acgd((LocatorZIteratorBase*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe NativeBlock67* AdvanceLocatorZIterator(NativeBlock67* a, long _Off)
    {
        // Moves the LocatorZ iterator by _Off and returns it for chaining.
        acbc((LocatorZIteratorBase*)a, _Off);
        return a;
    }

    internal static unsafe NativeBlock68* EmplaceLocatorZAIterator(NativeBlock68* a, LocatorZA* _Ptr, _Container_base_aux* _Pvector)
    {
        // Binds the iterator to a LocatorZA element inside _Pvector.
        acga((LocatorZAIteratorBase*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe NativeBlock68* AdvanceLocatorZAIterator(NativeBlock68* a, long _Off)
    {
        // Moves the LocatorZA iterator by _Off and returns it for chaining.
        acbe((LocatorZAIteratorBase*)a, _Off);
        return a;
    }

    internal static unsafe IntAllocator* AsIntBuffer(IntAllocator* a)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe IntAllocator* AssignIntBuffer(IntAllocator* a, IntAllocator* b)
    {
        return a;
    }

    internal static unsafe void DeallocateIntBuffer(IntAllocator* a, int* _Ptr, ulong __unnamed002)
    {
        // The count is ignored, and the buffer is released with a single delete.
        delete(_Ptr);
    }

    internal static unsafe int* AllocateIntBuffer(IntAllocator* a, ulong _Count)
    {
        // The allocator pointer is unused. The count and 0 go to accu.
        return accu(_Count, 0L);
    }

    internal static unsafe Block16Slot14* EmplaceIntIterator(Block16Slot14* a, int* _Ptr, _Container_base_aux* _Pvector)
    {
        // a is viewed as a NativeBlock16 for binding to _Ptr inside _Pvector.
        acbj((NativeBlock16*)a, _Ptr, _Pvector);
        return a;
    }

    internal static unsafe Block16Slot14* AdvanceIntIterator(Block16Slot14* a, long _Off)
    {
        // Applies _Off through the NativeBlock16 view and returns a.
        acbk((NativeBlock16*)a, _Off);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIntBase(IntIteratorBase* a, IntIteratorBase* _Right)
    {
        int num;
        // The result is the negation of acbo.
        if (!acbo(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualLocatorZBase(LocatorZIteratorBase* a, LocatorZIteratorBase* _Right)
    {
        int num;
        // The result is the negation of acbp.
        if (!acbp(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualLocatorZABase(LocatorZAIteratorBase* a, LocatorZAIteratorBase* _Right)
    {
        int num;
        // The result is the negation of acbq.
        if (!acbq(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    internal static unsafe ulong GetIntBufferMaxSize(IntAllocator* a)
    {
        // This is the largest count of 4-byte ints whose byte size still fits in 64 bits:
        // 0x3FFFFFFFFFFFFFFF × 4 = 0xFFFFFFFFFFFFFFFC. Since 0 < maxCount always holds, the
        // fallback of 1 is never taken.
        ulong maxCount = 0x3fffffffffffffff;
        ulong result;
        if (0 < maxCount)
        {
            result = maxCount;
        }
        else
        {
            result = 1L;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIntCore(NativeBlock16* a, NativeBlock16* _Right)
    {
        int num;
        // The result is the negation of acbr.
        if (!acbr(a, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    internal static unsafe LuIteratorHolder* ResetLuIterator(LuIteratorHolder* a)
    {
        // Delegates to ResetLvIterator through the core view, which clears the iterator base.
        ResetLvIterator((LuIteratorCore*)a);
        return a;
    }

    internal static unsafe LuIteratorCore* ResetLvIterator(LuIteratorCore* a)
    {
        // The core is cleared as an iterator base and returned for chaining.
        ClearIteratorBase((_Iterator_base_aux*)a);
        return a;
    }

    internal static unsafe AllocatorRef* AsAllocatorBaseIntRef(AllocatorRef* a, IntAllocator* b)
    {
        return a;
    }

    internal static unsafe Locator* GetLocatorIterator(Locator** _It)
    {
        _Unchanged_checked_iterator_base_type_tag _Iterator_base_type = default(_Unchanged_checked_iterator_base_type_tag);
        // The default tag only selects the ReadLocatorPointer overload.
        return ReadLocatorPointer(_It, _Iterator_base_type);
    }

    internal static unsafe random_access_iterator_tag* AsRandomAccessTagLocator(random_access_iterator_tag* a, Locator** b, Locator** c)
    {
        return a;
    }

    internal static unsafe LocatorZ* GetLocatorZIterator(LocatorZ** _It)
    {
        _Unchanged_checked_iterator_base_type_tag _Iterator_base_type = default(_Unchanged_checked_iterator_base_type_tag);
        // The default tag only selects the ReadLocator3DPointer overload.
        return ReadLocator3DPointer(_It, _Iterator_base_type);
    }

    internal static unsafe random_access_iterator_tag* AsRandomAccessTagLocatorZ(random_access_iterator_tag* a, LocatorZ** b, LocatorZ** c)
    {
        return a;
    }

    internal static unsafe LocatorZA* GetLocatorZAIterator(LocatorZA** _It)
    {
        _Unchanged_checked_iterator_base_type_tag _Iterator_base_type = default(_Unchanged_checked_iterator_base_type_tag);
        // The default tag only selects the ReadLocatorAltitudePointer overload.
        return ReadLocatorAltitudePointer(_It, _Iterator_base_type);
    }
}
