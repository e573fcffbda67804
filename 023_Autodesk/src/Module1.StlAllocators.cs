using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

internal partial class Module1
{
    /// <summary>
    /// This allocates a second, separate GCHandle to the same managed object instead of copying the
    /// raw handle. Each slot then owns its handle and is freed on its own through
    /// FreeInstanceHandle. Copying the bits would let two slots free one handle. A null _Ptr does
    /// nothing.
    /// </summary>
    internal static unsafe void ConstructHandle(std.CodeTable* c, awm* _Ptr, awm* _Val)
    {
        if (_Ptr != null)
        {
            // _Val must hold a live GCHandle value. Casting a zero IntPtr to GCHandle throws
            // InvalidOperationException.
            IntPtr h = new IntPtr((*(long*)_Val));
            GCHandle hnd = (GCHandle)h;
            *(long*)_Ptr = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        }
    }

    internal static unsafe void DestroyAyaNode(std.ayb* c, std.aya._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyAwu(std.ResultSlot* c, std.awu* _Ptr)
    {
        mvl(_Ptr);
    }

    internal static unsafe void DestroyAyiNode(std.azu* c, std.ayi._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyAyp(std.ByteOrder* c, std.ayp* _Ptr)
    {
    }

    internal static unsafe void DestroyContainerProxy(std.bab* c, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe std.auy* ResetAuy(std.auy* c)
    {
        *(long*)c = 0;
        return c;
    }

    internal static unsafe std.auy* DestroyAuy(std.auy* c)
    {
        // The object is destroyed through its ayj layout. This cast depends on auy beginning with
        // that layout.
        nha((std.ayj*)c);
        return c;
    }

    internal static unsafe std.ava* ResetAva(std.ava* c)
    {
        *(long*)c = 0;
        return c;
    }

    internal static unsafe std.ava* DestroyAva(std.ava* c)
    {
        // The object is destroyed through its ayq layout, so ava must begin with that layout.
        nhd((std.ayq*)c);
        return c;
    }

    internal static unsafe ulong MaxSizeAwp(std.awp* c)
    {
        // 2^60 - 1, which is ulong.MaxValue / 16. Element size 16 gives the largest count whose
        // byte size still fits in 64 bits.
        return 1152921504606846975;
    }

    internal static unsafe std.awq* DestroyAwq(std.awq* c)
    {
        nha((std.ayj*)c);
        return c;
    }

    internal static unsafe std.ayj* ResetAyj(std.ayj* c)
    {
        *(long*)c = 0;
        return c;
    }

    internal static unsafe ulong MaxSizeAww(std.aww* c)
    {
        // 2^61 - 1, which is ulong.MaxValue / 8, for 8-byte elements.
        return 2305843009213693951;
    }

    internal static unsafe std.awx* DestroyAwx(std.awx* c)
    {
        nhd((std.ayq*)c);
        return c;
    }

    internal static unsafe std.ayq* ResetAyq(std.ayq* c)
    {
        *(long*)c = 0;
        return c;
    }

    internal static unsafe ulong MaxSizeResultSlot(std.ResultSlot* c)
    {
        // This is the same 2^60 - 1 limit as MaxSizeAwp.
        return 1152921504606846975;
    }

    internal static unsafe ulong MaxSizeByteOrder(std.ByteOrder* c)
    {
        // This is the same 2^61 - 1 limit as MaxSizeAww.
        return 2305843009213693951;
    }

    internal static unsafe awm* ForwardHandle(awm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// This has the same copy rule as ConstructHandle: the new slot gets its own GCHandle to the
    /// same target.
    /// </summary>
    internal static unsafe void ConstructHandleCopy(std.CodeTable* c, awm* _Ptr, awm* _Val)
    {
        if (_Ptr != null)
        {
            IntPtr h = new IntPtr((*(long*)_Val));
            GCHandle hnd = (GCHandle)h;
            *(long*)_Ptr = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        }
    }

    internal static unsafe awm* MoveHandle(awm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.awu* ForwardAwu(std.awu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ayp* ForwardAyp(std.ayp* _Arg)
    {
        return _Arg;
    }

	internal static unsafe ComponentDefinitionEntry** ForwardEntry(ComponentDefinitionEntry** _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFSegment** ForwardSegment(DWFToolkit.DWFSegment** _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFInstance** CopyInstancesUninitialized(std.auv _First, std.auv _Last, DWFToolkit.DWFInstance** _Dest, std.FormatInfo* _Al)
    {
        return njd(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe std._Scalar_ptr_iterator_tag EntryIteratorCategory(ComponentDefinitionEntry*** c, ComponentDefinitionEntry*** _W)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe ComponentDefinitionEntry*** GetNullEntryPointer(ComponentDefinitionEntry*** c)
    {
        return null;
    }

    internal static unsafe void NoOpDestroyEntryRange(ComponentDefinitionEntry*** _First, ComponentDefinitionEntry*** _Last, std.azr* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe std._Container_proxy* ForwardContainerProxy(std._Container_proxy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag SegmentIteratorCategory(DWFToolkit.DWFSegment*** c, DWFToolkit.DWFSegment*** _W)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe DWFToolkit.DWFSegment*** GetNullSegmentPointer(DWFToolkit.DWFSegment*** c)
    {
        return null;
    }

    internal static unsafe void NoOpDestroySegmentRange(DWFToolkit.DWFSegment*** _First, DWFToolkit.DWFSegment*** _Last, std.azs* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe void NoOpDestroyResourceRange(DWFToolkit.DWFPublishableResource** _First, DWFToolkit.DWFPublishableResource** _Last, std.ValueBox* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe awm* CopyHandlesUninitialized(awm* _First, awm* _Last, awm* _Dest, std.CodeTable* _Al)
    {
        return njh(_First, _Last, _Dest, _Al, null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag HandleIteratorCategory(awm* c, awm* _W)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag InstanceIteratorCategory(DWFToolkit.DWFInstance** c, DWFToolkit.DWFInstance** _W)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void NoOpDestroyInstanceRange(DWFToolkit.DWFInstance** _First, DWFToolkit.DWFInstance** _Last, std.FormatInfo* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

	/// <summary>
	/// Entries are plain pointers, so copying is a bitwise copy of 8 bytes with no ownership. The
	/// matching destroy does nothing. A null _Ptr is skipped.
	/// </summary>
	internal static unsafe void ConstructEntry(ComponentDefinitionEntry** _Ptr, ComponentDefinitionEntry** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe void DestroyEntry(ComponentDefinitionEntry** _Ptr)
    {
    }

    internal static unsafe void DestroyEntry(ComponentDefinitionEntry*** _Ptr)
    {
    }

    /// <summary>
    /// Segment pointers are copied bitwise. The list does not own them, which is why DestroySegment
    /// is empty.
    /// </summary>
    internal static unsafe void ConstructSegment(DWFToolkit.DWFSegment** _Ptr, DWFToolkit.DWFSegment** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe void DestroySegment(DWFToolkit.DWFSegment** _Ptr)
    {
    }

    internal static unsafe void DestroySegment(DWFToolkit.DWFSegment*** _Ptr)
    {
    }

    /// <summary>
    /// This is the same handle copy with no allocator argument. A null _Ptr is skipped.
    /// </summary>
    internal static unsafe void ConstructHandle(awm* _Ptr, awm* _Val)
    {
        if (_Ptr != null)
        {
            IntPtr h = new IntPtr((*(long*)_Val));
            GCHandle hnd = (GCHandle)h;
            *(long*)_Ptr = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        }
    }

    internal static unsafe void DestroyAyaNode(std.aya._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyAwu(std.awu* _Ptr)
    {
        mvl(_Ptr);
    }

    internal static unsafe void DestroyAyiNode(std.ayi._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyAyp(std.ayp* _Ptr)
    {
    }

    internal static unsafe void DestroyContainerProxy(std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe bool* ForwardFlag(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.awq* ForwardAwq(std.awq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.awx* ForwardAwx(std.awx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The element is destroyed first. Bit 0 of flags then decides whether its memory is also
    /// freed. The pointer is returned either way, and once freed the caller must not use it.
    /// </summary>
    internal static unsafe void* DeleteAwu(std.awu* c, uint flags)
    {
        mvl(c);
        if ((flags & 1) != 0)
        {
            delete((void*)c);
        }
        return c;
    }

    /// <summary>
    /// Unlike the construct helpers, this does not check c for null. The caller must pass valid
    /// storage, and it must release any handle c held before, since that value is overwritten.
    /// </summary>
    [SpecialName]
    internal static unsafe awm* AllocateInstanceHandle(awm* c, awm* r)
    {
        IntPtr h = new IntPtr((*(long*)r));
        GCHandle hnd = (GCHandle)h;
        *(long*)c = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        return c;
    }

    internal static unsafe void ConstructAwu(std.ResultSlot* _Alval, std.awu* _Pdest, std.awu* _Src)
    {
        njp(_Alval, _Pdest, _Src);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag InstanceRangeIteratorCategory(std.auv* c, DWFToolkit.DWFInstance*** _W)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe awm* GetNullHandle(awm* c)
    {
        return null;
    }

    internal static unsafe void DestroyHandle(std.CodeTable* _Alval, awm* _Pdest)
    {
        // Each handle slot owns a GCHandle from the construct helpers. This frees it exactly once.
        FreeInstanceHandle(_Pdest);
    }

    internal static unsafe bool* AddressOfFlag(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.awq* AddressOfAwq(std.awq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.awx* AddressOfAwx(std.awx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseHandle(std.CodeTable* c, awm* _Ptr)
    {
        FreeInstanceHandle(_Ptr);
    }

    internal static unsafe std.auv* IncrementInstanceIterator(std.auv* c)
    {
        *(long*)c = (*(long*)c) + 8;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InstanceIteratorsDiffer(std.auv* c, std.auv* _Right)
    {
        // Iterators are compared by address only. Two iterators into different arrays at the same
        // address count as equal.
        return (*(long*)c == *(long*)_Right) == false;
    }

    /// <summary>
    /// Instance pointers are copied bitwise and are not owned, so DestroyInstance frees nothing.
    /// </summary>
    internal static unsafe void ConstructInstance(std.FormatInfo* _Alval, DWFToolkit.DWFInstance** _Pdest, DWFToolkit.DWFInstance** _Src)
    {
        if (_Pdest != null)
        {
            *(long*)_Pdest = *(long*)_Src;
        }
    }

    internal static unsafe void DestroyInstance(std.FormatInfo* _Alval, DWFToolkit.DWFInstance** _Pdest)
    {
    }

    /// <summary>
    /// This is the same handle copy, taking its source from _Src.
    /// </summary>
    internal static unsafe void ConstructHandleFromSource(std.CodeTable* _Alval, awm* _Pdest, awm* _Src)
    {
        if (_Pdest != null)
        {
            IntPtr h = new IntPtr((*(long*)_Src));
            GCHandle hnd = (GCHandle)h;
            *(long*)_Pdest = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        }
    }

    internal static unsafe void DestroyHandle(awm* _Ptr)
    {
        FreeInstanceHandle(_Ptr);
    }

    /// <summary>
    /// The handle is released before the storage, so the GCHandle is never leaked when the block is
    /// freed. Bit 0 of flags asks for the free.
    /// </summary>
    internal static unsafe void* DeleteHandle(awm* c, uint flags)
    {
        FreeInstanceHandle(c);
        if ((flags & 1) != 0)
        {
            delete((void*)c);
        }
        return c;
    }

    internal static unsafe void ConstructInstanceCopy(std.FormatInfo* c, DWFToolkit.DWFInstance** _Ptr, DWFToolkit.DWFInstance** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe void ReleaseInstance(std.FormatInfo* c, DWFToolkit.DWFInstance** _Ptr)
    {
    }


    /// <summary>
    /// This is the same handle copy. Every copied slot later needs its own FreeInstanceHandle.
    /// </summary>
    internal static unsafe void ConstructHandleDuplicate(std.CodeTable* c, awm* _Ptr, awm* _Val)
    {
        if (_Ptr != null)
        {
            IntPtr h = new IntPtr((*(long*)_Val));
            GCHandle hnd = (GCHandle)h;
            *(long*)_Ptr = ((IntPtr)GCHandle.Alloc(hnd.Target)).ToInt64();
        }
    }

    internal static unsafe DWFToolkit.DWFInstance** ForwardInstance(DWFToolkit.DWFInstance** _Arg)
    {
        return _Arg;
    }

    internal static unsafe awm* AddressOfHandle(awm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.om* ForwardOm(ATL.om* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ComponentDefinitionEntry** AddressOfEntry(ComponentDefinitionEntry** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardInt(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* AddressOfInt(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructInstance(DWFToolkit.DWFInstance** _Ptr, DWFToolkit.DWFInstance** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe void DestroyInstance(DWFToolkit.DWFInstance** _Ptr)
    {
    }

    internal static unsafe ATL.om* AddressOfOm(ATL.om* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* MoveInt(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag ResourceIteratorCategory(DWFToolkit.DWFPublishableResource** c, DWFToolkit.DWFPublishableResource** _W)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe sbyte* ForwardChar(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static unsafe void OrphanIterator(std._Iterator_base12* c)
    {
    }

    internal static unsafe void ConvertToWide(char* pszDest, int nDestLength, sbyte* pszSrc, int nSrcLength)
    {
        // nDestLength must be large enough for nSrcLength characters, or the conversion fails and
        // writes no complete result. The return value is ignored.
        MultiByteToWideChar(3, 0u, pszSrc, nSrcLength, pszDest, nDestLength);
    }

    internal static unsafe int GetSourceLength(sbyte* pszSrc)
    {
        // A length of -1 makes the conversion count through the terminating null, and that count
        // includes the null. Subtracting 1 gives the character count without it. For "abc" the
        // call returns 4 and this returns 3.
        return MultiByteToWideChar(3, 0u, pszSrc, -1, null, 0) - 1;
    }

    /// <summary>
    /// This must stay the same code page used by ConvertToWide and GetSourceLength, or lengths and
    /// text will disagree.
    /// </summary>
    internal static uint GetCodePage()
    {
        return 3;
    }

    internal static unsafe char* GetStringPointer(ATL.oo* c)
    {
        return *(char**)c;
    }

    /// <summary>
    /// This has the same destroy-then-optionally-free order, with bit 0 of flags.
    /// </summary>
    internal static unsafe void* DeleteSegmentEntry(SegmentEntry* c, uint flags)
    {
        nlj(c);
        if ((flags & 1) != 0)
        {
            delete((void*)c);
        }
        return c;
    }

    /// <summary>
    /// This has the same destroy-then-optionally-free order, with bit 0 of flags.
    /// </summary>
    internal static unsafe void* DeleteBci(std.bci* c, uint flags)
    {
        npt((std.bcy*)c);
        if ((flags & 1) != 0)
        {
            delete((void*)c);
        }
        return c;
    }

    internal static unsafe void DestroyBci(std.bci* c)
    {
        npt((std.bcy*)c);
    }

    internal static unsafe void DestroyBcj(std.bcj* c)
    {
        nnl((std.bck*)c);
    }

    internal static unsafe Point3f TransformByMatrix(CHoopsImporterContext* c, Point3f point, ValueType mat)
    {
        // The point is widened to double so the matrix product runs at full precision. It is
        // narrowed back to float only at the end.
        Point3d p = new Point3d((double)point.x, (double)point.y, (double)point.z);
        // mat must box a Matrix3d, or the unboxing cast throws InvalidCastException.
        p = (Matrix3d)(object)mat * p;
        return new Point3f((float)p.x, (float)p.y, (float)p.z);
    }

    internal static unsafe Vector3f TransformByMatrix(CHoopsImporterContext* c, Vector3f vector, ValueType mat)
    {
        Vector3d v = new Vector3d((double) vector.x, (double) vector.y, (double) vector.z);
        v = (Matrix3d)(object)mat * v;

        // Each component is rounded to float before normalizing, so the result matches what a
        // float vector would normalize to.
        Vector3d v3d = new Vector3d((double)(float)v.x, (double)(float)v.y, (double)(float)v.z);
        // The result is a unit vector, so any scale in the matrix does not change the normal's
        // length.
        v3d.normalize();

        return (Vector3f)v3d;
    }

    internal static unsafe void SetImporterContext(CHoopsImporterContext* pContext)
    {
        // This is one static slot shared by every caller. Setting a new context replaces the old
        // one for all later ApplyVisibility calls.
        guk = pContext;
    }

    internal static unsafe CHoopsImporterContext* GetImporterContext()
    {
        return guk;
    }

    internal static unsafe void ApplyVisibility(CHoopsImporterContext* c, TK_Visibility* visibility)
    {
        // Bit 0 of the two visibility values is ANDed together. The top component is hidden
        // only when that bit is clear in at least one of them. When the bit is set in both,
        // nothing is changed here.
        if (!(((qjd(visibility) & qjc(visibility)) & 1) > 0))
        {
            // This reads the stored context guk, not the context passed as c. The record therefore
            // always acts on whichever context SetImporterContext last set.
            ComponentInstance pTopInstance = nlu(guk);
            // With no top component there is nothing to hide, so the record is dropped silently.
            if (null != pTopInstance)
            {
                pTopInstance.Visible = false;
            }
        }
    }

    internal static unsafe CHoopsImporter* ResetImporter(CHoopsImporter* c)
    {
        *(long*)c = 0;
        return c;
    }

} 
