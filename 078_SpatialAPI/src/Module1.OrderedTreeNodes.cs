using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Common.Localization;
using App.NativeLayouts;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    internal static unsafe void DeallocateSearchWay(SearchWayAllocator* aroVar, PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* pSearchWay, ulong num)
    {
        // The allocator and the count are not used. The whole block goes to delete, whatever num
        // says.
        delete(pSearchWay);
    }
    internal static unsafe AwTree.iterator* AwTreeBegin(AwTree* awVar, AwTree.iterator* pIterator)
    {
        // The leftmost node is read once, when the iterator is set up, and handed over by value.
        // The iterator storage belongs to the caller, and the same pointer comes back so calls can
        // be chained.
        AwIteratorInitialize(pIterator, *AwTreeLeftmost(awVar), awVar);
        AwTree.iterator* pIterator2 = pIterator;
        return pIterator2;
    }
    internal static unsafe ChComparer* AwTreeKeyComparer(AwTree* awVar, ChComparer* chVar)
    {
        // The tree is never read. The caller's buffer comes back unchanged, so it must already
        // hold the comparer the caller wants.
        ChComparer* chVar2 = chVar;
        return chVar2;
    }
    [SpecialName]
    internal static unsafe ArtAllocator* PassThroughArt(ArtAllocator* artVar, ArtAllocator* artVar2)
    {
        // Only the target is returned. The source allocator is not read, and no state is copied
        // from it.
        return artVar;
    }
    internal static unsafe OrderedIntSet.iterator* OrderedIntSetBegin(OrderedIntSet* axVar, OrderedIntSet.iterator* iteratorAx)
    {
        // The leftmost node is captured by value when the iterator is set up, and the caller's
        // iterator buffer is returned.
        AxIteratorInitialize(iteratorAx, *OrderedIntSetLeftmost(axVar), axVar);
        OrderedIntSet.iterator* pIterator = iteratorAx;
        return pIterator;
    }
    internal static unsafe IntLessComparer* OrderedIntSetKeyComparer(OrderedIntSet* axVar, IntLessComparer* ciVar)
    {
        // The set is not read; the buffer passed in is returned as is.
        IntLessComparer* ciVar2 = ciVar;
        return ciVar2;
    }
    [SpecialName]
    internal static unsafe IntMapAllocator* PassThroughIntMapAllocator(IntMapAllocator* asbVar, IntMapAllocator* asbVar2)
    {
        // Only the target is returned; the second allocator is never read.
        return asbVar;
    }
    internal static unsafe OrderedIntMultiMap.iterator* OrderedIntMultiMapBegin(OrderedIntMultiMap* ayVar, OrderedIntMultiMap.iterator* iteratorAy)
    {
        AyIteratorInitialize(iteratorAy, *OrderedIntMultiMapLeftmost(ayVar), ayVar);
        OrderedIntMultiMap.iterator* pIterator = iteratorAy;
        return pIterator;
    }
    internal static unsafe IntLessComparer* OrderedIntMultiMapKeyComparer(OrderedIntMultiMap* ayVar, IntLessComparer* ciVar)
    {
        // The multimap is not read; the buffer passed in is returned as is.
        IntLessComparer* ciVar2 = ciVar;
        return ciVar2;
    }
    [SpecialName]
    internal static unsafe IntSetAllocator* PassThroughIntSetAllocator(IntSetAllocator* asjVar, IntSetAllocator* asjVar2)
    {
        // Only the target is returned; the second allocator is never read.
        return asjVar;
    }
    internal static unsafe OrderedIntMap.iterator* OrderedIntMapBegin(OrderedIntMap* azVar, OrderedIntMap.iterator* pIterator)
    {
        AzIteratorInitialize(pIterator, *OrderedIntMapLeftmost(azVar), azVar);
        OrderedIntMap.iterator* pIterator2 = pIterator;
        return pIterator2;
    }
    internal static unsafe ChComparer* OrderedIntMapKeyComparer(OrderedIntMap* azVar, ChComparer* chVar)
    {
        // The map is not read; the buffer passed in is returned as is.
        ChComparer* chVar2 = chVar;
        return chVar2;
    }
    [SpecialName]
    internal static unsafe IntMultiMapAllocator* PassThroughIntMultiMapAllocator(IntMultiMapAllocator* assVar, IntMultiMapAllocator* assVar2)
    {
        return assVar;
    }
    internal static unsafe StringKeyMap.iterator* StringKeyMapBegin(StringKeyMap* baVar, StringKeyMap.iterator* iteratorBa)
    {
        BaIteratorInitialize(iteratorBa, *StringKeyMapLeftmost(baVar), baVar);
        StringKeyMap.iterator* pIterator = iteratorBa;
        return pIterator;
    }
    internal static unsafe ChComparer* StringKeyMapKeyComparer(StringKeyMap* baVar, ChComparer* chVar)
    {
        ChComparer* chVar2 = chVar;
        return chVar2;
    }
    [SpecialName]
    internal static unsafe StringMapAllocator* PassThroughStringMapAllocator(StringMapAllocator* ataVar, StringMapAllocator* ataVar2)
    {
        return ataVar;
    }
    internal static unsafe BlobMap.iterator* BlobMapBegin(BlobMap* bbVar, BlobMap.iterator* iteratorBb)
    {
        BbIteratorInitialize(iteratorBb, *BlobMapLeftmost(bbVar), bbVar);
        BlobMap.iterator* pIterator = iteratorBb;
        return pIterator;
    }
    internal static unsafe IntLessComparer* BlobMapKeyComparer(BlobMap* bbVar, IntLessComparer* ciVar)
    {
        IntLessComparer* ciVar2 = ciVar;
        return ciVar2;
    }
    [SpecialName]
    internal static unsafe ListAllocator* PassThroughListAllocator(ListAllocator* atiVar, ListAllocator* atiVar2)
    {
        return atiVar;
    }
    internal static unsafe PointerMap.iterator* PointerMapBegin(PointerMap* bcVar, PointerMap.iterator* iteratorBc)
    {
        BcIteratorInitialize(iteratorBc, *PointerMapLeftmost(bcVar), bcVar);
        PointerMap.iterator* pIterator = iteratorBc;
        return pIterator;
    }
    internal static unsafe ChComparer* PointerMapKeyComparer(PointerMap* bcVar, ChComparer* chVar)
    {
        ChComparer* chVar2 = chVar;
        return chVar2;
    }
    [SpecialName]
    internal static unsafe PointerSetAllocator* PassThroughPointerSetAllocator(PointerSetAllocator* atqVar, PointerSetAllocator* atqVar2)
    {
        return atqVar;
    }
    internal static unsafe HandleMap.iterator* HandleMapBegin(HandleMap* bdVar, HandleMap.iterator* iteratorBd)
    {
        BdIteratorInitialize(iteratorBd, *HandleMapLeftmost(bdVar), bdVar);
        HandleMap.iterator* pIterator = iteratorBd;
        return pIterator;
    }
    internal static unsafe ChComparer* HandleMapKeyComparer(HandleMap* bdVar, ChComparer* chVar)
    {
        ChComparer* chVar2 = chVar;
        return chVar2;
    }
    [SpecialName]
    internal static unsafe HandleAllocator* PassThroughHandleAllocator(HandleAllocator* atzVar, HandleAllocator* atzVar2)
    {
        return atzVar;
    }
    internal static unsafe BeTree.iterator* BeTreeBegin(BeTree* beVar, BeTree.iterator* iteratorBe)
    {
        BeIteratorInitialize(iteratorBe, *BeTreeLeftmost(beVar), beVar);
        BeTree.iterator* pIterator = iteratorBe;
        return pIterator;
    }
    internal static unsafe CjComparer* BeTreeKeyComparer(BeTree* beVar, CjComparer* cjVar)
    {
        CjComparer* cjVar2 = cjVar;
        return cjVar2;
    }
    [SpecialName]
    internal static unsafe AuhAllocator* PassThroughAuh(AuhAllocator* auhVar, AuhAllocator* auhVar2)
    {
        // Only the target is returned; the second allocator is never read.
        return auhVar;
    }
    [SpecialName]
    internal static unsafe AupAllocator* ReturnAupAllocator(AupAllocator* aupVar, AupAllocator* aupVar2)
    {
        return aupVar;
    }
    internal static unsafe BfTree.iterator* BfTreeBegin(BfTree* bfVar, BfTree.iterator* iteratorBf)
    {
        BfIteratorInitialize(iteratorBf, *BfTreeLeftmost(bfVar), bfVar);
        BfTree.iterator* pIterator = iteratorBf;
        return pIterator;
    }
    internal static unsafe CkComparer* BfTreeKeyComparer(BfTree* bfVar, CkComparer* ckVar)
    {
        CkComparer* ckVar2 = ckVar;
        return ckVar2;
    }
    [SpecialName]
    internal static unsafe AuvAllocator* PassThroughAuv(AuvAllocator* auvVar, AuvAllocator* auvVar2)
    {
        return auvVar;
    }
    internal static unsafe CcList.iterator* CcIteratorInitialize(CcList.iterator* iteratorCc, AygNodes._Node* pThis, CcList* pList)
    {
        // The iterator is filled through its const_iterator view, so iterator and const_iterator
        // must keep one identical layout.
        CcConstIteratorInitialize((CcList.const_iterator*)iteratorCc, pThis, pList);
        return iteratorCc;
    }
    internal static unsafe CcList.const_iterator* ConstructCcConstIterator(CcList.const_iterator* iteratorCc)
    {
        // Only ConstructCcConstIteratorBase runs here; no node or list is attached to the iterator
        // by this call.
        ConstructCcConstIteratorBase(iteratorCc);
        CcList.const_iterator* pIterator = iteratorCc;
        return pIterator;
    }
    [SpecialName]
    internal static unsafe PreviewHeaderAllocator* ReturnAvdAllocator(PreviewHeaderAllocator* avdVar, PreviewHeaderAllocator* avdVar2)
    {
        // Only the target is returned; the second allocator is never read.
        return avdVar;
    }
    internal static unsafe void DeallocatePreviewHeader(PreviewHeaderAllocator* avdVar, Preview.PreviewHeader* pPreviewHeader, ulong num)
    {
        // The allocator and the count are ignored, and the block is released through delete in one
        // call.
        delete(pPreviewHeader);
    }
    [SpecialName]
    internal static unsafe IntervalItemAllocator* IdentityAvhAllocator(IntervalItemAllocator* avhVar, IntervalItemAllocator* avhVar2)
    {
        return avhVar;
    }
    internal static unsafe LookupTree.iterator* GetLookupConstBeginIterator(LookupTree* bjVar, LookupTree.iterator* pIterator)
    {
        // The begin position is the leftmost node, read once; the caller's buffer is filled and
        // returned.
        BjIteratorInitialize(pIterator, *LookupTreeLeftmost(bjVar), bjVar);
        LookupTree.iterator* pIterator2 = pIterator;
        return pIterator2;
    }
    internal static unsafe CkComparer* LookupTreeKeyComparer(LookupTree* bjVar, CkComparer* ckVar)
    {
        // The tree is not read; the buffer passed in is returned as is.
        CkComparer* ckVar2 = ckVar;
        return ckVar2;
    }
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
    internal static unsafe void DeallocateThemeInflection(ThemeInflectionAllocator* avtVar, ThemeInflection* pThemeInflection, ulong num)
    {
        // The count is not consulted; the whole block passed in is released.
        delete(pThemeInflection);
    }
    [SpecialName]
    internal static unsafe ThemeInflectionInt64Allocator* PassThroughAvx(ThemeInflectionInt64Allocator* avxVar, ThemeInflectionInt64Allocator* avxVar2)
    {
        return avxVar;
    }
    internal static unsafe void DeallocateThemeInflectionInt64(ThemeInflectionInt64Allocator* avxVar, ThemeInflectionInt64* pThemeInflectionInt64, ulong num)
    {
        // The count is not consulted; the whole block passed in is released.
        delete(pThemeInflectionInt64);
    }
    [SpecialName]
    internal static unsafe ThemeAllocator* PassThroughAwb(ThemeAllocator* awbVar, ThemeAllocator* awbVar2)
    {
        return awbVar;
    }
    internal static unsafe void DeallocateThemes(ThemeAllocator* awbVar, Theme** pTheme, ulong num)
    {
        // Only the block holding the Theme pointers is passed to delete. The Theme objects those
        // pointers refer to are not visited here.
        delete(pTheme);
    }
    [SpecialName]
    internal static unsafe ScaleInflectionAllocator* PassThroughAwf(ScaleInflectionAllocator* awfVar, ScaleInflectionAllocator* awfVar2)
    {
        return awfVar;
    }
    internal static unsafe void DeallocateScaleInflection(ScaleInflectionAllocator* awfVar, ScaleInflection* pScaleInflection, ulong num)
    {
        // The count is not consulted; the whole block passed in is released.
        delete(pScaleInflection);
    }
    internal static unsafe BoTree.iterator* BoTreeBegin(BoTree* boVar, BoTree.iterator* iteratorBo)
    {
        BoIteratorInitialize(iteratorBo, *BoTreeLeftmost(boVar), boVar);
        BoTree.iterator* pIterator = iteratorBo;
        return pIterator;
    }
    internal static unsafe ClComparer* BoTreeKeyComparer(BoTree* boVar, ClComparer* clVar)
    {
        ClComparer* clVar2 = clVar;
        return clVar2;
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
    internal static unsafe void DeallocateQualitativeInflections(QualitativeInflectionAllocator* awrVar, QualitativeInflection** pQualitativeInflection, ulong num)
    {
        // Only the pointer block is handed to delete. The QualitativeInflection objects it points
        // to are not visited here.
        delete(pQualitativeInflection);
    }
    internal static unsafe BqTree.iterator* BqTreeBegin(BqTree* bqVar, BqTree.iterator* iteratorBq)
    {
        BqIteratorInitialize(iteratorBq, *BqTreeLeftmost(bqVar), bqVar);
        BqTree.iterator* pIterator = iteratorBq;
        return pIterator;
    }
    [SpecialName]
    internal static unsafe AwvAllocator* AsAwvPointer(AwvAllocator* awvVar, AwvAllocator* awvVar2)
    {
        return awvVar;
    }
    internal static unsafe CmComparer* BxTreeKeyComparer(BxTree* bxVar, CmComparer* cmVar)
    {
        // The tree is not read; the caller's buffer is returned unchanged.
        CmComparer* cmVar2 = cmVar;
        return cmVar2;
    }
    internal static unsafe CmComparer* BzTreeKeyComparer(BzTree* bzVar, CmComparer* cmVar)
    {
        CmComparer* cmVar2 = cmVar;
        return cmVar2;
    }
    internal static unsafe WordBlockView* ConstructWordBlockView(WordBlockView* pView)
    {
        // The view is constructed as a WordBlock33, so WordBlock33 must form the start of the
        // view's layout.
        ConstructWordBlock33((WordBlock33*)pView);
        return pView;
    }
    internal static unsafe WordBlock33* ConstructWordBlock33(WordBlock33* pBlock)
    {
        // Only the _Iterator_base_aux prefix is constructed here, so WordBlock33 must begin with
        // that prefix.
        ConstructIteratorBaseAux((_Iterator_base_aux*)pBlock);
        return pBlock;
    }
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle** AllocateStyles(StyleAllocator* ajeVar, ulong num)
    {
        // The allocator argument is not consulted; num goes on unchanged as the element count.
        PriveRo.Syvotro.Core.GISCore.ACStyle** result = AllocateStyleStorage(num, 0L);
        return result;
    }
    internal static unsafe void DeallocateParseTree(ParseTreeAllocator* apuVar, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* pParseTree, ulong num)
    {
        // The allocator and the count are ignored, and the block is released through delete in one
        // call.
        delete(pParseTree);
    }
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* AllocateParseTrees(ParseTreeAllocator* apuVar, ulong num)
    {
        // The allocator argument is not consulted; only num is passed on.
        PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* result = AllocateParseTreeStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.EditFeatureLayer.Action** AllocateEditActions(EditActionAllocator* apyVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.EditFeatureLayer.Action** result = AllocateEditActionStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACTableStructure** AllocateTableStructures(TableAllocator* wlVar, ulong num)
    {
        PriveRo.Syvotro.Core.GISCore.ACTableStructure** result = AllocateTableStructureStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory** AllocateBaseMapDirectories(BaseMapDirectoryAllocator* aqdVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory** result = AllocateBaseMapDirectoryStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* AllocateTinBlocks(TinBlockAllocator* aqhVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* result = AllocateTinBlockStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* AllocateShellBlocks(ShellBlockAllocator* aqlVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* result = AllocateShellBlockStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* AllocateNodeBlocks(NodeBlockAllocator* aqpVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* result = AllocateNodeBlockStorage(num, 0L);
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* AllocateArcBlocks(ArcBlockAllocator* aqtVar, ulong num)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* result = AllocateArcBlockStorage(num, 0L);
        return result;
    }
    internal static unsafe AxuNodes._Node** AxuLeft(AxuNodes._Node* pThis)
    {
        // The left link must be the first field of the node, because the node address is
        // reinterpreted as the address of that link. Moving another field in front of it breaks
        // every Min walk on this tree.
        AxuNodes._Node** result = (AxuNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxuNodes._Node* AxuMax(AxuNodes._Node* pThis)
    {
        // A nonzero byte from AxuIsNil marks the sentinel, so the walk stops on the last real
        // node. pThis must itself be a real node. If it has no right child it is returned
        // unchanged; for example, a one-node subtree yields that node.
        while (*AxuIsNil(*AxuRight(pThis)) == 0)
        {
            pThis = *AxuRight(pThis);
        }
        AxuNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxuNodes._Node* AxuMin(AxuNodes._Node* pThis)
    {
        // This is the mirror of AxuMax. It follows left links until the next one is the sentinel,
        // so a node with no left child is its own minimum.
        while (*AxuIsNil(*AxuLeft(pThis)) == 0)
        {
            pThis = *AxuLeft(pThis);
        }
        AxuNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxuNode(AxuNodeAllocator* bbsVar, AxuNodes._Node* pNode, ulong num)
    {
        // The count is ignored, and the node goes to delete as a single block.
        delete(pNode);
    }
    internal static unsafe void DestroyAxuNodePointer(AxuNodePointerAllocator* bbtVar, AxuNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxuNode.
        NoOpAxuNode(ppNode);
    }
    internal static unsafe AqList.iterator* AqIteratorInitialize(AqList.iterator* pIterator, AxuNodes._Node* pThis, AqList* pList)
    {
        // The same layout rule holds here. The mutable iterator is initialized as a const_iterator
        // and returned under its own type.
        AqConstIteratorInitialize((AqList.const_iterator*)pIterator, pThis, pList);
        return pIterator;
    }
    /// <summary>
    /// U1 marshals the result as a single byte: 1 when the iterators differ, 0 when they are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AqIteratorsDiffer(AqList.const_iterator* pConstIterator, AqList.const_iterator* pConstIterator2)
    {
        bool result;
        // This is defined purely as the negation of AqIteratorsEqual, so the two can never
        // disagree.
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
    internal static unsafe AxvNodes._Node** AxvLeft(AxvNodes._Node* pThis)
    {
        // The left link sits at offset zero of the node, because the node address is read as the
        // address of that link.
        AxvNodes._Node** result = (AxvNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxvNodes._Node* AxvMax(AxvNodes._Node* pThis)
    {
        // The walk stops before the sentinel. pThis must be a real node, and it is returned itself
        // when it has no right child.
        while (*AxvIsNil(*AxvRight(pThis)) == 0)
        {
            pThis = *AxvRight(pThis);
        }
        AxvNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxvNodes._Node* AxvMin(AxvNodes._Node* pThis)
    {
        // This is the mirror walk on left links. A node with no left child is its own minimum.
        while (*AxvIsNil(*AxvLeft(pThis)) == 0)
        {
            pThis = *AxvLeft(pThis);
        }
        AxvNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxvNode(AxvNodeAllocator* bbuVar, AxvNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxvNodePointer(AxvNodePointerAllocator* bbvVar, AxvNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxvNode.
        NoOpAxvNode(ppNode);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* AllocateSearchWays(SearchWayAllocator* aroVar, ulong num)
    {
        // The allocator argument is not consulted; only num is passed on.
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* result = AllocateSearchWayStorage(num, 0L);
        return result;
    }
    internal static unsafe AxwNodes._Node** AxwLeft(AxwNodes._Node* pThis)
    {
        // The left link sits at offset zero of the node, because the node address is read as the
        // address of that link.
        AxwNodes._Node** result = (AxwNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxwNodes._Node* AxwMax(AxwNodes._Node* pThis)
    {
        // The walk stops before the sentinel, and a node with no right child is returned itself.
        while (*AxwIsNil(*AxwRight(pThis)) == 0)
        {
            pThis = *AxwRight(pThis);
        }
        AxwNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxwNodes._Node* AxwMin(AxwNodes._Node* pThis)
    {
        while (*AxwIsNil(*AxwLeft(pThis)) == 0)
        {
            pThis = *AxwLeft(pThis);
        }
        AxwNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxwNode(AxwNodeAllocator* bbxVar, AxwNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxwNodePointer(AxwNodePointerAllocator* bbyVar, AxwNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxwNode.
        NoOpAxwNode(ppNode);
    }
    internal static unsafe AxxNodes._Node** AxxLeft(AxxNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AxxNodes._Node** result = (AxxNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxxNodes._Node* AxxMax(AxxNodes._Node* pThis)
    {
        while (*AxxIsNil(*AxxRight(pThis)) == 0)
        {
            pThis = *AxxRight(pThis);
        }
        AxxNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxxNodes._Node* AxxMin(AxxNodes._Node* pThis)
    {
        while (*AxxIsNil(*AxxLeft(pThis)) == 0)
        {
            pThis = *AxxLeft(pThis);
        }
        AxxNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxxNode(AxxNodeAllocator* bbzVar, AxxNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxxNodePointer(AxxNodePointerAllocator* bcaVar, AxxNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxxNode.
        NoOpAxxNode(ppNode);
    }
    internal static unsafe AxyNodes._Node** AxyLeft(AxyNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AxyNodes._Node** result = (AxyNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxyNodes._Node* AxyMax(AxyNodes._Node* pThis)
    {
        while (*AxyIsNil(*AxyRight(pThis)) == 0)
        {
            pThis = *AxyRight(pThis);
        }
        AxyNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxyNodes._Node* AxyMin(AxyNodes._Node* pThis)
    {
        while (*AxyIsNil(*AxyLeft(pThis)) == 0)
        {
            pThis = *AxyLeft(pThis);
        }
        AxyNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxyNode(AxyNodeAllocator* bcbVar, AxyNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxyNodePointer(AxyNodePointerAllocator* bccVar, AxyNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxyNode.
        NoOpAxyNode(ppNode);
    }
    internal static unsafe AxzNodes._Node** AxzLeft(AxzNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AxzNodes._Node** result = (AxzNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AxzNodes._Node* AxzMax(AxzNodes._Node* pThis)
    {
        while (*AxzIsNil(*AxzRight(pThis)) == 0)
        {
            pThis = *AxzRight(pThis);
        }
        AxzNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AxzNodes._Node* AxzMin(AxzNodes._Node* pThis)
    {
        while (*AxzIsNil(*AxzLeft(pThis)) == 0)
        {
            pThis = *AxzLeft(pThis);
        }
        AxzNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAxzNode(AxzNodeAllocator* bcdVar, AxzNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAxzNodePointer(AxzNodePointerAllocator* bceVar, AxzNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAxzNode.
        NoOpAxzNode(ppNode);
    }
    internal static unsafe AyaNodes._Node** AyaLeft(AyaNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AyaNodes._Node** result = (AyaNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AyaNodes._Node* AyaMax(AyaNodes._Node* pThis)
    {
        while (*AyaIsNil(*AyaRight(pThis)) == 0)
        {
            pThis = *AyaRight(pThis);
        }
        AyaNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AyaNodes._Node* AyaMin(AyaNodes._Node* pThis)
    {
        while (*AyaIsNil(*AyaLeft(pThis)) == 0)
        {
            pThis = *AyaLeft(pThis);
        }
        AyaNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAyaNode(AyaNodeAllocator* bcfVar, AyaNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyaNodePointer(AyaNodePointerAllocator* bcgVar, AyaNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAyaNode.
        NoOpAyaNode(ppNode);
    }
    internal static unsafe AybNodes._Node** AybLeft(AybNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AybNodes._Node** result = (AybNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AybNodes._Node* AybMax(AybNodes._Node* pThis)
    {
        while (*AybIsNil(*AybRight(pThis)) == 0)
        {
            pThis = *AybRight(pThis);
        }
        AybNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AybNodes._Node* AybMin(AybNodes._Node* pThis)
    {
        while (*AybIsNil(*AybLeft(pThis)) == 0)
        {
            pThis = *AybLeft(pThis);
        }
        AybNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAybNode(AybNodeAllocator* bchVar, AybNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAybNodePointer(AybNodePointerAllocator* bciVar, AybNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAybNode.
        NoOpAybNode(ppNode);
    }
    internal static unsafe AycNodes._Node** AycLeft(AycNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AycNodes._Node** result = (AycNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AycNodes._Node* AycMax(AycNodes._Node* pThis)
    {
        while (*AycIsNil(*AycRight(pThis)) == 0)
        {
            pThis = *AycRight(pThis);
        }
        AycNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AycNodes._Node* AycMin(AycNodes._Node* pThis)
    {
        while (*AycIsNil(*AycLeft(pThis)) == 0)
        {
            pThis = *AycLeft(pThis);
        }
        AycNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAycNode(AycNodeAllocator* bcjVar, AycNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAycNodePointer(AycNodePointerAllocator* bckVar, AycNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAycNode.
        NoOpAycNode(ppNode);
    }
    internal static unsafe AydNodes._Node** AydLeft(AydNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AydNodes._Node** result = (AydNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AydNodes._Node* AydMax(AydNodes._Node* pThis)
    {
        while (*AydIsNil(*AydRight(pThis)) == 0)
        {
            pThis = *AydRight(pThis);
        }
        AydNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AydNodes._Node* AydMin(AydNodes._Node* pThis)
    {
        while (*AydIsNil(*AydLeft(pThis)) == 0)
        {
            pThis = *AydLeft(pThis);
        }
        AydNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAydNode(AydNodeAllocator* bclVar, AydNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAydNodePointer(AydNodePointerAllocator* bcmVar, AydNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAydNode.
        NoOpAydNode(ppNode);
    }
    internal static unsafe AyeNodes._Node** AyeLeft(AyeNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AyeNodes._Node** result = (AyeNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AyeNodes._Node* AyeMax(AyeNodes._Node* pThis)
    {
        while (*AyeIsNil(*AyeRight(pThis)) == 0)
        {
            pThis = *AyeRight(pThis);
        }
        AyeNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AyeNodes._Node* AyeMin(AyeNodes._Node* pThis)
    {
        while (*AyeIsNil(*AyeLeft(pThis)) == 0)
        {
            pThis = *AyeLeft(pThis);
        }
        AyeNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAyeNode(AyeNodeAllocator* bcnVar, AyeNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyeNodePointer(AyeNodePointerAllocator* bcoVar, AyeNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAyeNode.
        NoOpAyeNode(ppNode);
    }
    [SpecialName]
    internal static unsafe BadAllocator* ReturnBadAllocator(BadAllocator* badVar, BadAllocator* badVar2)
    {
        return badVar;
    }
    internal static unsafe AygNodes._Node** AygNext(AygNodes._Node* pThis)
    {
        // The next link must sit at offset zero of the list node, because the node address is read
        // as the address of that link.
        AygNodes._Node** result = (AygNodes._Node**)pThis;
        return result;
    }
    [SpecialName]
    internal static unsafe BalAllocator* ReturnBalAllocator(BalAllocator* balVar, BalAllocator* balVar2)
    {
        return balVar;
    }
    internal static unsafe void DeallocateAygNode(AygNodeAllocator* bcrVar, AygNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAygNodePointer(AygNodePointerAllocator* bcsVar, AygNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAygNode.
        NoOpAygNode(ppNode);
    }
    internal static unsafe AyhNodes._Node** AyhLeft(AyhNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AyhNodes._Node** result = (AyhNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AyhNodes._Node* AyhMax(AyhNodes._Node* pThis)
    {
        while (*AyhIsNil(*AyhRight(pThis)) == 0)
        {
            pThis = *AyhRight(pThis);
        }
        AyhNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AyhNodes._Node* AyhMin(AyhNodes._Node* pThis)
    {
        while (*AyhIsNil(*AyhLeft(pThis)) == 0)
        {
            pThis = *AyhLeft(pThis);
        }
        AyhNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAyhNode(AyhNodeAllocator* bctVar, AyhNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyhNodePointer(AyhNodePointerAllocator* bcuVar, AyhNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAyhNode.
        NoOpAyhNode(ppNode);
    }
    internal static unsafe Preview.PreviewHeader* AllocatePreviewHeaders(PreviewHeaderAllocator* avdVar, ulong num)
    {
        // The allocator argument is not consulted; only num is passed on.
        Preview.PreviewHeader* result = AllocatePreviewHeaderStorage(num, 0L);
        return result;
    }
    internal static unsafe void DeallocateIntervalItem(IntervalItemAllocator* avhVar, Masking.IntervalsItem* pIntervalsItem, ulong num)
    {
        // The count is not consulted; the whole block passed in is released.
        delete(pIntervalsItem);
    }
    internal static unsafe Masking.IntervalsItem* AllocateIntervalItems(IntervalItemAllocator* avhVar, ulong num)
    {
        Masking.IntervalsItem* result = AllocateIntervalItemStorage(num, 0L);
        return result;
    }
    internal static unsafe AyiNodes._Node** AyiLeft(AyiNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AyiNodes._Node** result = (AyiNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AyiNodes._Node* AyiMax(AyiNodes._Node* pThis)
    {
        while (*AyiIsNil(*AyiRight(pThis)) == 0)
        {
            pThis = *AyiRight(pThis);
        }
        AyiNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AyiNodes._Node* AyiMin(AyiNodes._Node* pThis)
    {
        while (*AyiIsNil(*AyiLeft(pThis)) == 0)
        {
            pThis = *AyiLeft(pThis);
        }
        AyiNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAyiNode(AyiNodeAllocator* bcwVar, AyiNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyiNodePointer(AyiNodePointerAllocator* bcxVar, AyiNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAyiNode.
        NoOpAyiNode(ppNode);
    }
    internal static unsafe ThemeInflection* AllocateThemeInflections(ThemeInflectionAllocator* avtVar, ulong num)
    {
        ThemeInflection* result = AllocateThemeInflectionStorage(num, 0L);
        return result;
    }
    internal static unsafe ThemeInflectionInt64* AllocateThemeInflectionInt64s(ThemeInflectionInt64Allocator* avxVar, ulong num)
    {
        ThemeInflectionInt64* result = AllocateThemeInflectionInt64Storage(num, 0L);
        return result;
    }
    internal static unsafe Theme** AllocateThemes(ThemeAllocator* awbVar, ulong num)
    {
        // This returns a block of Theme pointers sized by num. The Theme objects themselves are
        // not created here.
        Theme** result = AllocateThemeStorage(num, 0L);
        return result;
    }
    internal static unsafe ScaleInflection* AllocateScaleInflections(ScaleInflectionAllocator* awfVar, ulong num)
    {
        ScaleInflection* result = AllocateScaleInflectionStorage(num, 0L);
        return result;
    }
    internal static unsafe AyjNodes._Node** AyjLeft(AyjNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AyjNodes._Node** result = (AyjNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AyjNodes._Node* AyjMax(AyjNodes._Node* pThis)
    {
        while (*AyjIsNil(*AyjRight(pThis)) == 0)
        {
            pThis = *AyjRight(pThis);
        }
        AyjNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AyjNodes._Node* AyjMin(AyjNodes._Node* pThis)
    {
        while (*AyjIsNil(*AyjLeft(pThis)) == 0)
        {
            pThis = *AyjLeft(pThis);
        }
        AyjNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAyjNode(AyjNodeAllocator* bdcVar, AyjNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAyjNodePointer(AyjNodePointerAllocator* bddVar, AyjNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAyjNode.
        NoOpAyjNode(ppNode);
    }
    internal static unsafe QualitativeInflection** AllocateQualitativeInflections(QualitativeInflectionAllocator* awrVar, ulong num)
    {
        // This returns a block of pointers sized by num. The objects they refer to are not created
        // here.
        QualitativeInflection** result = AllocateQualitativeInflectionStorage(num, 0L);
        return result;
    }
    internal static unsafe AykNodes._Node** AykLeft(AykNodes._Node* pThis)
    {
        // The same layout rule applies: the left link must be the node's first field.
        AykNodes._Node** result = (AykNodes._Node**)pThis;
        return result;
    }
    internal static unsafe AykNodes._Node* AykMax(AykNodes._Node* pThis)
    {
        while (*AykIsNil(*AykRight(pThis)) == 0)
        {
            pThis = *AykRight(pThis);
        }
        AykNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe AykNodes._Node* AykMin(AykNodes._Node* pThis)
    {
        while (*AykIsNil(*AykLeft(pThis)) == 0)
        {
            pThis = *AykLeft(pThis);
        }
        AykNodes._Node* result = pThis;
        return result;
    }
    internal static unsafe void DeallocateAykNode(AykNodeAllocator* bdfVar, AykNodes._Node* pNode, ulong num)
    {
        delete(pNode);
    }
    internal static unsafe void DestroyAykNodePointer(AykNodePointerAllocator* bdgVar, AykNodes._Node** ppNode)
    {
        // No delete happens here. The node's memory is released only through DeallocateAykNode.
        NoOpAykNode(ppNode);
    }
    internal static unsafe AuList.iterator* AuIteratorInitialize(AuList.iterator* pIterator, AxvNodes._Node* pThis, AuList* pList)
    {
        // The iterator is filled through its const_iterator view, so both iterator types must
        // share a layout. The node type passed in is whatever AuConstIteratorInitialize accepts.
        AuConstIteratorInitialize((AuList.const_iterator*)pIterator, pThis, pList);
        return pIterator;
    }
}
