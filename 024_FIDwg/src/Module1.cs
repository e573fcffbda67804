/*
 * Collects small native-memory helpers for code that converts drawing data: raw copies of
 * fixed-size values such as handles, object ids, colors and doubles, pointer reinterpretations,
 * construction and comparison of iterators over linked nodes, release of native buffers, and
 * mappings of drawing units and text or border settings onto other enums. Many helpers work only
 * on the first word of a native structure through a raw pointer, so they depend on that
 * structure's layout. An iterator is a single node pointer. A handle or object id is one 64-bit
 * value. A list node's element sits 16 bytes into the node. The enum converters are pure functions
 * that fall back to a fixed value for inputs they do not list.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FwComponents = Autodesk.Catalyst.Components;
using FwObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using LengthUnit = Autodesk.Catalyst.Components.Framework.Objects.LengthUnit;

internal partial class Module1
{
    /// <summary>
    /// Passes all three arguments unchanged to GetObjectW and returns its result as is, so the
    /// caller sees exactly what the wide variant reports.
    /// </summary>
    internal unsafe static int GetObject(void* h, int c, void* pv)
    {
        return Module1.GetObjectW(h, c, pv);
    }

    /// <summary>
    /// Copies through __ExceptionPtrCopy and then returns target, so the call can be chained the
    /// way an assignment result is.
    /// </summary>
    [SpecialName]
    internal unsafe static std._Exception_ptr* CopyExceptionPtr(std._Exception_ptr* target, std._Exception_ptr* _Rhs)
    {
        Module1.__ExceptionPtrCopy((void*)target, (void*)_Rhs);
        return target;
    }

    /// <summary>
    /// Allocates nothing and ignores size. It hands back _Where, so the caller must already own at
    /// least size bytes at that address before constructing into it.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Matching partner of PlacementNew. It does nothing because the storage was not allocated
    /// here. The TableTextInfo constructors call it on their failure path, where freeing the
    /// caller's storage would be wrong.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// memmove counts bytes while _N counts two-byte chars, so the count is doubled: 5 chars become
    /// 10 bytes. memmove tolerates overlapping ranges, so _S1 and _S2 may overlap.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)Module1.memmove((void*)(_S1), (void*)(_S2), _N * 2UL);
    }

    /// <summary>
    /// Same char-to-byte doubling as wmemmove: a _Count of 3 moves 6 bytes, and overlapping ranges
    /// are allowed.
    /// </summary>
    internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
    {
        return (char*)Module1.memmove((void*)(_First1), (void*)(_First2), _Count * 2UL);
    }

    /// <summary>
    /// Copies a single 16-bit code unit as a raw ushort rather than through char conversion.
    /// </summary>
    internal unsafe static void CopyChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal unsafe static void ResetIteratorBase(std._Iterator_base0* iterator, void* container)
    {
    }

    /// <summary>
    /// Copies the parent container's first word into the iterator. When _Parent is null the
    /// iterator is not written at all, so it keeps whatever it held before.
    /// </summary>
    internal unsafe static void InitIteratorBase(std._Iterator_base12* iterator, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)iterator = *(long*)_Parent;
        }
    }

    /// <summary>
    /// The functor holds no state, so returning target unchanged is the whole assignment.
    /// </summary>
    [SpecialName]
    internal unsafe static std.EmptyFunctor* AssignCf(std.EmptyFunctor* target, std.EmptyFunctor* source)
    {
        return target;
    }

    /// <summary>
    /// Passes the runtime_error to the shared DestroyException as its std.exception base. The cast
    /// only reinterprets the pointer, so it relies on the exception part starting at the object's
    /// own address.
    /// </summary>
    internal unsafe static void DestroyRuntimeError(std.runtime_error* error)
    {
        Module1.DestroyException((std.exception*)error);
    }

    /// <summary>
    /// Moves the 8 bytes as a long, so the bit pattern is copied exactly, including signed zeros
    /// and NaN payloads, without any floating-point load or store.
    /// </summary>
    internal unsafe static void CopyDouble(double* to, double* from)
    {
        *(long*)to = *(long*)from;
    }

    /// <summary>
    /// Returns the same address unchanged. ASM.vector is not copied.
    /// </summary>
    internal unsafe static ASM.vector* VectorAddress(ASM.vector* vector)
    {
        return vector;
    }

    /// <summary>
    /// Reinterprets the vector as a pointer to its first component. Callers can index the
    /// components only because they are stored as consecutive doubles starting at the vector's
    /// address.
    /// </summary>
    internal unsafe static double* VectorAsDoublePtr(ASM.vector* vector)
    {
        return (double*)vector;
    }

    internal unsafe static ASM.position* PositionAddress(ASM.position* position)
    {
        return position;
    }

    /// <summary>
    /// Same reinterpretation as VectorAsDoublePtr, applied to a position.
    /// </summary>
    internal unsafe static double* PositionAsDoublePtr(ASM.position* position)
    {
        return (double*)position;
    }

    internal unsafe static ASM.unit_vector* UnitVectorAddress(ASM.unit_vector* vector)
    {
        return vector;
    }

    /// <summary>
    /// Forwards the byte count to OperatorNew. FreeBlock is the release side for blocks obtained
    /// here.
    /// </summary>
    internal unsafe static void* AllocateBlock(ulong size)
    {
        return Module1.OperatorNew(size);
    }

    internal unsafe static void FreeBlock(void* p)
    {
        // A null pointer is skipped, so callers may free unconditionally, even when an allocation
        // never happened.
        if (p != null)
        {
            Module1.OperatorDelete(p);
        }
    }

    /// <summary>
    /// Copies the color as one 32-bit value and returns target for chaining. CopyEntityColor
    /// performs the same copy.
    /// </summary>
    [SpecialName]
    internal unsafe static AcCmEntityColor* AssignEntityColor(AcCmEntityColor* target, AcCmEntityColor* color)
    {
        *(int*)target = *(int*)color;
        return target;
    }

    internal unsafe static AcCmEntityColor* CopyEntityColor(AcCmEntityColor* target, AcCmEntityColor* color)
    {
        *(int*)target = *(int*)color;
        return target;
    }

    /// <summary>
    /// Copies the transparency as one 32-bit value, as AssignEntityColor does for colors.
    /// </summary>
    [SpecialName]
    internal unsafe static AcCmTransparency* AssignTransparency(AcCmTransparency* target, AcCmTransparency* other)
    {
        *(int*)target = *(int*)other;
        return target;
    }

    /// <summary>
    /// Exposes the handle's storage as its 64-bit value. HandleValuePtr returns the same pointer.
    /// </summary>
    internal unsafe static ulong* HandleAsUlongPtr(AcDbHandle* handle)
    {
        return (ulong*)handle;
    }

    internal unsafe static ulong* HandleValuePtr(AcDbHandle* handle)
    {
        return (ulong*)handle;
    }

    internal unsafe static AcDbHandle* HandleAddress(AcDbHandle* handle)
    {
        return handle;
    }

    /// <summary>
    /// Overwrites the whole handle with *value and returns the handle. value must point to a
    /// readable ulong.
    /// </summary>
    internal unsafe static AcDbHandle* SetHandleValue(AcDbHandle* handle, ulong* value)
    {
        *(ulong*)handle = *value;
        return handle;
    }

    /// <summary>
    /// Two handles are equal only when their full 64-bit values match, for example 0x2A and 0x2A
    /// give true and 0x2A and 0x2B give false. The byte-then-compare form just yields the bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HandlesEqual(AcDbHandle* left, AcDbHandle* right)
    {
        return (byte)(*(ulong*)left == (ulong)(*(ulong*)right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Reads the handle's 64-bit value by copy, so later changes to the handle do not affect the
    /// returned number.
    /// </summary>
    internal unsafe static ulong HandleValue(AcDbHandle* handle)
    {
        return *(ulong*)handle;
    }

    /// <summary>
    /// Writes a zero value, which IsNullObjectId then reports as null. Returns the id for chaining.
    /// </summary>
    internal unsafe static AcDbObjectId* ClearObjectId(AcDbObjectId* id)
    {
        *(ulong*)id = 0UL;
        return id;
    }

    /// <summary>
    /// An id counts as null exactly when its whole 64-bit value is zero, the state ClearObjectId
    /// produces.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullObjectId(AcDbObjectId* id)
    {
        return (byte)(*(ulong*)id == 0UL ? 1 : 0) != 0;
    }

    /// <summary>
    /// Copies the id's 64-bit value into target and returns target.
    /// </summary>
    internal unsafe static AcDbObjectId* CopyObjectId(AcDbObjectId* target, AcDbObjectId* source)
    {
        *(ulong*)target = *(ulong*)source;
        return target;
    }

    /// <summary>
    /// Forwards to acdbOpenAcDbObject with the final argument fixed to false, so callers of this
    /// wrapper cannot set it. The status is returned unchanged, and *pObj holds whatever that call
    /// stores.
    /// </summary>
    internal unsafe static Acad.ErrorStatus acdbOpenObject(AcDbObject** pObj, AcDbObjectId id, AcDb.OpenMode mode)
    {
        return Module1.acdbOpenAcDbObject(pObj, id, mode, false);
    }

    [SpecialName]
    internal unsafe static std.locale* AssignLocale(std.locale* target, std.locale* _Right)
    {
        // target takes the facet pointer from _Right. Its reference count is then raised, so both
        // locales share the facet and destroying one does not release it from under the other.
        long facet = *(long*)_Right;
        *(long*)target = facet;
        Module1.IncrementFacetReference(facet);
        return target;
    }

    /// <summary>
    /// Destroys the system_error through its std.exception base, using the same pointer
    /// reinterpretation as DestroyRuntimeError.
    /// </summary>
    internal unsafe static void DestroySystemError(std.system_error* error)
    {
        Module1.DestroyException((std.exception*)error);
    }

    /// <summary>
    /// Destroys the stream failure through its std.exception base, like the other exception destroy
    /// helpers.
    /// </summary>
    internal unsafe static void DestroyIosFailure(std.ios_base.failure* failure)
    {
        Module1.DestroyException((std.exception*)failure);
    }

    /// <summary>
    /// Returns how many centimeters one unit of the current drawing spans: centimeters give 1.0,
    /// inches 2.54, meters 100.0. For example, a drawing in feet yields 30.48, so a length of 10
    /// drawing units multiplied by it is 304.8. The units are read fresh from GetDrawingUnits on
    /// every call.
    /// </summary>
    internal static double GetUnitScaleFactor()
    {
        AcDb.UnitsValue unitsValue = Module1.GetDrawingUnits();
        double result;
        switch (unitsValue)
        {
        // Undefined units are treated like centimeters, so multiplying by the result leaves
        // lengths as they are.
        case AcDb.UnitsValue.kUnitsUndefined:
            result = 1.0;
            break;
        case AcDb.UnitsValue.kUnitsInches:
            result = 2.54;
            break;
        case AcDb.UnitsValue.kUnitsFeet:
            result = 30.48;
            break;
        case AcDb.UnitsValue.kUnitsMiles:
            result = 160934.4;
            break;
        // One millimeter is a tenth of a centimeter, so 25 mm scale to 2.5.
        case AcDb.UnitsValue.kUnitsMillimeters:
            result = 0.1;
            break;
        case AcDb.UnitsValue.kUnitsCentimeters:
            result = 1.0;
            break;
        case AcDb.UnitsValue.kUnitsMeters:
            result = 100.0;
            break;
        case AcDb.UnitsValue.kUnitsKilometers:
            result = 100000.0;
            break;
        case AcDb.UnitsValue.kUnitsMicroinches:
            result = 2.54E-06;
            break;
        case AcDb.UnitsValue.kUnitsMils:
            result = 0.00254;
            break;
        case AcDb.UnitsValue.kUnitsYards:
            result = 91.44;
            break;
        case AcDb.UnitsValue.kUnitsAngstroms:
            result = 1E-08;
            break;
        case AcDb.UnitsValue.kUnitsNanometers:
            result = 1E-07;
            break;
        case AcDb.UnitsValue.kUnitsMicrons:
            result = 0.0001;
            break;
        case AcDb.UnitsValue.kUnitsDecimeters:
            result = 10.0;
            break;
        case AcDb.UnitsValue.kUnitsDekameters:
            result = 1000.0;
            break;
        case AcDb.UnitsValue.kUnitsHectometers:
            result = 10000.0;
            break;
        case AcDb.UnitsValue.kUnitsGigameters:
            result = 100000000000.0;
            break;
        case AcDb.UnitsValue.kUnitsAstronomical:
            result = 14959787069000.0;
            break;
        case AcDb.UnitsValue.kUnitsLightYears:
            result = 945425495550000000.0;
            break;
        case AcDb.UnitsValue.kUnitsParsecs:
            result = 3.0856774878999998E+18;
            break;
        // A unit value missing from the list trips Debug.Assert in debug builds only. Release
        // builds fall through and return 1.0.
        default:
            Debug.Assert(false);
            result = 1.0;
            break;
        }
        return result;
    }

    /// <summary>
    /// Maps only inches, feet, millimeters, centimeters and meters. Every other value, for example
    /// yards, kilometers or kUnitsUndefined, leaves the LengthUnit.Undefined default. The nested
    /// inequality tests act as an if-else chain over these five values.
    /// </summary>
    internal static LengthUnit ToLengthUnit(AcDb.UnitsValue docUnit)
    {
        LengthUnit result = LengthUnit.Undefined;
        if (docUnit != AcDb.UnitsValue.kUnitsInches)
        {
            if (docUnit != AcDb.UnitsValue.kUnitsFeet)
            {
                if (docUnit != AcDb.UnitsValue.kUnitsMillimeters)
                {
                    if (docUnit != AcDb.UnitsValue.kUnitsCentimeters)
                    {
                        // Only this innermost test can assign Meter. Any value that reaches it and
                        // is not meters keeps Undefined.
                        if (docUnit == AcDb.UnitsValue.kUnitsMeters)
                        {
                            result = LengthUnit.Meter;
                        }
                    }
                    else
                    {
                        result = LengthUnit.CentiMeter;
                    }
                }
                else
                {
                    result = LengthUnit.MilliMeter;
                }
            }
            else
            {
                result = LengthUnit.Foot;
            }
        }
        else
        {
            result = LengthUnit.Inch;
        }
        return result;
    }

    /// <summary>
    /// Destroys the output holder through its base part by pointer cast, so the base must begin at
    /// the holder's address.
    /// </summary>
    internal unsafe static void DestroyCv(std.OutputHolder* holder)
    {
        Module1.DestroyOutputHolderBase((std.OutputHolderBase*)holder);
    }

    /// <summary>
    /// Destroys the input holder through its base part, using the same pointer cast as DestroyCv.
    /// </summary>
    internal unsafe static void DestroyCw(std.InputHolder* holder)
    {
        Module1.DestroyInputHolderBase((std.InputHolderBase*)holder);
    }

    /// <summary>
    /// Center maps to kTextCenter and Right to kTextRight. Left and any value not listed keep the
    /// kTextLeft default.
    /// </summary>
    internal static AcDb.TextHorzMode ToTextHorzMode(FwComponents.Display.Geometry.Text.TextAlignment align)
    {
        AcDb.TextHorzMode result = AcDb.TextHorzMode.kTextLeft;
        switch (align)
        {
        case FwComponents.Display.Geometry.Text.TextAlignment.Center:
            result = AcDb.TextHorzMode.kTextCenter;
            break;
        default:
            if (align == FwComponents.Display.Geometry.Text.TextAlignment.Right)
            {
                result = AcDb.TextHorzMode.kTextRight;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// Top maps to kTextTop and Bottom to kTextBottom. Center and any unlisted value end as
    /// kTextVertMid, the default.
    /// </summary>
    internal static AcDb.TextVertMode ToTextVertMode(FwComponents.Display.Geometry.Text.VerticalTextAlignment align)
    {
        AcDb.TextVertMode result = AcDb.TextVertMode.kTextVertMid;
        switch (align)
        {
        case FwComponents.Display.Geometry.Text.VerticalTextAlignment.Top:
            result = AcDb.TextVertMode.kTextTop;
            break;
        case FwComponents.Display.Geometry.Text.VerticalTextAlignment.Center:
            result = AcDb.TextVertMode.kTextVertMid;
            break;
        default:
            if (align == FwComponents.Display.Geometry.Text.VerticalTextAlignment.Bottom)
            {
                result = AcDb.TextVertMode.kTextBottom;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// Vertical and Horizontal map to their counterparts. Both, and any value not handled, result
    /// in BorderLabelBoth because that is also the starting value.
    /// </summary>
    internal static UCRealDWGInterface.DrawingBorderLabelType ToDrawingBorderLabelType(FwObjects.DrawingBorderLabelType labelType)
    {
        UCRealDWGInterface.DrawingBorderLabelType result = UCRealDWGInterface.DrawingBorderLabelType.BorderLabelBoth;
        switch (labelType)
        {
        case FwObjects.DrawingBorderLabelType.Vertical:
            result = UCRealDWGInterface.DrawingBorderLabelType.BorderLabelVertical;
            break;
        case FwObjects.DrawingBorderLabelType.Horizontal:
            result = UCRealDWGInterface.DrawingBorderLabelType.BorderLabelHorizontal;
            break;
        default:
            if (labelType == FwObjects.DrawingBorderLabelType.Both)
            {
                result = UCRealDWGInterface.DrawingBorderLabelType.BorderLabelBoth;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// The four corners map one to one. A value matching none of them falls through both switches
    /// and keeps the BottomRight default.
    /// </summary>
    internal static UCRealDWGInterface.DrawingTitleBlockDock ToDrawingTitleBlockDock(FwObjects.TitleBlockDock dock)
    {
        UCRealDWGInterface.DrawingTitleBlockDock result = UCRealDWGInterface.DrawingTitleBlockDock.TitleBlockDockBottomRight;
        switch (dock)
        {
        case FwObjects.TitleBlockDock.BottomRight:
            result = UCRealDWGInterface.DrawingTitleBlockDock.TitleBlockDockBottomRight;
            break;
        case FwObjects.TitleBlockDock.BottomLeft:
            result = UCRealDWGInterface.DrawingTitleBlockDock.TitleBlockDockBottomLeft;
            break;
        default:
            // The inner switch covers the two top corners only. A value matching neither leaves
            // result untouched.
            switch (dock)
            {
            case FwObjects.TitleBlockDock.TopRight:
                result = UCRealDWGInterface.DrawingTitleBlockDock.TitleBlockDockTopRight;
                break;
            case FwObjects.TitleBlockDock.TopLeft:
                result = UCRealDWGInterface.DrawingTitleBlockDock.TitleBlockDockTopLeft;
                break;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// Converts by copying the single node-pointer word from source into target. No other state is
    /// transferred.
    /// </summary>
    internal unsafe static std.BlockReferenceConstIterator* CopyDu(std.BlockReferenceIteratorBase* source, std.BlockReferenceConstIterator* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Sets the iterator to the node pointer held in the list's first word and returns the
    /// iterator.
    /// </summary>
    internal unsafe static std.HandleListConstIterator* CopyAfToDw(NativeBuffer24* list, std.HandleListConstIterator* iterator)
    {
        *(long*)iterator = *(long*)list;
        return iterator;
    }

    /// <summary>
    /// The handle is stored 16 bytes into the node the iterator points at. This returns the
    /// handle's address, so writes through it change the stored handle.
    /// </summary>
    internal unsafe static AcDbHandle* DwHandleAddress(std.HandleListConstIterator* iterator)
    {
        return (AcDbHandle*)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Iterators are compared by node pointer alone, so two iterators differ only when they
    /// reference different node addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorsNotEqual(std.HandleListIterator* iterator, std.HandleListIterator* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal unsafe static std.BlockInfoConstIterator* CopyAgToDx(PropertyBag* list, std.BlockInfoConstIterator* iterator)
    {
        *(long*)iterator = *(long*)list;
        return iterator;
    }

    /// <summary>
    /// Same 16-byte node offset as DwHandleAddress, here giving the address of a stored BlockInfo.
    /// </summary>
    internal unsafe static UCRealDWGInterface.BlockInfo* DxBlockInfoAddress(std.BlockInfoConstIterator* iterator)
    {
        return (UCRealDWGInterface.BlockInfo*)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Unequal exactly when the two iterators hold different node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DyNotEqual(std.BlockInfoIterator* iterator, std.BlockInfoIterator* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    /// <summary>
    /// Gives the address of the BlockReferenceInfo stored 16 bytes into the node, without copying
    /// it.
    /// </summary>
    internal unsafe static UCRealDWGInterface.BlockReferenceInfo* DvBlockReferenceInfoAddress(std.BlockReferenceConstIterator* iterator)
    {
        return (UCRealDWGInterface.BlockReferenceInfo*)(*(byte**)iterator + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DzNotEqual(std.BlockReferenceIterator* iterator, std.BlockReferenceIterator* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    /// <summary>
    /// Releases the vector's contents through TidyErrorCode.
    /// </summary>
    internal unsafe static void DestroyEc(ErrorCode* vector)
    {
        Module1.TidyErrorCode(vector);
    }

    [SpecialName]
    internal unsafe static NativeVectorBase* AssignEd(NativeVectorBase* target, NativeVectorBase* source)
    {
        return target;
    }

    internal unsafe static std.StringProxyAllocator* ConstructEzWithAllocator(std.StringProxyAllocator* proxy, NativeStringBuffer* _Al)
    {
        return proxy;
    }

    internal unsafe static void DestroyEz(std.StringProxyAllocator* proxy)
    {
    }

    [SpecialName]
    internal unsafe static NativeStringBuffer* AssignEf(NativeStringBuffer* target, NativeStringBuffer* source)
    {
        return target;
    }

    internal unsafe static void FillPoints(StringSink* vector, AcGePoint3d* first, AcGePoint3d* last)
    {
    }

    internal unsafe static void DestroyFc(std.PointVectorGuard* guard)
    {
    }

    internal unsafe static NativeMapNode* PointSequenceAddress(NativeMapNode* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeMapNode* AssignPointSequence(NativeMapNode* target, NativeMapNode* source)
    {
        return target;
    }

    internal unsafe static std.BlockReferenceListNodes._Node** NodePointerAddress(std.BlockReferenceListNodes._Node* _Pnode)
    {
        return (std.BlockReferenceListNodes._Node**)_Pnode;
    }

    internal unsafe static std.HandleListIterator* CopyAfToBb(NativeBuffer24* list, std.HandleListIterator* iterator)
    {
        *(long*)iterator = *(long*)list;
        return iterator;
    }

    /// <summary>
    /// Frees the block whose pointer is held in the storage's first word. That word is left as it
    /// was, so after this call it no longer refers to live memory.
    /// </summary>
    internal unsafe static void FreeListHead(std.HandleListStorage* storage)
    {
        Module1.delete(*(void**)storage);
    }

    internal unsafe static std.HandleListNodes._Node** NodePointerAddressFg(std.HandleListNodes._Node* _Pnode)
    {
        return (std.HandleListNodes._Node**)_Pnode;
    }

    internal unsafe static NativeListIterator* EjAddress(NativeListIterator* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeListIterator* AssignEj(NativeListIterator* target, NativeListIterator* source)
    {
        return target;
    }

    /// <summary>
    /// Stores _Pnode as the iterator's only word. _Plist is not recorded, so the iterator keeps no
    /// link back to its list.
    /// </summary>
    internal unsafe static std.HandleListConstIterator* InitDwFromNode(std.HandleListConstIterator* iterator, std.HandleListNodes._Node* _Pnode, std.HandleListStorage* _Plist)
    {
        *(std.HandleListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Returns the address of the handle 16 bytes into the referenced node, the same layout the
    /// const iterator helpers use.
    /// </summary>
    internal unsafe static AcDbHandle* BbBlockAddress(std.HandleListIterator* iterator)
    {
        return (AcDbHandle*)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Equality counterpart of IteratorsNotEqual: true only for identical node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BbEqual(std.HandleListIterator* iterator, std.HandleListIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    internal unsafe static void FreeFh(std.TreeListStorage* storage)
    {
        Module1.delete(*(void**)storage);
    }

    internal unsafe static NativeTreeNode* EmAddress(NativeTreeNode* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeTreeNode* AssignEm(NativeTreeNode* target, NativeTreeNode* source)
    {
        return target;
    }

    /// <summary>
    /// Releases the stream buffer's contents through TidyStreamBuffer.
    /// </summary>
    internal unsafe static void DestroyAi(StreamBuffer* buffer)
    {
        Module1.TidyStreamBuffer(buffer);
    }

    internal unsafe static void FreeFi(std.QueueListStorage* storage)
    {
        Module1.delete(*(void**)storage);
    }

    internal unsafe static NativeQueueBuffer* EpAddress(NativeQueueBuffer* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeQueueBuffer* AssignEp(NativeQueueBuffer* target, NativeQueueBuffer* source)
    {
        return target;
    }

    /// <summary>
    /// Releases the property bag's contents through TidyPropertyBag.
    /// </summary>
    internal unsafe static void DestroyAg(PropertyBag* list)
    {
        Module1.TidyPropertyBag(list);
    }

    /// <summary>
    /// Frees the block named by the storage's first word, like FreeListHead. The stored pointer is
    /// not cleared.
    /// </summary>
    internal unsafe static void FreeFj(std.BlockInfoListStorage* storage)
    {
        Module1.delete(*(void**)storage);
    }

    internal unsafe static std.BlockInfoListNodes._Node** NodePointerAddressFk(std.BlockInfoListNodes._Node* _Pnode)
    {
        return (std.BlockInfoListNodes._Node**)_Pnode;
    }

    internal unsafe static NativeStreamState* EsAddress(NativeStreamState* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeStreamState* AssignEs(NativeStreamState* target, NativeStreamState* source)
    {
        return target;
    }

    internal unsafe static std.BlockInfoConstIterator* InitDxFromNode(std.BlockInfoConstIterator* iterator, std.BlockInfoListNodes._Node* _Pnode, std.BlockInfoListStorage* _Plist)
    {
        *(std.BlockInfoListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static UCRealDWGInterface.BlockInfo* DyBlockInfoAddress(std.BlockInfoIterator* iterator)
    {
        return (UCRealDWGInterface.BlockInfo*)(*(byte**)iterator + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DyEqual(std.BlockInfoIterator* iterator, std.BlockInfoIterator* _Right)
    {
        // Block-info iterators are equal exactly when they hold the same node pointer.
        return *(long*)iterator == *(long*)_Right;
    }

    internal unsafe static std.BlockReferenceConstIterator* InitDvFromNode(std.BlockReferenceConstIterator* iterator, std.BlockReferenceListNodes._Node* _Pnode, std.BlockReferenceListStorage* _Plist)
    {
        *(std.BlockReferenceListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static UCRealDWGInterface.BlockReferenceInfo* DzBlockReferenceInfoAddress(std.BlockReferenceIterator* iterator)
    {
        return (UCRealDWGInterface.BlockReferenceInfo*)(*(byte**)iterator + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DzEqual(std.BlockReferenceIterator* iterator, std.BlockReferenceIterator* _Right)
    {
        // Block-reference iterators are equal exactly when they hold the same node pointer.
        return *(long*)iterator == *(long*)_Right;
    }

    internal unsafe static NativeFileLock* FlAddress(NativeFileLock* allocator)
    {
        return allocator;
    }

    internal unsafe static NativeFormatPart* FpAddress(NativeFormatPart* allocator)
    {
        return allocator;
    }

    internal unsafe static void FillTableText(ErrorCode* vector, UCRealDWGInterface.TableTextInfo* first, UCRealDWGInterface.TableTextInfo* last)
    {
    }

    internal unsafe static void DestroyFt(std.TableTextVectorGuard* guard)
    {
    }

    internal unsafe static NativeValueHolder* EvAddress(NativeValueHolder* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativeValueHolder* AssignEv(NativeValueHolder* target, NativeValueHolder* source)
    {
        return target;
    }

    /// <summary>
    /// count is not used. delete frees the whole block, so _Ptr must be the start of an allocation
    /// and not a pointer into one.
    /// </summary>
    internal unsafe static void FreeChars(NativeStringBuffer* allocator, char* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    /// <summary>
    /// Returns a fixed constant that does not depend on the vector argument.
    /// </summary>
    internal unsafe static ulong DtMaxSize(StringSink* vector)
    {
        return 768614336404564650UL;
    }

    internal unsafe static void FillPointRange(StringSink* vector, AcGePoint3d* _First, AcGePoint3d* _Last)
    {
    }

    /// <summary>
    /// As with FreeChars, count is ignored and _Ptr must be the block's start address.
    /// </summary>
    internal unsafe static void FreePoints(NativeMapNode* allocator, AcGePoint3d* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    internal unsafe static std.HandleListNodes* FgAddress(std.HandleListNodes* nodes, NativeListIterator* _Al)
    {
        return nodes;
    }

    /// <summary>
    /// Frees the node block by its start address. count does not affect what is released.
    /// </summary>
    internal unsafe static void FreeFgNodes(std.HandleListNodeAllocator* allocator, std.HandleListNodes._Node* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    internal unsafe static std.HandleListIterator* InitBbFromNode(std.HandleListIterator* iterator, std.HandleListNodes._Node* _Pnode, std.HandleListStorage* _Plist)
    {
        *(std.HandleListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Reads the node pointer stored as the iterator's first word.
    /// </summary>
    internal unsafe static std.HandleListNodes._Node* FwNodeValue(std.HandleListRawIterator* iterator)
    {
        return *(std.HandleListNodes._Node**)iterator;
    }

    internal unsafe static std.TreeListNodes._Node** NodePointerAddressFx(std.TreeListNodes._Node* _Pnode)
    {
        return (std.TreeListNodes._Node**)_Pnode;
    }

    internal unsafe static std.TreeListNodes* FxAddress(std.TreeListNodes* nodes, NativeTreeNode* _Al)
    {
        return nodes;
    }

    /// <summary>
    /// Frees the tree-list node block by its start address. count is not consulted.
    /// </summary>
    internal unsafe static void FreeFxNodes(std.TreeListNodeAllocator* allocator, std.TreeListNodes._Node* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    internal unsafe static std.QueueListNodes._Node** NodePointerAddressFz(std.QueueListNodes._Node* _Pnode)
    {
        return (std.QueueListNodes._Node**)_Pnode;
    }

    internal unsafe static std.QueueListNodes* FzAddress(std.QueueListNodes* nodes, NativeQueueBuffer* _Al)
    {
        return nodes;
    }

    /// <summary>
    /// Frees the queue-list node block by its start address. count is not consulted.
    /// </summary>
    internal unsafe static void FreeFzNodes(std.QueueListNodeAllocator* allocator, std.QueueListNodes._Node* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    internal unsafe static std.BlockInfoListNodes* FkAddress(std.BlockInfoListNodes* nodes, NativeStreamState* _Al)
    {
        return nodes;
    }

    internal unsafe static void FreeFkNodes(std.BlockInfoListNodeAllocator* allocator, std.BlockInfoListNodes._Node* _Ptr, ulong count)
    {
        // Frees the block-info node block by its start address. count is not consulted.
        Module1.delete((void*)(_Ptr));
    }

    internal unsafe static std.BlockInfoIterator* InitDyFromNode(std.BlockInfoIterator* iterator, std.BlockInfoListNodes._Node* _Pnode, std.BlockInfoListStorage* _Plist)
    {
        *(std.BlockInfoListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.BlockReferenceIterator* InitDzFromNode(std.BlockReferenceIterator* iterator, std.BlockReferenceListNodes._Node* _Pnode, std.BlockReferenceListStorage* _Plist)
    {
        *(std.BlockReferenceListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    [SpecialName]
    internal unsafe static NativeFileLock* AssignFl(NativeFileLock* target, NativeFileLock* source)
    {
        return target;
    }

    internal unsafe static void FreeGdNodes(std.FirstMapNodeAllocator* allocator, std.FirstMapNodes._Node* _Ptr, ulong count)
    {
        // Releases the first map's node block through delete, ignoring count.
        Module1.delete((void*)(_Ptr));
    }

    [SpecialName]
    internal unsafe static NativeFormatPart* AssignFp(NativeFormatPart* target, NativeFormatPart* source)
    {
        return target;
    }

    internal unsafe static void FreeGgNodes(std.SecondMapNodeAllocator* allocator, std.SecondMapNodes._Node* _Ptr, ulong count)
    {
        // Releases the second map's node block through delete, ignoring count.
        Module1.delete((void*)(_Ptr));
    }

    /// <summary>
    /// Returns a fixed constant regardless of the vector argument. EvMaxSize returns the same
    /// value.
    /// </summary>
    internal unsafe static ulong EcMaxSize(ErrorCode* vector)
    {
        return 85401592933840516UL;
    }

    internal unsafe static void FreeTableTextInfos(NativeValueHolder* allocator, UCRealDWGInterface.TableTextInfo* _Ptr, ulong count)
    {
        Module1.delete((void*)(_Ptr));
    }

    /// <summary>
    /// Returns a fixed constant regardless of the string argument.
    /// </summary>
    internal unsafe static ulong CuMaxSize(std.WideStringValue* value)
    {
        return 9223372036854775806UL;
    }

    internal unsafe static ulong EhMaxSize(NativeMapNode* allocator)
    {
        return 768614336404564650UL;
    }

    internal unsafe static ulong AfMaxSize(NativeBuffer24* list)
    {
        return 2305843009213693951UL;
    }

    internal unsafe static std.HandleListRawIterator* InitFwFromNode(std.HandleListRawIterator* iterator, std.HandleListNodes._Node* _Pnode, std.HandleListStorage* _Plist)
    {
        *(std.HandleListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.BlockInfoRawIterator* InitGiFromNode(std.BlockInfoRawIterator* iterator, std.BlockInfoListNodes._Node* _Pnode, std.BlockInfoListStorage* _Plist)
    {
        *(std.BlockInfoListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.BlockReferenceRawIterator* InitGjFromNode(std.BlockReferenceRawIterator* iterator, std.BlockReferenceListNodes._Node* _Pnode, std.BlockReferenceListStorage* _Plist)
    {
        *(std.BlockReferenceListNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.FirstMapNodes._Node** NodePointerAddressGe(std.FirstMapNodes._Node* _Pnode)
    {
        return (std.FirstMapNodes._Node**)_Pnode;
    }

    internal unsafe static std.FirstMapNodes* ConstructGe(std.FirstMapNodes* nodes, std.NodeArgument* _Parg, NativeFileLock* _Al)
    {
        return nodes;
    }

    internal unsafe static std.SecondMapNodes._Node** NodePointerAddressGh(std.SecondMapNodes._Node* _Pnode)
    {
        return (std.SecondMapNodes._Node**)_Pnode;
    }

    internal unsafe static std.SecondMapNodes* ConstructGh(std.SecondMapNodes* nodes, std.NodeArgument* _Parg, NativeFormatPart* _Al)
    {
        return nodes;
    }

    internal unsafe static ulong EvMaxSize(NativeValueHolder* allocator)
    {
        return 85401592933840516UL;
    }

    /// <summary>
    /// Stores _Pnode as the iterator's only word. _Plist is not kept.
    /// </summary>
    internal unsafe static std.FirstMapRawIterator* InitGcFromNode(std.FirstMapRawIterator* iterator, std.FirstMapNodes._Node* _Pnode, std.FirstMapStorage* _Plist)
    {
        *(std.FirstMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// First-map iterators are equal when their node pointers match, and unequal otherwise, as in
    /// BcNotEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BcEqual(std.FirstMapIterator* iterator, std.FirstMapIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BcNotEqual(std.FirstMapIterator* iterator, std.FirstMapIterator* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal unsafe static std.SecondMapRawIterator* InitGfFromNode(std.SecondMapRawIterator* iterator, std.SecondMapNodes._Node* _Pnode, std.SecondMapStorage* _Plist)
    {
        *(std.SecondMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Second-map iterators are compared the same way, by node pointer only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BdEqual(std.SecondMapIterator* iterator, std.SecondMapIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BdNotEqual(std.SecondMapIterator* iterator, std.SecondMapIterator* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal unsafe static ulong EfMaxSize(NativeStringBuffer* allocator)
    {
        return 9223372036854775807UL;
    }

    internal unsafe static ulong EjMaxSize(NativeListIterator* allocator)
    {
        return 2305843009213693951UL;
    }

    internal unsafe static std.FirstMapValueHolder* ConstructGl(std.FirstMapValueHolder* holder, std.NodeArgument _Parg)
    {
        return holder;
    }

    internal unsafe static std.SecondMapValueHolder* ConstructGn(std.SecondMapValueHolder* holder, std.NodeArgument _Parg)
    {
        return holder;
    }

    internal unsafe static std.FirstMapIterator* InitBcFromNode(std.FirstMapIterator* iterator, std.FirstMapNodes._Node* _Pnode, std.FirstMapStorage* _Plist)
    {
        *(std.FirstMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Resets the iterator through its base part, then returns the same pointer so the call can be
    /// chained.
    /// </summary>
    internal unsafe static std.FirstMapIterator* ResetBc(std.FirstMapIterator* iterator)
    {
        Module1.ResetFirstMapIteratorBase((std.FirstMapIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the node pointer held in the iterator's first word, without dereferencing it.
    /// </summary>
    internal unsafe static std.FirstMapNodes._Node* GoNodeValue(std.FirstMapIteratorBase* iterator)
    {
        return *(std.FirstMapNodes._Node**)iterator;
    }

    internal unsafe static std.SecondMapIterator* InitBdFromNode(std.SecondMapIterator* iterator, std.SecondMapNodes._Node* _Pnode, std.SecondMapStorage* _Plist)
    {
        *(std.SecondMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Resets through the second map's base part and returns the iterator for chaining.
    /// </summary>
    internal unsafe static std.SecondMapIterator* ResetBd(std.SecondMapIterator* iterator)
    {
        Module1.ResetSecondMapIteratorBase((std.SecondMapIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static std.SecondMapNodes._Node* GpNodeValue(std.SecondMapIteratorBase* iterator)
    {
        return *(std.SecondMapNodes._Node**)iterator;
    }

    internal unsafe static std.FirstMapIteratorBase* InitGoFromNode(std.FirstMapIteratorBase* iterator, std.FirstMapNodes._Node* _Pnode, std.FirstMapStorage* _Plist)
    {
        *(std.FirstMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.SecondMapIteratorBase* InitGpFromNode(std.SecondMapIteratorBase* iterator, std.SecondMapNodes._Node* _Pnode, std.SecondMapStorage* _Plist)
    {
        *(std.SecondMapNodes._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// The buffer's first 8 bytes hold its data pointer. Zero means nothing was allocated, so
    /// FreeNativeBuffer runs only for a nonzero value. The stored pointer is not reset, so each
    /// buffer must be destroyed once.
    /// </summary>
    internal unsafe static void DestroyGq(ResultBuffer* buffer)
    {
        ulong data = *(ulong*)buffer;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    /// <summary>
    /// Same release rule as DestroyGq: the first 8 bytes hold the data pointer, and it is freed
    /// only when nonzero.
    /// </summary>
    internal unsafe static void DestroyGs(KnotList* list)
    {
        ulong data = *(ulong*)list;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    /// <summary>
    /// Pointer arithmetic scales by the element size, so index 3 lands 24 bytes past the start.
    /// index must stay within the allocated count, and a negative index points before the buffer.
    /// </summary>
    internal unsafe static double* GsDoubleAt(KnotList* list, int index)
    {
        return *(double**)list + index;
    }

    /// <summary>
    /// Frees the control-point data when its stored pointer is nonzero, as the other Destroy
    /// helpers do.
    /// </summary>
    internal unsafe static void DestroyGt(ControlPointList* list)
    {
        ulong data = *(ulong*)list;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    /// <summary>
    /// Elements are AcGePoint3d, three doubles or 24 bytes each, so index 2 lands 48 bytes into the
    /// buffer.
    /// </summary>
    internal unsafe static AcGePoint3d* GtPointAt(ControlPointList* list, int index)
    {
        return *(AcGePoint3d**)list + index;
    }

    /// <summary>
    /// Computes the same address as GtPointAt for the same index.
    /// </summary>
    internal unsafe static AcGePoint3d* GtPointByIndex(ControlPointList* list, int index)
    {
        return *(AcGePoint3d**)list + index;
    }

    internal unsafe static void DestroyGu(WeightList* list)
    {
        ulong data = *(ulong*)list;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    /// <summary>
    /// The stride is sizeof(AcGeVector3d), so index 1 lands 24 bytes in.
    /// </summary>
    internal unsafe static AcGeVector3d* GuVectorAt(WeightList* list, int index)
    {
        return *(AcGeVector3d**)list + index;
    }

    internal unsafe static void DestroyGv(FitPointList* list)
    {
        ulong data = *(ulong*)list;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    /// <summary>
    /// Elements are shorts with a 2-byte stride, so index 4 lands 8 bytes into the buffer.
    /// </summary>
    internal unsafe static short* GvShortAt(FitPointList* list, int index)
    {
        return *(short**)list + index;
    }

    /// <summary>
    /// The stride is sizeof(AcDbDataCell). The list must already hold a nonzero data pointer, since
    /// no check is made here.
    /// </summary>
    internal unsafe static AcDbDataCell* GwDataCellAt(DataCellList* list, int index)
    {
        return *(AcDbDataCell**)list + index;
    }

    /// <summary>
    /// Frees the data pointer held in the first 8 bytes only when it is nonzero.
    /// </summary>
    internal unsafe static void DestroyGx(SplineFlags* flags)
    {
        ulong data = *(ulong*)flags;
        if (data != 0UL)
        {
            Module1.FreeNativeBuffer(data);
        }
    }

    internal unsafe static AcGePoint3d* ForwardPoint(AcGePoint3d* _Val)
    {
        return _Val;
    }

    internal unsafe static AcGePoint3d* ForwardPointArg(AcGePoint3d* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds an empty forward_iterator_tag so that InsertRangeWithTag takes its forward-iterator
    /// path. The tag carries no data, and only its type selects the overload. The three iterators
    /// are passed by value.
    /// </summary>
    internal unsafe static void InsertRangeForward(NativeBuffer24* list, std.HandleListIterator _Where, std.HandleListIterator _First, std.HandleListIterator _Last)
    {
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        Module1.InsertRangeWithTag(list, _Where, _First, _Last, tag);
    }

    internal unsafe static UCRealDWGInterface.TableTextInfo* ForwardTableTextInfo(UCRealDWGInterface.TableTextInfo* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copy-constructs *_Src into _Pdest only when _Pdest is non-null, so a null destination is
    /// skipped without error. If the copy throws, the placement delete runs as a no-op and the
    /// exception is rethrown, leaving the storage for the caller to handle.
    /// </summary>
    internal unsafe static void ConstructTableTextInfoSafe(NativeValueHolder* _Alval, UCRealDWGInterface.TableTextInfo* _Pdest, UCRealDWGInterface.TableTextInfo* _Src)
    {
        try
        {
            if (!(_Pdest == null))
            {
                Module1.CopyTableTextInfo(_Pdest, _Src);
            }
        }
        catch
        {
            Module1.delete((void*)(_Pdest), (void*)(_Pdest));
            throw;
        }
    }

    internal unsafe static void ConstructTableTextInfoChecked(NativeValueHolder* _Alval, UCRealDWGInterface.TableTextInfo* _Pdest, UCRealDWGInterface.TableTextInfo* _Src)
    {
        // The destination address is captured before the copy, so the cleanup receives the
        // original pointer even if the copy fails.
        void* pv = (void*)(_Pdest);
        try
        {
            if (!(_Pdest == null))
            {
                Module1.CopyTableTextInfo(_Pdest, _Src);
            }
        }
        catch
        {
            Module1.delete((void*)(_Pdest), pv);
            throw;
        }
    }

    internal unsafe static void DestroyPointRange(AcGePoint3d* _First, AcGePoint3d* _Last, NativeMapNode* _Al)
    {
    }

    internal unsafe static void DestroyFgNodeSlot(std.HandleListNodeAllocator* _Alval, std.HandleListNodes._Node* _Pdest)
    {
    }

    internal unsafe static AcDbHandle* ForwardHandle(AcDbHandle* _Val)
    {
        return _Val;
    }

    internal unsafe static std.HandleListNodeAllocator* ConstructFv(std.HandleListNodeAllocator* allocator, NativeListIterator* source)
    {
        return allocator;
    }

    internal unsafe static void DestroyFxNodeSlot(std.TreeListNodeAllocator* _Alval, std.TreeListNodes._Node* _Pdest)
    {
    }

    internal unsafe static std.TreeListNodeAllocator* ConstructFy(std.TreeListNodeAllocator* allocator, NativeTreeNode* source)
    {
        return allocator;
    }

    internal unsafe static std.QueueListNodeAllocator* ConstructGa(std.QueueListNodeAllocator* allocator, NativeQueueBuffer* source)
    {
        return allocator;
    }

    internal unsafe static std.BlockInfoListNodeAllocator* ConstructGb(std.BlockInfoListNodeAllocator* allocator, NativeStreamState* source)
    {
        return allocator;
    }

    /// <summary>
    /// The temporary keeps the original left value. Without it, both bytes would end up equal to
    /// the right value.
    /// </summary>
    internal unsafe static void SwapSBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Identity forward: returns the entry's address unchanged.
    /// </summary>
    internal unsafe static std.FirstMapEntry* ForwardGk(std.FirstMapEntry* _Val)
    {
        return _Val;
    }

    internal unsafe static void DestroyGkSlot(NativeFileLock* _Alval, std.FirstMapEntry* _Pdest)
    {
    }

    /// <summary>
    /// Returns the allocator unchanged. Nothing is read from source.
    /// </summary>
    internal unsafe static std.FirstMapNodeAllocator* ConstructGd(std.FirstMapNodeAllocator* allocator, NativeFileLock* source)
    {
        return allocator;
    }

    internal unsafe static std.SecondMapEntry* ForwardGm(std.SecondMapEntry* _Val)
    {
        return _Val;
    }

    internal unsafe static void DestroyGmSlot(NativeFormatPart* _Alval, std.SecondMapEntry* _Pdest)
    {
    }

    internal unsafe static std.SecondMapNodeAllocator* ConstructGg(std.SecondMapNodeAllocator* allocator, NativeFormatPart* source)
    {
        return allocator;
    }

    internal unsafe static void ReleaseFgNode(std.HandleListNodeAllocator* allocator, std.HandleListNodes._Node* _Ptr)
    {
    }

    internal unsafe static void ReleaseFxNode(std.TreeListNodeAllocator* allocator, std.TreeListNodes._Node* _Ptr)
    {
    }

    internal unsafe static void ReleaseGkNode(NativeFileLock* allocator, std.FirstMapEntry* _Ptr)
    {
    }

    internal unsafe static void ReleaseGmNode(NativeFormatPart* allocator, std.SecondMapEntry* _Ptr)
    {
    }
}
