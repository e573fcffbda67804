/*
 * Thin helpers over native-layout structs that are reached only through raw pointers, grouped by
 * container kind. The helpers set up iterators, compare them for inequality and move them on, link
 * iterator bases, return fixed element-count limits for allocators, and forward node allocate,
 * release and copy requests. Most of them make a single call, and those that return a pointer hand
 * back the pointer they received, so a call can be used directly as an argument. Iterator set-up
 * reinterprets a mutable iterator as its const counterpart, and base linking reinterprets each
 * struct as an `_Iterator_base_aux`, so each of these pairs must share a leading layout. One
 * method walks a chain of node links until a flag read from the next node is nonzero.
 */
using PriveRo.Syvotro.Core.API.Core.Kevel;
using PriveRo.Syvotro.Core.API.Data.Structures;
using PriveRo.Syvotro.Core.API.Data.Structures.Indexer;
using PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Build.Parameters;
using PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Map.Parameters;
using PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Nns.Parameters;
using PriveRo.Syvotro.Core.API.General;
using static PriveRo.Syvotro.Core.SpatialAPI.Masking;
using PriveRo.Syvotro.Core.SpatialAPI.Structures.Indexer.Dao;
using PriveRo.Syvotro.Core.Types;
using StlAdapter;
using StlAdapter.OtherPorting;
using StlAdapter.StlGeneral;
using StlAdapter.StlImpl;

using my;

partial class Module1
{

    /// <summary>
    /// Returns the negation of barn for the same pair of iterators, so for any two positions
    /// exactly one of barn and this method is true. If either method changes, keep the two in step.
    /// </summary>
    internal static unsafe bool AuConstIteratorNotEqual(App.NativeLayouts.au.const_iterator* self, App.NativeLayouts.au.const_iterator* _Right)
    {
        return !barn(self, _Right);
    }

    /// <summary>
    /// Sets up the iterator at self from a node and its owning container by viewing the iterator as
    /// a const_iterator and passing it to bbcn. It returns self so the call can be nested.
    /// </summary>
    internal static unsafe App.NativeLayouts.aw.iterator* AwIteratorInitialize(App.NativeLayouts.aw.iterator* self, App.NativeLayouts.axw._Node* _Pnode, App.NativeLayouts.aw* _Plist)
    {
        // The cast does not convert any data. It reinterprets the same memory, which works only
        // while the mutable iterator begins with the const_iterator layout. Changing one struct
        // without the other would misalign what bbcn sees.
        bbcn((App.NativeLayouts.aw.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Inequality for aw const iterators, defined as the opposite of bars, so it cannot disagree
    /// with bars.
    /// </summary>
    internal static unsafe bool AwConstIteratorNotEqual(App.NativeLayouts.aw.const_iterator* self, App.NativeLayouts.aw.const_iterator* _Right)
    {
        return !bars(self, _Right);
    }

    /// <summary>
    /// Same set-up pattern as AwIteratorInitialize, applied to OrderedIntSet. The node pointer and
    /// the set pointer reach bbcp untouched, in that order.
    /// </summary>
    internal static unsafe App.NativeLayouts.OrderedIntSet.iterator* AxIteratorInitialize(App.NativeLayouts.OrderedIntSet.iterator* self, App.NativeLayouts.axx._Node* _Pnode, App.NativeLayouts.OrderedIntSet* _Plist)
    {
        // The cast from iterator to const_iterator is what lets one set-up routine serve both
        // iterator flavours of OrderedIntSet.
        bbcp((App.NativeLayouts.OrderedIntSet.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Opposite of barw for OrderedIntSet positions. Loops that run while this returns true stop
    /// exactly when barw returns true.
    /// </summary>
    internal static unsafe bool AxConstIteratorNotEqual(App.NativeLayouts.OrderedIntSet.const_iterator* self, App.NativeLayouts.OrderedIntSet.const_iterator* _Right)
    {
        return !barw(self, _Right);
    }

    /// <summary>
    /// OrderedIntMultiMap iterator set-up: the iterator is viewed as a const_iterator and bbcr is
    /// given the node and map pointers. The pointer returned is the argument itself.
    /// </summary>
    internal static unsafe App.NativeLayouts.OrderedIntMultiMap.iterator* AyIteratorInitialize(App.NativeLayouts.OrderedIntMultiMap.iterator* self, App.NativeLayouts.axy._Node* _Pnode, App.NativeLayouts.OrderedIntMultiMap* _Plist)
    {
        bbcr((App.NativeLayouts.OrderedIntMultiMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Inequality for OrderedIntMultiMap const iterators, expressed as the negated result of basa.
    /// </summary>
    internal static unsafe bool AyConstIteratorNotEqual(App.NativeLayouts.OrderedIntMultiMap.const_iterator* self, App.NativeLayouts.OrderedIntMultiMap.const_iterator* _Right)
    {
        return !basa(self, _Right);
    }

    /// <summary>
    /// OrderedIntMap variant of the set-up wrapper, delegating to bbct through the const_iterator
    /// view of the same memory.
    /// </summary>
    internal static unsafe App.NativeLayouts.OrderedIntMap.iterator* AzIteratorInitialize(App.NativeLayouts.OrderedIntMap.iterator* self, App.NativeLayouts.axz._Node* _Pnode, App.NativeLayouts.OrderedIntMap* _Plist)
    {
        bbct((App.NativeLayouts.OrderedIntMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Negates basf, so two OrderedIntMap iterators compare unequal exactly when basf says
    /// otherwise.
    /// </summary>
    internal static unsafe bool AzConstIteratorNotEqual(App.NativeLayouts.OrderedIntMap.const_iterator* self, App.NativeLayouts.OrderedIntMap.const_iterator* _Right)
    {
        return !basf(self, _Right);
    }

    /// <summary>
    /// StringKeyMap iterator set-up through bbcv. As in the other set-up wrappers, nothing is done
    /// before or after the call apart from returning self.
    /// </summary>
    internal static unsafe App.NativeLayouts.StringKeyMap.iterator* BaIteratorInitialize(App.NativeLayouts.StringKeyMap.iterator* self, App.NativeLayouts.aya._Node* _Pnode, App.NativeLayouts.StringKeyMap* _Plist)
    {
        bbcv((App.NativeLayouts.StringKeyMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// StringKeyMap inequality, the negation of basj.
    /// </summary>
    internal static unsafe bool BaConstIteratorNotEqual(App.NativeLayouts.StringKeyMap.const_iterator* self, App.NativeLayouts.StringKeyMap.const_iterator* _Right)
    {
        return !basj(self, _Right);
    }

    /// <summary>
    /// BlobMap iterator set-up, delegating to bbcx on the const_iterator view and returning the
    /// same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.BlobMap.iterator* BbIteratorInitialize(App.NativeLayouts.BlobMap.iterator* self, App.NativeLayouts.ayb._Node* _Pnode, App.NativeLayouts.BlobMap* _Plist)
    {
        bbcx((App.NativeLayouts.BlobMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// BlobMap inequality, the negation of basn.
    /// </summary>
    internal static unsafe bool BbConstIteratorNotEqual(App.NativeLayouts.BlobMap.const_iterator* self, App.NativeLayouts.BlobMap.const_iterator* _Right)
    {
        return !basn(self, _Right);
    }

    /// <summary>
    /// PointerMap iterator set-up, delegating to bbcz with the node and map pointers unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.PointerMap.iterator* BcIteratorInitialize(App.NativeLayouts.PointerMap.iterator* self, App.NativeLayouts.ayc._Node* _Pnode, App.NativeLayouts.PointerMap* _Plist)
    {
        bbcz((App.NativeLayouts.PointerMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// PointerMap inequality, the negation of basr.
    /// </summary>
    internal static unsafe bool BcConstIteratorNotEqual(App.NativeLayouts.PointerMap.const_iterator* self, App.NativeLayouts.PointerMap.const_iterator* _Right)
    {
        return !basr(self, _Right);
    }

    /// <summary>
    /// HandleMap iterator set-up through bbdb. The iterator memory must already exist, because it
    /// is written through in place rather than allocated here.
    /// </summary>
    internal static unsafe App.NativeLayouts.HandleMap.iterator* BdIteratorInitialize(App.NativeLayouts.HandleMap.iterator* self, App.NativeLayouts.ayd._Node* _Pnode, App.NativeLayouts.HandleMap* _Plist)
    {
        bbdb((App.NativeLayouts.HandleMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// HandleMap inequality, the negation of basv.
    /// </summary>
    internal static unsafe bool BdConstIteratorNotEqual(App.NativeLayouts.HandleMap.const_iterator* self, App.NativeLayouts.HandleMap.const_iterator* _Right)
    {
        return !basv(self, _Right);
    }

    /// <summary>
    /// be iterator set-up through bbdd, using the aye node type as its node pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.be.iterator* BeIteratorInitialize(App.NativeLayouts.be.iterator* self, App.NativeLayouts.aye._Node* _Pnode, App.NativeLayouts.be* _Plist)
    {
        bbdd((App.NativeLayouts.be.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// be inequality, the negation of basz.
    /// </summary>
    internal static unsafe bool BeConstIteratorNotEqual(App.NativeLayouts.be.const_iterator* self, App.NativeLayouts.be.const_iterator* _Right)
    {
        return !basz(self, _Right);
    }

    /// <summary>
    /// bf iterator set-up through bbdf. Note that the node type here is ayh rather than ayf, so the
    /// node kinds do not follow the container letters one to one.
    /// </summary>
    internal static unsafe App.NativeLayouts.bf.iterator* BfIteratorInitialize(App.NativeLayouts.bf.iterator* self, App.NativeLayouts.ayh._Node* _Pnode, App.NativeLayouts.bf* _Plist)
    {
        bbdf((App.NativeLayouts.bf.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// bf inequality, the negation of batd.
    /// </summary>
    internal static unsafe bool BfConstIteratorNotEqual(App.NativeLayouts.bf.const_iterator* self, App.NativeLayouts.bf.const_iterator* _Right)
    {
        return !batd(self, _Right);
    }

    /// <summary>
    /// Unlike the list-style set-up wrappers, this takes an element pointer of type
    /// `IntervalsItem*` and a `_Container_base_aux*` instead of a node and an owning list. It hands
    /// both to bbdi after reinterpreting the SixteenByteRecord25 as a bh. It returns self.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord25* IntervalContainerInitialize(App.NativeLayouts.SixteenByteRecord25* self, IntervalsItem* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        // The record is treated as a bh in place. This requires SixteenByteRecord25 to start with
        // bh's layout, and it ties this method to the bh comparisons below.
        bbdi((App.NativeLayouts.bh*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Inequality for bh positions, such as those produced through IntervalContainerInitialize,
    /// defined as the opposite of bbdj.
    /// </summary>
    internal static unsafe bool BhNotEqual(App.NativeLayouts.bh* self, App.NativeLayouts.bh* _Right)
    {
        return !bbdj(self, _Right);
    }

    /// <summary>
    /// bi inequality, the negation of bbdk.
    /// </summary>
    internal static unsafe bool BiNotEqual(App.NativeLayouts.bi* self, App.NativeLayouts.bi* _Right)
    {
        return !bbdk(self, _Right);
    }

    /// <summary>
    /// bj iterator set-up through bbdl, using ayi nodes.
    /// </summary>
    internal static unsafe App.NativeLayouts.bj.iterator* BjIteratorInitialize(App.NativeLayouts.bj.iterator* self, App.NativeLayouts.ayi._Node* _Pnode, App.NativeLayouts.bj* _Plist)
    {
        bbdl((App.NativeLayouts.bj.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// bj inequality, the negation of batl.
    /// </summary>
    internal static unsafe bool BjConstIteratorNotEqual(App.NativeLayouts.bj.const_iterator* self, App.NativeLayouts.bj.const_iterator* _Right)
    {
        return !batl(self, _Right);
    }

    /// <summary>
    /// bo iterator set-up through bbdr, using ayj nodes.
    /// </summary>
    internal static unsafe App.NativeLayouts.bo.iterator* BoIteratorInitialize(App.NativeLayouts.bo.iterator* self, App.NativeLayouts.ayj._Node* _Pnode, App.NativeLayouts.bo* _Plist)
    {
        bbdr((App.NativeLayouts.bo.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// bo inequality, the negation of batt.
    /// </summary>
    internal static unsafe bool BoConstIteratorNotEqual(App.NativeLayouts.bo.const_iterator* self, App.NativeLayouts.bo.const_iterator* _Right)
    {
        return !batt(self, _Right);
    }

    /// <summary>
    /// bq iterator set-up through bbdu, using ayk nodes.
    /// </summary>
    internal static unsafe App.NativeLayouts.bq.iterator* BqIteratorInitialize(App.NativeLayouts.bq.iterator* self, App.NativeLayouts.ayk._Node* _Pnode, App.NativeLayouts.bq* _Plist)
    {
        bbdu((App.NativeLayouts.bq.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// bq inequality, the negation of baty.
    /// </summary>
    internal static unsafe bool BqConstIteratorNotEqual(App.NativeLayouts.bq.const_iterator* self, App.NativeLayouts.bq.const_iterator* _Right)
    {
        return !baty(self, _Right);
    }

    /// <summary>
    /// First of two steps that prepare an iterator base. The bdh struct is viewed as WordBlock43
    /// and passed to LinkIteratorBaseBdw, which views it again as `_Iterator_base_aux` for arpf.
    /// All three views share one address, so all three layouts must agree at the start.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdh* InitIteratorBaseBdh(App.NativeLayouts.bdh* self)
    {
        // The inner method's returned pointer is ignored, because it equals self.
        LinkIteratorBaseBdw((App.NativeLayouts.WordBlock43*)self);
        return self;
    }

    /// <summary>
    /// The bd types map to WordBlock numbers that are not in sequence, for example bdi to
    /// WordBlock87 and bdj to WordBlock63. When adding a type, do not copy the block number from a
    /// neighbour.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdi* InitIteratorBaseBdi(App.NativeLayouts.bdi* self)
    {
        LinkIteratorBaseBdx((App.NativeLayouts.WordBlock87*)self);
        return self;
    }

    /// <summary>
    /// bdj is viewed as WordBlock63 before linking.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdj* InitIteratorBaseBdj(App.NativeLayouts.bdj* self)
    {
        LinkIteratorBaseBdy((App.NativeLayouts.WordBlock63*)self);
        return self;
    }

    /// <summary>
    /// bdk is viewed as WordBlock60 before linking.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdk* InitIteratorBaseBdk(App.NativeLayouts.bdk* self)
    {
        LinkIteratorBaseBdz((App.NativeLayouts.WordBlock60*)self);
        return self;
    }

    /// <summary>
    /// bdl is viewed as WordBlock77, then linked through LinkIteratorBaseBea.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdl* InitIteratorBaseBdl(App.NativeLayouts.bdl* self)
    {
        LinkIteratorBaseBea((App.NativeLayouts.WordBlock77*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bdm* InitIteratorBaseBdm(App.NativeLayouts.bdm* self)
    {
        LinkIteratorBaseBeb((App.NativeLayouts.WordBlock74*)self);
        return self;
    }

    /// <summary>
    /// bdn and bdo use the adjacent blocks WordBlock66 and WordBlock65 in descending order, another
    /// sign that the mapping is fixed per type rather than computed.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdn* InitIteratorBaseBdn(App.NativeLayouts.bdn* self)
    {
        LinkIteratorBaseBec((App.NativeLayouts.WordBlock66*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bdo* InitIteratorBaseBdo(App.NativeLayouts.bdo* self)
    {
        LinkIteratorBaseBed((App.NativeLayouts.WordBlock65*)self);
        return self;
    }

    /// <summary>
    /// bdp is viewed as WordBlock61.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdp* InitIteratorBaseBdp(App.NativeLayouts.bdp* self)
    {
        LinkIteratorBaseBee((App.NativeLayouts.WordBlock61*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bdq* InitIteratorBaseBdq(App.NativeLayouts.bdq* self)
    {
        LinkIteratorBaseBef((App.NativeLayouts.WordBlock70*)self);
        return self;
    }

    /// <summary>
    /// bdr and bds use WordBlock80 and WordBlock81.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdr* InitIteratorBaseBdr(App.NativeLayouts.bdr* self)
    {
        LinkIteratorBaseBeg((App.NativeLayouts.WordBlock80*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bds* InitIteratorBaseBds(App.NativeLayouts.bds* self)
    {
        LinkIteratorBaseBeh((App.NativeLayouts.WordBlock81*)self);
        return self;
    }

    /// <summary>
    /// bdt is viewed as WordBlock79.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdt* InitIteratorBaseBdt(App.NativeLayouts.bdt* self)
    {
        LinkIteratorBaseBei((App.NativeLayouts.WordBlock79*)self);
        return self;
    }

    /// <summary>
    /// bdu and bdv use WordBlock73 and WordBlock72.
    /// </summary>
    internal static unsafe App.NativeLayouts.bdu* InitIteratorBaseBdu(App.NativeLayouts.bdu* self)
    {
        LinkIteratorBaseBej((App.NativeLayouts.WordBlock73*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bdv* InitIteratorBaseBdv(App.NativeLayouts.bdv* self)
    {
        LinkIteratorBaseBek((App.NativeLayouts.WordBlock72*)self);
        return self;
    }

    /// <summary>
    /// Second step of base linking. Apart from the pointer type, this and the fourteen methods
    /// below are identical: each hands the `_Iterator_base_aux` view to arpf. Each returns the
    /// typed pointer, so its typed caller stays free of further casts.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordBlock43* LinkIteratorBaseBdw(App.NativeLayouts.WordBlock43* self)
    {
        // arpf receives the common base view. Any change to the base layout therefore affects all
        // fifteen WordBlock types at once.
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock87* LinkIteratorBaseBdx(App.NativeLayouts.WordBlock87* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock63* LinkIteratorBaseBdy(App.NativeLayouts.WordBlock63* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock60* LinkIteratorBaseBdz(App.NativeLayouts.WordBlock60* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock77* LinkIteratorBaseBea(App.NativeLayouts.WordBlock77* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock74* LinkIteratorBaseBeb(App.NativeLayouts.WordBlock74* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock66* LinkIteratorBaseBec(App.NativeLayouts.WordBlock66* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock65* LinkIteratorBaseBed(App.NativeLayouts.WordBlock65* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock61* LinkIteratorBaseBee(App.NativeLayouts.WordBlock61* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock70* LinkIteratorBaseBef(App.NativeLayouts.WordBlock70* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock80* LinkIteratorBaseBeg(App.NativeLayouts.WordBlock80* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock81* LinkIteratorBaseBeh(App.NativeLayouts.WordBlock81* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock79* LinkIteratorBaseBei(App.NativeLayouts.WordBlock79* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock73* LinkIteratorBaseBej(App.NativeLayouts.WordBlock73* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe App.NativeLayouts.WordBlock72* LinkIteratorBaseBek(App.NativeLayouts.WordBlock72* self)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Raises a requested limit to at least one: 0 gives 1, 5 gives 5, and any nonzero value passes
    /// through unchanged, so zero can never come out.
    /// </summary>
    internal static unsafe ulong StyleAllocatorMaxSizeValue(ulong maxCount)
    {
        // The comparison is strict. The only input that changes is zero, which becomes 1.
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// Returns a fixed element-count limit for StyleAllocator. Because the constant is nonzero, the
    /// clamp takes its first branch and the constant is returned as written.
    /// </summary>
    internal static unsafe ulong AjeMaxSize(App.NativeLayouts.StyleAllocator* self)
    {
        // Limits differ between allocator kinds, so do not copy a constant from one method to
        // another when editing.
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// The limit for ParseTreeAllocator is a different constant from StyleAllocator's. The same
    /// clamp pattern applies, leaving it unchanged.
    /// </summary>
    internal static unsafe ulong ApuMaxSize(App.NativeLayouts.ParseTreeAllocator* self)
    {
        ulong maxCount = 256204778801521550UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// EditActionAllocator shares its constant with StyleAllocator, TableAllocator,
    /// BaseMapDirectoryAllocator, ThemeAllocator and QualitativeInflectionAllocator.
    /// </summary>
    internal static unsafe ulong ApyMaxSize(App.NativeLayouts.EditActionAllocator* self)
    {
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    internal static unsafe ulong WlMaxSize(App.NativeLayouts.TableAllocator* self)
    {
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    internal static unsafe ulong AqdMaxSize(App.NativeLayouts.BaseMapDirectoryAllocator* self)
    {
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// TinBlockAllocator shares its constant with ThemeInflectionAllocator.
    /// </summary>
    internal static unsafe ulong AqhMaxSize(App.NativeLayouts.TinBlockAllocator* self)
    {
        ulong maxCount = 576460752303423487UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// ShellBlockAllocator shares its constant with PreviewHeaderAllocator.
    /// </summary>
    internal static unsafe ulong AqlMaxSize(App.NativeLayouts.ShellBlockAllocator* self)
    {
        ulong maxCount = 461168601842738790UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// NodeBlockAllocator has a constant used by no other allocator in this group.
    /// </summary>
    internal static unsafe ulong AqpMaxSize(App.NativeLayouts.NodeBlockAllocator* self)
    {
        ulong maxCount = 384307168202282325UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// ArcBlockAllocator has its own constant. As everywhere here, the clamp to at least one does
    /// not alter it.
    /// </summary>
    internal static unsafe ulong AqtMaxSize(App.NativeLayouts.ArcBlockAllocator* self)
    {
        ulong maxCount = 329406144173384850UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// Returns whatever bcia gives for the count with a zero second argument. No count check
    /// happens here, so a zero or very large count reaches bcia as given.
    /// </summary>
    internal static unsafe App.NativeLayouts.axu._Node* AllocateAxuNodes(App.NativeLayouts.bbs* self, ulong _Count)
    {
        return bcia(_Count, 0L);
    }

    /// <summary>
    /// Only the node pointer is forwarded. Node kinds differ in their release helper: axu, axx,
    /// axy, axz, ayc, aye and ayk use NoOp helpers, while axv, axw, aya, ayb, ayd, ayh, ayi and ayj
    /// use Destroy helpers.
    /// </summary>
    internal static unsafe void DeallocateAxuNode(App.NativeLayouts.bbs* self, App.NativeLayouts.axu._Node* _Ptr)
    {
        NoOpAxuNodeValue(_Ptr);
    }

    /// <summary>
    /// Both arguments are addresses of node-pointer slots. They reach CopyAxuNode in the order
    /// given, so call sites must follow that helper's argument order.
    /// </summary>
    internal static unsafe void ConstructAxuNodeLink(App.NativeLayouts.bbt* self, App.NativeLayouts.axu._Node** _Ptr, App.NativeLayouts.axu._Node** _Val)
    {
        CopyAxuNode(_Ptr, _Val);
    }

    /// <summary>
    /// Applies bbfv to the iterator and returns the same pointer. The result aliases the argument,
    /// so no copy of the earlier position survives; a caller that needs the old position must copy
    /// it first.
    /// </summary>
    internal static unsafe App.NativeLayouts.aq.const_iterator* AqConstIteratorIncrement(App.NativeLayouts.aq.const_iterator* self)
    {
        bbfv(self);
        return self;
    }

    /// <summary>
    /// axv nodes are obtained from bcie with the count and a zero second argument, returned without
    /// any check.
    /// </summary>
    internal static unsafe App.NativeLayouts.axv._Node* AllocateAxvNodes(App.NativeLayouts.bbu* self, ulong _Count)
    {
        return bcie(_Count, 0L);
    }

    /// <summary>
    /// axv nodes are released through DestroyAxvNode rather than a NoOp helper.
    /// </summary>
    internal static unsafe void DeallocateAxvNode(App.NativeLayouts.bbu* self, App.NativeLayouts.axv._Node* _Ptr)
    {
        DestroyAxvNode(_Ptr);
    }

    /// <summary>
    /// Copies between two axv node-pointer slots, keeping the caller's argument order.
    /// </summary>
    internal static unsafe void ConstructAxvNodeLink(App.NativeLayouts.bbv* self, App.NativeLayouts.axv._Node** _Ptr, App.NativeLayouts.axv._Node** _Val)
    {
        CopyAxvNode(_Ptr, _Val);
    }

    /// <summary>
    /// SearchWayAllocator shares its constant with ScaleInflectionAllocator.
    /// </summary>
    internal static unsafe ulong AroMaxSize(App.NativeLayouts.SearchWayAllocator* self)
    {
        ulong maxCount = 1152921504606846975UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// axw nodes are obtained from bcii. These are the node type passed to AwIteratorInitialize.
    /// </summary>
    internal static unsafe App.NativeLayouts.axw._Node* AllocateAxwNodes(App.NativeLayouts.bbx* self, ulong _Count)
    {
        return bcii(_Count, 0L);
    }

    /// <summary>
    /// axw nodes are released through DestroyAxwNode.
    /// </summary>
    internal static unsafe void DeallocateAxwNode(App.NativeLayouts.bbx* self, App.NativeLayouts.axw._Node* _Ptr)
    {
        DestroyAxwNode(_Ptr);
    }

    internal static unsafe void ConstructAxwNodeLink(App.NativeLayouts.bby* self, App.NativeLayouts.axw._Node** _Ptr, App.NativeLayouts.axw._Node** _Val)
    {
        CopyAxwNode(_Ptr, _Val);
    }

    /// <summary>
    /// axx nodes are obtained from bcim. These are the node type used by OrderedIntSet iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.axx._Node* AllocateAxxNodes(App.NativeLayouts.bbz* self, ulong _Count)
    {
        return bcim(_Count, 0L);
    }

    /// <summary>
    /// axx nodes are released through NoOpAxxNodeValue.
    /// </summary>
    internal static unsafe void DeallocateAxxNode(App.NativeLayouts.bbz* self, App.NativeLayouts.axx._Node* _Ptr)
    {
        NoOpAxxNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAxxNodeLink(App.NativeLayouts.bca* self, App.NativeLayouts.axx._Node** _Ptr, App.NativeLayouts.axx._Node** _Val)
    {
        CopyAxxNode(_Ptr, _Val);
    }

    /// <summary>
    /// axy nodes are obtained from bciq. These are the node type for OrderedIntMultiMap iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.axy._Node* AllocateAxyNodes(App.NativeLayouts.bcb* self, ulong _Count)
    {
        return bciq(_Count, 0L);
    }

    internal static unsafe void DeallocateAxyNode(App.NativeLayouts.bcb* self, App.NativeLayouts.axy._Node* _Ptr)
    {
        NoOpAxyNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAxyNodeLink(App.NativeLayouts.bcc* self, App.NativeLayouts.axy._Node** _Ptr, App.NativeLayouts.axy._Node** _Val)
    {
        CopyAxyNode(_Ptr, _Val);
    }

    /// <summary>
    /// axz nodes are obtained from bciu. These are the node type for OrderedIntMap iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.axz._Node* AllocateAxzNodes(App.NativeLayouts.bcd* self, ulong _Count)
    {
        return bciu(_Count, 0L);
    }

    internal static unsafe void DeallocateAxzNode(App.NativeLayouts.bcd* self, App.NativeLayouts.axz._Node* _Ptr)
    {
        NoOpAxzNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAxzNodeLink(App.NativeLayouts.bce* self, App.NativeLayouts.axz._Node** _Ptr, App.NativeLayouts.axz._Node** _Val)
    {
        CopyAxzNode(_Ptr, _Val);
    }

    /// <summary>
    /// aya nodes are obtained from bciy. These are the node type for StringKeyMap, whose nodes are
    /// released through a Destroy helper.
    /// </summary>
    internal static unsafe App.NativeLayouts.aya._Node* AllocateAyaNodes(App.NativeLayouts.bcf* self, ulong _Count)
    {
        return bciy(_Count, 0L);
    }

    internal static unsafe void DeallocateAyaNode(App.NativeLayouts.bcf* self, App.NativeLayouts.aya._Node* _Ptr)
    {
        DestroyAyaNode(_Ptr);
    }

    internal static unsafe void ConstructAyaNodeLink(App.NativeLayouts.bcg* self, App.NativeLayouts.aya._Node** _Ptr, App.NativeLayouts.aya._Node** _Val)
    {
        CopyAyaNode(_Ptr, _Val);
    }

    /// <summary>
    /// ayb nodes are obtained from bcjc. These are the node type for BlobMap.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayb._Node* AllocateAybNodes(App.NativeLayouts.bch* self, ulong _Count)
    {
        return bcjc(_Count, 0L);
    }

    internal static unsafe void DeallocateAybNode(App.NativeLayouts.bch* self, App.NativeLayouts.ayb._Node* _Ptr)
    {
        DestroyAybNode(_Ptr);
    }

    internal static unsafe void ConstructAybNodeLink(App.NativeLayouts.bci* self, App.NativeLayouts.ayb._Node** _Ptr, App.NativeLayouts.ayb._Node** _Val)
    {
        CopyAybNode(_Ptr, _Val);
    }

    /// <summary>
    /// ayc nodes are obtained from bcjg. These are the node type for PointerMap, whose release goes
    /// through a NoOp helper.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayc._Node* AllocateAycNodes(App.NativeLayouts.bcj* self, ulong _Count)
    {
        return bcjg(_Count, 0L);
    }

    internal static unsafe void DeallocateAycNode(App.NativeLayouts.bcj* self, App.NativeLayouts.ayc._Node* _Ptr)
    {
        NoOpAycNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAycNodeLink(App.NativeLayouts.bck* self, App.NativeLayouts.ayc._Node** _Ptr, App.NativeLayouts.ayc._Node** _Val)
    {
        CopyAycNode(_Ptr, _Val);
    }

    /// <summary>
    /// ayd nodes are obtained from bcjk. These are the node type for HandleMap.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayd._Node* AllocateAydNodes(App.NativeLayouts.bcl* self, ulong _Count)
    {
        return bcjk(_Count, 0L);
    }

    internal static unsafe void DeallocateAydNode(App.NativeLayouts.bcl* self, App.NativeLayouts.ayd._Node* _Ptr)
    {
        DestroyAydNode(_Ptr);
    }

    internal static unsafe void ConstructAydNodeLink(App.NativeLayouts.bcm* self, App.NativeLayouts.ayd._Node** _Ptr, App.NativeLayouts.ayd._Node** _Val)
    {
        CopyAydNode(_Ptr, _Val);
    }

    /// <summary>
    /// aye nodes are obtained from bcjo. These are the node type for be iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.aye._Node* AllocateAyeNodes(App.NativeLayouts.bcn* self, ulong _Count)
    {
        return bcjo(_Count, 0L);
    }

    internal static unsafe void DeallocateAyeNode(App.NativeLayouts.bcn* self, App.NativeLayouts.aye._Node* _Ptr)
    {
        NoOpAyeNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAyeNodeLink(App.NativeLayouts.bco* self, App.NativeLayouts.aye._Node** _Ptr, App.NativeLayouts.aye._Node** _Val)
    {
        CopyAyeNode(_Ptr, _Val);
    }

    /// <summary>
    /// Starting from `_Pnode`, this follows the link read through bamu for as long as the flag that
    /// bazw reads on the linked node is zero. It returns the last node reached. If the start node's
    /// linked node already has a nonzero flag, the start node is returned unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayg._Node* FindFirstLeafNode(App.NativeLayouts.ayg._Node* _Pnode)
    {
        // Example: for the chain A→B→C, where B's flag is 0 and C's flag is 1, the first test sees
        // 0 and moves to B, and the second sees 1 and stops, so B is returned. Precondition: the
        // chain must reach a nonzero flag before any null link, because each link is dereferenced
        // directly.
        while (*bazw((App.NativeLayouts.ayg._Node*)(*bamu(_Pnode))) == 0)
        {
            // The link is read through bamu a second time rather than reused from the test. Both
            // reads must therefore give the same node.
            _Pnode = (App.NativeLayouts.ayg._Node*)(*bamu(_Pnode));
        }

        return _Pnode;
    }

    /// <summary>
    /// ayh nodes are obtained from bcjt. These are the node type for bf iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayh._Node* AllocateAyhNodes(App.NativeLayouts.bct* self, ulong _Count)
    {
        return bcjt(_Count, 0L);
    }

    internal static unsafe void DeallocateAyhNode(App.NativeLayouts.bct* self, App.NativeLayouts.ayh._Node* _Ptr)
    {
        DestroyAyhNode(_Ptr);
    }

    internal static unsafe void ConstructAyhNodeLink(App.NativeLayouts.bcu* self, App.NativeLayouts.ayh._Node** _Ptr, App.NativeLayouts.ayh._Node** _Val)
    {
        CopyAyhNode(_Ptr, _Val);
    }

    internal static unsafe ulong AvdMaxSize(App.NativeLayouts.PreviewHeaderAllocator* self)
    {
        ulong maxCount = 461168601842738790UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// IntervalItemAllocator shares its constant with ThemeInflectionInt64Allocator.
    /// </summary>
    internal static unsafe ulong AvhMaxSize(App.NativeLayouts.IntervalItemAllocator* self)
    {
        ulong maxCount = 768614336404564650UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// ayi nodes are obtained from bcjx. These are the node type for bj iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayi._Node* AllocateAyiNodes(App.NativeLayouts.bcw* self, ulong _Count)
    {
        return bcjx(_Count, 0L);
    }

    internal static unsafe void DeallocateAyiNode(App.NativeLayouts.bcw* self, App.NativeLayouts.ayi._Node* _Ptr)
    {
        DestroyAyiNode(_Ptr);
    }

    internal static unsafe void ConstructAyiNodeLink(App.NativeLayouts.bcx* self, App.NativeLayouts.ayi._Node** _Ptr, App.NativeLayouts.ayi._Node** _Val)
    {
        CopyAyiNode(_Ptr, _Val);
    }

    internal static unsafe ulong AvtMaxSize(App.NativeLayouts.ThemeInflectionAllocator* self)
    {
        ulong maxCount = 576460752303423487UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    internal static unsafe ulong AvxMaxSize(App.NativeLayouts.ThemeInflectionInt64Allocator* self)
    {
        ulong maxCount = 768614336404564650UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    internal static unsafe ulong AwbMaxSize(App.NativeLayouts.ThemeAllocator* self)
    {
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    internal static unsafe ulong AwfMaxSize(App.NativeLayouts.ScaleInflectionAllocator* self)
    {
        ulong maxCount = 1152921504606846975UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// ayj nodes are obtained from bckb. These are the node type for bo iterators.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayj._Node* AllocateAyjNodes(App.NativeLayouts.bdc* self, ulong _Count)
    {
        return bckb(_Count, 0L);
    }

    internal static unsafe void DeallocateAyjNode(App.NativeLayouts.bdc* self, App.NativeLayouts.ayj._Node* _Ptr)
    {
        DestroyAyjNode(_Ptr);
    }

    internal static unsafe void ConstructAyjNodeLink(App.NativeLayouts.bdd* self, App.NativeLayouts.ayj._Node** _Ptr, App.NativeLayouts.ayj._Node** _Val)
    {
        CopyAyjNode(_Ptr, _Val);
    }

    internal static unsafe ulong AwrMaxSize(App.NativeLayouts.QualitativeInflectionAllocator* self)
    {
        ulong maxCount = 2305843009213693951UL;
        ulong limited = (maxCount > 0UL) ? maxCount : 1UL;
        return limited;
    }

    /// <summary>
    /// ayk nodes are obtained from bckf. These are the node type for bq iterators, and they are
    /// released through a NoOp helper.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayk._Node* AllocateAykNodes(App.NativeLayouts.bdf* self, ulong _Count)
    {
        return bckf(_Count, 0L);
    }

    internal static unsafe void DeallocateAykNode(App.NativeLayouts.bdf* self, App.NativeLayouts.ayk._Node* _Ptr)
    {
        NoOpAykNodeValue(_Ptr);
    }

    internal static unsafe void ConstructAykNodeLink(App.NativeLayouts.bdg* self, App.NativeLayouts.ayk._Node** _Ptr, App.NativeLayouts.ayk._Node** _Val)
    {
        CopyAykNode(_Ptr, _Val);
    }

    /// <summary>
    /// StyleIterator inequality, the negation of bbgu. The named iterator types below follow the
    /// same pattern, each with its own comparison helper.
    /// </summary>
    internal static unsafe bool AaNotEqual(App.NativeLayouts.StyleIterator* self, App.NativeLayouts.StyleIterator* _Right)
    {
        return !bbgu(self, _Right);
    }

    internal static unsafe bool AhNotEqual(App.NativeLayouts.EditActionIterator* self, App.NativeLayouts.EditActionIterator* _Right)
    {
        return !bbgv(self, _Right);
    }

    internal static unsafe bool AjNotEqual(App.NativeLayouts.BaseMapDirectoryIterator* self, App.NativeLayouts.BaseMapDirectoryIterator* _Right)
    {
        return !bbgw(self, _Right);
    }

    /// <summary>
    /// TinBlockIterator inequality, the negation of bbgx.
    /// </summary>
    internal static unsafe bool AmNotEqual(App.NativeLayouts.TinBlockIterator* self, App.NativeLayouts.TinBlockIterator* _Right)
    {
        return !bbgx(self, _Right);
    }

    internal static unsafe bool AnNotEqual(App.NativeLayouts.ShellBlockIterator* self, App.NativeLayouts.ShellBlockIterator* _Right)
    {
        return !bbgy(self, _Right);
    }

    /// <summary>
    /// NodeBlockIterator inequality, the negation of bbgz.
    /// </summary>
    internal static unsafe bool AoNotEqual(App.NativeLayouts.NodeBlockIterator* self, App.NativeLayouts.NodeBlockIterator* _Right)
    {
        return !bbgz(self, _Right);
    }

    internal static unsafe bool ApNotEqual(App.NativeLayouts.ArcBlockIterator* self, App.NativeLayouts.ArcBlockIterator* _Right)
    {
        return !bbha(self, _Right);
    }

    /// <summary>
    /// Applies bbhb to the au const iterator in place and returns the same pointer, so any copy of
    /// the earlier position must be made by the caller beforehand.
    /// </summary>
    internal static unsafe App.NativeLayouts.au.const_iterator* AuConstIteratorIncrement(App.NativeLayouts.au.const_iterator* self)
    {
        bbhb(self);
        return self;
    }

    /// <summary>
    /// av inequality, the negation of bbhc.
    /// </summary>
    internal static unsafe bool AvNotEqual(App.NativeLayouts.av* self, App.NativeLayouts.av* _Right)
    {
        return !bbhc(self, _Right);
    }

    /// <summary>
    /// Moves an aw const iterator through bbhd and returns the same pointer. It pairs with
    /// AwConstIteratorNotEqual in loops.
    /// </summary>
    internal static unsafe App.NativeLayouts.aw.const_iterator* AwConstIteratorIncrement(App.NativeLayouts.aw.const_iterator* self)
    {
        bbhd(self);
        return self;
    }

    /// <summary>
    /// OrderedIntSet const iterator step through bbhe, returning the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.OrderedIntSet.const_iterator* AxConstIteratorIncrement(App.NativeLayouts.OrderedIntSet.const_iterator* self)
    {
        bbhe(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.OrderedIntMultiMap.const_iterator* AyConstIteratorIncrement(App.NativeLayouts.OrderedIntMultiMap.const_iterator* self)
    {
        bbhf(self);
        return self;
    }

    /// <summary>
    /// OrderedIntMap const iterator step through bbhg, returning the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.OrderedIntMap.const_iterator* AzConstIteratorIncrement(App.NativeLayouts.OrderedIntMap.const_iterator* self)
    {
        bbhg(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.StringKeyMap.const_iterator* BaConstIteratorIncrement(App.NativeLayouts.StringKeyMap.const_iterator* self)
    {
        bbhh(self);
        return self;
    }

    /// <summary>
    /// BlobMap const iterator step through bbhi, returning the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.BlobMap.const_iterator* BbConstIteratorIncrement(App.NativeLayouts.BlobMap.const_iterator* self)
    {
        bbhi(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.PointerMap.const_iterator* BcConstIteratorIncrement(App.NativeLayouts.PointerMap.const_iterator* self)
    {
        bbhj(self);
        return self;
    }

    /// <summary>
    /// HandleMap const iterator step through bbhk, returning the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.HandleMap.const_iterator* BdConstIteratorIncrement(App.NativeLayouts.HandleMap.const_iterator* self)
    {
        bbhk(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.be.const_iterator* BeConstIteratorIncrement(App.NativeLayouts.be.const_iterator* self)
    {
        bbhl(self);
        return self;
    }

    internal static unsafe App.NativeLayouts.bf.const_iterator* BfConstIteratorIncrement(App.NativeLayouts.bf.const_iterator* self)
    {
        bbhm(self);
        return self;
    }

    /// <summary>
    /// bg inequality, the negation of bbhn.
    /// </summary>
    internal static unsafe bool BgNotEqual(App.NativeLayouts.bg* self, App.NativeLayouts.bg* _Right)
    {
        return !bbhn(self, _Right);
    }

    /// <summary>
    /// bj const iterator step through bbho. The result aliases the argument.
    /// </summary>
    internal static unsafe App.NativeLayouts.bj.const_iterator* BjConstIteratorIncrement(App.NativeLayouts.bj.const_iterator* self)
    {
        bbho(self);
        return self;
    }

    /// <summary>
    /// bk, bl, bm and bn each compare through their own helper, from bbhp to bbhs, and negate the
    /// result.
    /// </summary>
    internal static unsafe bool BkNotEqual(App.NativeLayouts.bk* self, App.NativeLayouts.bk* _Right)
    {
        return !bbhp(self, _Right);
    }

    internal static unsafe bool BlNotEqual(App.NativeLayouts.bl* self, App.NativeLayouts.bl* _Right)
    {
        return !bbhq(self, _Right);
    }

    internal static unsafe bool BmNotEqual(App.NativeLayouts.bm* self, App.NativeLayouts.bm* _Right)
    {
        return !bbhr(self, _Right);
    }

    internal static unsafe bool BnNotEqual(App.NativeLayouts.bn* self, App.NativeLayouts.bn* _Right)
    {
        return !bbhs(self, _Right);
    }

    /// <summary>
    /// bo const iterator step through bbht, returning the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.bo.const_iterator* BoConstIteratorIncrement(App.NativeLayouts.bo.const_iterator* self)
    {
        bbht(self);
        return self;
    }

    /// <summary>
    /// bp inequality, the negation of bbhu.
    /// </summary>
    internal static unsafe bool BpNotEqual(App.NativeLayouts.bp* self, App.NativeLayouts.bp* _Right)
    {
        return !bbhu(self, _Right);
    }

    /// <summary>
    /// bq const iterator step through bbhv, returning the same pointer. It pairs with
    /// BqConstIteratorNotEqual when iterating.
    /// </summary>
    internal static unsafe App.NativeLayouts.bq.const_iterator* BqConstIteratorIncrement(App.NativeLayouts.bq.const_iterator* self)
    {
        bbhv(self);
        return self;
    }
}
