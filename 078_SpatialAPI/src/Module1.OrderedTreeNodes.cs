/*
 * Gives the ordered trees, linked lists and typed allocators of Module1 their small pointer
 * helpers. Begin functions fill a caller-owned iterator with a tree's leftmost node and return the
 * same pointer. Min and Max walk a subtree's left or right links until the next child is nil.
 * Allocate helpers pass the requested count to a matching storage routine, and Deallocate helpers
 * hand the block to delete without using the allocator or the count. Key-comparer and pass-through
 * functions return one of their arguments unchanged. Left and Next accessors, and the iterator
 * initializers that cast to a const form, depend on the fields these functions read sitting first
 * in their structs.
 */
using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Common.Localization;
using App.NativeLayouts;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Frees the block through delete alone. The allocator and num take no part, so a call with num
    /// 0 frees exactly as one with num 1000.
    /// </summary>
    internal static unsafe void DeallocateSearchWay(SearchWayAllocator* aroVar, PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* pSearchWay, ulong num)
    {
        delete(pSearchWay);
    }
    /// <summary>
    /// AwTreeLeftmost returns a slot that holds the leftmost node pointer. That slot is read, and
    /// the node found there and the tree itself seed the iterator. The iterator is storage the
    /// caller owns: it is filled in place and returned, so calls can be nested.
    /// </summary>
    internal static unsafe AwTree.iterator* AwTreeBegin(AwTree* awVar, AwTree.iterator* pIterator)
    {
        // The leftmost slot is read before AwIteratorInitialize runs, so the tree must already be
        // set up when Begin is called.
        AwIteratorInitialize(pIterator, *AwTreeLeftmost(awVar), awVar);
        return pIterator;
    }
    /// <summary>
    /// The tree is never read. The caller's comparer comes back unchanged and nothing is written
    /// into it, so the returned pointer has the same lifetime as the argument.
    /// </summary>
    internal static unsafe ChComparer* AwTreeKeyComparer(AwTree* awVar, ChComparer* chVar)
    {
        return chVar;
    }
    /// <summary>
    /// Returns the first allocator and ignores the second, so the result is the very object the
    /// caller passed in, not a copy.
    /// </summary>
    [SpecialName]
    internal static unsafe ArtAllocator* PassThroughArt(ArtAllocator* artVar, ArtAllocator* artVar2)
    {
        return artVar;
    }
    /// <summary>
    /// Follows the same steps as AwTreeBegin. The leftmost slot of the set is read, and its node
    /// starts the caller's iterator.
    /// </summary>
    internal static unsafe OrderedIntSet.iterator* OrderedIntSetBegin(OrderedIntSet* axVar, OrderedIntSet.iterator* iteratorAx)
    {
        AxIteratorInitialize(iteratorAx, *OrderedIntSetLeftmost(axVar), axVar);
        return iteratorAx;
    }
    /// <summary>
    /// OrderedIntMultiMap and BlobMap use this IntLessComparer type too. As in every key-comparer
    /// helper here, the container is ignored and the argument is returned.
    /// </summary>
    internal static unsafe IntLessComparer* OrderedIntSetKeyComparer(OrderedIntSet* axVar, IntLessComparer* ciVar)
    {
        return ciVar;
    }
    /// <summary>
    /// Returns the first argument and never reads the second.
    /// </summary>
    [SpecialName]
    internal static unsafe IntMapAllocator* PassThroughIntMapAllocator(IntMapAllocator* asbVar, IntMapAllocator* asbVar2)
    {
        return asbVar;
    }
    /// <summary>
    /// Gives the multimap the same begin logic: the iterator is set to the node held in the
    /// leftmost slot and returned.
    /// </summary>
    internal static unsafe OrderedIntMultiMap.iterator* OrderedIntMultiMapBegin(OrderedIntMultiMap* ayVar, OrderedIntMultiMap.iterator* iteratorAy)
    {
        AyIteratorInitialize(iteratorAy, *OrderedIntMultiMapLeftmost(ayVar), ayVar);
        return iteratorAy;
    }
    internal static unsafe IntLessComparer* OrderedIntMultiMapKeyComparer(OrderedIntMultiMap* ayVar, IntLessComparer* ciVar)
    {
        return ciVar;
    }
    /// <summary>
    /// Returns the first argument. The second argument is ignored.
    /// </summary>
    [SpecialName]
    internal static unsafe IntSetAllocator* PassThroughIntSetAllocator(IntSetAllocator* asjVar, IntSetAllocator* asjVar2)
    {
        return asjVar;
    }
    /// <summary>
    /// The iterator starts at the leftmost node of the map and is handed back, which lets the
    /// result feed straight into another call.
    /// </summary>
    internal static unsafe OrderedIntMap.iterator* OrderedIntMapBegin(OrderedIntMap* azVar, OrderedIntMap.iterator* pIterator)
    {
        AzIteratorInitialize(pIterator, *OrderedIntMapLeftmost(azVar), azVar);
        return pIterator;
    }
    /// <summary>
    /// OrderedIntMap takes a ChComparer, which AwTree, StringKeyMap, PointerMap and HandleMap also
    /// use. Only the comparer argument is returned.
    /// </summary>
    internal static unsafe ChComparer* OrderedIntMapKeyComparer(OrderedIntMap* azVar, ChComparer* chVar)
    {
        return chVar;
    }
    [SpecialName]
    internal static unsafe IntMultiMapAllocator* PassThroughIntMultiMapAllocator(IntMultiMapAllocator* assVar, IntMultiMapAllocator* assVar2)
    {
        return assVar;
    }
    /// <summary>
    /// The iterator is seeded from the node stored in StringKeyMapLeftmost's slot, so the map must
    /// be initialized before this call.
    /// </summary>
    internal static unsafe StringKeyMap.iterator* StringKeyMapBegin(StringKeyMap* baVar, StringKeyMap.iterator* iteratorBa)
    {
        BaIteratorInitialize(iteratorBa, *StringKeyMapLeftmost(baVar), baVar);
        return iteratorBa;
    }
    /// <summary>
    /// Returns the comparer unchanged. The map pointer is never read.
    /// </summary>
    internal static unsafe ChComparer* StringKeyMapKeyComparer(StringKeyMap* baVar, ChComparer* chVar)
    {
        return chVar;
    }
    [SpecialName]
    internal static unsafe StringMapAllocator* PassThroughStringMapAllocator(StringMapAllocator* ataVar, StringMapAllocator* ataVar2)
    {
        return ataVar;
    }
    /// <summary>
    /// Applies the same leftmost-seeded begin to BlobMap and returns the caller's iterator.
    /// </summary>
    internal static unsafe BlobMap.iterator* BlobMapBegin(BlobMap* bbVar, BlobMap.iterator* iteratorBb)
    {
        BbIteratorInitialize(iteratorBb, *BlobMapLeftmost(bbVar), bbVar);
        return iteratorBb;
    }
    /// <summary>
    /// BlobMap takes an IntLessComparer, not the ChComparer that most map types here use. The
    /// pointer is returned without use.
    /// </summary>
    internal static unsafe IntLessComparer* BlobMapKeyComparer(BlobMap* bbVar, IntLessComparer* ciVar)
    {
        return ciVar;
    }
    [SpecialName]
    internal static unsafe ListAllocator* PassThroughListAllocator(ListAllocator* atiVar, ListAllocator* atiVar2)
    {
        return atiVar;
    }
    /// <summary>
    /// PointerMapLeftmost's slot is read once, and the node found there, along with the map,
    /// initializes the iterator.
    /// </summary>
    internal static unsafe PointerMap.iterator* PointerMapBegin(PointerMap* bcVar, PointerMap.iterator* iteratorBc)
    {
        BcIteratorInitialize(iteratorBc, *PointerMapLeftmost(bcVar), bcVar);
        return iteratorBc;
    }
    internal static unsafe ChComparer* PointerMapKeyComparer(PointerMap* bcVar, ChComparer* chVar)
    {
        return chVar;
    }
    [SpecialName]
    internal static unsafe PointerSetAllocator* PassThroughPointerSetAllocator(PointerSetAllocator* atqVar, PointerSetAllocator* atqVar2)
    {
        return atqVar;
    }
    /// <summary>
    /// Gives HandleMap the same begin logic. The iterator is filled in place and the same pointer
    /// is returned.
    /// </summary>
    internal static unsafe HandleMap.iterator* HandleMapBegin(HandleMap* bdVar, HandleMap.iterator* iteratorBd)
    {
        BdIteratorInitialize(iteratorBd, *HandleMapLeftmost(bdVar), bdVar);
        return iteratorBd;
    }
    internal static unsafe ChComparer* HandleMapKeyComparer(HandleMap* bdVar, ChComparer* chVar)
    {
        return chVar;
    }
    [SpecialName]
    internal static unsafe HandleAllocator* PassThroughHandleAllocator(HandleAllocator* atzVar, HandleAllocator* atzVar2)
    {
        return atzVar;
    }
    /// <summary>
    /// BeTreeBegin works like the other Begin helpers but with the BeTree iterator type and
    /// BeIteratorInitialize.
    /// </summary>
    internal static unsafe BeTree.iterator* BeTreeBegin(BeTree* beVar, BeTree.iterator* iteratorBe)
    {
        BeIteratorInitialize(iteratorBe, *BeTreeLeftmost(beVar), beVar);
        return iteratorBe;
    }
    /// <summary>
    /// BeTree takes a CjComparer. The tree is not read, and the caller's comparer pointer comes
    /// back unchanged.
    /// </summary>
    internal static unsafe CjComparer* BeTreeKeyComparer(BeTree* beVar, CjComparer* cjVar)
    {
        return cjVar;
    }
    [SpecialName]
    internal static unsafe AuhAllocator* PassThroughAuh(AuhAllocator* auhVar, AuhAllocator* auhVar2)
    {
        return auhVar;
    }
    /// <summary>
    /// Returns the first allocator and ignores the second, like the pass-through helpers above.
    /// </summary>
    [SpecialName]
    internal static unsafe AupAllocator* ReturnAupAllocator(AupAllocator* aupVar, AupAllocator* aupVar2)
    {
        return aupVar;
    }
    /// <summary>
    /// The BfTree iterator is set to the node in the tree's leftmost slot and returned for
    /// chaining.
    /// </summary>
    internal static unsafe BfTree.iterator* BfTreeBegin(BfTree* bfVar, BfTree.iterator* iteratorBf)
    {
        BfIteratorInitialize(iteratorBf, *BfTreeLeftmost(bfVar), bfVar);
        return iteratorBf;
    }
    /// <summary>
    /// BfTree and LookupTree both take a CkComparer, and this function returns the argument as is.
    /// </summary>
    internal static unsafe CkComparer* BfTreeKeyComparer(BfTree* bfVar, CkComparer* ckVar)
    {
        return ckVar;
    }
    [SpecialName]
    internal static unsafe AuvAllocator* PassThroughAuv(AuvAllocator* auvVar, AuvAllocator* auvVar2)
    {
        return auvVar;
    }
    /// <summary>
    /// The mutable iterator is reinterpreted as a const_iterator and initialized through the const
    /// routine. This only works while iterator and const_iterator have the same layout at their
    /// start. pThis is an AygNodes node, so CcList links through those nodes.
    /// </summary>
    internal static unsafe CcList.iterator* CcIteratorInitialize(CcList.iterator* iteratorCc, AygNodes._Node* pThis, CcList* pList)
    {
        CcConstIteratorInitialize((CcList.const_iterator*)iteratorCc, pThis, pList);
        return iteratorCc;
    }
    /// <summary>
    /// Construction is delegated to ConstructCcConstIteratorBase on the same memory, and the
    /// pointer is returned so it can be used in the expression that builds it.
    /// </summary>
    internal static unsafe CcList.const_iterator* ConstructCcConstIterator(CcList.const_iterator* iteratorCc)
    {
        ConstructCcConstIteratorBase(iteratorCc);
        return iteratorCc;
    }
    [SpecialName]
    internal static unsafe PreviewHeaderAllocator* ReturnAvdAllocator(PreviewHeaderAllocator* avdVar, PreviewHeaderAllocator* avdVar2)
    {
        return avdVar;
    }
    /// <summary>
    /// Releases a preview header block through delete. The allocator and num are not used, so the
    /// count does not limit what is freed.
    /// </summary>
    internal static unsafe void DeallocatePreviewHeader(PreviewHeaderAllocator* avdVar, Preview.PreviewHeader* pPreviewHeader, ulong num)
    {
        delete(pPreviewHeader);
    }
    [SpecialName]
    internal static unsafe IntervalItemAllocator* IdentityAvhAllocator(IntervalItemAllocator* avhVar, IntervalItemAllocator* avhVar2)
    {
        return avhVar;
    }
    /// <summary>
    /// Despite the name, it fills and returns a LookupTree.iterator, seeded from the node in
    /// LookupTreeLeftmost's slot.
    /// </summary>
    internal static unsafe LookupTree.iterator* GetLookupConstBeginIterator(LookupTree* bjVar, LookupTree.iterator* pIterator)
    {
        BjIteratorInitialize(pIterator, *LookupTreeLeftmost(bjVar), bjVar);
        return pIterator;
    }
    internal static unsafe CkComparer* LookupTreeKeyComparer(LookupTree* bjVar, CkComparer* ckVar)
    {
        return ckVar;
    }
    /// <summary>
    /// Returns the first allocator unchanged and drops the second.
    /// </summary>
    [SpecialName]
    internal static unsafe AvlAllocator* IdentityAvlTree(AvlAllocator* avlVar, AvlAllocator* avlVar2)
    {
        return avlVar;
    }
    [SpecialName]
    internal static unsafe ThemeInflectionAllocator* PassThroughAvt(ThemeInflectionAllocator* avtVar, ThemeInflectionAllocator* avtVar2)
    {
        return avtVar;
    }
    /// <summary>
    /// Passes the block to delete. Neither the allocator nor num affects the call.
    /// </summary>
    internal static unsafe void DeallocateThemeInflection(ThemeInflectionAllocator* avtVar, ThemeInflection* pThemeInflection, ulong num)
    {
        delete(pThemeInflection);
    }
    [SpecialName]
    internal static unsafe ThemeInflectionInt64Allocator* PassThroughAvx(ThemeInflectionInt64Allocator* avxVar, ThemeInflectionInt64Allocator* avxVar2)
    {
        return avxVar;
    }
    /// <summary>
    /// Frees the ThemeInflectionInt64 block through delete, ignoring the allocator and count.
    /// </summary>
    internal static unsafe void DeallocateThemeInflectionInt64(ThemeInflectionInt64Allocator* avxVar, ThemeInflectionInt64* pThemeInflectionInt64, ulong num)
    {
        delete(pThemeInflectionInt64);
    }
    [SpecialName]
    internal static unsafe ThemeAllocator* PassThroughAwb(ThemeAllocator* awbVar, ThemeAllocator* awbVar2)
    {
        return awbVar;
    }
    /// <summary>
    /// The argument is a Theme** block, not a single Theme. That pointer block is what gets passed
    /// to delete.
    /// </summary>
    internal static unsafe void DeallocateThemes(ThemeAllocator* awbVar, Theme** pTheme, ulong num)
    {
        delete(pTheme);
    }
    [SpecialName]
    internal static unsafe ScaleInflectionAllocator* PassThroughAwf(ScaleInflectionAllocator* awfVar, ScaleInflectionAllocator* awfVar2)
    {
        return awfVar;
    }
    /// <summary>
    /// Releases through delete. num is accepted to match the allocator pattern but is never used.
    /// </summary>
    internal static unsafe void DeallocateScaleInflection(ScaleInflectionAllocator* awfVar, ScaleInflection* pScaleInflection, ulong num)
    {
        delete(pScaleInflection);
    }
    /// <summary>
    /// BoTree gets the same leftmost-node begin as the other trees. The iterator is initialized
    /// with the tree pointer and returned.
    /// </summary>
    internal static unsafe BoTree.iterator* BoTreeBegin(BoTree* boVar, BoTree.iterator* iteratorBo)
    {
        BoIteratorInitialize(iteratorBo, *BoTreeLeftmost(boVar), boVar);
        return iteratorBo;
    }
    /// <summary>
    /// BoTree takes a ClComparer. The tree is ignored and the comparer pointer is returned.
    /// </summary>
    internal static unsafe ClComparer* BoTreeKeyComparer(BoTree* boVar, ClComparer* clVar)
    {
        return clVar;
    }
    [SpecialName]
    internal static unsafe AwjAllocator* AsAwjPointer(AwjAllocator* awjVar, AwjAllocator* awjVar2)
    {
        return awjVar;
    }
    [SpecialName]
    internal static unsafe QualitativeInflectionAllocator* PassThroughQualitativeInflectionAllocator(QualitativeInflectionAllocator* awrVar, QualitativeInflectionAllocator* awrVar2)
    {
        return awrVar;
    }
    /// <summary>
    /// The argument is a QualitativeInflection** pointer block, which goes to delete as one
    /// pointer. The count is ignored.
    /// </summary>
    internal static unsafe void DeallocateQualitativeInflections(QualitativeInflectionAllocator* awrVar, QualitativeInflection** pQualitativeInflection, ulong num)
    {
        delete(pQualitativeInflection);
    }
    /// <summary>
    /// The BqTree iterator starts at the node held in the tree's leftmost slot.
    /// </summary>
    internal static unsafe BqTree.iterator* BqTreeBegin(BqTree* bqVar, BqTree.iterator* iteratorBq)
    {
        BqIteratorInitialize(iteratorBq, *BqTreeLeftmost(bqVar), bqVar);
        return iteratorBq;
    }
    [SpecialName]
    internal static unsafe AwvAllocator* AsAwvPointer(AwvAllocator* awvVar, AwvAllocator* awvVar2)
    {
        return awvVar;
    }
    /// <summary>
    /// BxTree and BzTree both take a CmComparer, and each helper returns it unchanged without
    /// reading the tree.
    /// </summary>
    internal static unsafe CmComparer* BxTreeKeyComparer(BxTree* bxVar, CmComparer* cmVar)
    {
        return cmVar;
    }
    internal static unsafe CmComparer* BzTreeKeyComparer(BzTree* bzVar, CmComparer* cmVar)
    {
        return cmVar;
    }
    /// <summary>
    /// The view is constructed as a WordBlock33 at the same address, so the view must begin with a
    /// WordBlock33 layout.
    /// </summary>
    internal static unsafe WordBlockView* ConstructWordBlockView(WordBlockView* pView)
    {
        ConstructWordBlock33((WordBlock33*)pView);
        return pView;
    }
    /// <summary>
    /// The block's memory is then treated as an _Iterator_base_aux and constructed by
    /// ConstructIteratorBaseAux. For a WordBlockView, the call chain runs view, then WordBlock33,
    /// then iterator base, all on one pointer.
    /// </summary>
    internal static unsafe WordBlock33* ConstructWordBlock33(WordBlock33* pBlock)
    {
        ConstructIteratorBaseAux((_Iterator_base_aux*)pBlock);
        return pBlock;
    }
    /// <summary>
    /// The requested count goes unchanged to AllocateStyleStorage with 0 as the second argument.
    /// The allocator is not consulted, so two allocators of this type give equal results.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle** AllocateStyles(StyleAllocator* ajeVar, ulong num)
    {
        return AllocateStyleStorage(num, 0L);
    }
    /// <summary>
    /// Frees a parse tree block with delete, ignoring the allocator and num.
    /// </summary>
    internal static unsafe void DeallocateParseTree(ParseTreeAllocator* apuVar, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* pParseTree, ulong num)
    {
        delete(pParseTree);
    }
    /// <summary>
    /// Pairs with DeallocateParseTree. num elements are requested from AllocateParseTreeStorage
    /// with a fixed second argument of 0.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* AllocateParseTrees(ParseTreeAllocator* apuVar, ulong num)
    {
        return AllocateParseTreeStorage(num, 0L);
    }
    /// <summary>
    /// Returns a block of Action pointers sized by num. Like the other Allocate helpers, it
    /// forwards the count without checking it.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.EditFeatureLayer.Action** AllocateEditActions(EditActionAllocator* apyVar, ulong num)
    {
        return AllocateEditActionStorage(num, 0L);
    }
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACTableStructure** AllocateTableStructures(TableAllocator* wlVar, ulong num)
    {
        return AllocateTableStructureStorage(num, 0L);
    }
    /// <summary>
    /// Requests num BaseMapDirectory pointers through AllocateBaseMapDirectoryStorage. A count of
    /// zero is passed on as is.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory** AllocateBaseMapDirectories(BaseMapDirectoryAllocator* aqdVar, ulong num)
    {
        return AllocateBaseMapDirectoryStorage(num, 0L);
    }
    /// <summary>
    /// TIN and Shell blocks use separate TableBlocksItem types and separate storage routines, each
    /// called with (num, 0).
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* AllocateTinBlocks(TinBlockAllocator* aqhVar, ulong num)
    {
        return AllocateTinBlockStorage(num, 0L);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* AllocateShellBlocks(ShellBlockAllocator* aqlVar, ulong num)
    {
        return AllocateShellBlockStorage(num, 0L);
    }
    /// <summary>
    /// Graph3DIndex keeps node blocks and arc blocks apart. This helper handles the node items, and
    /// AllocateArcBlocks handles the arc items.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* AllocateNodeBlocks(NodeBlockAllocator* aqpVar, ulong num)
    {
        return AllocateNodeBlockStorage(num, 0L);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* AllocateArcBlocks(ArcBlockAllocator* aqtVar, ulong num)
    {
        return AllocateArcBlockStorage(num, 0L);
    }
    /// <summary>
    /// The left link is read as the first field of the node: the node pointer is cast to a
    /// pointer-to-node-pointer. The returned slot can be written to relink the child, and that
    /// depends on the left link staying at offset zero.
    /// </summary>
    internal static unsafe AxuNodes._Node** AxuLeft(AxuNodes._Node* pThis)
    {
        return (AxuNodes._Node**)pThis;
    }
    /// <summary>
    /// Walks right links until the right child is nil, which gives the largest node of the subtree.
    /// pThis must be a real node, because its right link is read before any nil check. Example:
    /// with 5 → right 8 → right nil, the loop moves to 8 once and returns 8.
    /// </summary>
    internal static unsafe AxuNodes._Node* AxuMax(AxuNodes._Node* pThis)
    {
        // AxuIsNil returns a pointer to a flag. A flag of zero means the child is a real node, so
        // the walk goes on.
        while (*AxuIsNil(*AxuRight(pThis)) == 0)
        {
            pThis = *AxuRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Mirrors AxuMax on the left links and returns the smallest node. If the left child of pThis
    /// is already nil, pThis itself is returned.
    /// </summary>
    internal static unsafe AxuNodes._Node* AxuMin(AxuNodes._Node* pThis)
    {
        while (*AxuIsNil(*AxuLeft(pThis)) == 0)
        {
            pThis = *AxuLeft(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Deletes one node, whatever the num argument says.
    /// </summary>
    internal static unsafe void DeallocateAxuNode(AxuNodeAllocator* bbsVar, AxuNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    /// <summary>
    /// The allocator is not used. The slot is passed to NoOpAxuNode, and the node it points to is
    /// not freed here.
    /// </summary>
    internal static unsafe void DestroyAxuNodePointer(AxuNodePointerAllocator* bbtVar, AxuNodes._Node** ppNode)
    {
        NoOpAxuNode(ppNode);
    }
    /// <summary>
    /// Same const-cast pattern as CcIteratorInitialize. AqList iterators move over AxuNodes nodes,
    /// which are the nodes whose Min and Max are defined above.
    /// </summary>
    internal static unsafe AqList.iterator* AqIteratorInitialize(AqList.iterator* pIterator, AxuNodes._Node* pThis, AqList* pList)
    {
        AqConstIteratorInitialize((AqList.const_iterator*)pIterator, pThis, pList);
        return pIterator;
    }
    /// <summary>
    /// MarshalAs U1 makes the bool cross as a single byte. The result is simply the negation of
    /// AqIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AqIteratorsDiffer(AqList.const_iterator* pConstIterator, AqList.const_iterator* pConstIterator2)
    {
        bool result;
        // Any two iterators that AqIteratorsEqual treats as equal report false here, and all
        // others report true.
        if (!AqIteratorsEqual(pConstIterator, pConstIterator2))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Like AxuLeft, this reads the first field of an AxvNodes node as its left link.
    /// </summary>
    internal static unsafe AxvNodes._Node** AxvLeft(AxvNodes._Node* pThis)
    {
        return (AxvNodes._Node**)pThis;
    }
    /// <summary>
    /// Walks right links to the largest node. Calling it on a nil node would read that node's right
    /// link first.
    /// </summary>
    internal static unsafe AxvNodes._Node* AxvMax(AxvNodes._Node* pThis)
    {
        while (*AxvIsNil(*AxvRight(pThis)) == 0)
        {
            pThis = *AxvRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Walks left links to the smallest node under pThis.
    /// </summary>
    internal static unsafe AxvNodes._Node* AxvMin(AxvNodes._Node* pThis)
    {
        while (*AxvIsNil(*AxvLeft(pThis)) == 0)
        {
            pThis = *AxvLeft(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Uses delete. The allocator and num are not read.
    /// </summary>
    internal static unsafe void DeallocateAxvNode(AxvNodeAllocator* bbuVar, AxvNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    /// <summary>
    /// Forwards the slot to NoOpAxvNode. The allocator is unused.
    /// </summary>
    internal static unsafe void DestroyAxvNodePointer(AxvNodePointerAllocator* bbvVar, AxvNodes._Node** ppNode)
    {
        NoOpAxvNode(ppNode);
    }
    /// <summary>
    /// Counterpart of DeallocateSearchWay: num items come from AllocateSearchWayStorage, called
    /// with 0 as the second argument.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* AllocateSearchWays(SearchWayAllocator* aroVar, ulong num)
    {
        return AllocateSearchWayStorage(num, 0L);
    }
    /// <summary>
    /// The first field of an AxwNodes node is its left link, returned as a writable slot.
    /// </summary>
    internal static unsafe AxwNodes._Node** AxwLeft(AxwNodes._Node* pThis)
    {
        return (AxwNodes._Node**)pThis;
    }
    /// <summary>
    /// Largest node: the loop stops at the first node whose right child AxwIsNil flags.
    /// </summary>
    internal static unsafe AxwNodes._Node* AxwMax(AxwNodes._Node* pThis)
    {
        while (*AxwIsNil(*AxwRight(pThis)) == 0)
        {
            pThis = *AxwRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Smallest node: the loop stops at the first node whose left child is flagged nil.
    /// </summary>
    internal static unsafe AxwNodes._Node* AxwMin(AxwNodes._Node* pThis)
    {
        while (*AxwIsNil(*AxwLeft(pThis)) == 0)
        {
            pThis = *AxwLeft(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Deletes the node and ignores num.
    /// </summary>
    internal static unsafe void DeallocateAxwNode(AxwNodeAllocator* bbxVar, AxwNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxwNodePointer(AxwNodePointerAllocator* bbyVar, AxwNodes._Node** ppNode)
    {
        NoOpAxwNode(ppNode);
    }
    /// <summary>
    /// Returns the left-link slot at offset zero of an AxxNodes node.
    /// </summary>
    internal static unsafe AxxNodes._Node** AxxLeft(AxxNodes._Node* pThis)
    {
        return (AxxNodes._Node**)pThis;
    }
    /// <summary>
    /// Right-link walk. A node with a nil right child is returned immediately.
    /// </summary>
    internal static unsafe AxxNodes._Node* AxxMax(AxxNodes._Node* pThis)
    {
        while (*AxxIsNil(*AxxRight(pThis)) == 0)
        {
            pThis = *AxxRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Left-link walk, with the same nil-flag test as the other Min helpers.
    /// </summary>
    internal static unsafe AxxNodes._Node* AxxMin(AxxNodes._Node* pThis)
    {
        while (*AxxIsNil(*AxxLeft(pThis)) == 0)
        {
            pThis = *AxxLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAxxNode(AxxNodeAllocator* bbzVar, AxxNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    /// <summary>
    /// Calls NoOpAxxNode with the slot and takes nothing from the allocator.
    /// </summary>
    internal static unsafe void DestroyAxxNodePointer(AxxNodePointerAllocator* bcaVar, AxxNodes._Node** ppNode)
    {
        NoOpAxxNode(ppNode);
    }
    /// <summary>
    /// AxyNodes keeps its left link first, like the other tree node types here.
    /// </summary>
    internal static unsafe AxyNodes._Node** AxyLeft(AxyNodes._Node* pThis)
    {
        return (AxyNodes._Node**)pThis;
    }
    /// <summary>
    /// Returns the rightmost node reachable from pThis, which must not be nil.
    /// </summary>
    internal static unsafe AxyNodes._Node* AxyMax(AxyNodes._Node* pThis)
    {
        while (*AxyIsNil(*AxyRight(pThis)) == 0)
        {
            pThis = *AxyRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Returns the leftmost node reachable from pThis.
    /// </summary>
    internal static unsafe AxyNodes._Node* AxyMin(AxyNodes._Node* pThis)
    {
        while (*AxyIsNil(*AxyLeft(pThis)) == 0)
        {
            pThis = *AxyLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAxyNode(AxyNodeAllocator* bcbVar, AxyNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxyNodePointer(AxyNodePointerAllocator* bccVar, AxyNodes._Node** ppNode)
    {
        NoOpAxyNode(ppNode);
    }
    /// <summary>
    /// Casting the node pointer yields its left-link slot. Writing through the slot changes the
    /// tree.
    /// </summary>
    internal static unsafe AxzNodes._Node** AxzLeft(AxzNodes._Node* pThis)
    {
        return (AxzNodes._Node**)pThis;
    }
    /// <summary>
    /// Walks right until AxzIsNil flags the next child.
    /// </summary>
    internal static unsafe AxzNodes._Node* AxzMax(AxzNodes._Node* pThis)
    {
        while (*AxzIsNil(*AxzRight(pThis)) == 0)
        {
            pThis = *AxzRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Walks left until the next child is flagged nil.
    /// </summary>
    internal static unsafe AxzNodes._Node* AxzMin(AxzNodes._Node* pThis)
    {
        while (*AxzIsNil(*AxzLeft(pThis)) == 0)
        {
            pThis = *AxzLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAxzNode(AxzNodeAllocator* bcdVar, AxzNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxzNodePointer(AxzNodePointerAllocator* bceVar, AxzNodes._Node** ppNode)
    {
        NoOpAxzNode(ppNode);
    }
    /// <summary>
    /// Returns the left-link slot of an AyaNodes node, found at offset zero.
    /// </summary>
    internal static unsafe AyaNodes._Node** AyaLeft(AyaNodes._Node* pThis)
    {
        return (AyaNodes._Node**)pThis;
    }
    /// <summary>
    /// Largest node under pThis. The loop never tests pThis itself for nil.
    /// </summary>
    internal static unsafe AyaNodes._Node* AyaMax(AyaNodes._Node* pThis)
    {
        while (*AyaIsNil(*AyaRight(pThis)) == 0)
        {
            pThis = *AyaRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Smallest node under pThis. The loop never tests pThis itself for nil.
    /// </summary>
    internal static unsafe AyaNodes._Node* AyaMin(AyaNodes._Node* pThis)
    {
        while (*AyaIsNil(*AyaLeft(pThis)) == 0)
        {
            pThis = *AyaLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAyaNode(AyaNodeAllocator* bcfVar, AyaNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyaNodePointer(AyaNodePointerAllocator* bcgVar, AyaNodes._Node** ppNode)
    {
        NoOpAyaNode(ppNode);
    }
    /// <summary>
    /// Reads the left link of an AybNodes node from its first field.
    /// </summary>
    internal static unsafe AybNodes._Node** AybLeft(AybNodes._Node* pThis)
    {
        return (AybNodes._Node**)pThis;
    }
    /// <summary>
    /// Follows right children to the maximum of the subtree.
    /// </summary>
    internal static unsafe AybNodes._Node* AybMax(AybNodes._Node* pThis)
    {
        while (*AybIsNil(*AybRight(pThis)) == 0)
        {
            pThis = *AybRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Follows left children to the minimum of the subtree.
    /// </summary>
    internal static unsafe AybNodes._Node* AybMin(AybNodes._Node* pThis)
    {
        while (*AybIsNil(*AybLeft(pThis)) == 0)
        {
            pThis = *AybLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAybNode(AybNodeAllocator* bchVar, AybNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAybNodePointer(AybNodePointerAllocator* bciVar, AybNodes._Node** ppNode)
    {
        NoOpAybNode(ppNode);
    }
    /// <summary>
    /// Returns the offset-zero left-link slot of an AycNodes node.
    /// </summary>
    internal static unsafe AycNodes._Node** AycLeft(AycNodes._Node* pThis)
    {
        return (AycNodes._Node**)pThis;
    }
    /// <summary>
    /// The walk ends on the last node whose right child AycIsNil flags.
    /// </summary>
    internal static unsafe AycNodes._Node* AycMax(AycNodes._Node* pThis)
    {
        while (*AycIsNil(*AycRight(pThis)) == 0)
        {
            pThis = *AycRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// The walk ends on the last node whose left child is flagged nil.
    /// </summary>
    internal static unsafe AycNodes._Node* AycMin(AycNodes._Node* pThis)
    {
        while (*AycIsNil(*AycLeft(pThis)) == 0)
        {
            pThis = *AycLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAycNode(AycNodeAllocator* bcjVar, AycNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAycNodePointer(AycNodePointerAllocator* bckVar, AycNodes._Node** ppNode)
    {
        NoOpAycNode(ppNode);
    }
    /// <summary>
    /// Returns the first field of an AydNodes node as its left-link slot.
    /// </summary>
    internal static unsafe AydNodes._Node** AydLeft(AydNodes._Node* pThis)
    {
        return (AydNodes._Node**)pThis;
    }
    /// <summary>
    /// Right-link walk to the largest node.
    /// </summary>
    internal static unsafe AydNodes._Node* AydMax(AydNodes._Node* pThis)
    {
        while (*AydIsNil(*AydRight(pThis)) == 0)
        {
            pThis = *AydRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Left-link walk to the smallest node.
    /// </summary>
    internal static unsafe AydNodes._Node* AydMin(AydNodes._Node* pThis)
    {
        while (*AydIsNil(*AydLeft(pThis)) == 0)
        {
            pThis = *AydLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAydNode(AydNodeAllocator* bclVar, AydNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAydNodePointer(AydNodePointerAllocator* bcmVar, AydNodes._Node** ppNode)
    {
        NoOpAydNode(ppNode);
    }
    /// <summary>
    /// AyeNodes also stores its left link first.
    /// </summary>
    internal static unsafe AyeNodes._Node** AyeLeft(AyeNodes._Node* pThis)
    {
        return (AyeNodes._Node**)pThis;
    }
    /// <summary>
    /// The loop runs once per right step. In a tree of height h, that is at most h steps.
    /// </summary>
    internal static unsafe AyeNodes._Node* AyeMax(AyeNodes._Node* pThis)
    {
        while (*AyeIsNil(*AyeRight(pThis)) == 0)
        {
            pThis = *AyeRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// The loop runs once per left step, so it is bounded by the tree's height.
    /// </summary>
    internal static unsafe AyeNodes._Node* AyeMin(AyeNodes._Node* pThis)
    {
        while (*AyeIsNil(*AyeLeft(pThis)) == 0)
        {
            pThis = *AyeLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAyeNode(AyeNodeAllocator* bcnVar, AyeNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyeNodePointer(AyeNodePointerAllocator* bcoVar, AyeNodes._Node** ppNode)
    {
        NoOpAyeNode(ppNode);
    }
    [SpecialName]
    internal static unsafe BadAllocator* ReturnBadAllocator(BadAllocator* badVar, BadAllocator* badVar2)
    {
        return badVar;
    }
    /// <summary>
    /// Named Next, not Left, yet it uses the same offset-zero cast: the first field of an AygNodes
    /// node is read as the following-node link. CcIteratorInitialize takes these nodes.
    /// </summary>
    internal static unsafe AygNodes._Node** AygNext(AygNodes._Node* pThis)
    {
        return (AygNodes._Node**)pThis;
    }
    [SpecialName]
    internal static unsafe BalAllocator* ReturnBalAllocator(BalAllocator* balVar, BalAllocator* balVar2)
    {
        return balVar;
    }
    /// <summary>
    /// Deletes a single Ayg node. num is ignored.
    /// </summary>
    internal static unsafe void DeallocateAygNode(AygNodeAllocator* bcrVar, AygNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAygNodePointer(AygNodePointerAllocator* bcsVar, AygNodes._Node** ppNode)
    {
        NoOpAygNode(ppNode);
    }
    /// <summary>
    /// Returns the left-link slot at offset zero of an AyhNodes node.
    /// </summary>
    internal static unsafe AyhNodes._Node** AyhLeft(AyhNodes._Node* pThis)
    {
        return (AyhNodes._Node**)pThis;
    }
    /// <summary>
    /// Largest node: right links are followed until the child is flagged nil.
    /// </summary>
    internal static unsafe AyhNodes._Node* AyhMax(AyhNodes._Node* pThis)
    {
        while (*AyhIsNil(*AyhRight(pThis)) == 0)
        {
            pThis = *AyhRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Smallest node: left links are followed until the child is flagged nil.
    /// </summary>
    internal static unsafe AyhNodes._Node* AyhMin(AyhNodes._Node* pThis)
    {
        while (*AyhIsNil(*AyhLeft(pThis)) == 0)
        {
            pThis = *AyhLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAyhNode(AyhNodeAllocator* bctVar, AyhNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyhNodePointer(AyhNodePointerAllocator* bcuVar, AyhNodes._Node** ppNode)
    {
        NoOpAyhNode(ppNode);
    }
    /// <summary>
    /// Pairs with DeallocatePreviewHeader. num headers are requested with a fixed 0 second
    /// argument.
    /// </summary>
    internal static unsafe Preview.PreviewHeader* AllocatePreviewHeaders(PreviewHeaderAllocator* avdVar, ulong num)
    {
        return AllocatePreviewHeaderStorage(num, 0L);
    }
    /// <summary>
    /// Frees an interval item block with delete, ignoring the allocator and num.
    /// </summary>
    internal static unsafe void DeallocateIntervalItem(IntervalItemAllocator* avhVar, Masking.IntervalsItem* pIntervalsItem, ulong num)
    {
        delete(pIntervalsItem);
    }
    /// <summary>
    /// Passes num unchanged to AllocateIntervalItemStorage.
    /// </summary>
    internal static unsafe Masking.IntervalsItem* AllocateIntervalItems(IntervalItemAllocator* avhVar, ulong num)
    {
        return AllocateIntervalItemStorage(num, 0L);
    }
    /// <summary>
    /// Returns the left-link slot of an AyiNodes node.
    /// </summary>
    internal static unsafe AyiNodes._Node** AyiLeft(AyiNodes._Node* pThis)
    {
        return (AyiNodes._Node**)pThis;
    }
    /// <summary>
    /// Walks right to the maximum. pThis must be a real node.
    /// </summary>
    internal static unsafe AyiNodes._Node* AyiMax(AyiNodes._Node* pThis)
    {
        while (*AyiIsNil(*AyiRight(pThis)) == 0)
        {
            pThis = *AyiRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Walks left to the minimum. pThis must be a real node.
    /// </summary>
    internal static unsafe AyiNodes._Node* AyiMin(AyiNodes._Node* pThis)
    {
        while (*AyiIsNil(*AyiLeft(pThis)) == 0)
        {
            pThis = *AyiLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAyiNode(AyiNodeAllocator* bcwVar, AyiNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyiNodePointer(AyiNodePointerAllocator* bcxVar, AyiNodes._Node** ppNode)
    {
        NoOpAyiNode(ppNode);
    }
    /// <summary>
    /// Allocation counterpart of DeallocateThemeInflection, forwarding num with 0.
    /// </summary>
    internal static unsafe ThemeInflection* AllocateThemeInflections(ThemeInflectionAllocator* avtVar, ulong num)
    {
        return AllocateThemeInflectionStorage(num, 0L);
    }
    internal static unsafe ThemeInflectionInt64* AllocateThemeInflectionInt64s(ThemeInflectionInt64Allocator* avxVar, ulong num)
    {
        return AllocateThemeInflectionInt64Storage(num, 0L);
    }
    /// <summary>
    /// Returns a block of Theme pointers sized by num, which DeallocateThemes later passes to
    /// delete.
    /// </summary>
    internal static unsafe Theme** AllocateThemes(ThemeAllocator* awbVar, ulong num)
    {
        return AllocateThemeStorage(num, 0L);
    }
    /// <summary>
    /// Pairs with DeallocateScaleInflection and forwards the count unchanged.
    /// </summary>
    internal static unsafe ScaleInflection* AllocateScaleInflections(ScaleInflectionAllocator* awfVar, ulong num)
    {
        return AllocateScaleInflectionStorage(num, 0L);
    }
    /// <summary>
    /// Returns the offset-zero left-link slot of an AyjNodes node.
    /// </summary>
    internal static unsafe AyjNodes._Node** AyjLeft(AyjNodes._Node* pThis)
    {
        return (AyjNodes._Node**)pThis;
    }
    /// <summary>
    /// Rightmost node of the subtree, found by the usual nil-flag loop.
    /// </summary>
    internal static unsafe AyjNodes._Node* AyjMax(AyjNodes._Node* pThis)
    {
        while (*AyjIsNil(*AyjRight(pThis)) == 0)
        {
            pThis = *AyjRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Leftmost node of the subtree, found by the usual nil-flag loop.
    /// </summary>
    internal static unsafe AyjNodes._Node* AyjMin(AyjNodes._Node* pThis)
    {
        while (*AyjIsNil(*AyjLeft(pThis)) == 0)
        {
            pThis = *AyjLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAyjNode(AyjNodeAllocator* bdcVar, AyjNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyjNodePointer(AyjNodePointerAllocator* bddVar, AyjNodes._Node** ppNode)
    {
        NoOpAyjNode(ppNode);
    }
    /// <summary>
    /// Returns num QualitativeInflection pointers, which DeallocateQualitativeInflections frees as
    /// one block.
    /// </summary>
    internal static unsafe QualitativeInflection** AllocateQualitativeInflections(QualitativeInflectionAllocator* awrVar, ulong num)
    {
        return AllocateQualitativeInflectionStorage(num, 0L);
    }
    /// <summary>
    /// The first field of an AykNodes node serves as its left link.
    /// </summary>
    internal static unsafe AykNodes._Node** AykLeft(AykNodes._Node* pThis)
    {
        return (AykNodes._Node**)pThis;
    }
    /// <summary>
    /// Right-link walk, ending at the node whose right child AykIsNil flags.
    /// </summary>
    internal static unsafe AykNodes._Node* AykMax(AykNodes._Node* pThis)
    {
        while (*AykIsNil(*AykRight(pThis)) == 0)
        {
            pThis = *AykRight(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Left-link walk, ending at the node whose left child is flagged nil.
    /// </summary>
    internal static unsafe AykNodes._Node* AykMin(AykNodes._Node* pThis)
    {
        while (*AykIsNil(*AykLeft(pThis)) == 0)
        {
            pThis = *AykLeft(pThis);
        }
        return pThis;
    }
    internal static unsafe void DeallocateAykNode(AykNodeAllocator* bdfVar, AykNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAykNodePointer(AykNodePointerAllocator* bdgVar, AykNodes._Node** ppNode)
    {
        NoOpAykNode(ppNode);
    }
    /// <summary>
    /// Same const-cast initializer pattern as AqIteratorInitialize, but AuList iterators move over
    /// AxvNodes nodes. The iterator and const_iterator layouts must therefore agree for AuList as
    /// well.
    /// </summary>
    internal static unsafe AuList.iterator* AuIteratorInitialize(AuList.iterator* pIterator, AxvNodes._Node* pThis, AuList* pList)
    {
        AuConstIteratorInitialize((AuList.const_iterator*)pIterator, pThis, pList);
        return pIterator;
    }
}
