/*
 * Reads, clears, tests and retypes the first 64-bit word of many small native holder records, each
 * of which stores one interface, cursor or buffer address. Get-style helpers read that word and
 * cast it to the requested type without a check. Checked variants pass a zero word to
 * _com_issue_error before casting. As-style helpers return the holder's own address, retyped as a
 * pointer-to-pointer, so a callee can write into the holder. Reset helpers zero the word and
 * return the holder, and Take helpers read the word before zeroing it, so the caller gets the
 * address and the holder is left empty. Cursor helpers compare or offset the stored word, and slot
 * helpers index a buffer of 8-byte elements whose base address the holder stores.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using InvTlb;

internal partial class Module1
{
    /// <summary>
    /// Reads the first eight bytes of the holder as a 64-bit address and reinterprets it as a
    /// SketchPoint pointer. No null test is made, so an empty holder yields a null pointer.
    /// </summary>
    internal static unsafe SketchPoint* GetSketchPoint(NativeLayout.PrismCell* d)
    {
        return (SketchPoint*)(*(long*)d);
    }
    /// <summary>
    /// Returns the holder's own address retyped as SketchPoint**, not the stored value. A callee
    /// can then write a new interface address straight into the holder's first word.
    /// </summary>
    internal static unsafe SketchPoint** AsSketchPointPointer(NativeLayout.PrismCell* d)
    {
        return (SketchPoint**)d;
    }
    /// <summary>
    /// Does the same read as GetSketchPoint but types the result as the holder's target layout, so
    /// callers reach members through that struct rather than the interface type.
    /// </summary>
    internal static unsafe NativeLayout.PrismCellTarget* GetAsoTargetHandle(NativeLayout.PrismCell* d)
    {
        return (NativeLayout.PrismCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Moves the stored pointer out. The word is read first and only then zeroed, so the caller
    /// receives the old address and the holder is left empty. Swapping the two steps would always
    /// return null.
    /// </summary>
    internal static unsafe SketchPoint* TakeSketchPoint(NativeLayout.PrismCell* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (SketchPoint*)result;
    }
    /// <summary>
    /// Clears only the first 64-bit word and returns the same pointer, so the call can be used
    /// inline wherever the initialised holder is needed. Any bytes past the first eight are left as
    /// they were.
    /// </summary>
    internal static unsafe NativeLayout.Pivot* ResetAil(NativeLayout.Pivot* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked read of the stored Point2d address; a zero word comes back as a null pointer.
    /// </summary>
    internal static unsafe Point2d* GetPoint2d(NativeLayout.NativeRecord75* d)
    {
        return (Point2d*)(*(long*)d);
    }
    /// <summary>
    /// Exposes the holder slot itself as Point2d**, so an out-style call can overwrite it.
    /// </summary>
    internal static unsafe Point2d** AsPoint2dPointer(NativeLayout.NativeRecord75* d)
    {
        return (Point2d**)d;
    }
    /// <summary>
    /// Reads the same word as GetPoint2d, retyped to the holder's target struct.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord75Target* GetAsqTarget(NativeLayout.NativeRecord75* d)
    {
        return (NativeLayout.NativeRecord75Target*)(*(long*)d);
    }
    /// <summary>
    /// Writes zero into the Socket holder's first word and hands back the holder for chaining.
    /// </summary>
    internal static unsafe NativeLayout.Socket* ResetAin(NativeLayout.Socket* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked cast of the stored word to Vector2d*; nothing is validated.
    /// </summary>
    internal static unsafe Vector2d* GetVector2d(NativeLayout.IndigoCell* d)
    {
        return (Vector2d*)(*(long*)d);
    }
    /// <summary>
    /// Retypes the IndigoCell address as Vector2d** so the stored pointer can be replaced in place.
    /// </summary>
    internal static unsafe Vector2d** AsVector2dPointer(NativeLayout.IndigoCell* d)
    {
        return (Vector2d**)d;
    }
    /// <summary>
    /// Empties a Lattice holder by writing zero to its first word.
    /// </summary>
    internal static unsafe NativeLayout.Lattice* ResetAio(NativeLayout.Lattice* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Retypes the holder address as ObjectsEnumerator**; the stored value is not read here at all.
    /// </summary>
    internal static unsafe ObjectsEnumerator** AsObjectsEnumeratorPointer(NativeLayout.NativeRecord63* d)
    {
        return (ObjectsEnumerator**)d;
    }
    /// <summary>
    /// Reads the GladeCell word as a target-struct pointer without a null check.
    /// </summary>
    internal static unsafe NativeLayout.GladeCellTarget* GetAsuTarget(NativeLayout.GladeCell* d)
    {
        return (NativeLayout.GladeCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Same unchecked target read, for a NativeRecord14 holder.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord14Target* GetAswTarget(NativeLayout.NativeRecord14* d)
    {
        return (NativeLayout.NativeRecord14Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes the DimensionConstraintsPtr word, so GetDimensionConstraintsChecked will afterwards
    /// take its error path.
    /// </summary>
    internal static unsafe DimensionConstraintsPtr* ResetAiu(DimensionConstraintsPtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Reads the word as unsigned and compares it with zero. A zero word sends the fixed error code
    /// to _com_issue_error before the cast. Otherwise the value is returned as a pointer; a stored
    /// 4096, for example, comes back as a pointer to address 4096.
    /// </summary>
    internal static unsafe DimensionConstraints* GetDimensionConstraintsChecked(DimensionConstraintsPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            // Every Checked helper in this file passes this same constant, so an empty holder is
            // reported the same way whichever interface was requested.
            _com_issue_error(-2147467261);
        }
        return (DimensionConstraints*)pointer;
    }
    /// <summary>
    /// Clears the section holder's first word; a later GetSketch on it returns null.
    /// </summary>
    internal static unsafe NativeHandleSection* ResetAon(NativeHandleSection* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked read of the Sketch address held in a NativeHandleSection.
    /// </summary>
    internal static unsafe Sketch* GetSketch(NativeHandleSection* d)
    {
        return (Sketch*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a NativeHandleCursor so GetSketchArcsChecked treats it as empty.
    /// </summary>
    internal static unsafe NativeHandleCursor* ResetAor(NativeHandleCursor* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Checked SketchArcs read. A zero word goes to _com_issue_error; a non-zero word is cast and
    /// returned unchanged.
    /// </summary>
    internal static unsafe SketchArcs* GetSketchArcsChecked(NativeHandleCursor* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (SketchArcs*)pointer;
    }
    /// <summary>
    /// Unchecked target-struct read for a NobleCell holder.
    /// </summary>
    internal static unsafe NativeLayout.NobleCellTarget* GetAsyTarget(NativeLayout.NobleCell* d)
    {
        return (NativeLayout.NobleCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Plug holder and returns it.
    /// </summary>
    internal static unsafe NativeLayout.Plug* ResetAix(NativeLayout.Plug* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked read of a Vector address from a JasperCell.
    /// </summary>
    internal static unsafe Vector* GetVector(NativeLayout.JasperCell* d)
    {
        return (Vector*)(*(long*)d);
    }
    /// <summary>
    /// Returns the holder address as Vector** for in-place writes.
    /// </summary>
    internal static unsafe Vector** AsVectorPointer(NativeLayout.JasperCell* d)
    {
        return (Vector**)d;
    }
    /// <summary>
    /// Target-struct view of the same word that GetVector reads.
    /// </summary>
    internal static unsafe NativeLayout.JasperCellTarget* GetAtaTarget(NativeLayout.JasperCell* d)
    {
        return (NativeLayout.JasperCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Assigns one vector container to another by passing both, retyped to their shared base
    /// layout, to AssignVectorFrom. Returning d lets the result be used in a chained assignment.
    /// </summary>
    [SpecialName]
    internal static unsafe std.VectorA* AssignFrom(std.VectorA* d, std.VectorA* _Right)
    {
        // The casts change only the static pointer type; both arguments are still the addresses
        // the caller passed.
        Module1.AssignVectorFrom((std.VectorBase*)d, (std.VectorBase*)_Right);
        return d;
    }
    /// <summary>
    /// Unchecked target read for a NativeRecord07 holder.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord07Target* GetAteTarget(NativeLayout.NativeRecord07* d)
    {
        return (NativeLayout.NativeRecord07Target*)(*(long*)d);
    }
    internal static unsafe PartFeatureExtentPtr* InitAowChecked(PartFeatureExtentPtr* d, int @null)
    {
        *(long*)d = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return d;
    }
    /// <summary>
    /// Unchecked read of the PartFeatureExtent address; a zero word becomes a null pointer.
    /// </summary>
    internal static unsafe PartFeatureExtent* GetPartFeatureExtent(PartFeatureExtentPtr* d)
    {
        return (PartFeatureExtent*)(*(long*)d);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAowEmpty(PartFeatureExtentPtr* d, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Zeroes a PlanePtr so that HasPlane afterwards reports false.
    /// </summary>
    internal static unsafe PlanePtr* ResetAjb(PlanePtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked Plane read; GetPlaneChecked is the variant that refuses a zero word.
    /// </summary>
    internal static unsafe Plane* GetPlane(PlanePtr* d)
    {
        return (Plane*)(*(long*)d);
    }
    /// <summary>
    /// Checked Plane read. A zero word goes to _com_issue_error before the cast.
    /// </summary>
    internal static unsafe Plane* GetPlaneChecked(PlanePtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (Plane*)pointer;
    }
    /// <summary>
    /// True for any non-zero stored word. It does not examine the object the address points to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPlane(PlanePtr* d)
    {
        return *(long*)d != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlaneEmpty(PlanePtr* d, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Checked read of a RegionProperties address from a NativeHandleFile.
    /// </summary>
    internal static unsafe RegionProperties* GetRegionPropertiesChecked(NativeHandleFile* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (RegionProperties*)pointer;
    }
    /// <summary>
    /// Two ListCursorA values are equal exactly when their first 64-bit words match; if both hold
    /// 4096 the result is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameHandle(std.ListCursorA* d, std.ListCursorA* _Right)
    {
        return *(long*)d == *(long*)_Right;
    }
    /// <summary>
    /// Plain reset of an EdgePtr, with no argument check.
    /// </summary>
    internal static unsafe EdgePtr* ResetAkx(EdgePtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    internal static unsafe EdgePtr* ResetAkx(EdgePtr* d, int @null)
    {
        *(long*)d = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return d;
    }
    /// <summary>
    /// Unchecked Edge read.
    /// </summary>
    internal static unsafe Edge* GetEdge(EdgePtr* d)
    {
        return (Edge*)(*(long*)d);
    }
    /// <summary>
    /// Checked Edge read; a zero word is reported through _com_issue_error.
    /// </summary>
    internal static unsafe Edge* GetEdgeChecked(EdgePtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (Edge*)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasEdge(EdgePtr* d)
    {
        return *(long*)d != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEdgeSet(EdgePtr* d, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked read of the Edges collection address.
    /// </summary>
    internal static unsafe Edges* GetEdgesChecked(EdgesPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (Edges*)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEdgesEmpty(EdgesPtr* d, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Turns the equality of the two first words into 1 or 0 and compares that with 0, so the
    /// result is exactly the negation of IsSameHandle-style equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentHandle(std.ListCursorB* d, std.ListCursorB* _Right)
    {
        return (((*(long*)d == *(long*)_Right) ? 1 : 0) == 0);
    }
    /// <summary>
    /// Adds 32 bytes to the cursor's stored address and returns the sum as a map-entry pointer; a
    /// stored 4096 gives 4128. There is no null check, so an empty cursor yields address 32.
    /// </summary>
    internal static unsafe std.MapEntry* GetAtiSlot32(std.ListCursorF* d)
    {
        return (std.MapEntry*)(*(long*)d + 32L);
    }
    /// <summary>
    /// Applies the same 32-byte offset to a ListCursorH's stored address.
    /// </summary>
    internal static unsafe std.MapEntry* GetAthSlot32(std.ListCursorH* d)
    {
        return (std.MapEntry*)(*(long*)d + 32L);
    }
    /// <summary>
    /// Unchecked Plane read from a NativeRecord74 holder.
    /// </summary>
    internal static unsafe Plane* GetAtkPlane(NativeLayout.NativeRecord74* d)
    {
        return (Plane*)(*(long*)d);
    }
    /// <summary>
    /// Target-struct view of the same NativeRecord74 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord74Target* GetAtkTarget(NativeLayout.NativeRecord74* d)
    {
        return (NativeLayout.NativeRecord74Target*)(*(long*)d);
    }
    /// <summary>
    /// True when NativeRecord74 holds no address, meaning its first word is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAtkEmpty(NativeLayout.NativeRecord74* d)
    {
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Read-then-zero transfer of the Plane address out of NativeRecord74; afterwards IsAtkEmpty
    /// reports true.
    /// </summary>
    internal static unsafe Plane* TakeAtkPlane(NativeLayout.NativeRecord74* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (Plane*)result;
    }
    /// <summary>
    /// Unchecked Cylinder read from NativeRecord21.
    /// </summary>
    internal static unsafe Cylinder* GetCylinder(NativeLayout.NativeRecord21* d)
    {
        return (Cylinder*)(*(long*)d);
    }
    /// <summary>
    /// Target-struct view of the NativeRecord21 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord21Target* GetAtmTarget(NativeLayout.NativeRecord21* d)
    {
        return (NativeLayout.NativeRecord21Target*)(*(long*)d);
    }
    /// <summary>
    /// True when the NativeRecord21 word is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAtmEmpty(NativeLayout.NativeRecord21* d)
    {
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Zeroes an Eyelet holder.
    /// </summary>
    internal static unsafe NativeLayout.Eyelet* ResetAjo(NativeLayout.Eyelet* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Retypes the CobaltCell address as TransientGeometry** so a callee can fill the holder.
    /// </summary>
    internal static unsafe TransientGeometry** AsTransientGeometryPointer(NativeLayout.CobaltCell* d)
    {
        return (TransientGeometry**)d;
    }
    /// <summary>
    /// Target-struct view of the CobaltCell word.
    /// </summary>
    internal static unsafe NativeLayout.CobaltCellTarget* GetAtoTarget(NativeLayout.CobaltCell* d)
    {
        return (NativeLayout.CobaltCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Hands out the TransientGeometry address and leaves the CobaltCell zeroed, since the read
    /// comes before the clear.
    /// </summary>
    internal static unsafe TransientGeometry* TakeTransientGeometry(NativeLayout.CobaltCell* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (TransientGeometry*)result;
    }
    /// <summary>
    /// Zeroes a Conduit holder.
    /// </summary>
    internal static unsafe NativeLayout.Conduit* ResetAjp(NativeLayout.Conduit* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Returns the NativeRecord65 address as Parameter** for in-place writes.
    /// </summary>
    internal static unsafe Parameter** AsParameterPointer(NativeLayout.NativeRecord65* d)
    {
        return (Parameter**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord65 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord65Target* GetAtqTarget(NativeLayout.NativeRecord65* d)
    {
        return (NativeLayout.NativeRecord65Target*)(*(long*)d);
    }
    /// <summary>
    /// Unchecked PartFeatureExtent read from a NativeRecord70 holder.
    /// </summary>
    internal static unsafe PartFeatureExtent* GetAtsPartFeatureExtent(NativeLayout.NativeRecord70* d)
    {
        return (PartFeatureExtent*)(*(long*)d);
    }
    /// <summary>
    /// Pointer-to-pointer view of the NativeRecord70 holder.
    /// </summary>
    internal static unsafe PartFeatureExtent** AsAtsPartFeatureExtentPointer(NativeLayout.NativeRecord70* d)
    {
        return (PartFeatureExtent**)d;
    }
    /// <summary>
    /// Target-struct view of a NativeRecord27 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord27Target* GetAttTarget(NativeLayout.NativeRecord27* d)
    {
        return (NativeLayout.NativeRecord27Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Token holder.
    /// </summary>
    internal static unsafe NativeLayout.Token* ResetAjt(NativeLayout.Token* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Returns the NativeRecord52 address as Line** so the slot can be overwritten.
    /// </summary>
    internal static unsafe Line** AsLinePointer(NativeLayout.NativeRecord52* d)
    {
        return (Line**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord52 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord52Target* GetAtvTarget(NativeLayout.NativeRecord52* d)
    {
        return (NativeLayout.NativeRecord52Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes an Anchor holder.
    /// </summary>
    internal static unsafe NativeLayout.Anchor* ResetAju(NativeLayout.Anchor* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked Matrix read from NativeRecord55.
    /// </summary>
    internal static unsafe Matrix* GetMatrix(NativeLayout.NativeRecord55* d)
    {
        return (Matrix*)(*(long*)d);
    }
    /// <summary>
    /// Matrix** view of the NativeRecord55 holder address.
    /// </summary>
    internal static unsafe Matrix** AsMatrixPointer(NativeLayout.NativeRecord55* d)
    {
        return (Matrix**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord55 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord55Target* GetAtxTarget(NativeLayout.NativeRecord55* d)
    {
        return (NativeLayout.NativeRecord55Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Bobbin holder.
    /// </summary>
    internal static unsafe NativeLayout.Bobbin* ResetAjw(NativeLayout.Bobbin* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked Profile read from NativeRecord78.
    /// </summary>
    internal static unsafe Profile* GetProfile(NativeLayout.NativeRecord78* d)
    {
        return (Profile*)(*(long*)d);
    }
    /// <summary>
    /// Profile** view of the NativeRecord78 holder address.
    /// </summary>
    internal static unsafe Profile** AsProfilePointer(NativeLayout.NativeRecord78* d)
    {
        return (Profile**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord78 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord78Target* GetAtzTarget(NativeLayout.NativeRecord78* d)
    {
        return (NativeLayout.NativeRecord78Target*)(*(long*)d);
    }
    /// <summary>
    /// Read-then-zero transfer of the Profile address; the holder is empty after the call.
    /// </summary>
    internal static unsafe Profile* TakeProfile(NativeLayout.NativeRecord78* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (Profile*)result;
    }
    /// <summary>
    /// Zeroes a Fathom holder.
    /// </summary>
    internal static unsafe NativeLayout.Fathom* ResetAjx(NativeLayout.Fathom* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked Sketch read from a DriftCell.
    /// </summary>
    internal static unsafe Sketch* GetAubSketch(NativeLayout.DriftCell* d)
    {
        return (Sketch*)(*(long*)d);
    }
    /// <summary>
    /// Sketch** view of the DriftCell address for in-place writes.
    /// </summary>
    internal static unsafe Sketch** AsSketchPointer(NativeLayout.DriftCell* d)
    {
        return (Sketch**)d;
    }
    /// <summary>
    /// PlanarSketch** view of the NativeRecord72 holder address.
    /// </summary>
    internal static unsafe PlanarSketch** AsPlanarSketchPointer(NativeLayout.NativeRecord72* d)
    {
        return (PlanarSketch**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord72 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord72Target* GetAucTarget(NativeLayout.NativeRecord72* d)
    {
        return (NativeLayout.NativeRecord72Target*)(*(long*)d);
    }
    /// <summary>
    /// Moves the PlanarSketch address out of NativeRecord72 and zeroes the holder.
    /// </summary>
    internal static unsafe PlanarSketch* TakePlanarSketch(NativeLayout.NativeRecord72* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (PlanarSketch*)result;
    }
    /// <summary>
    /// Zeroes a Nipple holder.
    /// </summary>
    internal static unsafe NativeLayout.Nipple* ResetAka(NativeLayout.Nipple* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked WorkPlane read from a MapleCell.
    /// </summary>
    internal static unsafe WorkPlane* GetWorkPlane(NativeLayout.MapleCell* d)
    {
        return (WorkPlane*)(*(long*)d);
    }
    /// <summary>
    /// Target-struct view of the MapleCell word.
    /// </summary>
    internal static unsafe NativeLayout.MapleCellTarget* GetAueTarget(NativeLayout.MapleCell* d)
    {
        return (NativeLayout.MapleCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Passes the vector straight to TidyBuffer and does no other work.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.VectorB* d)
    {
        Module1.TidyBuffer(d);
    }
    /// <summary>
    /// Treats the vector's first word as the base of an array of 8-byte elements and returns base
    /// plus _Pos times 8. With base 4096 and _Pos 3 the result is 4120. No range check is made, so
    /// _Pos must stay below the element count.
    /// </summary>
    internal static unsafe NativeLayout.Cradle* GetBufferSlot(std.VectorB* d, ulong _Pos)
    {
        return (NativeLayout.Cradle*)((long)(_Pos * 8uL) + *(long*)d);
    }
    /// <summary>
    /// Computes the same address as GetBufferSlot for the same arguments.
    /// </summary>
    internal static unsafe NativeLayout.Cradle* GetBufferSlotAddress(std.VectorB* d, ulong _Pos)
    {
        return (NativeLayout.Cradle*)((long)(_Pos * 8uL) + *(long*)d);
    }
    /// <summary>
    /// Zeroes a Cradle holder. Because GetBufferSlot returns Cradle pointers, this can clear an
    /// individual buffer element.
    /// </summary>
    internal static unsafe NativeLayout.Cradle* ResetAkc(NativeLayout.Cradle* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked ExtrudeFeature read from NativeRecord37.
    /// </summary>
    internal static unsafe ExtrudeFeature* GetExtrudeFeature(NativeLayout.NativeRecord37* d)
    {
        return (ExtrudeFeature*)(*(long*)d);
    }
    /// <summary>
    /// ExtrudeFeature** view of the NativeRecord37 holder.
    /// </summary>
    internal static unsafe ExtrudeFeature** AsExtrudeFeaturePointer(NativeLayout.NativeRecord37* d)
    {
        return (ExtrudeFeature**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord37 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord37Target* GetAugTarget(NativeLayout.NativeRecord37* d)
    {
        return (NativeLayout.NativeRecord37Target*)(*(long*)d);
    }
    /// <summary>
    /// Transfers the ExtrudeFeature address out and zeroes NativeRecord37, reading before clearing.
    /// </summary>
    internal static unsafe ExtrudeFeature* TakeExtrudeFeature(NativeLayout.NativeRecord37* d)
    {
        long result = *(long*)d;
        *(long*)d = 0L;
        return (ExtrudeFeature*)result;
    }
    /// <summary>
    /// Target-struct view of an AnchorCell word.
    /// </summary>
    internal static unsafe NativeLayout.AnchorCellTarget* GetAuiTarget(NativeLayout.AnchorCell* d)
    {
        return (NativeLayout.AnchorCellTarget*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Rivet holder.
    /// </summary>
    internal static unsafe NativeLayout.Rivet* ResetAkf(NativeLayout.Rivet* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Profiles** view of the NativeRecord79 address.
    /// </summary>
    internal static unsafe Profiles** AsProfilesPointer(NativeLayout.NativeRecord79* d)
    {
        return (Profiles**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord79 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord79Target* GetAukTarget(NativeLayout.NativeRecord79* d)
    {
        return (NativeLayout.NativeRecord79Target*)(*(long*)d);
    }
    /// <summary>
    /// Unchecked FilletDefinition read from NativeRecord45.
    /// </summary>
    internal static unsafe FilletDefinition* GetFilletDefinition(NativeLayout.NativeRecord45* d)
    {
        return (FilletDefinition*)(*(long*)d);
    }
    /// <summary>
    /// Target-struct view of the NativeRecord45 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord45Target* GetAumTarget(NativeLayout.NativeRecord45* d)
    {
        return (NativeLayout.NativeRecord45Target*)(*(long*)d);
    }
    /// <summary>
    /// Unchecked FilletDefinition read from a FilletDefinitionPtr; it has no checked twin in this
    /// file.
    /// </summary>
    internal static unsafe FilletDefinition* GetAoxFilletDefinition(FilletDefinitionPtr* d)
    {
        return (FilletDefinition*)(*(long*)d);
    }
    /// <summary>
    /// Adds 16 bytes to the cursor's stored address and retypes it as a slot holding an edge
    /// pointer; a stored 4096 gives 4112. An empty cursor yields address 16.
    /// </summary>
    internal static unsafe FRFilletConstantRadiusEdge** GetApyEdgeSlot(std.ListCursorY* d)
    {
        return (FRFilletConstantRadiusEdge**)(*(long*)d + 16L);
    }
    /// <summary>
    /// Inequality of two CursorP values, computed as the negated comparison of their first words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentAes(std.CursorP* d, std.CursorP* _Right)
    {
        return (((*(long*)d == *(long*)_Right) ? 1 : 0) == 0);
    }
    /// <summary>
    /// Applies a 32-byte offset to the ListCursorQ word, returning a MapEntryR pointer.
    /// </summary>
    internal static unsafe std.MapEntryR* GetAuqSlot32(std.ListCursorQ* d)
    {
        return (std.MapEntryR*)(*(long*)d + 32L);
    }
    /// <summary>
    /// True when both ListCursorC values hold the same first word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameAfc(std.ListCursorC* d, std.ListCursorC* _Right)
    {
        return *(long*)d == *(long*)_Right;
    }
    /// <summary>
    /// Always the opposite of IsSameAfc for the same pair of cursors.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentAfc(std.ListCursorC* d, std.ListCursorC* _Right)
    {
        return (((*(long*)d == *(long*)_Right) ? 1 : 0) == 0);
    }
    /// <summary>
    /// Indexes VectorC's 8-byte elements from the stored base. _Pos 2 on base 4096 gives 4112, and
    /// no bounds check is made.
    /// </summary>
    internal static unsafe FRFilletConstantRadiusEdge** GetAuoEdgeSlot(std.VectorC* d, ulong _Pos)
    {
        return (FRFilletConstantRadiusEdge**)((long)(_Pos * 8uL) + *(long*)d);
    }
    /// <summary>
    /// Target-struct view of a NativeRecord44 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord44Target* GetAusTarget(NativeLayout.NativeRecord44* d)
    {
        return (NativeLayout.NativeRecord44Target*)(*(long*)d);
    }
    /// <summary>
    /// Unchecked FilletRadiusEdgeSet read.
    /// </summary>
    internal static unsafe FilletRadiusEdgeSet* GetFilletRadiusEdgeSet(FilletRadiusEdgeSetPtr* d)
    {
        return (FilletRadiusEdgeSet*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Hinge holder.
    /// </summary>
    internal static unsafe NativeLayout.Hinge* ResetAkk(NativeLayout.Hinge* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// DeleteFaceFeatures** view of the NativeRecord23 address.
    /// </summary>
    internal static unsafe DeleteFaceFeatures** AsDeleteFaceFeaturesPointer(NativeLayout.NativeRecord23* d)
    {
        return (DeleteFaceFeatures**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord23 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord23Target* GetAuuTarget(NativeLayout.NativeRecord23* d)
    {
        return (NativeLayout.NativeRecord23Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a PartFeaturesPtr so that GetPartFeaturesChecked rejects it.
    /// </summary>
    internal static unsafe PartFeaturesPtr* ResetVp(PartFeaturesPtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Checked PartFeatures read; a zero word goes to _com_issue_error.
    /// </summary>
    internal static unsafe PartFeatures* GetPartFeaturesChecked(PartFeaturesPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (PartFeatures*)pointer;
    }
    /// <summary>
    /// Unchecked SurfaceBodies read, paired with the checked variant below.
    /// </summary>
    internal static unsafe SurfaceBodies* GetSurfaceBodies(NativeHandleContext* d)
    {
        return (SurfaceBodies*)(*(long*)d);
    }
    /// <summary>
    /// Checked SurfaceBodies read for callers that must not proceed with a zero address.
    /// </summary>
    internal static unsafe SurfaceBodies* GetSurfaceBodiesChecked(NativeHandleContext* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (SurfaceBodies*)pointer;
    }
    /// <summary>
    /// Checked FilletFeatures read.
    /// </summary>
    internal static unsafe FilletFeatures* GetFilletFeaturesChecked(FilletFeaturesPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (FilletFeatures*)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFilletFeaturesEmpty(FilletFeaturesPtr* d, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)d == 0L;
    }
    /// <summary>
    /// Unchecked EdgeCollection read from NativeRecord30.
    /// </summary>
    internal static unsafe EdgeCollection* GetEdgeCollection(NativeLayout.NativeRecord30* d)
    {
        return (EdgeCollection*)(*(long*)d);
    }
    /// <summary>
    /// Target-struct view of the NativeRecord30 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord30Target* GetAuwTarget(NativeLayout.NativeRecord30* d)
    {
        return (NativeLayout.NativeRecord30Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes an EdgeCollectionPtr.
    /// </summary>
    internal static unsafe EdgeCollectionPtr* ResetAot(EdgeCollectionPtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked EdgeCollection read from an EdgeCollectionPtr.
    /// </summary>
    internal static unsafe EdgeCollection* GetAotEdgeCollection(EdgeCollectionPtr* d)
    {
        return (EdgeCollection*)(*(long*)d);
    }
    /// <summary>
    /// Checked EdgeCollection read that rejects a zero word.
    /// </summary>
    internal static unsafe EdgeCollection* GetAotEdgeCollectionChecked(EdgeCollectionPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (EdgeCollection*)pointer;
    }
    /// <summary>
    /// Target-struct view of a NativeRecord29 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord29Target* GetYlTarget(NativeLayout.NativeRecord29* d)
    {
        return (NativeLayout.NativeRecord29Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Clasp holder.
    /// </summary>
    internal static unsafe NativeLayout.Clasp* ResetAkm(NativeLayout.Clasp* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked FilletFeature read from NativeRecord46.
    /// </summary>
    internal static unsafe FilletFeature* GetFilletFeature(NativeLayout.NativeRecord46* d)
    {
        return (FilletFeature*)(*(long*)d);
    }
    /// <summary>
    /// FilletFeature** view of the NativeRecord46 address.
    /// </summary>
    internal static unsafe FilletFeature** AsFilletFeaturePointer(NativeLayout.NativeRecord46* d)
    {
        return (FilletFeature**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord46 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord46Target* GetAuzTarget(NativeLayout.NativeRecord46* d)
    {
        return (NativeLayout.NativeRecord46Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a ChamferDefinitionPtr.
    /// </summary>
    internal static unsafe ChamferDefinitionPtr* ResetAvb(ChamferDefinitionPtr* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Checked DistanceChamferDef read.
    /// </summary>
    internal static unsafe DistanceChamferDef* GetDistanceChamferDefChecked(DistanceChamferDefPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (DistanceChamferDef*)pointer;
    }
    /// <summary>
    /// Checked DistanceAndAngleChamferDef read.
    /// </summary>
    internal static unsafe DistanceAndAngleChamferDef* GetDistanceAndAngleChamferDefChecked(DistanceAndAngleChamferDefPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (DistanceAndAngleChamferDef*)pointer;
    }
    /// <summary>
    /// Checked TwoDistancesChamferDef read from a NativeHandleBridge.
    /// </summary>
    internal static unsafe TwoDistancesChamferDef* GetTwoDistancesChamferDefChecked(NativeHandleBridge* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (TwoDistancesChamferDef*)pointer;
    }
    /// <summary>
    /// Applies a 32-byte offset to the ListCursorG word, returning a MapEntryH pointer.
    /// </summary>
    internal static unsafe std.MapEntryH* GetAvgSlot32(std.ListCursorG* d)
    {
        return (std.MapEntryH*)(*(long*)d + 32L);
    }
    /// <summary>
    /// Equality of two ListCursorD values by their first words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameAfd(std.ListCursorD* d, std.ListCursorD* _Right)
    {
        return *(long*)d == *(long*)_Right;
    }
    /// <summary>
    /// Negation of IsSameAfd for the same pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentAfd(std.ListCursorD* d, std.ListCursorD* _Right)
    {
        return (((*(long*)d == *(long*)_Right) ? 1 : 0) == 0);
    }
    /// <summary>
    /// Copies the vector's first word into cursor h and returns h, so the cursor holds the same
    /// base address as the vector.
    /// </summary>
    internal static unsafe std.VectorCursor* CopyAkrTo(std.VectorD* d, std.VectorCursor* h)
    {
        *(long*)h = *(long*)d;
        return h;
    }
    /// <summary>
    /// Indexes FeatureHole pointers from VectorD's base word, 8 bytes per element, with no range
    /// check.
    /// </summary>
    internal static unsafe FeatureHole** GetAkrHoleSlot(std.VectorD* d, ulong _Pos)
    {
        return (FeatureHole**)((long)(_Pos * 8uL) + *(long*)d);
    }
    /// <summary>
    /// Zeroes a Spindle holder.
    /// </summary>
    internal static unsafe NativeLayout.Spindle* ResetAku(NativeLayout.Spindle* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked ChamferFeature read from NativeRecord13.
    /// </summary>
    internal static unsafe ChamferFeature* GetChamferFeature(NativeLayout.NativeRecord13* d)
    {
        return (ChamferFeature*)(*(long*)d);
    }
    /// <summary>
    /// ChamferFeature** view of the NativeRecord13 address.
    /// </summary>
    internal static unsafe ChamferFeature** AsChamferFeaturePointer(NativeLayout.NativeRecord13* d)
    {
        return (ChamferFeature**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord13 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord13Target* GetAviTarget(NativeLayout.NativeRecord13* d)
    {
        return (NativeLayout.NativeRecord13Target*)(*(long*)d);
    }
    /// <summary>
    /// Copies HeapD's first word into the ListCursorO and returns that cursor.
    /// </summary>
    internal static unsafe std.ListCursorO* CopyAvkTo(std.HeapD* d, std.ListCursorO* h)
    {
        *(long*)h = *(long*)d;
        return h;
    }
    /// <summary>
    /// Passes d to FreeNative and returns the same pointer. The tc argument is not passed on.
    /// </summary>
    internal static unsafe std.HeapC* DeallocateAvl(std.HeapC* d, std.EAllocTypeCodes tc)
    {
        Module1.FreeNative(d);
        return d;
    }
    /// <summary>
    /// Adds 16 bytes to the ListCursorO's stored address to reach a FeatureChamfer pointer slot.
    /// </summary>
    internal static unsafe FeatureChamfer** GetAvoChamferSlot(std.ListCursorO* d)
    {
        return (FeatureChamfer**)(*(long*)d + 16L);
    }
    /// <summary>
    /// Inequality of two ListCursorE values by their first words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentAff(std.ListCursorE* d, std.ListCursorE* _Right)
    {
        return (((*(long*)d == *(long*)_Right) ? 1 : 0) == 0);
    }
    /// <summary>
    /// Zeroes a NativeHandleTicket.
    /// </summary>
    internal static unsafe NativeHandleTicket* ResetAvp(NativeHandleTicket* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Checked Vertex read from a NativeHandleTicket.
    /// </summary>
    internal static unsafe Vertex* GetVertexChecked(NativeHandleTicket* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (Vertex*)pointer;
    }
    /// <summary>
    /// Checked EllipseRadiusDimConstraint read.
    /// </summary>
    internal static unsafe EllipseRadiusDimConstraint* GetEllipseRadiusDimConstraintChecked(EllipseRadiusDimConstraintPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (EllipseRadiusDimConstraint*)pointer;
    }
    /// <summary>
    /// Non-zero test for the same holder; it never calls _com_issue_error.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasEllipseRadiusDimConstraint(EllipseRadiusDimConstraintPtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked ThreePointAngleDimConstraint read from a NativeHandleMarker.
    /// </summary>
    internal static unsafe ThreePointAngleDimConstraint* GetThreePointAngleDimConstraintChecked(NativeHandleMarker* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (ThreePointAngleDimConstraint*)pointer;
    }
    /// <summary>
    /// True when the NativeHandleMarker word is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasThreePointAngleDimConstraint(NativeHandleMarker* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked TwoLineAngleDimConstraint read from a NativeHandleTrack.
    /// </summary>
    internal static unsafe TwoLineAngleDimConstraint* GetTwoLineAngleDimConstraintChecked(NativeHandleTrack* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (TwoLineAngleDimConstraint*)pointer;
    }
    /// <summary>
    /// True when the NativeHandleTrack word is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasTwoLineAngleDimConstraint(NativeHandleTrack* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked CollinearConstraint read.
    /// </summary>
    internal static unsafe CollinearConstraint* GetCollinearConstraintChecked(CollinearConstraintPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (CollinearConstraint*)pointer;
    }
    /// <summary>
    /// Non-zero test for a CollinearConstraintPtr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCollinearConstraint(CollinearConstraintPtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked EqualLengthConstraint read.
    /// </summary>
    internal static unsafe EqualLengthConstraint* GetEqualLengthConstraintChecked(EqualLengthConstraintPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (EqualLengthConstraint*)pointer;
    }
    /// <summary>
    /// Non-zero test for an EqualLengthConstraintPtr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasEqualLengthConstraint(EqualLengthConstraintPtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked GroundConstraint read.
    /// </summary>
    internal static unsafe GroundConstraint* GetGroundConstraintChecked(GroundConstraintPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (GroundConstraint*)pointer;
    }
    /// <summary>
    /// Non-zero test for a GroundConstraintPtr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasGroundConstraint(GroundConstraintPtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Checked MidpointConstraint read.
    /// </summary>
    internal static unsafe MidpointConstraint* GetMidpointConstraintChecked(MidpointConstraintPtr* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (MidpointConstraint*)pointer;
    }
    /// <summary>
    /// Non-zero test for a MidpointConstraintPtr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasMidpointConstraint(MidpointConstraintPtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// True when the OptionalHandlePtr word is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasAvxHandle(OptionalHandlePtr* d)
    {
        return *(long*)d != 0L;
    }
    /// <summary>
    /// Indexes doubles from the stored base, where 8 bytes matches the size of a double. _Pos 5 on
    /// base 4096 gives 4136.
    /// </summary>
    internal static unsafe double* GetAkyValueSlot(std.ThreadBlock* d, ulong _Pos)
    {
        return (double*)((long)(_Pos * 8uL) + *(long*)d);
    }
    /// <summary>
    /// Checked SketchEllipse read from a NativeHandleRegion.
    /// </summary>
    internal static unsafe SketchEllipse* GetSketchEllipseChecked(NativeHandleRegion* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (SketchEllipse*)pointer;
    }
    /// <summary>
    /// Checked SketchEllipticalArc read from a NativeHandleFrame.
    /// </summary>
    internal static unsafe SketchEllipticalArc* GetSketchEllipticalArcChecked(NativeHandleFrame* d)
    {
        ulong pointer = *(ulong*)d;
        if (pointer == 0uL)
        {
            _com_issue_error(-2147467261);
        }
        return (SketchEllipticalArc*)pointer;
    }
    /// <summary>
    /// Zeroes a Prism holder.
    /// </summary>
    internal static unsafe NativeLayout.Prism* ResetAkz(NativeLayout.Prism* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Parameters** view of the NativeRecord66 address.
    /// </summary>
    internal static unsafe Parameters** AsParametersPointer(NativeLayout.NativeRecord66* d)
    {
        return (Parameters**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord66 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord66Target* GetAwaTarget(NativeLayout.NativeRecord66* d)
    {
        return (NativeLayout.NativeRecord66Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Tether holder.
    /// </summary>
    internal static unsafe NativeLayout.Tether* ResetAla(NativeLayout.Tether* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// GeometricConstraints** view of the NativeRecord47 address.
    /// </summary>
    internal static unsafe GeometricConstraints** AsGeometricConstraintsPointer(NativeLayout.NativeRecord47* d)
    {
        return (GeometricConstraints**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord47 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord47Target* GetAwcTarget(NativeLayout.NativeRecord47* d)
    {
        return (NativeLayout.NativeRecord47Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Sprocket holder.
    /// </summary>
    internal static unsafe NativeLayout.Sprocket* ResetAlb(NativeLayout.Sprocket* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// DimensionConstraints** view of the NativeRecord26 address.
    /// </summary>
    internal static unsafe DimensionConstraints** AsDimensionConstraintsPointer(NativeLayout.NativeRecord26* d)
    {
        return (DimensionConstraints**)d;
    }
    /// <summary>
    /// Target-struct view of the NativeRecord26 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord26Target* GetAweTarget(NativeLayout.NativeRecord26* d)
    {
        return (NativeLayout.NativeRecord26Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Gasket holder.
    /// </summary>
    internal static unsafe NativeLayout.Gasket* ResetAlc(NativeLayout.Gasket* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// GroundConstraint** view of the NativeRecord48 address.
    /// </summary>
    internal static unsafe GroundConstraint** AsGroundConstraintPointer(NativeLayout.NativeRecord48* d)
    {
        return (GroundConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Flange holder.
    /// </summary>
    internal static unsafe NativeLayout.Flange* ResetAld(NativeLayout.Flange* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// CoincidentConstraint** view of the NativeRecord18 address.
    /// </summary>
    internal static unsafe CoincidentConstraint** AsCoincidentConstraintPointer(NativeLayout.NativeRecord18* d)
    {
        return (CoincidentConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Ferrule holder.
    /// </summary>
    internal static unsafe NativeLayout.Ferrule* ResetAle(NativeLayout.Ferrule* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// CollinearConstraint** view of the NativeRecord19 address.
    /// </summary>
    internal static unsafe CollinearConstraint** AsCollinearConstraintPointer(NativeLayout.NativeRecord19* d)
    {
        return (CollinearConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Grommet holder.
    /// </summary>
    internal static unsafe NativeLayout.Grommet* ResetAlf(NativeLayout.Grommet* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// EqualLengthConstraint** view of the NativeRecord35 address.
    /// </summary>
    internal static unsafe EqualLengthConstraint** AsEqualLengthConstraintPointer(NativeLayout.NativeRecord35* d)
    {
        return (EqualLengthConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Shackle holder.
    /// </summary>
    internal static unsafe NativeLayout.Shackle* ResetAlg(NativeLayout.Shackle* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// EqualRadiusConstraint** view of the NativeRecord36 address.
    /// </summary>
    internal static unsafe EqualRadiusConstraint** AsEqualRadiusConstraintPointer(NativeLayout.NativeRecord36* d)
    {
        return (EqualRadiusConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Slot holder.
    /// </summary>
    internal static unsafe NativeLayout.Slot* ResetAlh(NativeLayout.Slot* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// MidpointConstraint** view of the NativeRecord56 address.
    /// </summary>
    internal static unsafe MidpointConstraint** AsMidpointConstraintPointer(NativeLayout.NativeRecord56* d)
    {
        return (MidpointConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Stud holder.
    /// </summary>
    internal static unsafe NativeLayout.Stud* ResetAli(NativeLayout.Stud* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// TangentSketchConstraint** view of the VelvetCell address.
    /// </summary>
    internal static unsafe TangentSketchConstraint** AsTangentSketchConstraintPointer(NativeLayout.VelvetCell* d)
    {
        return (TangentSketchConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Swivel holder.
    /// </summary>
    internal static unsafe NativeLayout.Swivel* ResetAlj(NativeLayout.Swivel* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked DiameterDimConstraint read from NativeRecord24.
    /// </summary>
    internal static unsafe DiameterDimConstraint* GetDiameterDimConstraint(NativeLayout.NativeRecord24* d)
    {
        return (DiameterDimConstraint*)(*(long*)d);
    }
    /// <summary>
    /// DiameterDimConstraint** view of the NativeRecord24 address.
    /// </summary>
    internal static unsafe DiameterDimConstraint** AsDiameterDimConstraintPointer(NativeLayout.NativeRecord24* d)
    {
        return (DiameterDimConstraint**)d;
    }
    /// <summary>
    /// Target-struct view of a NativeRecord25 word.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord25Target* GetAwoTarget(NativeLayout.NativeRecord25* d)
    {
        return (NativeLayout.NativeRecord25Target*)(*(long*)d);
    }
    /// <summary>
    /// Zeroes a Toggle holder.
    /// </summary>
    internal static unsafe NativeLayout.Toggle* ResetAlm(NativeLayout.Toggle* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked EllipseRadiusDimConstraint read from NativeRecord34.
    /// </summary>
    internal static unsafe EllipseRadiusDimConstraint* GetAwqEllipseRadiusDimConstraint(NativeLayout.NativeRecord34* d)
    {
        return (EllipseRadiusDimConstraint*)(*(long*)d);
    }
    /// <summary>
    /// EllipseRadiusDimConstraint** view of the NativeRecord34 address.
    /// </summary>
    internal static unsafe EllipseRadiusDimConstraint** AsAwqEllipseRadiusDimConstraintPointer(NativeLayout.NativeRecord34* d)
    {
        return (EllipseRadiusDimConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Vessel holder.
    /// </summary>
    internal static unsafe NativeLayout.Vessel* ResetAln(NativeLayout.Vessel* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked OffsetDimConstraint read from NativeRecord64.
    /// </summary>
    internal static unsafe OffsetDimConstraint* GetOffsetDimConstraint(NativeLayout.NativeRecord64* d)
    {
        return (OffsetDimConstraint*)(*(long*)d);
    }
    /// <summary>
    /// OffsetDimConstraint** view of the NativeRecord64 address.
    /// </summary>
    internal static unsafe OffsetDimConstraint** AsOffsetDimConstraintPointer(NativeLayout.NativeRecord64* d)
    {
        return (OffsetDimConstraint**)d;
    }
    /// <summary>
    /// Zeroes a Pulley holder.
    /// </summary>
    internal static unsafe NativeLayout.Pulley* ResetAlo(NativeLayout.Pulley* d)
    {
        *(long*)d = 0L;
        return d;
    }
    /// <summary>
    /// Unchecked RadiusDimConstraint read from NativeRecord83; a zero word becomes a null pointer.
    /// </summary>
    internal static unsafe RadiusDimConstraint* GetRadiusDimConstraint(NativeLayout.NativeRecord83* d)
    {
        return (RadiusDimConstraint*)(*(long*)d);
    }
}
