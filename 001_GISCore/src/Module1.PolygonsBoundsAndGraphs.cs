/*
 * Supplies low-level helpers for the GISCore native object model: allocator, iterator and
 * container plumbing for vectors of ints, doubles and Polygon, Bound and ACObjectCollection
 * pointers, plus deleting-destructor wrappers, Fence type-code conversions and thin Cover and
 * Graph3D entry points. Many methods take a raw self pointer, recast it to a base or sibling
 * layout, forward to another Module1 routine and return self so calls can chain. Tag structs carry
 * no data and only select an overload, so an empty body that takes a tag means that step does
 * nothing for that element type. Fence routines read the type code kept in the object's first int.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

internal partial class Module1
{
	/// <summary>
	/// Conversion from another allocator copies nothing and hands back self unchanged; the source
	/// is ignored.
	/// </summary>
	unsafe internal static NativeTypes.AllocatorRef* adje(NativeTypes.AllocatorRef* self, NativeTypes.oy* source)
	{
		return self;
	}
	/// <summary>
	/// Assignment between allocators copies no state and just returns the left operand.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static NativeTypes.oy* adfy(NativeTypes.oy* self, NativeTypes.oy* other)
	{
		return self;
	}
	/// <summary>
	/// Inequality is the negation of the equality routine adjj, so both always agree on any pair of
	/// iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adjk(NativeTypes.bm* self, NativeTypes.bm* _Right)
	{
		return !adjj(self, _Right);
	}
	/// <summary>
	/// The category tag is passed through untouched; callers use its type, not its contents, to
	/// pick a random-access code path.
	/// </summary>
	unsafe internal static NativeTypes.random_access_iterator_tag* adjm(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** first, PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** last)
	{
		return tag;
	}
	/// <summary>
	/// Unwraps an iterator whose checked form is the same type, so it just dereferences the slot
	/// and returns the stored element pointer.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.ACObjectCollection** adjn(PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}
	/// <summary>
	/// Convenience overload that supplies the default tag so callers need not build one.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.ACObjectCollection** adjn(PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** _It)
	{
		return adjn(_It, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
	}
	/// <summary>
	/// Resets the iterator's base bookkeeping through ClearIteratorBase before it is used, then
	/// returns it for chaining.
	/// </summary>
	unsafe internal static NativeTypes.LongValue14* adjq(NativeTypes.LongValue14* self)
	{
		ClearIteratorBase(((NativeTypes._Iterator_base_aux*)self));
		return self;
	}
	/// <summary>
	/// Wrapper layer: the outer iterator is recast to the inner layout so the same reset runs on
	/// it.
	/// </summary>
	unsafe internal static NativeTypes.pi* adjr(NativeTypes.pi* self)
	{
		adjq(((NativeTypes.LongValue14*)self));
		return self;
	}
	/// <summary>
	/// Binds the iterator to element _Ptr inside the container _Pvector through the base-layout
	/// routine adjs.
	/// </summary>
	unsafe internal static NativeTypes.NativeBlock29* adjt(NativeTypes.NativeBlock29* self, PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		adjs(((NativeTypes.bm*)self), _Ptr, _Pvector);
		return self;
	}
	unsafe internal static void adjx(NativeTypes.Block24Slot27* self)
	{
		adjw(((NativeTypes.pe*)self));
	}
	/// <summary>
	/// Range destruction for ACObjectCollection pointers; with the scalar tag there is nothing to
	/// destroy, so the body is empty by design.
	/// </summary>
	unsafe internal static void adjy(PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _First, PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _Last, NativeTypes.oy* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	/// <summary>
	/// Reports ACObjectCollection pointers as scalar elements, which routes their destruction to
	/// the empty overload above.
	/// </summary>
	unsafe internal static NativeTypes._Scalar_ptr_iterator_tag adjz(PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** first, PriveRo.Syvotro.Core.GISCore.ACObjectCollection*** last)
	{
		return default(NativeTypes._Scalar_ptr_iterator_tag);
	}
	/// <summary>
	/// Frees the block at _Ptr; the element count is not needed by delete and is ignored.
	/// </summary>
	unsafe internal static void adkb(NativeTypes.oy* self, PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	unsafe internal static void adkf(NativeTypes.pk* self)
	{
		adke(((NativeTypes.pj*)self));
	}
	/// <summary>
	/// Same empty scalar-range destruction as for ACObjectCollection pointers, here for doubles.
	/// </summary>
	unsafe internal static void adkg(double* _First, double* _Last, NativeTypes.pl* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	unsafe internal static NativeTypes._Scalar_ptr_iterator_tag adkh(double** first, double** last)
	{
		return default(NativeTypes._Scalar_ptr_iterator_tag);
	}
	/// <summary>
	/// Releases a double buffer; the count argument is ignored.
	/// </summary>
	unsafe internal static void adkj(NativeTypes.pl* self, double* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// Deleting-destructor pattern: acwl tears down the object's contents first, and only when bit
	/// 0 of flags is set is the memory itself freed. For example flags 1 destroys and frees, flags
	/// 0 only destroys. The pointer is returned either way.
	/// </summary>
	unsafe internal static void* adko(PriveRo.Syvotro.Core.GISCore.BaseObject* self, uint flags)
	{
		acwl(self);
		if((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// Same destroy-then-optionally-free shape as adko, with aaou doing the teardown of the style
	/// list.
	/// </summary>
	unsafe internal static void* adkp(PriveRo.Syvotro.Core.GISCore.ACStyleList* self, uint flags)
	{
		aaou(self);
		if((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}
	unsafe internal static NativeTypes.AllocatorRef* adkq(NativeTypes.AllocatorRef* self, NativeTypes.gm* source)
	{
		return self;
	}
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static NativeTypes.gm* adks(NativeTypes.gm* self, NativeTypes.gm* other)
	{
		return self;
	}
	unsafe internal static NativeTypes.gm* adks(NativeTypes.gm* self)
	{
		return self;
	}
	/// <summary>
	/// True when the size routine admw reports zero elements.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adlf(NativeTypes.ps* self)
	{
		return admw(self) == 0ul;
	}
	unsafe internal static NativeTypes.pu* adli(NativeTypes.pu* self)
	{
		return self;
	}
	/// <summary>
	/// Moves the iterator by _Off positions (negative goes back) through the base layout's adln,
	/// then returns self.
	/// </summary>
	unsafe internal static NativeTypes.Block16Slot15* adlm(NativeTypes.Block16Slot15* self, long _Off)
	{
		adln(((NativeTypes.NativeBlock17*)self), _Off);
		return self;
	}
	/// <summary>
	/// Fill-construct _Count copies of *_Val starting at _First; the allocator and tag arguments
	/// only chose this overload and are not used.
	/// </summary>
	unsafe internal static void adls(int* _First, ulong _Count, int* _Val, NativeTypes.pu* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
	{
		adlx(_First, _Count, _Val);
	}
	unsafe internal static NativeTypes._Undefined_move_tag adlv(int** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}
	/// <summary>
	/// Copies the range [_First, _Last) to _Dest through admd; the move and range tags are ignored.
	/// </summary>
	unsafe internal static int* adly(int* _First, int* _Last, int* _Dest, NativeTypes.pu* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
	{
		return admd(_First, _Last, _Dest, _Al);
	}
	unsafe internal static NativeTypes.random_access_iterator_tag* adma(NativeTypes.random_access_iterator_tag* tag, int** iterator)
	{
		return tag;
	}
	unsafe internal static NativeTypes.random_access_iterator_tag* adme(NativeTypes.random_access_iterator_tag* tag, int** first, int** last)
	{
		return tag;
	}
	/// <summary>
	/// Unchecked unwrap for int iterators: the stored pointer is returned as is.
	/// </summary>
	unsafe internal static int* admf(int** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}
	unsafe internal static int* admf(int** _It)
	{
		return admf(_It, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
	}
	unsafe internal static NativeTypes.px* admh(NativeTypes.px* self)
	{
		ClearIteratorBase(((NativeTypes._Iterator_base_aux*)self));
		return self;
	}
	unsafe internal static NativeTypes.py* admi(NativeTypes.py* self)
	{
		admh(((NativeTypes.px*)self));
		return self;
	}
	unsafe internal static NativeTypes.Block16Slot15* admk(NativeTypes.Block16Slot15* self, int* _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		admj(((NativeTypes.NativeBlock17*)self), _Ptr, _Pvector);
		return self;
	}
	/// <summary>
	/// Maximum element count for this int allocator. The constant is 2^62 - 1, which is nonzero, so
	/// the ternary always yields it; the fallback of 1 would apply only if the count were 0.
	/// </summary>
	unsafe internal static ulong admn(NativeTypes.pu* self)
	{
		ulong count = 4611686018427387903ul;
		return 0ul < count ? count : 1ul;
	}
	/// <summary>
	/// Allocates room for _Count ints through admq; the second argument only carries the element
	/// type and is null.
	/// </summary>
	unsafe internal static int* admr(NativeTypes.pu* self, ulong _Count)
	{
		return admq(_Count, (int*)0);
	}
	unsafe internal static NativeTypes.AllocatorRef* admt(NativeTypes.AllocatorRef* self, NativeTypes.pu* source)
	{
		return self;
	}
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static NativeTypes.pu* adli(NativeTypes.pu* self, NativeTypes.pu* other)
	{
		return self;
	}
	unsafe internal static void admz(NativeTypes.qa* self)
	{
		admy(((NativeTypes.pz*)self));
	}
	/// <summary>
	/// Destroying a range of ints needs no work under the scalar tag.
	/// </summary>
	unsafe internal static void adna(int* _First, int* _Last, NativeTypes.pu* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	unsafe internal static NativeTypes._Scalar_ptr_iterator_tag adnb(int** first, int** last)
	{
		return default(NativeTypes._Scalar_ptr_iterator_tag);
	}
	unsafe internal static void adnd(NativeTypes.pu* self, int* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// Builds a Bound from the arc index newArc and the arc list through adnh, returning self so
	/// construction can chain.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adng(PriveRo.Syvotro.Core.GISCore.Bound* self, int newArc, NativeTypes.qd* arcs)
	{
		adnh(self, newArc, arcs);
		return self;
	}
	/// <summary>
	/// Cover calls in this group view self as a Net and hand the work to the matching Net routine,
	/// so Cover shares that behaviour.
	/// </summary>
	unsafe internal static int adnq(PriveRo.Syvotro.Core.GISCore.Cover* self, PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* reprojectionForward)
	{
		return aeoa(((PriveRo.Syvotro.Core.GISCore.Net*)self), reprojectionForward);
	}
	unsafe internal static double adof(PriveRo.Syvotro.Core.GISCore.Cover* self, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		return aepa(((PriveRo.Syvotro.Core.GISCore.Net*)self), locator);
	}
	/// <summary>
	/// The Net result is normalised to a bool with != false before marshaling it as a one-byte
	/// value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adog(PriveRo.Syvotro.Core.GISCore.Cover* self, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, double distance, int normal)
	{
		return aepd(((PriveRo.Syvotro.Core.GISCore.Net*)self), locator, distance, normal) != false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adoh(PriveRo.Syvotro.Core.GISCore.Cover* self, PriveRo.Syvotro.Core.GISCore.Box2D* box)
	{
		return aepe(((PriveRo.Syvotro.Core.GISCore.Net*)self), box) != false;
	}
	/// <summary>
	/// Resize overload without a fill argument: forwards with 0 as the third argument.
	/// </summary>
	unsafe internal static void adom(NativeTypes.qe* self, ulong _Newsize)
	{
		adom(self, _Newsize, 0L);
	}
	unsafe internal static NativeTypes.qg* adow(NativeTypes.qg* self)
	{
		return self;
	}
	unsafe internal static NativeTypes.qj* adoz(NativeTypes.qj* self)
	{
		return self;
	}
	unsafe internal static NativeTypes.NativeBlock74* adpg(NativeTypes.NativeBlock74* self, long _Off)
	{
		adpi(((NativeTypes.ay*)self), _Off);
		return self;
	}
	unsafe internal static NativeTypes.NativeBlock40* adph(NativeTypes.NativeBlock40* self, long _Off)
	{
		adpj(((NativeTypes.az*)self), _Off);
		return self;
	}
	/// <summary>
	/// Unwrap for checked int iterators goes through adqn with the different-type tag, ending in
	/// adqv.
	/// </summary>
	unsafe internal static int* adpw(NativeTypes.Block16Slot15* _It)
	{
		return adqn(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
	}
	/// <summary>
	/// Rewraps the raw pointer held at _Src into the checked iterator _Dest through adqm.
	/// </summary>
	unsafe internal static void adpy(NativeTypes.Block16Slot15* _Dest, int** _Src)
	{
		adqm(_Dest, *_Src);
	}
	/// <summary>
	/// Fill-construct for Polygon pointer slots; only adqs does the work, the remaining arguments
	/// select this overload.
	/// </summary>
	unsafe internal static void adqc(PriveRo.Syvotro.Core.GISCore.Polygon** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Polygon** _Val, NativeTypes.qg* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
	{
		adqs(_First, _Count, _Val);
	}
	unsafe internal static NativeTypes._Undefined_move_tag adqg(PriveRo.Syvotro.Core.GISCore.Polygon*** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}
	unsafe internal static NativeTypes._Undefined_move_tag adqk(PriveRo.Syvotro.Core.GISCore.Bound** iterator)
	{
		return default(NativeTypes._Undefined_move_tag);
	}
	unsafe internal static int* adqn(NativeTypes.Block16Slot15* _It, NativeTypes._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return adqv(_It);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adqo(NativeTypes.NativeBlock74* _It)
	{
		return adqw(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
	}
	/// <summary>
	/// Range copy for Polygon pointers through adre; tags unused.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adqp(PriveRo.Syvotro.Core.GISCore.Polygon** _First, PriveRo.Syvotro.Core.GISCore.Polygon** _Last, PriveRo.Syvotro.Core.GISCore.Polygon** _Dest, NativeTypes.qg* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
	{
		return adre(_First, _Last, _Dest, _Al);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adqq(NativeTypes.NativeBlock40* _It)
	{
		return adqx(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
	}
	/// <summary>
	/// Range copy for Bound objects through adse; tags unused.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adqr(PriveRo.Syvotro.Core.GISCore.Bound* _First, PriveRo.Syvotro.Core.GISCore.Bound* _Last, PriveRo.Syvotro.Core.GISCore.Bound* _Dest, NativeTypes.qj* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
	{
		return adse(_First, _Last, _Dest, _Al);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adqw(NativeTypes.NativeBlock74* _It, NativeTypes._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return adrb(_It);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adqx(NativeTypes.NativeBlock40* _It, NativeTypes._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return adrc(_It);
	}
	unsafe internal static NativeTypes.random_access_iterator_tag* adqy(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Polygon*** iterator)
	{
		return tag;
	}
	unsafe internal static NativeTypes.AllocatorRef* adrf(NativeTypes.AllocatorRef* self, NativeTypes.qj* source)
	{
		return self;
	}
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static NativeTypes.qj* adoz(NativeTypes.qj* self, NativeTypes.qj* other)
	{
		return self;
	}
	/// <summary>
	/// Maximum count for Polygon pointer storage: the fixed value 2^61 - 1 is returned, since it is
	/// nonzero.
	/// </summary>
	unsafe internal static ulong adrj(NativeTypes.qg* self)
	{
		ulong count = 2305843009213693951ul;
		return 0ul < count ? count : 1ul;
	}
	/// <summary>
	/// Allocates _Count Polygon pointers through adrm; the 0L only fills the second parameter.
	/// </summary>
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adrn(NativeTypes.qg* self, ulong _Count)
	{
		return adrm(_Count, 0L);
	}
	unsafe internal static NativeTypes.AllocatorRef* adrp(NativeTypes.AllocatorRef* self, NativeTypes.qg* source)
	{
		return self;
	}
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static NativeTypes.qg* adow(NativeTypes.qg* self, NativeTypes.qg* other)
	{
		return self;
	}
	/// <summary>
	/// Maximum count for Bound storage: the fixed value 2^60 - 1.
	/// </summary>
	unsafe internal static ulong adru(NativeTypes.qj* self)
	{
		ulong count = 1152921504606846975ul;
		return 0ul < count ? count : 1ul;
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adry(NativeTypes.qj* self, ulong _Count)
	{
		return adrx(_Count, 0L);
	}
	/// <summary>
	/// Constructs a Bound at _Ptr from *_Val by way of adsb.
	/// </summary>
	unsafe internal static void adsc(NativeTypes.qj* self, PriveRo.Syvotro.Core.GISCore.Bound* _Ptr, PriveRo.Syvotro.Core.GISCore.Bound* _Val)
	{
		adsb(_Ptr, _Val);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adsk(NativeTypes.az* self, NativeTypes.az* _Right)
	{
		return !adsj(self, _Right);
	}
	unsafe internal static NativeTypes.random_access_iterator_tag* adsn(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Bound** first, PriveRo.Syvotro.Core.GISCore.Bound** last)
	{
		return tag;
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adso(PriveRo.Syvotro.Core.GISCore.Bound** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Bound* adso(PriveRo.Syvotro.Core.GISCore.Bound** _It)
	{
		return adso(_It, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
	}
	unsafe internal static NativeTypes.LongValue25* adss(NativeTypes.LongValue25* self)
	{
		ClearIteratorBase(((NativeTypes._Iterator_base_aux*)self));
		return self;
	}
	unsafe internal static NativeTypes.qr* adst(NativeTypes.qr* self)
	{
		adss(((NativeTypes.LongValue25*)self));
		return self;
	}
	unsafe internal static NativeTypes.NativeBlock40* adsv(NativeTypes.NativeBlock40* self, PriveRo.Syvotro.Core.GISCore.Bound* _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		adsu(((NativeTypes.az*)self), _Ptr, _Pvector);
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adta(NativeTypes.ay* self, NativeTypes.ay* _Right)
	{
		return !adsz(self, _Right);
	}
	unsafe internal static NativeTypes.random_access_iterator_tag* adtc(NativeTypes.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.Polygon*** first, PriveRo.Syvotro.Core.GISCore.Polygon*** last)
	{
		return tag;
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adtd(PriveRo.Syvotro.Core.GISCore.Polygon*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.Polygon** adtd(PriveRo.Syvotro.Core.GISCore.Polygon*** _It)
	{
		return adtd(_It, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
	}
	unsafe internal static NativeTypes.LongValue59* adth(NativeTypes.LongValue59* self)
	{
		ClearIteratorBase(((NativeTypes._Iterator_base_aux*)self));
		return self;
	}
	unsafe internal static NativeTypes.qt* adti(NativeTypes.qt* self)
	{
		adth(((NativeTypes.LongValue59*)self));
		return self;
	}
	unsafe internal static NativeTypes.NativeBlock74* adtk(NativeTypes.NativeBlock74* self, PriveRo.Syvotro.Core.GISCore.Polygon** _Ptr, NativeTypes._Container_base_aux* _Pvector)
	{
		adtj(((NativeTypes.ay*)self), _Ptr, _Pvector);
		return self;
	}
	/// <summary>
	/// Polygon deleting destructor: afnw tears it down, then bit 0 of flags decides whether the
	/// memory is also freed.
	/// </summary>
	unsafe internal static void* adtn(PriveRo.Syvotro.Core.GISCore.Polygon* self, uint flags)
	{
		afnw(self);
		if((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}
	unsafe internal static void adtq(NativeTypes.Block24Slot38* self)
	{
		adtp(((NativeTypes.qm*)self));
	}
	/// <summary>
	/// Destroying one Bound does nothing here, so adts below, which calls it, has no effect either.
	/// </summary>
	unsafe internal static void adtr(PriveRo.Syvotro.Core.GISCore.Bound* _Ptr)
	{
	}
	unsafe internal static void adts(NativeTypes.qj* self, PriveRo.Syvotro.Core.GISCore.Bound* _Ptr)
	{
		adtr(_Ptr);
	}
	/// <summary>
	/// Bound is marked non-scalar, unlike the pointer element types above, so Bound ranges take the
	/// non-scalar destruction path rather than an empty one.
	/// </summary>
	unsafe internal static NativeTypes._Nonscalar_ptr_iterator_tag adtu(PriveRo.Syvotro.Core.GISCore.Bound** first, PriveRo.Syvotro.Core.GISCore.Bound** last)
	{
		return default(NativeTypes._Nonscalar_ptr_iterator_tag);
	}
	unsafe internal static void adtw(NativeTypes.qj* self, PriveRo.Syvotro.Core.GISCore.Bound* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	unsafe internal static void adua(NativeTypes.Block24Slot72* self)
	{
		adtz(((NativeTypes.qo*)self));
	}
	/// <summary>
	/// Destroying a range of Polygon pointers needs no work; the pointed-to polygons are left
	/// alone.
	/// </summary>
	unsafe internal static void adub(PriveRo.Syvotro.Core.GISCore.Polygon** _First, PriveRo.Syvotro.Core.GISCore.Polygon** _Last, NativeTypes.qg* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	unsafe internal static NativeTypes._Scalar_ptr_iterator_tag aduc(PriveRo.Syvotro.Core.GISCore.Polygon*** first, PriveRo.Syvotro.Core.GISCore.Polygon*** last)
	{
		return default(NativeTypes._Scalar_ptr_iterator_tag);
	}
	unsafe internal static void adue(NativeTypes.qg* self, PriveRo.Syvotro.Core.GISCore.Polygon** _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// Facet write-to-file routine: the body does nothing, and its size companion below returns 0.
	/// </summary>
	unsafe internal static void adwh(PriveRo.Syvotro.Core.GISCore.Facet* self, CFile* file, long key)
	{
	}
	unsafe internal static uint adwi(PriveRo.Syvotro.Core.GISCore.Facet* self, CFile* file, long key)
	{
		return 0;
	}
	/// <summary>
	/// Memory-buffer overloads mirror the file ones: nothing is written and the reported size is 0.
	/// </summary>
	unsafe internal static void adwh(PriveRo.Syvotro.Core.GISCore.Facet* self, void* pointer, long key)
	{
	}
	unsafe internal static uint adwi(PriveRo.Syvotro.Core.GISCore.Facet* self, void* pointer, long key)
	{
		return 0;
	}
	/// <summary>
	/// Facet3D follows the same pattern as Facet: empty write, size 0 for both file and buffer
	/// targets.
	/// </summary>
	unsafe internal static void adwt(PriveRo.Syvotro.Core.GISCore.Facet3D* self, CFile* file, long key)
	{
	}
	unsafe internal static uint adwu(PriveRo.Syvotro.Core.GISCore.Facet3D* self, CFile* file, long key)
	{
		return 0;
	}
	unsafe internal static void adwt(PriveRo.Syvotro.Core.GISCore.Facet3D* self, void* pointer, long key)
	{
	}
	unsafe internal static uint adwu(PriveRo.Syvotro.Core.GISCore.Facet3D* self, void* pointer, long key)
	{
		return 0;
	}
	/// <summary>
	/// The Fence's type code is the first int of the object; adxy and adxz read the same int.
	/// </summary>
	unsafe internal static int adxc(PriveRo.Syvotro.Core.GISCore.Fence* self)
	{
		return *(int*)self;
	}
	/// <summary>
	/// Maps the stored type code through adyy, e.g. 1073742339 gives 4; codes not listed give 0.
	/// </summary>
	unsafe internal static uint adxy(PriveRo.Syvotro.Core.GISCore.Fence* self)
	{
		return adyy(*(int*)self);
	}
	unsafe internal static int adxz(PriveRo.Syvotro.Core.GISCore.Fence* self)
	{
		return adyz(*(int*)self);
	}
	/// <summary>
	/// Dispatches on the stored type code: 1073742081 runs adzk, 1073742339 runs adzl, and any
	/// other code does nothing.
	/// </summary>
	unsafe internal static void adyg(PriveRo.Syvotro.Core.GISCore.Fence* self)
	{
		int num = *(int*)self;
		switch (num)
		{
			case 1073742081:
			{
				adzk(self);
				break;
			}
			case 1073742339:
			{
				adzl(self);
				break;
			}
		}
	}
	unsafe internal static int auyw(PriveRo.Syvotro.Core.GISCore.Fence* self, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		return adyj(self, locator);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool auyx(PriveRo.Syvotro.Core.GISCore.Fence* self, int index, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		return adyk(self, index, locator);
	}
	/// <summary>
	/// Convenience overload of adyx that fixes the distance at 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool adyw(PriveRo.Syvotro.Core.GISCore.Fence* self, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, int normal)
	{
		return adyx(self, locator, 0d, normal);
	}
	/// <summary>
	/// Lookup from type code to a small count: 1073742081 and 1073742850 give 1, 1073742339 and
	/// 1073742849 give 4, anything else gives 0.
	/// </summary>
	unsafe internal static uint adyy(int typeUCSO)
	{
		switch (typeUCSO)
		{
			case 1073742081:
			{
				return 1u;
			}
			case 1073742339:
			{
				return 4u;
			}
			case 1073742849:
			{
				return 4u;
			}
			case 1073742850:
			{
				return 1u;
			}
		}
		return 0u;
	}
	/// <summary>
	/// Forward mapping between the two code sets; adza reverses it, e.g. adyz(1073742849) is 263169
	/// and adza(263169) is 1073742849 again. Unknown codes give 0.
	/// </summary>
	unsafe internal static int adyz(int typeUCSO)
	{
		switch (typeUCSO)
		{
			case 1073742081:
			{
				return 262401;
			}
			case 1073742339:
			{
				return 262659;
			}
			case 1073742849:
			{
				return 263169;
			}
			case 1073742850:
			{
				return 263170;
			}
		}
		return 0;
	}
	/// <summary>
	/// Reverse mapping of adyz. It also accepts 524545 and 524803, which map to the same results as
	/// 262401 and 262659, so those pairs cannot be told apart after conversion. Unknown values give
	/// 0.
	/// </summary>
	unsafe internal static int adza(int typeImage)
	{
		switch (typeImage)
		{
			case 263170:
				return 1073742850;
			case 262401:
				return 1073742081;
			case 262659:
				return 1073742339;
			case 263169:
				return 1073742849;
			case 524545:
				return 1073742081;
			case 524803:
				return 1073742339;
		}
		return 0;
	}
	/// <summary>
	/// Null-tolerant disposal: a non-null Fence is destroyed and freed by passing flag 1 to adzd;
	/// null is ignored.
	/// </summary>
	unsafe internal static void adzc(PriveRo.Syvotro.Core.GISCore.Fence* fence)
	{
		if (fence != null)
		{
			adzd(fence, 1u);
		}
	}
	/// <summary>
	/// (~flags &amp; 1) == 0 holds exactly when bit 0 of flags is set, so this frees under the same
	/// rule as adko.
	/// </summary>
	unsafe internal static void* adzd(PriveRo.Syvotro.Core.GISCore.Fence* self, uint flags)
	{
		adxb(self);
		if((~flags & 1) == 0)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// Releases the owned base_mat held in the first pointer-sized field, if any, then zeroes that
	/// field so a second call finds null and releases nothing twice.
	/// </summary>
	unsafe internal static void adzf(PriveRo.Syvotro.Core.GISCore.qy* self)
	{
		PriveRo.Syvotro.Core.GISCore.qy.base_mat* inner = *(PriveRo.Syvotro.Core.GISCore.qy.base_mat**)self;
		if (inner != null)
		{
			adzm(inner, 1u);
		}
		*(long*)self = 0L;
	}
	unsafe internal static void* adzm(PriveRo.Syvotro.Core.GISCore.qy.base_mat* self, uint flags)
	{
		adzo(self);
		if((~flags & 1) == 0)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// LocatorZ iterators are tagged non-scalar; the arguments only drive overload choice.
	/// </summary>
	unsafe internal static NativeTypes._Nonscalar_ptr_iterator_tag adzs(NativeTypes.LocatorZIteratorBase* iterator, PriveRo.Syvotro.Core.GISCore.LocatorZ** pointer)
	{
		return default(NativeTypes._Nonscalar_ptr_iterator_tag);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.LocatorZ* adzu(NativeTypes.LocatorZIteratorBase* _It, NativeTypes._Different_checked_iterator_base_type_tag __unnamed001)
	{
		return adzt(_It);
	}
	unsafe internal static PriveRo.Syvotro.Core.GISCore.LocatorZ* adzv(NativeTypes.LocatorZIteratorBase* _It)
	{
		return adzu(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
	}
	/// <summary>
	/// Assignment copies the other array's storage into this one through abxz on the storage views,
	/// then returns self.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static PriveRo.Syvotro.Core.GISCore.LocatorZArray* abwi(PriveRo.Syvotro.Core.GISCore.LocatorZArray* self, PriveRo.Syvotro.Core.GISCore.LocatorZArray* other)
	{
		abxz(((NativeTypes.LocatorZStorage*)self), ((NativeTypes.LocatorZStorage*)other));
		return self;
	}
	/// <summary>
	/// Graph3D persistence routines: the writes do nothing and the size queries return 0 for file
	/// and buffer targets alike.
	/// </summary>
	unsafe internal static void aean(PriveRo.Syvotro.Core.GISCore.Graph3D* self, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	unsafe internal static uint aeao(PriveRo.Syvotro.Core.GISCore.Graph3D* self, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		return 0;
	}
	unsafe internal static void aean(PriveRo.Syvotro.Core.GISCore.Graph3D* self, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
	}
	unsafe internal static uint aeao(PriveRo.Syvotro.Core.GISCore.Graph3D* self, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
	{
		return 0;
	}
	/// <summary>
	/// The three Graph3D metrics here return 0 regardless of the graph's contents.
	/// </summary>
	unsafe internal static double aeaq(PriveRo.Syvotro.Core.GISCore.Graph3D* self)
	{
		return 0d;
	}
	unsafe internal static double aear(PriveRo.Syvotro.Core.GISCore.Graph3D* self)
	{
		return 0d;
	}
	unsafe internal static double aeas(PriveRo.Syvotro.Core.GISCore.Graph3D* self)
	{
		return 0d;
	}
	/// <summary>
	/// Locator lookups forward to aebd and aebg; control is passed through unchanged.
	/// </summary>
	unsafe internal static int auza(PriveRo.Syvotro.Core.GISCore.Graph3D* self, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		return aebd(self, locator, control);
	}
	unsafe internal static int auzd(PriveRo.Syvotro.Core.GISCore.Graph3D* self, PriveRo.Syvotro.Core.GISCore.LocatorZ* fLocator, PriveRo.Syvotro.Core.GISCore.LocatorZ* lLocator, [MarshalAs(UnmanagedType.U1)] bool control)
	{
		return aebg(self, fLocator, lLocator, control);
	}
	/// <summary>
	/// Returns -1 for any locator without examining it.
	/// </summary>
	unsafe internal static double aebs(PriveRo.Syvotro.Core.GISCore.Graph3D* self, PriveRo.Syvotro.Core.GISCore.Locator* locator)
	{
		return -1d;
	}
	/// <summary>
	/// Returns double.MaxValue whatever the inputs, and vert1, vert2 and minVert are not written.
	/// </summary>
	unsafe internal static double aebu(PriveRo.Syvotro.Core.GISCore.Graph3D* self, PriveRo.Syvotro.Core.GISCore.Locator* locator, PriveRo.Syvotro.Core.GISCore.Locator* vert1, PriveRo.Syvotro.Core.GISCore.Locator* vert2, PriveRo.Syvotro.Core.GISCore.Locator* minVert)
	{
		return double.MaxValue;
	}
	/// <summary>
	/// Reports no overlap with any box: the result is always false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool aebx(PriveRo.Syvotro.Core.GISCore.Graph3D* self, PriveRo.Syvotro.Core.GISCore.Box2D* box)
	{
		return false;
	}
	/// <summary>
	/// Resize overloads without a fill argument forward with 0 as the third argument, as adom does.
	/// </summary>
	unsafe internal static void aeca(NativeTypes.rb* self, ulong _Newsize)
	{
		aeca(self, _Newsize, 0L);
	}
	/// <summary>
	/// True when aegq reports a size of zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool aecb(NativeTypes.rb* self)
	{
		return aegq(self) == 0ul;
	}
	unsafe internal static void aecg(NativeTypes.rc* self, ulong _Newsize)
	{
		aecg(self, _Newsize, 0L);
	}
	unsafe internal static NativeTypes.rd* aecl(NativeTypes.rd* self)
	{
		return self;
	}
	unsafe internal static NativeTypes.rg* aeco(NativeTypes.rg* self)
	{
		return self;
	}
}
