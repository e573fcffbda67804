/*
 * Reads, clears and tests 8-byte slots, each holding one native interface pointer, with one small
 * family of helpers per slot type. Reset helpers write zero into the slot and return the same slot
 * pointer, so a caller can clear a slot and pass it on in one expression. Read and Cast helpers
 * either hand back the stored pointer or reinterpret the slot itself as a pointer-to-pointer that
 * a callee can fill. Checked getters pass a zero slot to _com_issue_error with the fixed error
 * code, while Has and Is...Null helpers only compare the slot with zero. Index helpers treat the
 * slot's value as the base address of an array and step through it by a fixed stride.
 */
using System;

internal unsafe partial class Module1
{
	internal static NativeHandleSchedule* ResetWorkAxisSlot(NativeHandleSchedule* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Returns the stored value with no check, so a cleared slot yields a zero pointer; callers
	/// that need a live object should use a checked getter.
	/// </summary>
	internal static InvTlb.WorkAxis* ReadWorkAxis(NativeHandleSchedule* d)
	{
		return (InvTlb.WorkAxis*)*(long*)d;
	}

	/// <summary>
	/// Delegates entirely to toc and touches no state itself.
	/// </summary>
	internal static void ClearAnhBuffer(std.SizeHolder* d)
	{
		toc(d);
	}

	/// <summary>
	/// Reads the base address held in the first 8 bytes of d and adds _Pos times 8, one
	/// pointer-width element per index; with a base of 0x1000 and _Pos 3 the result is 0x1018.
	/// There is no bounds check, so _Pos must lie inside the buffer, and a _Pos large enough that
	/// _Pos * 8 exceeds 64 bits wraps around.
	/// </summary>
	internal static NativeLayout.ItemPointer* IndexAnhBuffer(std.SizeHolder* d, ulong _Pos)
	{
		return (NativeLayout.ItemPointer*)((long)(_Pos * 8ul) + *(long*)d);
	}

	/// <summary>
	/// Clears the first 8 bytes of the span and returns it so the call can be chained.
	/// </summary>
	internal static NativeLayout.Span* ResetAhi(NativeLayout.Span* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Treats the record's first 8 bytes as the feature pointer and returns them unchecked.
	/// </summary>
	internal static InvTlb.MoveFaceFeature* ReadMoveFaceFeature(NativeLayout.NativeRecord59* d)
	{
		return (InvTlb.MoveFaceFeature*)*(long*)d;
	}

	/// <summary>
	/// Returns the record's own address as a pointer-to-pointer, so a callee can write an interface
	/// pointer into its first field; nothing is read or cleared here.
	/// </summary>
	internal static InvTlb.MoveFaceFeature** CastMoveFaceFeatureSlot(NativeLayout.NativeRecord59* d)
	{
		return (InvTlb.MoveFaceFeature**)d;
	}

	/// <summary>
	/// Same zeroing pattern as ResetAhi, applied to a SlotHolder.
	/// </summary>
	internal static NativeLayout.SlotHolder* ResetAhk(NativeLayout.SlotHolder* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Exposes the record's first field as an out-slot for a Faces pointer, the same 8 bytes that
	/// ReadArn reads back.
	/// </summary>
	internal static InvTlb.Faces** CastFacesSlot(NativeLayout.NativeRecord41* d)
	{
		return (InvTlb.Faces**)d;
	}

	/// <summary>
	/// Reads the same first field that CastFacesSlot exposes, but types it as a record entry.
	/// </summary>
	internal static NativeLayout.RecordEntry* ReadArn(NativeLayout.NativeRecord41* d)
	{
		return (NativeLayout.RecordEntry*)*(long*)d;
	}

	internal static InvTlb.CircularPatternFeature* ReadCircularPattern(CircularPatternSlot* d)
	{
		return (InvTlb.CircularPatternFeature*)*(long*)d;
	}

	/// <summary>
	/// Copies the slot into h once, so the zero test and the returned pointer come from the same
	/// read. A zero slot is handed to _com_issue_error before the value is returned.
	/// </summary>
	internal static InvTlb.CircularPatternFeature* GetCircularPatternChecked(CircularPatternSlot* d)
	{
		ulong h;
		if ((long)(h = (ulong)(*(long*)d)) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.CircularPatternFeature*)h;
	}

	internal static bool IsCircularPatternNull(CircularPatternSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	internal static InvTlb.HoleFeature* ReadHoleFeature(HoleFeatureSlot* d)
	{
		return (InvTlb.HoleFeature*)*(long*)d;
	}

	/// <summary>
	/// Same single-read checked pattern as GetCircularPatternChecked, typed for a hole feature.
	/// </summary>
	internal static InvTlb.HoleFeature* GetHoleFeatureChecked(HoleFeatureSlot* d)
	{
		ulong h;
		if ((h = (ulong) (*(long*)d)) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.HoleFeature*)h;
	}

	internal static bool IsHoleFeatureNull(HoleFeatureSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// A zero slot is reported, and a nonzero slot is returned as a fillet feature pointer.
	/// </summary>
	internal static InvTlb.FilletFeature* GetFilletFeatureChecked(FilletFeatureSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.FilletFeature*)h;
	}

	internal static bool IsFilletFeatureNull(FilletFeatureSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Follows the same checked read, reporting a zero extrude slot.
	/// </summary>
	internal static InvTlb.ExtrudeFeature* GetExtrudeFeatureChecked(ExtrudeFeatureSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ExtrudeFeature*)h;
	}

	internal static bool IsExtrudeFeatureNull(ExtrudeFeatureSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// The slot is typed NativeHandleThread but is read as a revolve feature pointer, because only
	/// its first 8 bytes matter.
	/// </summary>
	internal static InvTlb.RevolveFeature* GetRevolveFeatureChecked(NativeHandleThread* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.RevolveFeature*)h;
	}

	internal static ChamferFeatureSlot* ResetChamferFeatureSlot(ChamferFeatureSlot* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Raw read of the chamfer slot; zero comes back unchanged.
	/// </summary>
	internal static InvTlb.ChamferFeature* ReadChamferFeature(ChamferFeatureSlot* d)
	{
		return (InvTlb.ChamferFeature*)*(long*)d;
	}

	/// <summary>
	/// Returns the chamfer pointer, reporting through _com_issue_error when the slot is zero.
	/// </summary>
	internal static InvTlb.ChamferFeature* GetChamferFeatureChecked(ChamferFeatureSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ChamferFeature*)h;
	}

	internal static bool IsChamferFeatureNull(ChamferFeatureSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Delegates entirely to toy.
	/// </summary>
	internal static void ClearAhrBuffer(std.PoolBlock* d)
	{
		toy(d);
	}

	/// <summary>
	/// Uses a 16-byte stride, so each index advances two pointer widths; _Pos 2 from base B gives B
	/// + 32. The same no-bounds-check and wrap rule as IndexAnhBuffer applies.
	/// </summary>
	internal static std.PoolEntry* IndexAhrBuffer(std.PoolBlock* d, ulong _Pos)
	{
		return (std.PoolEntry*)((long)(_Pos * 16ul) + *(long*)d);
	}

	/// <summary>
	/// Computes exactly the same address as IndexAhrBuffer.
	/// </summary>
	internal static std.PoolEntry* IndexAhrBufferCopy(std.PoolBlock* d, ulong _Pos)
	{
		return (std.PoolEntry*)((long)(_Pos * 16ul) + *(long*)d);
	}

	internal static NativeHandleSocketSet* ResetSketchConstraintsSlot(NativeHandleSocketSet* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Returns the enumerator pointer, and a zero slot goes to _com_issue_error.
	/// </summary>
	internal static InvTlb.SketchConstraintsEnumerator* GetSketchConstraintsEnumeratorChecked(NativeHandleSocketSet* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchConstraintsEnumerator*)h;
	}

	internal static InvTlb.DimensionConstraint* GetDimensionConstraintChecked(DimensionConstraintSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.DimensionConstraint*)h;
	}

	/// <summary>
	/// Unlike the checked getter, this reports nothing on zero and only answers whether the slot
	/// holds a pointer.
	/// </summary>
	internal static bool HasDimensionConstraint(DimensionConstraintSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Reads a NativeHandleSegment slot as a two-point distance dimension, reporting when it is
	/// zero.
	/// </summary>
	internal static InvTlb.TwoPointDistanceDimConstraint* GetTwoPointDistanceDimChecked(NativeHandleSegment* d)
	{
		ulong h; 
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.TwoPointDistanceDimConstraint*)h;
	}

	internal static bool HasTwoPointDistanceDim(NativeHandleSegment* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// This one-argument overload only clears the slot.
	/// </summary>
	internal static NativeHandleChannel* ResetSketchPoint(NativeHandleChannel* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static NativeHandleChannel* ResetSketchPoint(NativeHandleChannel* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	internal static InvTlb.SketchPoint* ReadSketchPoint(NativeHandleChannel* d)
	{
		return (InvTlb.SketchPoint*)*(long*)d;
	}

	/// <summary>
	/// Checked read of the sketch point slot, using the same single copy into h.
	/// </summary>
	internal static InvTlb.SketchPoint* GetSketchPointChecked(NativeHandleChannel* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchPoint*)h;
	}

	/// <summary>
	/// True for any nonzero value, and nothing is reported on zero.
	/// </summary>
	internal static bool HasSketchPoint(NativeHandleChannel* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsSketchPointNull(NativeHandleChannel* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	internal static bool IsSketchPointNotNull(NativeHandleChannel* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d == 0L) == false;
	}

	/// <summary>
	/// Checked read of an offset dimension slot.
	/// </summary>
	internal static InvTlb.OffsetDimConstraint* GetOffsetDimChecked(OffsetDimSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.OffsetDimConstraint*)h;
	}

	internal static bool HasOffsetDim(OffsetDimSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Clears the sketch line slot only.
	/// </summary>
	internal static NativeHandleWindow* ResetSketchLine(NativeHandleWindow* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static NativeHandleWindow* ResetSketchLine(NativeHandleWindow* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	internal static InvTlb.SketchLine* ReadSketchLine(NativeHandleWindow* d)
	{
		return (InvTlb.SketchLine*)*(long*)d;
	}

	/// <summary>
	/// Returns the sketch line, and a zero slot goes to _com_issue_error.
	/// </summary>
	internal static InvTlb.SketchLine* GetSketchLineChecked(NativeHandleWindow* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchLine*)h;
	}

	internal static bool HasSketchLine(NativeHandleWindow* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsSketchLineNull(NativeHandleWindow* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	internal static bool IsSketchLineNotNull(NativeHandleWindow* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d == 0L) == false;
	}

	/// <summary>
	/// Clears the Line2d slot and returns it.
	/// </summary>
	internal static Line2dSlot* ResetLine2d(Line2dSlot* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static InvTlb.Line2d* ReadLine2d(Line2dSlot* d)
	{
		return (InvTlb.Line2d*)*(long*)d;
	}

	/// <summary>
	/// Checked read of the Line2d slot.
	/// </summary>
	internal static InvTlb.Line2d* GetLine2dChecked(Line2dSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.Line2d*)h;
	}

	internal static bool IsLine2dNull(Line2dSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Reads a NativeHandleQueue slot as a radius dimension pointer, reporting when it is zero.
	/// </summary>
	internal static InvTlb.RadiusDimConstraint* GetRadiusDimChecked(NativeHandleQueue* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.RadiusDimConstraint*)h;
	}

	internal static bool HasRadiusDim(NativeHandleQueue* d)
	{
		return *(long*)d != 0L;
	}

	internal static NativeHandleSemaphore* ResetSketchArc(NativeHandleSemaphore* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static NativeHandleSemaphore* ResetSketchArc(NativeHandleSemaphore* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Checked read of the sketch arc slot.
	/// </summary>
	internal static InvTlb.SketchArc* GetSketchArcChecked(NativeHandleSemaphore* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchArc*)h;
	}

	internal static bool HasSketchArc(NativeHandleSemaphore* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsSketchArcNull(NativeHandleSemaphore* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Negated zero test, true for any stored pointer.
	/// </summary>
	internal static bool IsSketchArcNotNull(NativeHandleSemaphore* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d == 0L) == false;
	}

	/// <summary>
	/// Checked read of a diameter dimension slot.
	/// </summary>
	internal static InvTlb.DiameterDimConstraint* GetDiameterDimChecked(DiameterDimSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.DiameterDimConstraint*)h;
	}

	internal static bool HasDiameterDim(DiameterDimSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Clears the circle slot only.
	/// </summary>
	internal static NativeHandleSignal* ResetSketchCircle(NativeHandleSignal* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static NativeHandleSignal* ResetSketchCircle(NativeHandleSignal* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Checked read of the sketch circle slot.
	/// </summary>
	internal static InvTlb.SketchCircle* GetSketchCircleChecked(NativeHandleSignal* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchCircle*)h;
	}

	internal static bool HasSketchCircle(NativeHandleSignal* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsSketchCircleNull(NativeHandleSignal* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Reads a NativeHandleAdapter slot as a tangent distance dimension, reporting when it is zero.
	/// </summary>
	internal static InvTlb.TangentDistanceDimConstraint* GetTangentDistanceDimChecked(NativeHandleAdapter* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.TangentDistanceDimConstraint*)h;
	}

	internal static bool HasTangentDistanceDim(NativeHandleAdapter* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Clears the objects slot only.
	/// </summary>
	internal static ObjectsSlot* ResetObjectsSlot(ObjectsSlot* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static ObjectsSlot* ResetObjectsSlot(ObjectsSlot* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Checked read of the objects enumerator slot.
	/// </summary>
	internal static InvTlb.ObjectsEnumerator* GetObjectsEnumeratorChecked(ObjectsSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ObjectsEnumerator*)h;
	}

	internal static bool HasObjectsEnumerator(ObjectsSlot* d)
	{
		return (*(long*)d != 0L);
	}

	internal static bool IsObjectsEnumeratorNull(ObjectsSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	internal static bool IsObjectsEnumeratorNotNull(ObjectsSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d == 0L) == false;
	}

	/// <summary>
	/// Delegates entirely to tqf.
	/// </summary>
	internal static void ClearAhwBuffer(std.ControlBlock* d)
	{
		tqf(d);
	}

	/// <summary>
	/// Uses an 8-byte stride, and each element is typed as a DimensionConstraintSlot, so the result
	/// can go straight into GetDimensionConstraintChecked or HasDimensionConstraint. There is no
	/// bounds check.
	/// </summary>
	internal static DimensionConstraintSlot* IndexAhwBuffer(std.ControlBlock* d, ulong _Pos)
	{
		return (DimensionConstraintSlot*)((long)(_Pos * 8ul) + *(long*)d);
	}

	/// <summary>
	/// Clears the sketch entities slot only.
	/// </summary>
	internal static NativeHandleRoute* ResetSketchEntitiesSlot(NativeHandleRoute* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static NativeHandleRoute* ResetSketchEntitiesSlot(NativeHandleRoute* d, int @null)
	{
		*(long*)d = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return d;
	}

	/// <summary>
	/// Checked read of the sketch entities enumerator.
	/// </summary>
	internal static InvTlb.SketchEntitiesEnumerator* GetSketchEntitiesEnumeratorChecked(NativeHandleRoute* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SketchEntitiesEnumerator*)h;
	}

	internal static bool HasSketchEntities(NativeHandleRoute* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsSketchEntitiesNull(NativeHandleRoute* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Checked read of a coincident constraint slot.
	/// </summary>
	internal static InvTlb.CoincidentConstraint* GetCoincidentConstraintChecked(CoincidentSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.CoincidentConstraint*)h;
	}

	internal static bool HasCoincidentConstraint(CoincidentSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Raw read of the planar sketch slot, so zero passes through.
	/// </summary>
	internal static InvTlb.PlanarSketch* ReadPlanarSketch(PlanarSketchSlot* d)
	{
		return (InvTlb.PlanarSketch*)*(long*)d;
	}

	/// <summary>
	/// Returns the planar sketch, and a zero slot goes to _com_issue_error.
	/// </summary>
	internal static InvTlb.PlanarSketch* GetPlanarSketchChecked(PlanarSketchSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.PlanarSketch*)h;
	}

	internal static bool IsPlanarSketchNull(PlanarSketchSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Clears the first 8 bytes of the Hoop record.
	/// </summary>
	internal static NativeLayout.Hoop* ResetAidSlot(NativeLayout.Hoop* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Exposes the cell's first field as an out-slot for a SketchPoints pointer, the same field
	/// that ReadArw reads.
	/// </summary>
	internal static InvTlb.SketchPoints** CastSketchPointsSlot(NativeLayout.ReedCell* d)
	{
		return (InvTlb.SketchPoints**)d;
	}

	/// <summary>
	/// Reads the field filled through CastSketchPointsSlot, but types it as a cell entry.
	/// </summary>
	internal static NativeLayout.CellEntry* ReadArw(NativeLayout.ReedCell* d)
	{
		return (NativeLayout.CellEntry*)*(long*)d;
	}

	internal static LineSegmentSlot* ResetLineSegmentSlot(LineSegmentSlot* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Checked read of the line segment slot.
	/// </summary>
	internal static InvTlb.LineSegment* GetLineSegmentChecked(LineSegmentSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.LineSegment*)h;
	}

	internal static bool HasLineSegment(LineSegmentSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Checked read of the circle slot.
	/// </summary>
	internal static InvTlb.Circle* GetCircleChecked(CircleSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.Circle*)h;
	}

	/// <summary>
	/// Compares with != directly, which gives the same result as the negated form in
	/// IsSketchPointNotNull.
	/// </summary>
	internal static bool IsCircleNotNull(CircleSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Checked read of the Arc3d slot.
	/// </summary>
	internal static InvTlb.Arc3d* GetArc3dChecked(Arc3dSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.Arc3d*)h;
	}

	internal static bool HasArc3d(Arc3dSlot* d)
	{
		return *(long*)d != 0L;
	}

	internal static bool IsArc3dNotNull(Arc3dSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Checked read of the full-ellipse slot.
	/// </summary>
	internal static InvTlb.EllipseFull* GetEllipseFullChecked(EllipseFullSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.EllipseFull*)h;
	}

	internal static bool IsEllipseFullNotNull(EllipseFullSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d != 0L);
	}

	/// <summary>
	/// Checked read of the B-spline curve slot.
	/// </summary>
	internal static InvTlb.BSplineCurve* GetBSplineCurveChecked(BSplineSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.BSplineCurve*)h;
	}

	internal static bool IsBSplineCurveNotNull(BSplineSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (*(long*)d != 0L);
	}

	/// <summary>
	/// Clears the line slot only.
	/// </summary>
	internal static LineSlot* ResetLineSlot(LineSlot* d)
	{
		*(long*)d = 0L;
		return d;
	}

	/// <summary>
	/// Checked read of the line slot.
	/// </summary>
	internal static InvTlb.Line* GetLineChecked(LineSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.Line*)h;
	}

	/// <summary>
	/// Clears the profile slot, which is typed NativeHandleLatch.
	/// </summary>
	internal static NativeHandleLatch* ResetProfileSlot(NativeHandleLatch* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static InvTlb.Profile* GetProfileChecked(NativeHandleLatch* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.Profile*)h;
	}

	internal static bool IsProfileNull(NativeHandleLatch* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Clears the profile path slot, which is typed NativeHandleTimer.
	/// </summary>
	internal static NativeHandleTimer* ResetProfilePathSlot(NativeHandleTimer* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static InvTlb.ProfilePath* GetProfilePathChecked(NativeHandleTimer* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ProfilePath*)h;
	}

	/// <summary>
	/// Clears the profile entity slot, which is typed NativeHandleSocket.
	/// </summary>
	internal static NativeHandleSocket* ResetProfileEntitySlot(NativeHandleSocket* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static InvTlb.ProfileEntity* GetProfileEntityChecked(NativeHandleSocket* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ProfileEntity*)h;
	}

	/// <summary>
	/// Clears the geometric constraints collection slot.
	/// </summary>
	internal static GeometricConstraintsSlot* ResetGeometricConstraintsSlot(GeometricConstraintsSlot* d)
	{
		*(long*)d = 0L;
		return d;
	}

	internal static InvTlb.GeometricConstraints* GetGeometricConstraintsChecked(GeometricConstraintsSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.GeometricConstraints*)h;
	}

	internal static bool IsGeometricConstraintsNull(GeometricConstraintsSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Checked read of a single geometric constraint slot.
	/// </summary>
	internal static InvTlb.GeometricConstraint* GetGeometricConstraintChecked(GeometricConstraintSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.GeometricConstraint*)h;
	}

	internal static bool HasGeometricConstraint(GeometricConstraintSlot* d)
	{
		return (*(long*)d != 0L);
	}

	internal static bool IsGeometricConstraintNull(GeometricConstraintSlot* d, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)d == 0L;
	}

	/// <summary>
	/// Checked read of the parallel constraint slot.
	/// </summary>
	internal static InvTlb.ParallelConstraint* GetParallelConstraintChecked(ParallelSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.ParallelConstraint*)h;
	}

	internal static bool HasParallelConstraint(ParallelSlot* d)
	{
		return *(long*)d != 0L;
	}

	internal static InvTlb.HorizontalConstraint* GetHorizontalConstraintChecked(HorizontalSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.HorizontalConstraint*)h;
	}

	internal static bool HasHorizontalConstraint(HorizontalSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// The slot is typed NativeHandleCredential but is read as a vertical constraint pointer.
	/// </summary>
	internal static InvTlb.VerticalConstraint* GetVerticalConstraintChecked(NativeHandleCredential* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.VerticalConstraint*)h;
	}

	internal static bool HasVerticalConstraint(NativeHandleCredential* d)
	{
		return *(long*)d != 0L;
	}

	internal static InvTlb.PerpendicularConstraint* GetPerpendicularConstraintChecked(PerpendicularSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.PerpendicularConstraint*)h;
	}

	internal static bool HasPerpendicularConstraint(PerpendicularSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// The slot is typed NativeHandleBinding but is read as a symmetry constraint, with zero
	/// reported.
	/// </summary>
	internal static InvTlb.SymmetryConstraint* GetSymmetryConstraintChecked(NativeHandleBinding* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.SymmetryConstraint*)h;
	}

	internal static bool HasSymmetryConstraint(NativeHandleBinding* d)
	{
		return *(long*)d != 0L;
	}

	internal static InvTlb.HorizontalAlignConstraint* GetHorizontalAlignConstraintChecked(HorizontalAlignSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.HorizontalAlignConstraint*)h;
	}

	internal static bool HasHorizontalAlignConstraint(HorizontalAlignSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// The slot is typed NativeHandleGrant but is read as a vertical align constraint.
	/// </summary>
	internal static InvTlb.VerticalAlignConstraint* GetVerticalAlignConstraintChecked(NativeHandleGrant* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.VerticalAlignConstraint*)h;
	}

	internal static bool HasVerticalAlignConstraint(NativeHandleGrant* d)
	{
		return *(long*)d != 0L;
	}

	internal static InvTlb.EqualRadiusConstraint* GetEqualRadiusConstraintChecked(EqualRadiusSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.EqualRadiusConstraint*)h;
	}

	internal static bool HasEqualRadiusConstraint(EqualRadiusSlot* d)
	{
		return *(long*)d != 0L;
	}

	internal static InvTlb.OffsetConstraint* GetOffsetConstraintChecked(OffsetConstraintSlot* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.OffsetConstraint*)h;
	}

	internal static bool HasOffsetConstraint(OffsetConstraintSlot* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// The slot is typed NativeHandleProvider but is read as a tangent sketch constraint.
	/// </summary>
	internal static InvTlb.TangentSketchConstraint* GetTangentSketchConstraintChecked(NativeHandleProvider* d)
	{
		ulong h;
		if ((h = (ulong)*(long*)d) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (InvTlb.TangentSketchConstraint*)h;
	}

	internal static bool HasTangentSketchConstraint(NativeHandleProvider* d)
	{
		return *(long*)d != 0L;
	}

	/// <summary>
	/// Clears the first 8 bytes of the Stave record and returns it so the call can be chained.
	/// </summary>
	internal static NativeLayout.Stave* ResetAirSlot(NativeLayout.Stave* d)
	{
		*(long*)d = 0L;
		return d;
	}

}
