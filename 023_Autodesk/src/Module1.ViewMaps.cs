/*
 * Provides the low-level helpers behind the view, markup and animation export code. It covers two
 * int-keyed trees, vectors of pointers to view data, markup objects and animation nodes, slots
 * that let native-layout structs reach managed objects, and the animation step that exports one
 * sequence entry. Every iterator here is a single 8-byte word. Tree iterators hold a node pointer,
 * and the node's key-value pair starts 24 bytes into that node. Vector iterators hold an element
 * address and advance 8 bytes per step. The handle slots share one lifecycle: Init allocates a
 * GCHandle and stores it in the slot's first word, Set and Get replace or read its target, and
 * Free releases the handle and zeroes the word.
 */
using GraphEdge = std.GraphEdge;
using ListHeader = std.ListHeader;
using NodeLink = std.NodeLink;
using TimerSlot = std.TimerSlot;
using VectorMeta = std.VectorMeta;

internal partial class Module1
{
    internal static unsafe void
        DestroyInstanceInfoSlot(TimerSlot* _Alval, CInstanceInfo** _Pdest)
    {
    }

    internal static unsafe void TimerSlotDestroy(TimerSlot* self, CInstanceInfo**
        _Ptr)
    {
    }

    internal static unsafe void DestroyInstanceInfo(CInstanceInfo** _Ptr)
    {
    }

    /// <summary>
    /// Reinterprets the map as its underlying tree and lets DestroyObjectTree release it, so the
    /// map and the tree must share the same layout at this address.
    /// </summary>
    internal static unsafe void DestroyObjectMap(std.ObjectMap* self)
    {
        DestroyObjectTree((std.ObjectTree*)self);
    }

    /// <summary>
    /// Same teardown as DestroyObjectMap, for the instance map through DestroyInstanceTree.
    /// </summary>
    internal static unsafe void DestroyInstanceMap(std.InstanceMap* self)
    {
        DestroyInstanceTree((std.InstanceTree*)self);
    }

    /// <summary>
    /// Zeroes the exporter's first 8-byte word, which is the word GetPresentationView reads back as
    /// a pointer, so a freshly initialised exporter reports a null view until something is stored
    /// there.
    /// </summary>
    internal static unsafe CViewsExporter*
        InitViewsExporter(CViewsExporter* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void DisposeViewsExporter(CViewsExporter* self)
    {
    }

    /// <summary>
    /// Reads the exporter's first word and returns it as the presentation view pointer; it is null
    /// right after InitViewsExporter.
    /// </summary>
    internal static unsafe DWFToolkit.DWFContentPresentationView* GetPresentationView(CViewsExporter* self)
    {
        return (DWFToolkit.DWFContentPresentationView*)*(long*)self;
    }

    /// <summary>
    /// Copies the right-hand map into this one by treating both as trees and calling
    /// AssignObjectTree, then returns self so assignments can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ObjectMap* AssignObjectMap(std.ObjectMap* self, std.ObjectMap* _Right)
    {
        AssignObjectTree((std.ObjectTree*)self, (std.ObjectTree*)_Right);
        return self;
    }

    /// <summary>
    /// Counterpart of AssignObjectMap for the instance map, going through AssignInstanceTree and
    /// returning self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.InstanceMap* AssignInstanceMap(std.InstanceMap* self, std.InstanceMap* _Right)
    {
        AssignInstanceTree((std.InstanceTree*)self, (std.InstanceTree*)_Right);
        return self;
    }

    /// <summary>
    /// Looks up the key with FindObjectNode and stores the node pointer it returns in the
    /// iterator's only word; the caller supplies the iterator storage and gets the same pointer
    /// back.
    /// </summary>
    internal static unsafe std.ObjectTreeIterator*
        FindObject(std.ObjectTree* self, std.ObjectTreeIterator* result, int* _Keyval)
    {
        *(long*)result = (long)FindObjectNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Strict less-than on the two ints pointed to: 3 and 5 give true, while 5 and 5 or 7 and 5
    /// give false, so two keys count as equivalent when neither is less than the other. The
    /// comparer itself is never read, and the U1 marshaling makes the result a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        CompareKeys(std.IntLess* self, int* _Left, int* _Right)
    {
        return (byte)(*_Left < *_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Instance-tree version of FindObject, which stores the node pointer from FindInstanceNode in
    /// the result iterator.
    /// </summary>
    internal static unsafe std.InstanceTreeIterator*
        FindInstance(std.InstanceTree* self, std.InstanceTreeIterator* result, int* _Keyval)
    {
        *(long*)result = (long)FindInstanceNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Yields the pair stored inside the node the iterator points at, at the node address plus 24
    /// bytes, so a node at 0x1000 gives a pair at 0x1018. No check is made, so the iterator must
    /// hold a real node.
    /// </summary>
    internal static unsafe std.ObjectPair* GetObjectPair(std.ObjectTreeIterator* self)
    {
        return (std.ObjectPair*)(*(long*)self + 24L);
    }

    /// <summary>
    /// Two iterators are equal exactly when their node words match; no other state takes part.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        ObjectConstIteratorEquals(std.ObjectConstIterator* self, std.ObjectConstIterator* _Right)
    {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Exposes the raw node pointer held in the iterator's single word.
    /// </summary>
    internal static unsafe std.ObjectTreeNodes._Node* GetObjectIteratorNode(std.ObjectIteratorBase* self)
    {
        return (std.ObjectTreeNodes._Node*)*(long*)self;
    }

    /// <summary>
    /// Same 24-byte offset as GetObjectPair, applied to an instance-tree node.
    /// </summary>
    internal static unsafe std.InstancePair* GetInstancePair(std.InstanceTreeIterator* self)
    {
        return (std.InstancePair*)(*(long*)self + 24L);
    }

    /// <summary>
    /// Equality of instance iterators is a plain comparison of their node words.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        InstanceConstIteratorEquals(std.InstanceConstIterator* self, std.InstanceConstIterator* _Right)
    {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe std.InstanceTreeNodes._Node* GetInstanceIteratorNode(std.InstanceIteratorBase* self)
    {
        return (std.InstanceTreeNodes._Node*)*(long*)self;
    }

    /// <summary>
    /// Returns the caller's result buffer unchanged. CompareKeys never reads a comparer, so there
    /// is no state to copy into it.
    /// </summary>
    internal static unsafe std.IntLess*
        GetObjectTreeComparer(std.ObjectTree* self, std.IntLess* result)
    {
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NodeLink* CopyNodeLink(NodeLink* self, NodeLink* other)
    {
        return self;
    }

    /// <summary>
    /// Releases one node with delete; count is not read.
    /// </summary>
    internal static unsafe void
        DeallocateObjectNode(std.ObjectNodeAllocator* self, std.ObjectTreeNodes._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.IntLess*
        GetInstanceTreeComparer(std.InstanceTree* self, std.IntLess* result)
    {
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ListHeader* CopyListHeader(ListHeader* self, ListHeader* other)
    {
        return self;
    }

    /// <summary>
    /// Instance-tree counterpart of DeallocateObjectNode: delete on the node, with count unused.
    /// </summary>
    internal static unsafe void
        DeallocateInstanceNode(std.InstanceNodeAllocator* self, std.InstanceTreeNodes._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Points the iterator at the given node by storing the node address in its word; the
    /// tree-value argument is not kept.
    /// </summary>
    internal static unsafe std.ObjectTreeIterator*
        InitObjectTreeIterator(std.ObjectTreeIterator* self, std.ObjectTreeNodes._Node* _Pnode, std.ObjectTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Const-iterator version of GetObjectPair, with the same 24-byte offset from the node address.
    /// </summary>
    internal static unsafe std.ObjectPair* GetObjectConstPair(std.ObjectConstIterator* self)
    {
        return (std.ObjectPair*)(*(long*)self + 24L);
    }

    internal static unsafe std.InstanceTreeIterator*
        InitInstanceTreeIterator(std.InstanceTreeIterator* self, std.InstanceTreeNodes._Node* _Pnode, std.InstanceTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.InstancePair* GetInstanceConstPair(std.InstanceConstIterator* self)
    {
        return (std.InstancePair*)(*(long*)self + 24L);
    }

    /// <summary>
    /// The left-child link is the first field of a node, so the node's own address is returned as
    /// the address of that link.
    /// </summary>
    internal static unsafe std.ObjectTreeNodes._Node** ObjectNodeLeft(std.ObjectTreeNodes._Node* _Pnode)
    {
        return (std.ObjectTreeNodes._Node**)_Pnode;
    }

    /// <summary>
    /// Copies the comparer argument into a local and returns self; no field of the node storage is
    /// written here.
    /// </summary>
    internal static unsafe std.ObjectTreeNodes*
        InitObjectTreeNodes(std.ObjectTreeNodes* self, std.IntLess* _Parg, NodeLink* _Al)
    {
        std.IntLess comparer = *_Parg;
        return self;
    }

    internal static unsafe std.InstanceTreeNodes._Node** InstanceNodeLeft(std.InstanceTreeNodes._Node* _Pnode)
    {
        return (std.InstanceTreeNodes._Node**)_Pnode;
    }

    internal static unsafe std.InstanceTreeNodes* InitInstanceTreeNodes(std.InstanceTreeNodes* self, std.IntLess* _Parg, ListHeader* _Al)
    {
        std.IntLess comparer = *_Parg;
        return self;
    }

    /// <summary>
    /// Stores the node address in the const iterator's word; the tree-value argument is ignored.
    /// </summary>
    internal static unsafe std.ObjectConstIterator*
        InitObjectConstIterator(std.ObjectConstIterator* self, std.ObjectTreeNodes._Node* _Pnode, std.ObjectTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Negation of the word comparison, true when the two iterators hold different node pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        ObjectConstIteratorNotEquals(std.ObjectConstIterator* self, std.ObjectConstIterator* _Right)
    {
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.InstanceConstIterator*
        InitInstanceConstIterator(std.InstanceConstIterator* self, std.InstanceTreeNodes._Node* _Pnode, std.InstanceTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        InstanceConstIteratorNotEquals(std.InstanceConstIterator* self, std.InstanceConstIterator* _Right)
    {
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.ObjectTreeCompare*
        InitObjectTreeCompare(std.ObjectTreeCompare* self, std.IntLess _Parg)
    {
        return self;
    }

    internal static unsafe std.InstanceTreeCompare*
        InitInstanceTreeCompare(std.InstanceTreeCompare* self, std.IntLess _Parg)
    {
        return self;
    }

    /// <summary>
    /// Moves the iterator in place by treating it as its base and calling
    /// IncrementObjectIteratorBase, then returns the same iterator.
    /// </summary>
    internal static unsafe std.ObjectConstIterator* IncrementObjectConstIterator(std.ObjectConstIterator* self)
    {
        IncrementObjectIteratorBase((std.ObjectIteratorBase*)self);
        return self;
    }

    internal static unsafe std.ObjectIteratorBase*
        InitObjectIteratorBase(std.ObjectIteratorBase* self, std.ObjectTreeNodes._Node* _Pnode, std.ObjectTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Instance counterpart of IncrementObjectConstIterator, going through
    /// IncrementInstanceIteratorBase.
    /// </summary>
    internal static unsafe std.InstanceConstIterator* IncrementInstanceConstIterator(std.InstanceConstIterator* self)
    {
        IncrementInstanceIteratorBase((std.InstanceIteratorBase*)self);
        return self;
    }

    internal static unsafe std.InstanceIteratorBase*
        InitInstanceIteratorBase(std.InstanceIteratorBase* self, std.InstanceTreeNodes._Node* _Pnode, std.InstanceTreeValue* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Creates a node from the pair with BuyObjectNode, then lets InsertObjectAt link it relative
    /// to _Where and fill the result iterator, which is returned to the caller.
    /// </summary>
    internal static unsafe std.ObjectTreeIterator*
        InsertObject(std.ObjectTree* self, std.ObjectTreeIterator* result, std.ObjectConstIterator _Where, std.ObjectPair* _Val)
    {
        InsertObjectAt(self, result, _Where, BuyObjectNode((std.ObjectTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Same two-step insert for the instance tree: BuyInstanceNode builds the node and
    /// InsertInstanceAt places it and fills result.
    /// </summary>
    internal static unsafe std.InstanceTreeIterator*
        InsertInstance(std.InstanceTree* self, std.InstanceTreeIterator* result, std.InstanceConstIterator _Where, std.InstancePair* _Val)
    {
        InsertInstanceAt(self, result, _Where, BuyInstanceNode((std.InstanceTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// The key is the pair's first field, so the pair's address is also the key's address.
    /// </summary>
    internal static unsafe int* GetObjectKey(std.ObjectPair* _Val)
    {
        return (int*)_Val;
    }

    internal static unsafe int* GetInstanceKey(std.InstancePair* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// This and the other Forward, Move and Pass helpers below return their argument pointer
    /// unchanged; nothing is copied or handed over.
    /// </summary>
    internal static unsafe DWFToolkit.DWFObject**
        ForwardObject(DWFToolkit.DWFObject** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ObjectPair*
        ForwardObjectPair(std.ObjectPair* _Val)
    {
        return _Val;
    }

    internal static unsafe void
        DestroyObjectPair(NodeLink* _Alval, std.ObjectPair* _Pdest)
    {
    }

    internal static unsafe std.ObjectNodeAllocator* InitObjectNodeAllocator(std.ObjectNodeAllocator* self, NodeLink* other)
    {
        return self;
    }

    internal static unsafe std.InstancePair*
        ForwardInstancePair(std.InstancePair* _Val)
    {
        return _Val;
    }

    internal static unsafe void
        DestroyInstancePair(ListHeader* _Alval, std.InstancePair* _Pdest)
    {
    }

    internal static unsafe std.InstanceNodeAllocator* InitInstanceNodeAllocator(std.InstanceNodeAllocator* self, ListHeader* other)
    {
        return self;
    }

    internal static unsafe void
        NodeLinkDestroyPair(NodeLink* self, std.ObjectPair* _Ptr)
    {
    }

    internal static unsafe void
        ListHeaderDestroyPair(ListHeader* self, std.InstancePair* _Ptr)
    {
    }

    /// <summary>
    /// Default state for an iterator is a zero word, meaning it points at no node.
    /// </summary>
    internal static unsafe std.ObjectConstIterator*
        InitObjectConstIterator(std.ObjectConstIterator* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Builds the iterator through its base part with ConstructObjectIteratorBase and returns self.
    /// </summary>
    internal static unsafe std.ObjectConstIterator* ConstructObjectConstIterator(std.ObjectConstIterator* self)
    {
        ConstructObjectIteratorBase((std.ObjectIteratorBase*)self);
        return self;
    }

    internal static unsafe std.InstanceConstIterator*
        InitInstanceConstIterator(std.InstanceConstIterator* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.InstanceConstIterator* ConstructInstanceConstIterator(std.InstanceConstIterator* self)
    {
        ConstructInstanceIteratorBase((std.InstanceIteratorBase*)self);
        return self;
    }

    /// <summary>
    /// Reports a fixed ceiling of 2^60 - 1 entries, the same for every tree and independent of what
    /// the tree currently holds.
    /// </summary>
    internal static unsafe ulong ObjectTreeMaxSize(std.ObjectTree* self)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe ulong InstanceTreeMaxSize(std.InstanceTree* self)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Default-constructs a tree iterator through its base, like ConstructObjectConstIterator.
    /// </summary>
    internal static unsafe std.ObjectTreeIterator* ConstructObjectTreeIterator(std.ObjectTreeIterator* self)
    {
        ConstructObjectIteratorBase((std.ObjectIteratorBase*)self);
        return self;
    }

    internal static unsafe std.ObjectIteratorBase*
        InitObjectIteratorBase(std.ObjectIteratorBase* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.InstanceTreeIterator* ConstructInstanceTreeIterator(std.InstanceTreeIterator* self)
    {
        ConstructInstanceIteratorBase((std.InstanceIteratorBase*)self);
        return self;
    }

    internal static unsafe std.InstanceIteratorBase*
        InitInstanceIteratorBase(std.InstanceIteratorBase* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// The node allocators report the same fixed 2^60 - 1 ceiling as the trees.
    /// </summary>
    internal static unsafe ulong
        NodeLinkMaxSize(NodeLink* self)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe ulong ListHeaderMaxSize(ListHeader* self)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe std.ObjectPair*
        MoveObjectPair(std.ObjectPair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.InstancePair*
        MoveInstancePair(std.InstancePair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ObjectPair*
        PassObjectPair(std.ObjectPair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.InstancePair*
        PassInstancePair(std.InstancePair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyObjectPairValue(std.ObjectPair* _Ptr)
    {
    }

    internal static unsafe void DestroyInstancePairValue(std.InstancePair* _Ptr)
    {
    }

    internal static unsafe std.ObjectTreeIterator*
        ForwardObjectTreeIterator(std.ObjectTreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.InstanceTreeIterator*
        ForwardInstanceTreeIterator(std.InstanceTreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ObjectTreeIterator*
        MoveObjectTreeIterator(std.ObjectTreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.InstanceTreeIterator*
        MoveInstanceTreeIterator(std.InstanceTreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardKey(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFObject**
        MoveObject(DWFToolkit.DWFObject** _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFInstance**
        MoveInstance(DWFToolkit.DWFInstance** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* MoveKey(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* PassKey(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFObject**
        PassObject(DWFToolkit.DWFObject** _Arg)
    {
        return _Arg;
    }

    internal static unsafe DWFToolkit.DWFInstance**
        PassInstance(DWFToolkit.DWFInstance** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Runs the view-data destructor, then frees the memory only when bit 0 of flags is set: flags
    /// 1 or 3 destroy and free, while flags 0 or 2 only destroy. The returned address is the
    /// original one, and it no longer refers to live memory after a free.
    /// </summary>
    internal static unsafe void* DeleteViewData(CViewData* self, uint flags)
    {
        DestroyViewData(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// The start iterator takes the vector's first word, which is the address of its first element.
    /// </summary>
    internal static unsafe std.ViewDataIterator*
        BeginViewData(std.ViewDataVector* self, std.ViewDataIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Returns the element address held by the iterator; the CViewData pointer itself is read
    /// through that address.
    /// </summary>
    internal static unsafe CViewData** DereferenceViewDataIterator(std.ViewDataIterator* self)
    {
        return (CViewData**)*(long*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        ViewDataConstIteratorNotEquals(std.ViewDataConstIterator* self, std.ViewDataConstIterator* _Right)
    {
        // True when the two const iterators hold different element addresses.
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe void
        ViewDataVectorDestroy(std.ViewDataVector* self, CViewData** first, CViewData** last)
    {
    }

    internal static unsafe void DisposeViewDataVectorValue(std.ViewDataVectorValue* self)
    {
    }

    internal static unsafe GraphEdge* InitGraphEdge(GraphEdge* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe GraphEdge* InitGraphEdge(GraphEdge* self, GraphEdge* other)
    {
        return self;
    }

    /// <summary>
    /// Wraps an element address in the iterator; the container argument is not stored.
    /// </summary>
    internal static unsafe std.ViewDataIterator*
        InitViewDataIterator(std.ViewDataIterator* self, CViewData** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Advances by one 8-byte pointer element, so an iterator at 0x2000 moves to 0x2008.
    /// </summary>
    internal static unsafe std.ViewDataIterator* IncrementViewDataIterator(std.ViewDataIterator* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    internal static unsafe CViewData** DereferenceViewDataConstIterator(std.ViewDataConstIterator* self)
    {
        return (CViewData**)*(long*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        ViewDataConstIteratorEquals(std.ViewDataConstIterator* self, std.ViewDataConstIterator* _Right)
    {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Fixed capacity ceiling of 2^61 - 1 elements, independent of the vector's contents.
    /// </summary>
    internal static unsafe ulong ViewDataVectorMaxSize(std.ViewDataVector* self)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe void
        ViewDataVectorDestroyRange(std.ViewDataVector* self, CViewData** _First, CViewData** _Last)
    {
    }

    /// <summary>
    /// Frees the element block with delete; count is not read.
    /// </summary>
    internal static unsafe void
        GraphEdgeDeallocate(GraphEdge* self, CViewData** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.ViewDataConstIterator*
        InitViewDataConstIterator(std.ViewDataConstIterator* self, CViewData** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same 8-byte step as IncrementViewDataIterator, applied to a const iterator.
    /// </summary>
    internal static unsafe std.ViewDataConstIterator* IncrementViewDataConstIterator(std.ViewDataConstIterator* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    internal static unsafe void
        CopyViewDataConstIterator(std.ViewDataConstIterator* self, std.ViewDataConstIterator* other)
    {
    }

    internal static unsafe ulong GraphEdgeMaxSize(GraphEdge* self)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe CViewData** ForwardViewData(CViewData** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the pointer value from _Src into _Pdest only when _Pdest is non-null. A null
    /// destination leaves memory untouched and reports nothing, and _Src must be readable whenever
    /// _Pdest is set.
    /// </summary>
    internal static unsafe void
        ConstructViewData(GraphEdge* _Alval, CViewData** _Pdest, CViewData** _Src)
    {
        if (_Pdest != null)
        {
            *(long*)_Pdest = *(long*)_Src;
        }
    }

    internal static unsafe void
        CopyConstructViewData(GraphEdge* _Alval, CViewData** _Pdest, CViewData** _Src)
    {
        if (_Pdest != null)
        {
            *(long*)_Pdest = *(long*)_Src;
        }
    }

    internal static unsafe void
        DestroyViewDataRange(CViewData** _First, CViewData** _Last, GraphEdge* _Al)
    {
    }

    /// <summary>
    /// Same guarded pointer copy as ConstructViewData, called through the allocator object.
    /// </summary>
    internal static unsafe void
        GraphEdgeConstruct(GraphEdge* self, CViewData** _Ptr, CViewData** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe CViewData** MoveViewData(CViewData** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void
        GraphEdgeConstructCopy(GraphEdge* self, CViewData** _Ptr, CViewData** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe CViewData** PassViewData(CViewData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the default scalar-pointer tag for any range; first and last are not read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag
        GetViewDataIteratorCategory(CViewData** first, CViewData** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void
        DestroyViewDataRange(CViewData** _First, CViewData** _Last, GraphEdge* _Al, std._Scalar_ptr_iterator_tag
            category)
    {
    }

    /// <summary>
    /// Guarded pointer copy with no allocator argument; a null _Ptr means nothing is written.
    /// </summary>
    internal static unsafe void
        ConstructViewDataAt(CViewData** _Ptr, CViewData** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    /// <summary>
    /// Returns null whatever pointer it is given.
    /// </summary>
    internal static unsafe CViewData** NullViewData(CViewData** value)
    {
        return null;
    }

    /// <summary>
    /// Packs the colour as red, green, blue and alpha from the high byte down and writes the number
    /// to retVal in decimal through itoa. For example R=1, G=2, B=3, A=4 gives
    /// ((1*256+2)*256+3)*256+4 = 16909060. When red is 128 or more the product exceeds
    /// int.MaxValue, so unless checked arithmetic is on it wraps and the text comes out negative.
    /// retVal must have room for the digits, the sign and a terminator.
    /// </summary>
    internal static unsafe void
        ColorToString(CAnnotationsExporter* self, System.Drawing.Color color, sbyte* retVal)
    {
        int blue, green;
        int red = color.R;
        green = color.G;
        blue = color.B;
        itoa(color.A + ((red * 256 + green) * 256 + blue) * 256, retVal,
            10);
    }

    /// <summary>
    /// Allocates a normal GCHandle for the definition and stores its value in the struct's first
    /// word. The handle keeps the definition reachable until someone frees it, and nothing in this
    /// method does so.
    /// </summary>
    internal static unsafe ComponentDefinitionHandle*
        AllocateComponentHandle(ComponentDefinitionHandle* self, Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition
            definition)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)definition);
        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Starts the slot with a GCHandle whose target is null, so GetValueTypeRoot returns null until
    /// SetValueTypeRoot stores a value; this must run before Set, Get or Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ValueTypeRoot* InitValueTypeRoot(ValueTypeRoot* self)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Releases the handle and zeroes the word. Calling Set, Get or Free afterwards converts
    /// IntPtr.Zero to a GCHandle, which throws InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeValueTypeRoot(ValueTypeRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored word and replaces its target. The handle stays the
    /// same, so the slot's word does not change and a boxed value stays reachable through it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ValueTypeRoot*
        SetValueTypeRoot(ValueTypeRoot* self, System.ValueType value)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Reads the handle's current target and returns it as a ValueType; this is null until a value
    /// has been set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.ValueType
        GetValueTypeRoot(ValueTypeRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (System.ValueType)handle.Target;
    }

    internal static unsafe void
        MarkupObjectVectorDestroy(std.MarkupObjectVector* self, DWFMarkupObject** first, DWFMarkupObject** last)
    {
    }

    /// <summary>
    /// Markup vectors use the same 2^61 - 1 ceiling as the view-data vector.
    /// </summary>
    internal static unsafe ulong MarkupObjectVectorMaxSize(std.MarkupObjectVector* self)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe void
        MarkupObjectVectorDestroyRange(std.MarkupObjectVector* self, DWFMarkupObject** _First, DWFMarkupObject** _Last)
    {
    }

    /// <summary>
    /// Frees a markup-pointer block with delete; count is not read.
    /// </summary>
    internal static unsafe void
        VectorMetaDeallocate(VectorMeta* self, DWFMarkupObject** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe ulong VectorMetaMaxSize(VectorMeta* self)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe DWFMarkupObject**
        ForwardMarkupObject(DWFMarkupObject** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Guarded copy of a markup-object pointer: nothing is written when _Pdest is null, and _Src is
    /// read only when something is written.
    /// </summary>
    internal static unsafe void
        ConstructMarkupObject(VectorMeta* _Alval, DWFMarkupObject** _Pdest, DWFMarkupObject** _Src)
    {
        if (_Pdest != null)
        {
            *(long*)_Pdest = *(long*)_Src;
        }
    }

    internal static unsafe void
        CopyConstructMarkupObject(VectorMeta* _Alval, DWFMarkupObject** _Pdest, DWFMarkupObject** _Src)
    {
        if (_Pdest != null)
        {
            *(long*)_Pdest = *(long*)_Src;
        }
    }

    internal static unsafe void
        DestroyMarkupObjectRange(DWFMarkupObject** _First, DWFMarkupObject** _Last, VectorMeta* _Al)
    {
    }

    /// <summary>
    /// Same guarded copy as ConstructMarkupObject, reached through the allocator.
    /// </summary>
    internal static unsafe void
        VectorMetaConstruct(VectorMeta* self, DWFMarkupObject** _Ptr, DWFMarkupObject** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe DWFMarkupObject**
        MoveMarkupObject(DWFMarkupObject** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void
        VectorMetaConstructCopy(VectorMeta* self, DWFMarkupObject** _Ptr, DWFMarkupObject** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    internal static unsafe DWFMarkupObject**
        PassMarkupObject(DWFMarkupObject** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag
        GetMarkupObjectIteratorCategory(DWFMarkupObject** first, DWFMarkupObject** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void
        DestroyMarkupObjectRange(DWFMarkupObject** _First, DWFMarkupObject** _Last, VectorMeta* _Al, std._Scalar_ptr_iterator_tag
            category)
    {
    }

    /// <summary>
    /// Allocator-free guarded copy; a null _Ptr is skipped.
    /// </summary>
    internal static unsafe void
        ConstructMarkupObjectAt(DWFMarkupObject** _Ptr, DWFMarkupObject** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    /// <summary>
    /// Returns null whatever pointer it is given.
    /// </summary>
    internal static unsafe DWFMarkupObject**
        NullMarkupObject(DWFMarkupObject** value)
    {
        return null;
    }

    /// <summary>
    /// Hands the BSTR held in the wrapper's first word to SysFreeString, which does nothing for a
    /// null BSTR.
    /// </summary>
    internal static unsafe void FreeBstr(ATL.CComBSTR* self)
    {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// The start iterator is the vector's first word, the address of the first markup-object
    /// pointer.
    /// </summary>
    internal static unsafe std.MarkupObjectIterator*
        BeginMarkupObjects(std.MarkupObjectVector* self, std.MarkupObjectIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe DWFMarkupObject**
        DereferenceMarkupObjectConstIterator(std.MarkupObjectConstIterator* self)
    {
        return (DWFMarkupObject**)*(long*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        MarkupObjectConstIteratorNotEquals(std.MarkupObjectConstIterator* self, std.MarkupObjectConstIterator* _Right)
    {
        // True when the two const iterators hold different element addresses.
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe void DisposeMarkupObjectVectorValue(std.MarkupObjectVectorValue* self)
    {
    }

    internal static unsafe VectorMeta*
        InitVectorMeta(VectorMeta* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe VectorMeta* InitVectorMeta(VectorMeta* self, VectorMeta* other)
    {
        return self;
    }

    /// <summary>
    /// Steps one 8-byte pointer element forward, the same as the view-data iterators.
    /// </summary>
    internal static unsafe std.MarkupObjectConstIterator* IncrementMarkupObjectConstIterator(std.MarkupObjectConstIterator* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        MarkupObjectConstIteratorEquals(std.MarkupObjectConstIterator* self, std.MarkupObjectConstIterator* _Right)
    {
        return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the element address; the container argument is not kept.
    /// </summary>
    internal static unsafe std.MarkupObjectIterator*
        InitMarkupObjectIterator(std.MarkupObjectIterator* self, DWFMarkupObject** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.MarkupObjectConstIterator*
        InitMarkupObjectConstIterator(std.MarkupObjectConstIterator* self, DWFMarkupObject** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void
        CopyMarkupObjectConstIterator(std.MarkupObjectConstIterator* self, std.MarkupObjectConstIterator* other)
    {
    }

    /// <summary>
    /// Writes the index into the node's first 4 bytes.
    /// </summary>
    internal static unsafe void
        SetAnimationNodeIndex(AnimationDataNode* self, int index)
    {
        *(int*)self = index;
    }

    /// <summary>
    /// Same destroy-then-optionally-free rule as DeleteViewData: bit 0 of flags decides whether the
    /// node's memory is released after DestroyAnimationDataNode runs.
    /// </summary>
    internal static unsafe void*
        DeleteAnimationDataNode(AnimationDataNode* self, uint flags)
    {
        DestroyAnimationDataNode(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return (void*)self;
    }

    /// <summary>
    /// Pulls the current snapshot and, if present, the current transition, then exports through
    /// ExportSnapshot only when the snapshot is non-null. The next snapshot and transition are
    /// passed only when both next entries exist; if either is null, both go as null.
    /// currentSnapshotEntry itself is read without a null check, so it must be non-null.
    /// </summary>
    internal static unsafe void ExportSequenceEntry(CDWFAnimationExporter* self, CHoopsExporterContext*
        pContext, Autodesk.Catalyst.Components.Framework.Objects.SnapshotSequenceEntry
        currentSnapshotEntry, Autodesk.Catalyst.Components.Framework.Objects.TransitionSequenceEntry
        currentTransitionEntry, Autodesk.Catalyst.Components.Framework.Objects.SnapshotSequenceEntry
        nextSnapshotEntry, Autodesk.Catalyst.Components.Framework.Objects.TransitionSequenceEntry
        nextTransitionEntry, AnimationDataNode* parent)
    {
        Autodesk.Catalyst.Components.Framework.Objects.Snapshot snapshot;
        Autodesk.Catalyst.Components.Framework.Objects.Transition nextTransition;
        Autodesk.Catalyst.Components.Framework.Objects.Snapshot nextSnapshot;
        Autodesk.Catalyst.Components.Framework.Objects.Transition transition = null;
        nextSnapshot = null;
        nextTransition = null;
        snapshot = currentSnapshotEntry.Snapshot;
        if (null != (object)currentTransitionEntry)
        {
            transition = currentTransitionEntry.Transition;
        }

        if (null != (object)nextSnapshotEntry && null != (object)nextTransitionEntry)
        {
            nextSnapshot = nextSnapshotEntry.Snapshot;
            nextTransition = nextTransitionEntry.Transition;
        }

        if ((object)snapshot != null)
        {
            ExportSnapshot(self, pContext, snapshot, transition, nextSnapshot, nextTransition, parent);
        }
    }

    /// <summary>
    /// Unboxes the value as a Matrix3d, which throws InvalidCastException for any other boxed type,
    /// and turns it into a quaternion. The result is false only when X, Y and Z are each 0 and W is
    /// 1 within the default tolerance, which is the identity quaternion; any other quaternion
    /// counts as a rotation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasRotation(CDWFAnimationExporter* self, System.ValueType matrix)
    {
        Autodesk.Catalyst.Components.Core.Math.Quatd rotation = new Autodesk.Catalyst.Components.Core.Math.Quatd(
            (Autodesk.Catalyst.Components.Core.Math.Matrix3d)(object)matrix);
        if (Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol.isEqual(rotation.X, 0d) && Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol.isEqual(rotation.Y, 0d) && Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol.isEqual(rotation.Z, 0d) && Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol.isEqual(rotation.W, 1d))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Assignment is CopyTransformList, and whatever that call returns is passed straight back.
    /// </summary>
    internal static unsafe std.TransformList*
        AssignTransformList(std.TransformList* self, std.TransformList* _Right)
    {
        return CopyTransformList(self, _Right);
    }

    /// <summary>
    /// Both Begin overloads copy the vector's first word, the address of its first node pointer,
    /// into the result iterator.
    /// </summary>
    internal static unsafe std.AnimationNodeIterator*
        BeginAnimationNodes(std.AnimationNodeVector* self, std.AnimationNodeIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.AnimationNodeConstIterator*
        BeginAnimationNodes(std.AnimationNodeVector* self, std.AnimationNodeConstIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Returns the element address held by the iterator; the node pointer is read through it.
    /// </summary>
    internal static unsafe AnimationDataNode** DereferenceAnimationNodeConstIterator(std.AnimationNodeConstIterator* self)
    {
        return (AnimationDataNode**)*(long*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        AnimationNodeConstIteratorNotEquals(std.AnimationNodeConstIterator* self, std.AnimationNodeConstIterator* _Right)
    {
        // True when the const iterators hold different element addresses.
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same handle lifecycle as the value-type slot: it starts with a null target and must be
    /// initialised before Set, Get or Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe TraitLayerStackRoot* InitTraitLayerStackRoot(TraitLayerStackRoot* self)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the word, after which Set or Get would fail while converting
    /// IntPtr.Zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeTraitLayerStackRoot(TraitLayerStackRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Replaces the handle's target with the layer stack while keeping the same handle word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe TraitLayerStackRoot* SetTraitLayerStackRoot(TraitLayerStackRoot* self, Autodesk.Catalyst.Components.Interfaces.Traits.TraitLayerStack
        value)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Casts the target back to a TraitLayerStack; this is null until SetTraitLayerStackRoot has
    /// run.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Interfaces.Traits.TraitLayerStack
        GetTraitLayerStackRoot(TraitLayerStackRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Autodesk.Catalyst.Components.Interfaces.Traits.TraitLayerStack)handle.Target;
    }

    /// <summary>
    /// Entry-list slot with the same lifecycle: a handle with a null target, stored in the first
    /// word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ManagedEntryListRoot* InitEntryListRoot(ManagedEntryListRoot* self)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Releases the entry-list handle and clears the word, which ends the slot's use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeEntryListRoot(ManagedEntryListRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Points the existing handle at the given list, and the handle keeps that list reachable.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ManagedEntryListRoot* SetEntryListRoot(ManagedEntryListRoot* self, cliext.ManagedEntryList value)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Reads the list back from the handle's target; this is null before any Set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe cliext.ManagedEntryList GetEntryListRoot(ManagedEntryListRoot* self)
    {
        System.IntPtr pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (cliext.ManagedEntryList)handle.Target;
    }

    /// <summary>
    /// The stack works only at the back of its deque, so it is last-in first-out. After pushing A
    /// and then B, TopAnimationNodeList returns B until PopAnimationNodeList removes it, after
    /// which it returns A.
    /// </summary>
    internal static unsafe void PushAnimationNodeList(std.AnimationNodeListStack* self, std.AnimationNodeList* _Val)
    {
        PushBackAnimationNodeList((std.AnimationNodeListDeque*)self, _Val);
    }

    /// <summary>
    /// Returns the back element of the deque without removing it.
    /// </summary>
    internal static unsafe std.AnimationNodeList* TopAnimationNodeList(std.AnimationNodeListStack* self)
    {
        return BackAnimationNodeList((std.AnimationNodeListDeque*)self);
    }

    /// <summary>
    /// Removes the back element, the one TopAnimationNodeList last returned.
    /// </summary>
    internal static unsafe void PopAnimationNodeList(std.AnimationNodeListStack* self)
    {
        PopBackAnimationNodeList((std.AnimationNodeListDeque*)self);
    }

    /// <summary>
    /// The start iterator takes the list's first word.
    /// </summary>
    internal static unsafe std.AnimationNodeListIterator*
        BeginAnimationNodeList(std.AnimationNodeList* self, std.AnimationNodeListIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe AnimationDataNode** DereferenceAnimationNodeIterator(std.AnimationNodeIterator* self)
    {
        return (AnimationDataNode**)*(long*)self;
    }

    /// <summary>
    /// True when the unchecked iterators hold different words; this is the loop-termination test
    /// for walking the node vector.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool
        AnimationNodeUncheckedIteratorNotEquals(std.AnimationNodeUncheckedIterator* self, std.AnimationNodeUncheckedIterator* _Right)
    {
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe void
        AnimationNodeVectorDestroy(std.AnimationNodeVector* self, AnimationDataNode** first, AnimationDataNode**
            last)
    {
    }
}
