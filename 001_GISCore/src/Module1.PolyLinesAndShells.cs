/*
 * Thin unsafe forwarders over native geometry, matrix, shell, GDI+ and pointer-vector routines.
 * Most methods pass their arguments straight to another routine, often after casting a pointer to
 * a related layout (PolyLineZ to MultiPointZ, Region to PolyLine, Bitmap to Image, CRect to
 * tagRECT). Teardown has two layers: each DeleteX runs its destroy or reset routine and then frees
 * the object only when bit 0 of flags is set. Each ResetBaseMatPtrX frees the matrix its holder
 * owns and nulls the holder's pointer, so a later reset or delete finds nothing to free. The
 * iterator and allocator helpers at the end mostly strip tag arguments or return their input, so
 * callers can chain them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Common.Localization;
using Microsoft.VisualC;

internal partial class Module1
{
	/// <summary>
	/// Passes part and locator unchanged to PolyLineZLocate and returns its result as is; no range
	/// check on part happens here.
	/// </summary>
	internal static unsafe int PolyLineZFindLocator(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int part, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator)
	{
		return PolyLineZLocate(polyLine, part, locator);
	}

	/// <summary>
	/// The bool is marshalled as one byte (U1) for native callers. Part and index go unchanged to
	/// PolyLineZGetPoint, which writes into the caller's locator.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZTryGetPoint(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int part, int index, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator)
	{
		return PolyLineZGetPoint(polyLine, part, index, locator);
	}

	/// <summary>
	/// Takes no part argument. The check runs on the MultiPointZ view of the same memory, so this
	/// cast is only valid while PolyLineZ begins with the MultiPointZ layout.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZIsValidIndex(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int index)
	{
		return MultiPointZIsValidIndex((PriveRo.Syvotro.Core.GISCore.MultiPointZ*)polyLine, index);
	}

	/// <summary>
	/// Same MultiPointZ reinterpretation as the index check; the returned locator pointer comes
	/// from MultiPointZGetLocator.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* PolyLineZGetLocator(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int index)
	{
		return MultiPointZGetLocator((PriveRo.Syvotro.Core.GISCore.MultiPointZ*)polyLine, index);
	}

	/// <summary>
	/// Returns the pointer produced by MultiPointZGetPointRef on the MultiPointZ view, so writes
	/// through it go to that storage.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* PolyLineZGetPointRef(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int index)
	{
		return MultiPointZGetPointRef((PriveRo.Syvotro.Core.GISCore.MultiPointZ*)polyLine, index);
	}

	/// <summary>
	/// Forwards part, index and output locator to PolyLineZGetPointZ and returns its one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZTryGetPointZ(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int part, int index, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator)
	{
		return PolyLineZGetPointZ(polyLine, part, index, locator);
	}

	/// <summary>
	/// Fills the caller-supplied LocatorZArray for one part through PolyLineZGetLocators; the array
	/// is owned by the caller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZTryGetLocators(PriveRo.Syvotro.Core.GISCore.PolyLineZ* polyLine, int part, PriveRo.Syvotro.Core.GISCore.LocatorZArray* locators)
	{
		return PolyLineZGetLocators(polyLine, part, locators);
	}

	/// <summary>
	/// The ZA family mirrors the Z family above and relies on the same layout rule, here PolyLineZA
	/// read as MultiPointZA.
	/// </summary>
	internal static unsafe int PolyLineZAPointCount(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine)
	{
		return MultiPointZAPointCount((PriveRo.Syvotro.Core.GISCore.MultiPointZA*)polyLine);
	}

	/// <summary>
	/// Forwards to PolyLineZALocate with the part and locator unchanged.
	/// </summary>
	internal static unsafe int PolyLineZAFindLocator(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int part, PriveRo.Syvotro.Core.GISCore.LocatorZA* locator)
	{
		return PolyLineZALocate(polyLine, part, locator);
	}

	/// <summary>
	/// Forwards part and index to PolyLineZAGetPoint, which writes into the caller's LocatorZA.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZATryGetPoint(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int part, int index, PriveRo.Syvotro.Core.GISCore.LocatorZA* locator)
	{
		return PolyLineZAGetPoint(polyLine, part, index, locator);
	}

	/// <summary>
	/// Validity is decided on the MultiPointZA view; no part is involved.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZAIsValidIndex(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int index)
	{
		return MultiPointZAIsValidIndex((PriveRo.Syvotro.Core.GISCore.MultiPointZA*)polyLine, index);
	}

	/// <summary>
	/// Returns the locator pointer from MultiPointZAGetLocator on the reinterpreted polyline.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZA* PolyLineZAGetLocator(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int index)
	{
		return MultiPointZAGetLocator((PriveRo.Syvotro.Core.GISCore.MultiPointZA*)polyLine, index);
	}

	/// <summary>
	/// Same cast as the other ZA helpers; the result comes from MultiPointZAGetPointRef.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZA* PolyLineZAGetPointRef(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int index)
	{
		return MultiPointZAGetPointRef((PriveRo.Syvotro.Core.GISCore.MultiPointZA*)polyLine, index);
	}

	/// <summary>
	/// Forwards to PolyLineZAGetPointAttr and returns its one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZATryGetPointAttr(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int part, int index, PriveRo.Syvotro.Core.GISCore.LocatorZA* locator)
	{
		return PolyLineZAGetPointAttr(polyLine, part, index, locator);
	}

	/// <summary>
	/// Fills the caller's LocatorZAArray for the given part via PolyLineZAGetLocators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PolyLineZATryGetLocators(PriveRo.Syvotro.Core.GISCore.PolyLineZA* polyLine, int part, PriveRo.Syvotro.Core.GISCore.LocatorZAArray* locators)
	{
		return PolyLineZAGetLocators(polyLine, part, locators);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RegionTryFindNearest(PriveRo.Syvotro.Core.GISCore.Region* region, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, double distance, int* position, PriveRo.Syvotro.Core.GISCore.Locator* nearLocation, int normal)
	{
		return false;
	}

	/// <summary>
	/// Returns 0.0 when RegionContains reports the point inside. Otherwise it measures distance on
	/// the PolyLine view of the region. Example: an inside point gives 0.0 even if it lies far from
	/// every edge, while an outside point gets the polyline distance.
	/// </summary>
	internal static unsafe double RegionDistanceTo(PriveRo.Syvotro.Core.GISCore.Region* region, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		double num;
		// Containment is tested first, so interior points never reach the polyline measure.
		if (RegionContains(region, locator))
		{
			num = 0.0;
		}
		else
		{
			// The cast reads the region's memory as a PolyLine, so this branch depends on Region
			// starting with the PolyLine layout.
			num = PolyLineDistanceTo((PriveRo.Syvotro.Core.GISCore.PolyLine*)region, locator);
		}
		return num;
	}

	internal static unsafe int RegionFindIndexDistance(PriveRo.Syvotro.Core.GISCore.Region* region, PriveRo.Syvotro.Core.GISCore.Locator* locator, int index1, int index2, double distance, double* realDistance)
	{
		return -1;
	}

	internal static unsafe void RegionSetMaxDistance(PriveRo.Syvotro.Core.GISCore.Region* region, double maxDist)
	{
	}

	internal static unsafe void RegionSetMaxDistance(PriveRo.Syvotro.Core.GISCore.Region* region, int part, double maxDist)
	{
	}

	/// <summary>
	/// Runs DestroyLocatorArray in every case; the memory is released only when bit 0 of flags is
	/// set. The same address is returned either way.
	/// </summary>
	internal static unsafe void* DeleteLocatorArray(PriveRo.Syvotro.Core.GISCore.LocatorArray* array, uint flags)
	{
		DestroyLocatorArray(array);
		// Only bit 0 is tested, so flags 2 acts like 0 and flags 3 acts like 1.
		if ((flags & 1u) != 0u)
		{
			delete(array);
		}
		// When the block was freed, the returned address no longer points at live memory and must
		// not be read through.
		return array;
	}

	/// <summary>
	/// ResetBaseMatPtrA releases the matrix the holder points at before the holder itself is
	/// optionally freed, so the matrix is never left without an owner.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrA(PriveRo.Syvotro.Core.GISCore.BaseMatPtrA* pointer, uint flags)
	{
		ResetBaseMatPtrA(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Same destroy-then-optional-free rule as DeleteLocatorArray, here with DestroyRowVector.
	/// </summary>
	internal static unsafe void* DeleteRowVector(PriveRo.Syvotro.Core.GISCore.RowVector* vector, uint flags)
	{
		DestroyRowVector(vector);
		if ((flags & 1u) != 0u)
		{
			delete(vector);
		}
		return vector;
	}

	/// <summary>
	/// Releases the owned matrix through ResetBaseMatPtrB first; the holder is freed only when bit
	/// 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrB(PriveRo.Syvotro.Core.GISCore.BaseMatPtrB* pointer, uint flags)
	{
		ResetBaseMatPtrB(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Same two-step teardown as the other holder deletes, using ResetBaseMatPtrC.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrC(PriveRo.Syvotro.Core.GISCore.BaseMatPtrC* pointer, uint flags)
	{
		ResetBaseMatPtrC(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Same two-step teardown, using ResetBaseMatPtrD.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrD(PriveRo.Syvotro.Core.GISCore.BaseMatPtrD* pointer, uint flags)
	{
		ResetBaseMatPtrD(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Same two-step teardown, using ResetBaseMatPtrE.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrE(PriveRo.Syvotro.Core.GISCore.BaseMatPtrE* pointer, uint flags)
	{
		ResetBaseMatPtrE(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Same two-step teardown, using ResetBaseMatPtrF.
	/// </summary>
	internal static unsafe void* DeleteBaseMatPtrF(PriveRo.Syvotro.Core.GISCore.BaseMatPtrF* pointer, uint flags)
	{
		ResetBaseMatPtrF(pointer);
		if ((flags & 1u) != 0u)
		{
			delete(pointer);
		}
		return pointer;
	}

	/// <summary>
	/// Passes row and col unchanged to RegularNetCellAt and returns the untyped cell pointer; no
	/// bounds check is made here.
	/// </summary>
	internal static unsafe void* RegularNetGetCell(PriveRo.Syvotro.Core.GISCore.RegularNet* net, ulong row, ulong col)
	{
		return RegularNetCellAt(net, row, col);
	}

	/// <summary>
	/// Fills in 0 as the second argument of the longer RegularNetRenderImage overload and passes
	/// every other parameter through. buffer is a pointer to a pointer, so the callee can replace
	/// the caller's buffer pointer.
	/// </summary>
	internal static unsafe void* RegularNetRenderImage(PriveRo.Syvotro.Core.GISCore.RegularNet* net, PriveRo.Syvotro.Core.GISCore.ACDCPresentation* presentation, int* x, int* y, byte** buffer, double unitMeter, bool* viewList, double customAzimuth, double customInclination, float customZScaling, byte noDataRed, byte noDataGreen, byte noDataBlue, byte noDataAlpha, byte noDataDescAlpha)
	{
		return RegularNetRenderImage(net, 0L, presentation, x, y, buffer, unitMeter, viewList, customAzimuth, customInclination, customZScaling, noDataRed, noDataGreen, noDataBlue, noDataAlpha, noDataDescAlpha);
	}

	/// <summary>
	/// Hands the block to free; only memory from the matching allocator belongs here.
	/// </summary>
	internal static unsafe void FreeBuffer2(void* buffer)
	{
		free(buffer);
	}

	/// <summary>
	/// Reads the holder's first field as the owned matrix, deletes it with flag 1 (destroy and
	/// free), then writes zero over that field. Calling it twice is harmless, because the second
	/// call finds null and skips the delete.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrA(PriveRo.Syvotro.Core.GISCore.BaseMatPtrA* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrA.base_mat* ptr = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrA.base_mat**)pointer;
		void* deleted;
		if (ptr != null)
		{
			// Flag 1 makes DeleteBaseMat free the matrix memory as well as destroy it.
			deleted = DeleteBaseMat(ptr, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Same reset rule as ResetBaseMatPtrA, deleting through DeleteBaseMatB.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrB(PriveRo.Syvotro.Core.GISCore.BaseMatPtrB* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrB.base_mat* value = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrB.base_mat**)pointer;
		void* deleted;
		if (value != null)
		{
			deleted = DeleteBaseMatB(value, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Same reset rule, deleting through DeleteBaseMatC.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrC(PriveRo.Syvotro.Core.GISCore.BaseMatPtrC* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrC.base_mat* ptr = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrC.base_mat**)pointer;
		void* deleted;
		if (ptr != null)
		{
			deleted = DeleteBaseMatC(ptr, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Same reset rule, deleting through DeleteBaseMatD.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrD(PriveRo.Syvotro.Core.GISCore.BaseMatPtrD* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrD.base_mat* ptr = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrD.base_mat**)pointer;
		void* deleted;
		if (ptr != null)
		{
			deleted = DeleteBaseMatD(ptr, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Same reset rule, deleting through DeleteBaseMatE.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrE(PriveRo.Syvotro.Core.GISCore.BaseMatPtrE* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrE.base_mat* ptr = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrE.base_mat**)pointer;
		void* deleted;
		if (ptr != null)
		{
			deleted = DeleteBaseMatE(ptr, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Same reset rule, deleting through DeleteBaseMatF.
	/// </summary>
	internal static unsafe void ResetBaseMatPtrF(PriveRo.Syvotro.Core.GISCore.BaseMatPtrF* pointer)
	{
		PriveRo.Syvotro.Core.GISCore.BaseMatPtrF.base_mat* value = *(PriveRo.Syvotro.Core.GISCore.BaseMatPtrF.base_mat**)pointer;
		void* deleted;
		if (value != null)
		{
			deleted = DeleteBaseMatF(value, 1u);
		}
		else
		{
			deleted = null;
		}
		*(long*)pointer = 0L;
	}

	/// <summary>
	/// Destroys the matrix, then frees it only when bit 0 of flags is set. ResetBaseMatPtrA always
	/// passes 1, so matrices reached through a holder are always freed.
	/// </summary>
	internal static unsafe void* DeleteBaseMat(PriveRo.Syvotro.Core.GISCore.BaseMatPtrA.base_mat* matrix, uint flags)
	{
		DestroyBaseMat(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// Same flag rule as DeleteBaseMat, with DestroyBaseMatB.
	/// </summary>
	internal static unsafe void* DeleteBaseMatB(PriveRo.Syvotro.Core.GISCore.BaseMatPtrB.base_mat* matrix, uint flags)
	{
		DestroyBaseMatB(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// Same flag rule, with DestroyBaseMatC.
	/// </summary>
	internal static unsafe void* DeleteBaseMatC(PriveRo.Syvotro.Core.GISCore.BaseMatPtrC.base_mat* matrix, uint flags)
	{
		DestroyBaseMatC(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// Same flag rule, with DestroyBaseMatD.
	/// </summary>
	internal static unsafe void* DeleteBaseMatD(PriveRo.Syvotro.Core.GISCore.BaseMatPtrD.base_mat* matrix, uint flags)
	{
		DestroyBaseMatD(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// Same flag rule, with DestroyBaseMatE.
	/// </summary>
	internal static unsafe void* DeleteBaseMatE(PriveRo.Syvotro.Core.GISCore.BaseMatPtrE.base_mat* matrix, uint flags)
	{
		DestroyBaseMatE(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// Same flag rule, with DestroyBaseMatF.
	/// </summary>
	internal static unsafe void* DeleteBaseMatF(PriveRo.Syvotro.Core.GISCore.BaseMatPtrF.base_mat* matrix, uint flags)
	{
		DestroyBaseMatF(matrix);
		if ((flags & 1u) != 0u)
		{
			delete(matrix);
		}
		return matrix;
	}

	/// <summary>
	/// The bitmap is destroyed through its Image view, so teardown runs the Image routine on the
	/// same address.
	/// </summary>
	internal static unsafe void DisposeBitmap(global::Gdiplus.Bitmap* bitmap)
	{
		DestroyGdipImage((global::Gdiplus.Image*)bitmap);
	}

	/// <summary>
	/// Releases through GdipFree, pairing with AllocGdipBlock; memory from other allocators should
	/// not come here.
	/// </summary>
	internal static unsafe void FreeGdipBuffer(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	/// <summary>
	/// Same GdipFree release as FreeGdipBuffer.
	/// </summary>
	internal static unsafe void FreeGdipBlock(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	/// <summary>
	/// Allocates in_size bytes through GdipAlloc; release the block with FreeGdipBlock or
	/// FreeGdipBuffer.
	/// </summary>
	internal static unsafe void* AllocGdipBlock(ulong in_size)
	{
		return GdipAlloc(in_size);
	}

	/// <summary>
	/// CRect shares the Win32 RECT layout, so the cast passes the same memory to IsRectEmpty. That
	/// call reports nonzero when right &lt;= left or bottom &lt;= top; left 10 with right 10 counts
	/// as empty.
	/// </summary>
	internal static unsafe int RectIsEmpty(CRect* rect)
	{
		return IsRectEmpty((tagRECT*)rect);
	}

	/// <summary>
	/// IntersectRect stores the overlap of the two input rectangles in rect and returns nonzero
	/// only when they overlap.
	/// </summary>
	internal static unsafe int RectIntersect(CRect* rect, tagRECT* lpRect1, tagRECT* lpRect2)
	{
		return IntersectRect((tagRECT*)rect, lpRect1, lpRect2);
	}

	/// <summary>
	/// Returns the same address retyped as tagRECT; nothing is copied.
	/// </summary>
	internal static unsafe tagRECT* RectAsNative(CRect* rect)
	{
		return (tagRECT*)rect;
	}

	internal static unsafe CRect* RectSelf(CRect* rect)
	{
		return rect;
	}

	internal static unsafe CPoint* PointSelf(CPoint* point)
	{
		return point;
	}

	/// <summary>
	/// Destroys the junction, then frees it only when bit 0 of flags is set; the same address is
	/// returned.
	/// </summary>
	internal static unsafe void* DeleteJunction3D(PriveRo.Syvotro.Core.GISCore.Junction3D* junction, uint flags)
	{
		DestroyJunction3D(junction);
		if ((flags & 1u) != 0u)
		{
			delete(junction);
		}
		return junction;
	}

	/// <summary>
	/// Same flag rule as DeleteJunction3D, for edges.
	/// </summary>
	internal static unsafe void* DeleteEdge3D(PriveRo.Syvotro.Core.GISCore.Edge3D* edge, uint flags)
	{
		DestroyEdge3D(edge);
		if ((flags & 1u) != 0u)
		{
			delete(edge);
		}
		return edge;
	}

	/// <summary>
	/// Same flag rule as DeleteJunction3D, for facets.
	/// </summary>
	internal static unsafe void* DeleteFacet3D(PriveRo.Syvotro.Core.GISCore.Facet3D* facet, uint flags)
	{
		DestroyFacet3D(facet);
		if ((flags & 1u) != 0u)
		{
			delete(facet);
		}
		return facet;
	}

	internal static unsafe void SaveShellToFile(PriveRo.Syvotro.Core.GISCore.Shell* shell, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}

	internal static unsafe uint LoadShellFromFile(PriveRo.Syvotro.Core.GISCore.Shell* shell, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		return 0u;
	}

	internal static unsafe void SaveShellToBuffer(PriveRo.Syvotro.Core.GISCore.Shell* shell, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}

	internal static unsafe uint LoadShellFromBuffer(PriveRo.Syvotro.Core.GISCore.Shell* shell, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		return 0u;
	}

	internal static unsafe double ShellGetVolume(PriveRo.Syvotro.Core.GISCore.Shell* shell)
	{
		return 0.0;
	}

	internal static unsafe double ShellGetArea(PriveRo.Syvotro.Core.GISCore.Shell* shell)
	{
		return 0.0;
	}

	internal static unsafe double ShellGetLength(PriveRo.Syvotro.Core.GISCore.Shell* shell)
	{
		return 0.0;
	}

	/// <summary>
	/// Forwards to ShellLocate; control crosses the boundary as a one-byte bool.
	/// </summary>
	internal static unsafe int ShellFindLocator(PriveRo.Syvotro.Core.GISCore.Shell* shell, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		return ShellLocate(shell, locator, control);
	}

	/// <summary>
	/// Passes the first and last locators and control unchanged to ShellLocateRange.
	/// </summary>
	internal static unsafe int ShellFindLocatorRange(PriveRo.Syvotro.Core.GISCore.Shell* shell, PriveRo.Syvotro.Core.GISCore.LocatorZ* fLocator, PriveRo.Syvotro.Core.GISCore.LocatorZ* lLocator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		return ShellLocateRange(shell, fLocator, lLocator, control);
	}

	internal static unsafe double ShellDistanceTo(PriveRo.Syvotro.Core.GISCore.Shell* shell, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		return -1.0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShellIntersectsBox(PriveRo.Syvotro.Core.GISCore.Shell* shell, PriveRo.Syvotro.Core.GISCore.Box2D* box)
	{
		return false;
	}

	internal static unsafe double ShellNearestVertex(PriveRo.Syvotro.Core.GISCore.Shell* shell, PriveRo.Syvotro.Core.GISCore.Locator* locator, PriveRo.Syvotro.Core.GISCore.Locator* vert1, PriveRo.Syvotro.Core.GISCore.Locator* vert2, PriveRo.Syvotro.Core.GISCore.Locator* minVert)
	{
		return 1.7976931348623157E+308;
	}

	/// <summary>
	/// The call with three arguments resolves to the other ResizeByteVector overload, so this
	/// method does not recurse. 0 is supplied as the third argument.
	/// </summary>
	internal static unsafe void ResizeByteVector(NativeTypes.ByteVector* vector, ulong _Newsize)
	{
		ResizeByteVector(vector, _Newsize, 0L);
	}

	/// <summary>
	/// True only when ByteVectorSize returns zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ByteVectorIsEmpty(NativeTypes.ByteVector* vector)
	{
		int num;
		if (ByteVectorSize(vector) == 0uL)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Delegates to the three-argument overload with 0 as the extra argument; the differing
	/// argument count prevents self-recursion.
	/// </summary>
	internal static unsafe void ResizeIntVector(NativeTypes.IntVector* vector, ulong _Newsize)
	{
		ResizeIntVector(vector, _Newsize, 0L);
	}

	/// <summary>
	/// Same delegation pattern as ResizeIntVector, for doubles.
	/// </summary>
	internal static unsafe void ResizeDoubleVector(NativeTypes.DoubleVector* vector, ulong _Newsize)
	{
		ResizeDoubleVector(vector, _Newsize, 0L);
	}

	internal static unsafe NativeTypes.Junction3DAllocator* JunctionVectorSelf(NativeTypes.Junction3DAllocator* self)
	{
		return self;
	}

	internal static unsafe NativeTypes.Edge3DAllocator* EdgeVectorSelf(NativeTypes.Edge3DAllocator* self)
	{
		return self;
	}

	internal static unsafe NativeTypes.Facet3DAllocator* FacetVectorSelf(NativeTypes.Facet3DAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// The offset is signed, so negative values move backwards. The iterator is advanced in place
	/// through its base view and the same pointer is returned for chaining.
	/// </summary>
	internal static unsafe NativeTypes.NativeBlock65* AdvanceJunctionIterator(NativeTypes.NativeBlock65* iterator, long _Off)
	{
		AdvanceJunctionIteratorBase((NativeTypes.JunctionIteratorBase*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// Same in-place advance as the junction version, for edge iterators.
	/// </summary>
	internal static unsafe NativeTypes.NativeBlock55* AdvanceEdgeIterator(NativeTypes.NativeBlock55* iterator, long _Off)
	{
		AdvanceEdgeIteratorBase((NativeTypes.EdgeIteratorBase*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// Same in-place advance, for facet iterators.
	/// </summary>
	internal static unsafe NativeTypes.NativeBlock57* AdvanceFacetIterator(NativeTypes.NativeBlock57* iterator, long _Off)
	{
		AdvanceFacetIteratorBase((NativeTypes.FacetIteratorBase*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// The allocator and both tags are ignored; FillJunctions receives the first slot, the count
	/// and the value pointer. Example: _Count 3 covers three slots starting at _First.
	/// </summary>
	internal static unsafe void UninitCopyJunctions(PriveRo.Syvotro.Core.GISCore.Junction3D** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Junction3D** _Val, NativeTypes.Junction3DAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag iteratorTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		FillJunctions(_First, _Count, _Val);
	}

	/// <summary>
	/// Same as UninitCopyJunctions, via FillEdges.
	/// </summary>
	internal static unsafe void UninitCopyEdges(PriveRo.Syvotro.Core.GISCore.Edge3D** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Edge3D** _Val, NativeTypes.Edge3DAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag iteratorTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		FillEdges(_First, _Count, _Val);
	}

	/// <summary>
	/// Same as UninitCopyJunctions, via FillFacets.
	/// </summary>
	internal static unsafe void UninitCopyFacets(PriveRo.Syvotro.Core.GISCore.Facet3D** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Facet3D** _Val, NativeTypes.Facet3DAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag iteratorTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		FillFacets(_First, _Count, _Val);
	}

	/// <summary>
	/// The returned tag holds no data; it only steers callers to the MoveJunctions overload.
	/// </summary>
	internal static unsafe NativeTypes._Undefined_move_tag JunctionMoveTag(PriveRo.Syvotro.Core.GISCore.Junction3D*** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}

	internal static unsafe NativeTypes._Undefined_move_tag EdgeMoveTag(PriveRo.Syvotro.Core.GISCore.Edge3D*** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}

	internal static unsafe NativeTypes._Undefined_move_tag FacetMoveTag(PriveRo.Syvotro.Core.GISCore.Facet3D*** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}

	/// <summary>
	/// Builds a default tag only to satisfy JunctionUncheckedBase, which ignores it and returns
	/// JunctionIteratorPointer.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** JunctionIteratorBase(NativeTypes.NativeBlock65* _It)
	{
		NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag = default(NativeTypes._Different_checked_iterator_base_type_tag);
		return JunctionUncheckedBase(_It, baseTypeTag);
	}

	/// <summary>
	/// Drops both tags and hands the range, destination and allocator to MoveJunctionRange,
	/// returning its result.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** MoveJunctions(PriveRo.Syvotro.Core.GISCore.Junction3D** _First, PriveRo.Syvotro.Core.GISCore.Junction3D** _Last, PriveRo.Syvotro.Core.GISCore.Junction3D** _Dest, NativeTypes.Junction3DAllocator* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		return MoveJunctionRange(_First, _Last, _Dest, _Al);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** EdgeIteratorBase(NativeTypes.NativeBlock55* _It)
	{
		NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag = default(NativeTypes._Different_checked_iterator_base_type_tag);
		return EdgeUncheckedBase(_It, baseTypeTag);
	}

	/// <summary>
	/// Same as MoveJunctions, via MoveEdgeRange.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** MoveEdges(PriveRo.Syvotro.Core.GISCore.Edge3D** _First, PriveRo.Syvotro.Core.GISCore.Edge3D** _Last, PriveRo.Syvotro.Core.GISCore.Edge3D** _Dest, NativeTypes.Edge3DAllocator* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		return MoveEdgeRange(_First, _Last, _Dest, _Al);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** FacetIteratorBase(NativeTypes.NativeBlock57* _It)
	{
		NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag = default(NativeTypes._Different_checked_iterator_base_type_tag);
		return FacetUncheckedBase(_It, baseTypeTag);
	}

	/// <summary>
	/// Same as MoveJunctions, via MoveFacetRange.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** MoveFacets(PriveRo.Syvotro.Core.GISCore.Facet3D** _First, PriveRo.Syvotro.Core.GISCore.Facet3D** _Last, PriveRo.Syvotro.Core.GISCore.Facet3D** _Dest, NativeTypes.Facet3DAllocator* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
	{
		return MoveFacetRange(_First, _Last, _Dest, _Al);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** JunctionUncheckedBase(NativeTypes.NativeBlock65* _It, NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag)
	{
		return JunctionIteratorPointer(_It);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** EdgeUncheckedBase(NativeTypes.NativeBlock55* _It, NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag)
	{
		return EdgeIteratorPointer(_It);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** FacetUncheckedBase(NativeTypes.NativeBlock57* _It, NativeTypes._Different_checked_iterator_base_type_tag baseTypeTag)
	{
		return FacetIteratorPointer(_It);
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* JunctionIteratorTag(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Junction3D*** iterator)
	{
		return tag;
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* EdgeIteratorTag(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Edge3D*** iterator)
	{
		return tag;
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* FacetIteratorTag(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Facet3D*** iterator)
	{
		return tag;
	}

	/// <summary>
	/// The constant is greater than zero, so the test always picks it and 1 is never returned; the
	/// allocator is not read.
	/// </summary>
	internal static unsafe ulong FacetVectorMaxSize(NativeTypes.Facet3DAllocator* allocator)
	{
		ulong maxCount = 2305843009213693951uL;
		ulong result;
		if (0uL < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// The allocator is not used; AllocateFacetPointers receives the count and 0.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** AllocFacets(NativeTypes.Facet3DAllocator* allocator, ulong _Count)
	{
		return AllocateFacetPointers(_Count, 0L);
	}

	/// <summary>
	/// Returns self without reading the other allocator.
	/// </summary>
	internal static unsafe NativeTypes.AllocatorRef* AllocatorFromFacets(NativeTypes.AllocatorRef* self, NativeTypes.Facet3DAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// Copies no fields and returns self; SpecialName marks the method as special to tools and the
	/// runtime.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeTypes.Facet3DAllocator* FacetVectorAssign(NativeTypes.Facet3DAllocator* self, NativeTypes.Facet3DAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// As in FacetVectorMaxSize, the constant is always returned.
	/// </summary>
	internal static unsafe ulong EdgeVectorMaxSize(NativeTypes.Edge3DAllocator* allocator)
	{
		ulong maxCount = 2305843009213693951uL;
		ulong result;
		if (0uL < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// Same as AllocFacets, via AllocateEdgePointers.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** AllocEdges(NativeTypes.Edge3DAllocator* allocator, ulong _Count)
	{
		return AllocateEdgePointers(_Count, 0L);
	}

	internal static unsafe NativeTypes.AllocatorRef* AllocatorFromEdges(NativeTypes.AllocatorRef* self, NativeTypes.Edge3DAllocator* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe NativeTypes.Edge3DAllocator* EdgeVectorAssign(NativeTypes.Edge3DAllocator* self, NativeTypes.Edge3DAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// As in FacetVectorMaxSize, the constant is always returned.
	/// </summary>
	internal static unsafe ulong JunctionVectorMaxSize(NativeTypes.Junction3DAllocator* allocator)
	{
		ulong maxCount = 2305843009213693951uL;
		ulong result;
		if (0uL < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// Same as AllocFacets, via AllocateJunctionPointers.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** AllocJunctions(NativeTypes.Junction3DAllocator* allocator, ulong _Count)
	{
		return AllocateJunctionPointers(_Count, 0L);
	}

	internal static unsafe NativeTypes.AllocatorRef* AllocatorFromJunctions(NativeTypes.AllocatorRef* self, NativeTypes.Junction3DAllocator* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe NativeTypes.Junction3DAllocator* JunctionVectorAssign(NativeTypes.Junction3DAllocator* self, NativeTypes.Junction3DAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// Exactly the negation of FacetIteratorEqual, returned as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FacetIteratorNotEqual(NativeTypes.FacetIteratorBase* self, NativeTypes.FacetIteratorBase* _Right)
	{
		int num;
		if (!FacetIteratorEqual(self, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* FacetIteratorTagCopy(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Facet3D*** first, PriveRo.Syvotro.Core.GISCore.Facet3D*** second)
	{
		return tag;
	}

	/// <summary>
	/// Dereferences the iterator slot to yield the raw element pointer; the tag is ignored.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** FacetIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.Facet3D*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag baseTypeTag)
	{
		return *_It;
	}

	/// <summary>
	/// Supplies a default tag so the unwrap overload can be selected.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet3D** FacetIteratorUnwrapChecked(PriveRo.Syvotro.Core.GISCore.Facet3D*** _It)
	{
		NativeTypes._Unchanged_checked_iterator_base_type_tag baseTypeTag = default(NativeTypes._Unchanged_checked_iterator_base_type_tag);
		return FacetIteratorUnwrap(_It, baseTypeTag);
	}

	/// <summary>
	/// Clears the iterator through its _Iterator_base_aux view and returns the same pointer.
	/// </summary>
	internal static unsafe NativeTypes.LongValue42* JunctionIteratorReset(NativeTypes.LongValue42* iterator)
	{
		NativeTypes._Iterator_base_aux* iteratorBase = (NativeTypes._Iterator_base_aux*)iterator;
		ClearIteratorBase(iteratorBase);
		return iterator;
	}

	/// <summary>
	/// Reuses JunctionIteratorReset on the wrapper's memory, so the wrapper must begin with that
	/// iterator layout.
	/// </summary>
	internal static unsafe NativeTypes.JunctionIteratorWrapper* JunctionIteratorWrapperReset(NativeTypes.JunctionIteratorWrapper* wrapper)
	{
		JunctionIteratorReset((NativeTypes.LongValue42*)wrapper);
		return wrapper;
	}

	/// <summary>
	/// Binds the iterator to the element pointer and its owning container through the base view,
	/// then returns it for chaining.
	/// </summary>
	internal static unsafe NativeTypes.NativeBlock57* FacetIteratorAttach(NativeTypes.NativeBlock57* iterator, PriveRo.Syvotro.Core.GISCore.Facet3D** _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		FacetIteratorBaseAttach((NativeTypes.FacetIteratorBase*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	/// <summary>
	/// Exactly the negation of EdgeIteratorEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EdgeIteratorNotEqual(NativeTypes.EdgeIteratorBase* self, NativeTypes.EdgeIteratorBase* _Right)
	{
		int num;
		if (!EdgeIteratorEqual(self, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* EdgeIteratorTagCopy(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Edge3D*** first, PriveRo.Syvotro.Core.GISCore.Edge3D*** second)
	{
		return tag;
	}

	/// <summary>
	/// Returns the element pointer stored in the iterator slot.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** EdgeIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.Edge3D*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag baseTypeTag)
	{
		return *_It;
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge3D** EdgeIteratorUnwrapChecked(PriveRo.Syvotro.Core.GISCore.Edge3D*** _It)
	{
		NativeTypes._Unchanged_checked_iterator_base_type_tag baseTypeTag = default(NativeTypes._Unchanged_checked_iterator_base_type_tag);
		return EdgeIteratorUnwrap(_It, baseTypeTag);
	}

	/// <summary>
	/// Same clearing as JunctionIteratorReset, for edge iterators.
	/// </summary>
	internal static unsafe NativeTypes.LongValue40* EdgeIteratorReset(NativeTypes.LongValue40* iterator)
	{
		NativeTypes._Iterator_base_aux* iteratorBase = (NativeTypes._Iterator_base_aux*)iterator;
		ClearIteratorBase(iteratorBase);
		return iterator;
	}

	/// <summary>
	/// Relies on the wrapper starting with the LongValue40 layout.
	/// </summary>
	internal static unsafe NativeTypes.EdgeIteratorWrapper* EdgeIteratorWrapperReset(NativeTypes.EdgeIteratorWrapper* wrapper)
	{
		EdgeIteratorReset((NativeTypes.LongValue40*)wrapper);
		return wrapper;
	}

	/// <summary>
	/// Same binding as FacetIteratorAttach, for edges.
	/// </summary>
	internal static unsafe NativeTypes.NativeBlock55* EdgeIteratorAttach(NativeTypes.NativeBlock55* iterator, PriveRo.Syvotro.Core.GISCore.Edge3D** _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		EdgeIteratorBaseAttach((NativeTypes.EdgeIteratorBase*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	/// <summary>
	/// Exactly the negation of JunctionIteratorEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool JunctionIteratorNotEqual(NativeTypes.JunctionIteratorBase* self, NativeTypes.JunctionIteratorBase* _Right)
	{
		int num;
		if (!JunctionIteratorEqual(self, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal static unsafe NativeTypes.random_access_iterator_tag* JunctionIteratorTagCopy(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Junction3D*** first, PriveRo.Syvotro.Core.GISCore.Junction3D*** second)
	{
		return tag;
	}

	/// <summary>
	/// Returns the element pointer stored in the iterator slot; the tag is ignored.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** JunctionIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.Junction3D*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag baseTypeTag)
	{
		return *_It;
	}
}
