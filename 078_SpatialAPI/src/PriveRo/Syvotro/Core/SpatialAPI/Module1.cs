/*
 * Static helpers that work directly on native memory through raw pointers. They walk linked node
 * chains, read and write single pointer slots, split 64-bit object ids into two 32-bit halves, and
 * reach into a feature map's jagges and blocks. Most methods reinterpret the caller's pointer as a
 * related layout and forward to another routine, often returning that same pointer so calls can be
 * chained. The methods shown keep no state of their own. The destroy helpers run a release step
 * first and call delete only when bit 0 of their flags is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using PriveRo.Syvotro.Core.SpatialAPI;

    internal partial class Module1
    {

        /// <summary>
        /// The CRT calls below run without the runtime's per-call stack walk for unmanaged-code
        /// permission, because of SuppressUnmanagedCodeSecurity. SetLastError makes the runtime
        /// save the thread's last error after each call, for Marshal.GetLastWin32Error.
        /// </summary>
        /// <summary>
        /// Pointers given to free must come from malloc, calloc or realloc of this same C runtime.
        /// Passing null does nothing.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurityAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
        public static extern unsafe void free(void* p0);
        /// <summary>
        /// Native entry point with the same calling convention and attributes as free above.
        /// DeallocateTableStructure calls it before any delete, so it runs on the table while that
        /// memory is still allocated.
        /// </summary>
        [DllImport("Lanvora.Syvotro.Core.SpatialAPI.lib", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurityAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
        public static extern unsafe void ReleaseTableStructure(PriveRo.Syvotro.Core.GISCore.ACTableStructure* p0);

        /// <summary>
        /// Follows the link that athw reads, one node at a time, and stops at the first node whose
        /// link target has a nonzero value in the field atcw reads. It returns that node, not the
        /// target. If the start node's own target already has a nonzero value, the start node comes
        /// back unchanged. Every chain must end in such a target, because nothing else ends the
        /// loop.
        /// </summary>
        internal static unsafe App.NativeLayouts.qm._Node* FindMinimumNode(App.NativeLayouts.qm._Node* _Pnode)
        {
            while (*atcw(*athw(_Pnode)) == 0)
                _Pnode = *athw(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// The self argument is never read. The constant is positive, so the conditional always
        /// takes its first branch and the method returns the constant; the fallback of 1 is reached
        /// only if the constant were zero.
        /// </summary>
        internal static unsafe ulong GetMaxNodeCount(App.NativeLayouts.qn* self)
        {
            ulong max_size;
            max_size = 1152921504606846975ul;
            return (0ul < max_size) ? max_size : (ulong)(1);
        }

        /// <summary>
        /// Forwards the count to atoc with null as the second argument; self is not used.
        /// </summary>
        internal static unsafe App.NativeLayouts.qm._Node* AllocateNodes(App.NativeLayouts.td* self, ulong _Count)
        {
            return atoc(_Count, null);
        }

        /// <summary>
        /// Forwards both pointers to CopyNodeLinkIntoHeap, which writes a copy of *_Val into the
        /// slot at _Ptr.
        /// </summary>
        internal static unsafe void ConstructNodeLink(App.NativeLayouts.te* self, App.NativeLayouts.qm._Node** _Ptr, App.NativeLayouts.qm._Node** _Val)
        {
            CopyNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Same walk as FindMinimumNode, over a different layout: the link comes from atdo and the
        /// stop test from atdn.
        /// </summary>
        internal static unsafe App.NativeLayouts.qv._Node* FindMinimumVNode(App.NativeLayouts.qv._Node* _Pnode)
        {
            while (*atdn(*atdo(_Pnode)) == 0)
                _Pnode = *atdo(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Uses the same stop test (atdn) as FindMinimumVNode but follows the atim link instead.
        /// The two searches therefore differ only in which link they walk.
        /// </summary>
        internal static unsafe App.NativeLayouts.qv._Node* FindMaximumVNode(App.NativeLayouts.qv._Node* _Pnode)
        {
            while (*atdn(*atim(_Pnode)) == 0)
                _Pnode = *atim(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Like GetMaxNodeCount: self is ignored and the same constant is returned through the same
        /// always-true test.
        /// </summary>
        internal static unsafe ulong GetMaxVNodeCount(App.NativeLayouts.qw* self)
        {
            ulong max_size;
            max_size = 1152921504606846975ul;
            return (0ul < max_size) ? max_size : (ulong)(1);
        }

        /// <summary>
        /// Forwards the count to atog with null as the second argument; self is not used.
        /// </summary>
        internal static unsafe App.NativeLayouts.qv._Node* AllocateVNodes(App.NativeLayouts.tf* self, ulong _Count)
        {
            return atog(_Count, null);
        }

        internal static unsafe void ConstructVNodeLink(App.NativeLayouts.tg* self, App.NativeLayouts.qv._Node** _Ptr, App.NativeLayouts.qv._Node** _Val)
        {
            CopyVNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Follows the asyq link while the target's asyn field is zero, and returns the last node
        /// whose target had a nonzero field.
        /// </summary>
        internal static unsafe App.NativeLayouts.pp._Node* FindMinimumPNode(App.NativeLayouts.pp._Node* _Pnode)
        {
            while (*asyn(*asyq(_Pnode)) == 0)
                _Pnode = *asyq(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Mirror of FindMinimumPNode: the same asyn stop test, but the walk follows asyp.
        /// </summary>
        internal static unsafe App.NativeLayouts.pp._Node* FindMaximumPNode(App.NativeLayouts.pp._Node* _Pnode)
        {
            while (*asyn(*asyp(_Pnode)) == 0)
                _Pnode = *asyp(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// The allocator argument is ignored; the copy is done by CopyPNodeLinkIntoHeap.
        /// </summary>
        internal static unsafe void ConstructPNodeLink(App.NativeLayouts.se* self, App.NativeLayouts.pp._Node** _Ptr, App.NativeLayouts.pp._Node** _Val)
        {
            CopyPNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Moves the iterator in place through atmc and returns the same pointer, so the caller
        /// gets the advanced iterator without a copy.
        /// </summary>
        internal static unsafe App.NativeLayouts.ls.const_iterator* AdvanceListConstIterator2(App.NativeLayouts.ls.const_iterator* self)
        {
            atmc(self);
            return self;
        }

        /// <summary>
        /// Follows aszj while the aszg field of the target is zero.
        /// </summary>
        internal static unsafe App.NativeLayouts.pq._Node* FindMinimumQNode(App.NativeLayouts.pq._Node* _Pnode)
        {
            while (*aszg(*aszj(_Pnode)) == 0)
                _Pnode = *aszj(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Same stop test as FindMinimumQNode (aszg) but walks aszi.
        /// </summary>
        internal static unsafe App.NativeLayouts.pq._Node* FindMaximumQNode(App.NativeLayouts.pq._Node* _Pnode)
        {
            while (*aszg(*aszi(_Pnode)) == 0)
                _Pnode = *aszi(_Pnode);
            return _Pnode;
        }

        internal static unsafe void ConstructQNodeLink(App.NativeLayouts.sg* self, App.NativeLayouts.pq._Node** _Ptr, App.NativeLayouts.pq._Node** _Val)
        {
            CopyQNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Advances in place through atme and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.lt.const_iterator* AdvanceLtConstIterator(App.NativeLayouts.lt.const_iterator* self)
        {
            atme(self);
            return self;
        }

        /// <summary>
        /// Walks ataf, stopping at the node whose target has a nonzero atac field.
        /// </summary>
        internal static unsafe App.NativeLayouts.pr._Node* FindMinimumRNode(App.NativeLayouts.pr._Node* _Pnode)
        {
            while (*atac(*ataf(_Pnode)) == 0)
                _Pnode = *ataf(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Walks atae with the same atac stop test as FindMinimumRNode.
        /// </summary>
        internal static unsafe App.NativeLayouts.pr._Node* FindMaximumRNode(App.NativeLayouts.pr._Node* _Pnode)
        {
            while (*atac(*atae(_Pnode)) == 0)
                _Pnode = *atae(_Pnode);
            return _Pnode;
        }

        internal static unsafe void ConstructRNodeLink(App.NativeLayouts.sk* self, App.NativeLayouts.pr._Node** _Ptr, App.NativeLayouts.pr._Node** _Val)
        {
            CopyRNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Advances in place through atmg and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.lu.const_iterator* AdvanceLuConstIterator(App.NativeLayouts.lu.const_iterator* self)
        {
            atmg(self);
            return self;
        }

        /// <summary>
        /// Walks atbb, stopping at the node whose target has a nonzero atay field.
        /// </summary>
        internal static unsafe App.NativeLayouts.ps._Node* FindMinimumSNode(App.NativeLayouts.ps._Node* _Pnode)
        {
            while (*atay(*atbb(_Pnode)) == 0)
                _Pnode = *atbb(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Walks atba with the same atay stop test as FindMinimumSNode.
        /// </summary>
        internal static unsafe App.NativeLayouts.ps._Node* FindMaximumSNode(App.NativeLayouts.ps._Node* _Pnode)
        {
            while (*atay(*atba(_Pnode)) == 0)
                _Pnode = *atba(_Pnode);
            return _Pnode;
        }

        internal static unsafe void ConstructSNodeLink(App.NativeLayouts.sm* self, App.NativeLayouts.ps._Node** _Ptr, App.NativeLayouts.ps._Node** _Val)
        {
            CopySNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Advances in place through atmi and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.lv.const_iterator* AdvanceLvConstIterator(App.NativeLayouts.lv.const_iterator* self)
        {
            atmi(self);
            return self;
        }

        /// <summary>
        /// Walks atbv, stopping at the node whose target has a nonzero atbs field.
        /// </summary>
        internal static unsafe App.NativeLayouts.pt._Node* FindMinimumTNode(App.NativeLayouts.pt._Node* _Pnode)
        {
            while (*atbs(*atbv(_Pnode)) == 0)
                _Pnode = *atbv(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Walks atbu with the same atbs stop test as FindMinimumTNode.
        /// </summary>
        internal static unsafe App.NativeLayouts.pt._Node* FindMaximumTNode(App.NativeLayouts.pt._Node* _Pnode)
        {
            while (*atbs(*atbu(_Pnode)) == 0)
                _Pnode = *atbu(_Pnode);
            return _Pnode;
        }

        internal static unsafe void ConstructTNodeLink(App.NativeLayouts.so* self, App.NativeLayouts.pt._Node** _Ptr, App.NativeLayouts.pt._Node** _Val)
        {
            CopyTNodeLinkIntoHeap(_Ptr, _Val);
        }

        /// <summary>
        /// Advances in place through atmk and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.lw.const_iterator* AdvanceLwConstIterator(App.NativeLayouts.lw.const_iterator* self)
        {
            atmk(self);
            return self;
        }

        /// <summary>
        /// NoOpNodeRelease has an empty body, so this call leaves the node's memory and contents
        /// untouched; freeing is a separate step.
        /// </summary>
        internal static unsafe void DestroyNodeAt(App.NativeLayouts.td* self, App.NativeLayouts.qm._Node* _Ptr)
        {
            NoOpNodeRelease(_Ptr);
        }

        /// <summary>
        /// Like DestroyNodeAt: NoOpVNodeRelease does nothing, so the node is neither changed nor
        /// freed here.
        /// </summary>
        internal static unsafe void DestroyVNodeAt(App.NativeLayouts.tf* self, App.NativeLayouts.qv._Node* _Ptr)
        {
            NoOpVNodeRelease(_Ptr);
        }

        /// <summary>
        /// Both iterators are read through the mr layout and compared by atpd. The U1 attribute
        /// returns the bool as a single byte to native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool AreEqualIterators(App.NativeLayouts.mk* _Left, App.NativeLayouts.mk* _Right)
        {
            return atpd((App.NativeLayouts.mr*)_Left, (App.NativeLayouts.mr*)_Right);
        }

        internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag GetIteratorTag(PriveRo.Syvotro.Core.GISCore.ATID** first, PriveRo.Syvotro.Core.GISCore.ATID** last)
        {
            App.NativeLayouts._Nonscalar_ptr_iterator_tag ret, temp;
            ret = temp;
            return ret;
        }

        /// <summary>
        /// The default tag is passed only to pick the overload; DereferenceCheckedIterator never
        /// reads it and just returns *_It.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ATID* DereferenceIterator(PriveRo.Syvotro.Core.GISCore.ATID** _It)
        {
            PriveRo.Syvotro.Core.GISCore.ATID* ret;
            App.NativeLayouts._Unchanged_checked_iterator_base_type_tag _Unchecked;
            ret = DereferenceCheckedIterator(_It, _Unchecked);
            return ret;
        }

        /// <summary>
        /// Returns the tag pointer it was given. The first and last arguments are not read.
        /// </summary>
        internal static unsafe App.NativeLayouts.random_access_iterator_tag* CopyRandomAccessTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.ATID** first, PriveRo.Syvotro.Core.GISCore.ATID** last)
        {
            return tag;
        }

        internal static unsafe App.NativeLayouts._Undefined_move_tag GetMoveTag(PriveRo.Syvotro.Core.GISCore.ATID** it)
        {
            App.NativeLayouts._Undefined_move_tag ret, temp;
            ret = temp;
            return ret;
        }

        /// <summary>
        /// Empty body: calling this or any of the empty Release methods below changes no memory.
        /// Each one is safe to call any number of times on the same pointer.
        /// </summary>
        internal static unsafe void ReleaseNode(App.NativeLayouts.pp._Node* _Ptr)
        {
        }

        internal static unsafe void ReleaseNodePointer(App.NativeLayouts.pp._Node** _Ptr)
        {
        }

        internal static unsafe void ReleaseQNode(App.NativeLayouts.pq._Node* _Ptr)
        {
        }

        internal static unsafe void ReleaseQNodePointer(App.NativeLayouts.pq._Node** _Ptr)
        {
        }

        internal static unsafe void ReleaseRNode(App.NativeLayouts.pr._Node* _Ptr)
        {
        }

        internal static unsafe void ReleaseRNodePointer(App.NativeLayouts.pr._Node** _Ptr)
        {
        }

        internal static unsafe void ReleaseSNode(App.NativeLayouts.ps._Node* _Ptr)
        {
        }

        internal static unsafe void ReleaseSNodePointer(App.NativeLayouts.ps._Node** _Ptr)
        {
        }

        /// <summary>
        /// Passes flags 0, so DeallocateTNode runs its release step (atpa) but never deletes the
        /// node. The node's storage stays owned by whoever allocated it.
        /// </summary>
        internal static unsafe void ReleaseTNode(App.NativeLayouts.pt._Node* _Ptr)
        {
            DeallocateTNode(_Ptr, (uint)(0));
        }

        internal static unsafe void ReleaseTNodePointer(App.NativeLayouts.pt._Node** _Ptr)
        {
        }

        /// <summary>
        /// Returns self and ignores other. The ReturnSelf methods below follow the same pattern,
        /// except ReturnSelfListAllocator and ReturnSelfCgAllocator, which return other.
        /// </summary>
        internal static unsafe App.NativeLayouts.te* ReturnSelfAllocator(App.NativeLayouts.te* self, App.NativeLayouts.qn* other)
        {
            return self;
        }

        internal static unsafe void ReleaseNodeLinkPointer(App.NativeLayouts.qm._Node** _Ptr)
        {
        }

        internal static unsafe App.NativeLayouts.tg* ReturnSelfVAllocator(App.NativeLayouts.tg* self, App.NativeLayouts.qw* other)
        {
            return self;
        }

        internal static unsafe void ReleaseVNodeLinkPointer(App.NativeLayouts.qv._Node** _Ptr)
        {
        }

        internal static unsafe App.NativeLayouts.se* ReturnSelfPAllocator(App.NativeLayouts.se* self, App.NativeLayouts.dm* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.sg* ReturnSelfQAllocator(App.NativeLayouts.sg* self, App.NativeLayouts.re* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.sk* ReturnSelfRAllocator(App.NativeLayouts.sk* self, App.NativeLayouts.rl* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.sm* ReturnSelfSAllocator(App.NativeLayouts.sm* self, App.NativeLayouts.qc* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.so* ReturnSelfTAllocator(App.NativeLayouts.so* self, App.NativeLayouts.hj* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.td* ReturnSelfNodeAllocator(App.NativeLayouts.td* self, App.NativeLayouts.qn* other)
        {
            return self;
        }

        internal static unsafe void CopyNodeLinkIntoHeap(App.NativeLayouts.qm._Node** _Ptr, App.NativeLayouts.qm._Node** _Val)
        {
            App.NativeLayouts.qm._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.qm._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.tf* ReturnSelfVNodeAllocator(App.NativeLayouts.tf* self, App.NativeLayouts.qw* other)
        {
            return self;
        }

        internal static unsafe void CopyVNodeLinkIntoHeap(App.NativeLayouts.qv._Node** _Ptr, App.NativeLayouts.qv._Node** _Val)
        {
            App.NativeLayouts.qv._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.qv._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.sd* ReturnSelfDAllocator(App.NativeLayouts.sd* self, App.NativeLayouts.dm* other)
        {
            return self;
        }

        internal static unsafe void CopyPNodeLinkIntoHeap(App.NativeLayouts.pp._Node** _Ptr, App.NativeLayouts.pp._Node** _Val)
        {
            App.NativeLayouts.pp._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.pp._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.sf* ReturnSelfFAllocator(App.NativeLayouts.sf* self, App.NativeLayouts.re* other)
        {
            return self;
        }

        internal static unsafe void CopyQNodeLinkIntoHeap(App.NativeLayouts.pq._Node** _Ptr, App.NativeLayouts.pq._Node** _Val)
        {
            App.NativeLayouts.pq._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.pq._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.sh* ReturnSelfHAllocator(App.NativeLayouts.sh* self, App.NativeLayouts.rl* other)
        {
            return self;
        }

        internal static unsafe void CopyRNodeLinkIntoHeap(App.NativeLayouts.pr._Node** _Ptr, App.NativeLayouts.pr._Node** _Val)
        {
            App.NativeLayouts.pr._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.pr._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.sl* ReturnSelfLAllocator(App.NativeLayouts.sl* self, App.NativeLayouts.qc* other)
        {
            return self;
        }

        internal static unsafe void CopySNodeLinkIntoHeap(App.NativeLayouts.ps._Node** _Ptr, App.NativeLayouts.ps._Node** _Val)
        {
            App.NativeLayouts.ps._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.ps._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe App.NativeLayouts.sn* ReturnSelfNAllocator(App.NativeLayouts.sn* self, App.NativeLayouts.hj* other)
        {
            return self;
        }

        internal static unsafe void CopyTNodeLinkIntoHeap(App.NativeLayouts.pt._Node** _Ptr, App.NativeLayouts.pt._Node** _Val)
        {
            App.NativeLayouts.pt._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.pt._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        /// <summary>
        /// Empty body; DestroyNodeAt relies on this doing nothing.
        /// </summary>
        internal static unsafe void NoOpNodeRelease(App.NativeLayouts.qm._Node* _Ptr)
        {
        }

        internal static unsafe void NoOpVNodeRelease(App.NativeLayouts.qv._Node* _Ptr)
        {
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfWAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.qn* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfWVAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.qw* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfWQAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.re* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfWRAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.rl* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfWSAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.qc* other)
        {
            return self;
        }

        /// <summary>
        /// Always calls atpa on the node first, then deletes it only when bit 0 of flags is set.
        /// For example, flags 1 or 3 delete it, while 0 or 2 leave the memory allocated. The same
        /// address is returned either way; after a delete it must not be read through.
        /// </summary>
        internal static unsafe void* DeallocateTNode(App.NativeLayouts.pt._Node* node, uint flags)
        {
            atpa(node);
            if ((flags & 1) != (uint)(0))
                delete((void*)node);
            return node;
        }

        /// <summary>
        /// The allocator is ignored; construction of the element at _Ptr from _Val is left to atpg.
        /// </summary>
        internal static unsafe void ConstructAtidRange(App.NativeLayouts.oi* allocator, PriveRo.Syvotro.Core.GISCore.ATID* _Ptr, PriveRo.Syvotro.Core.GISCore.ATID* _Val)
        {
            atpg(_Ptr, _Val);
            return;
        }

        /// <summary>
        /// The allocator is ignored, and ReleaseAtid has an empty body, so the element at _Ptr is
        /// left as it is.
        /// </summary>
        internal static unsafe void DestroyAtidRange(App.NativeLayouts.oi* allocator, PriveRo.Syvotro.Core.GISCore.ATID* _Ptr)
        {
            ReleaseAtid(_Ptr);
            return;
        }

        /// <summary>
        /// Both tag arguments are ignored. The range [_First, _Last), the destination and the
        /// allocator go to atpj, and its return value is passed back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ATID* MoveAtidRange(PriveRo.Syvotro.Core.GISCore.ATID* _First, PriveRo.Syvotro.Core.GISCore.ATID* _Last, PriveRo.Syvotro.Core.GISCore.ATID* _Dest, App.NativeLayouts.oi* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkedTag)
        {
            return atpj(_First, _Last, _Dest, _Al);
        }

        /// <summary>
        /// Only dereferences the iterator slot; the tag parameter is never read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ATID* DereferenceCheckedIterator(PriveRo.Syvotro.Core.GISCore.ATID** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag __formal)
        {
            return (*_It);
        }

        internal static unsafe void ReleaseAtid(PriveRo.Syvotro.Core.GISCore.ATID* _Ptr)
        {
        }

        /// <summary>
        /// Same destroy-then-maybe-delete order as DeallocateTNode: bfdx always runs, and delete
        /// runs only when flags has bit 0 set. The returned address is the one passed in, whether
        /// or not it was freed.
        /// </summary>
        internal static unsafe void* DeallocatePolygonIndex(PriveRo.Syvotro.Core.SpatialAPI.PolygonIndex* index, uint flags)
        {
            bfdx(index);
            if ((flags & 1) != (uint)(0))
                delete((void*)index);
            return index;
        }

        /// <summary>
        /// Unlike most ReturnSelf helpers, this returns the other argument and ignores self.
        /// </summary>
        internal static unsafe App.NativeLayouts.ck* ReturnSelfListAllocator(App.NativeLayouts.UnsignedKeyMap* self, App.NativeLayouts.ck* other)
        {
            return other;
        }

        /// <summary>
        /// Both lists are read through the UnsignedKeyMap layout and handed to asoi. Self is
        /// returned so the call can be chained.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe App.NativeLayouts.ObjectList* SwapListContents(App.NativeLayouts.ObjectList* self, App.NativeLayouts.ObjectList* other)
        {
            asoi((App.NativeLayouts.UnsignedKeyMap*)self, (App.NativeLayouts.UnsignedKeyMap*)other);
            return self;
        }

        /// <summary>
        /// Forwards the count to atps with null as the second argument; self is not used.
        /// </summary>
        internal static unsafe App.NativeLayouts.nk._Node* AllocateListNodes(App.NativeLayouts.tl* self, ulong _Count)
        {
            return atps(_Count, null);
        }

        internal static unsafe void CopyListNodeLinkIntoHeap(App.NativeLayouts.nk._Node** _Ptr, App.NativeLayouts.nk._Node** _Val)
        {
            App.NativeLayouts.nk._Node** ret;
            void* pv = _Ptr;
            ret = (App.NativeLayouts.nk._Node**)@new(8ul, pv);
            if (ret != null)
                *ret = *_Val;
            return;
        }

        internal static unsafe void ConstructListNodeLink(App.NativeLayouts.tn* self, App.NativeLayouts.nk._Node** _Ptr, App.NativeLayouts.nk._Node** _Val)
        {
            CopyListNodeLinkIntoHeap(_Ptr, _Val);
        }

        internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnSelfXAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.ne* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.tl* ReturnSelfListNodeAllocator(App.NativeLayouts.tl* self, App.NativeLayouts.ne* other)
        {
            return self;
        }

        internal static unsafe App.NativeLayouts.tn* ReturnSelfListLinkAllocator(App.NativeLayouts.tn* self, App.NativeLayouts.ne* other)
        {
            return self;
        }

        /// <summary>
        /// Returns left and never reads right.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe App.NativeLayouts.ne* ReturnFirstOperand(App.NativeLayouts.ne* left, App.NativeLayouts.ne* right)
        {
            return left;
        }

        /// <summary>
        /// Passes the pointer straight to the CRT free with no check of its own.
        /// </summary>
        internal static unsafe void FreeRawPointer(void* pointer)
        {
            free(pointer);
        }

        /// <summary>
        /// Returns the upper 32 bits of the id. For example, 0x0000000500000007 gives block 5. The
        /// all-ones id returns UInt32.MaxValue. An id whose upper half is all ones but whose lower
        /// half is not also yields UInt32.MaxValue, so that block value alone does not mark the
        /// sentinel.
        /// </summary>
        internal static uint GetObjectBlockId(ulong objectID)
        {
            return (objectID != ulong.MaxValue) ? ((uint)((objectID >> (32)))) : (System.UInt32.MaxValue);
        }

        /// <summary>
        /// The shift left then right on an unsigned value clears the upper 32 bits and keeps the
        /// lower 32. For example, 0x0000000500000007 gives 7. The all-ones id maps to
        /// UInt32.MaxValue, matching GetObjectBlockId.
        /// </summary>
        internal static uint GetObjectIndex(ulong objectID)
        {
            return (objectID != ulong.MaxValue) ? ((uint)(((objectID << (32)) >> (32)))) : (System.UInt32.MaxValue);
        }

        /// <summary>
        /// Writes both halves through the two output pointers, which must both be valid. For
        /// example, 0x0000000500000007 sets block 5 and object 7, while ulong.MaxValue sets both to
        /// UInt32.MaxValue.
        /// </summary>
        internal static unsafe void SplitObjectId(ulong objectID, uint* iBlock, uint* iObject)
        {
            *iBlock = (GetObjectBlockId(objectID));
            *iObject = (GetObjectIndex(objectID));
        }

        /// <summary>
        /// The same address is read as a to and cleared by atqm. ClearListBase, ClearTpBase and
        /// ClearTqBase each cast down one layout and end here.
        /// </summary>
        internal static unsafe void ClearNodeMapBase(App.NativeLayouts.nm* self)
        {
            atqm((App.NativeLayouts.to*)self);
        }

        internal static unsafe void ClearListBase(App.NativeLayouts.nk* self)
        {
            ClearNodeMapBase((App.NativeLayouts.nm*)self);
        }

        internal static unsafe void ClearTpBase(App.NativeLayouts.tp* self)
        {
            ClearListBase((App.NativeLayouts.nk*)self);
        }

        internal static unsafe void ClearTqBase(App.NativeLayouts.tq* self)
        {
            ClearTpBase((App.NativeLayouts.tp*)self);
        }

        /// <summary>
        /// Negates atqt's comparison. The U1 attribute returns the result as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsNotEqualConstIterator(App.NativeLayouts.UnsignedKeyMap.const_iterator* self, App.NativeLayouts.UnsignedKeyMap.const_iterator* _Right)
        {
            return !atqt(self, _Right);
        }

        /// <summary>
        /// Walks the atrx link while the target's atrk field is zero. FindMinimumListNode uses the
        /// same test but walks the node's first field instead.
        /// </summary>
        internal static unsafe App.NativeLayouts.nk._Node* FindMaximumListNode(App.NativeLayouts.nk._Node* _Pnode)
        {
            while (*atrk(*atrx(_Pnode)) == 0)
                _Pnode = *atrx(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// When both pointers refer to the same byte the swap is skipped; without that check it
        /// would still leave the value unchanged. For example, bytes 3 and 9 become 9 and 3.
        /// </summary>
        internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
        {
            if (_Left != _Right)
            {
                sbyte temp = *_Left;
                *_Left = *_Right;
                *_Right = temp;
            }
        }

        internal static unsafe void ReleaseListNode(App.NativeLayouts.nk._Node* _Ptr)
        {
        }

        /// <summary>
        /// The allocator is ignored, and ReleaseListNode has an empty body, so the node is left as
        /// it is.
        /// </summary>
        internal static unsafe void ReleaseListNodeWithAllocator(App.NativeLayouts.tl* self, App.NativeLayouts.nk._Node* _Ptr)
        {
            ReleaseListNode(_Ptr);
        }

        /// <summary>
        /// GetListNodeLink reads the node's first pointer-sized field as its link. The walk follows
        /// that field while the target's atrk field is zero.
        /// </summary>
        internal static unsafe App.NativeLayouts.nk._Node* FindMinimumListNode(App.NativeLayouts.nk._Node* _Pnode)
        {
            while (*atrk(*GetListNodeLink(_Pnode)) == 0)
                _Pnode = *GetListNodeLink(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Advances in place through atrl and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.UnsignedKeyMap.const_iterator* AdvanceListConstIteratorForward(App.NativeLayouts.UnsignedKeyMap.const_iterator* self)
        {
            atrl(self);
            return self;
        }

        /// <summary>
        /// Resets the iterator bookkeeping through arpf on the same address. ResetIteratorDerived
        /// reaches this by casting ue to WordBlock41.
        /// </summary>
        internal static unsafe App.NativeLayouts.WordBlock41* ResetIteratorBase(App.NativeLayouts.WordBlock41* self)
        {
            arpf((App.NativeLayouts._Iterator_base_aux*)self);
            return self;
        }

        internal static unsafe App.NativeLayouts.ue* ResetIteratorDerived(App.NativeLayouts.ue* self)
        {
            ResetIteratorBase((App.NativeLayouts.WordBlock41*)self);
            return self;
        }

        /// <summary>
        /// The iterator is initialized through its const_iterator layout with the node and its
        /// owning list.
        /// </summary>
        internal static unsafe App.NativeLayouts.UnsignedKeyMap.iterator* InitializeListIterator(App.NativeLayouts.UnsignedKeyMap.iterator* self, App.NativeLayouts.nk._Node* _Pnode, App.NativeLayouts.UnsignedKeyMap* _Plist)
        {
            atrq((App.NativeLayouts.UnsignedKeyMap.const_iterator*)self, _Pnode, _Plist);
            return self;
        }

        /// <summary>
        /// Reads the node stored at *atrs(self) and builds the iterator in the caller-supplied
        /// result storage. That storage is returned, so the caller owns it.
        /// </summary>
        internal static unsafe App.NativeLayouts.UnsignedKeyMap.iterator* BeginListIterator(App.NativeLayouts.UnsignedKeyMap* self, App.NativeLayouts.UnsignedKeyMap.iterator* result)
        {
            InitializeListIterator(result, *atrs(self), self);
            return result;
        }

        /// <summary>
        /// Reinterprets the node pointer as a pointer to its first field; no memory is read until
        /// the caller dereferences the result.
        /// </summary>
        internal static unsafe App.NativeLayouts.nk._Node** GetListNodeLink(App.NativeLayouts.nk._Node* _Pnode)
        {
            return (App.NativeLayouts.nk._Node**)_Pnode;
        }

        internal static unsafe void NoOpListNodeLinkRelease(App.NativeLayouts.nk._Node** _Ptr)
        {
        }

        /// <summary>
        /// The allocator is ignored; NoOpListNodeLinkRelease has an empty body, so nothing changes.
        /// </summary>
        internal static unsafe void ReleaseListNodeLink(App.NativeLayouts.tn* self, App.NativeLayouts.nk._Node** _Ptr)
        {
            NoOpListNodeLinkRelease(_Ptr);
        }

        /// <summary>
        /// Deletes the node. The count parameter is never read.
        /// </summary>
        internal static unsafe void DeallocateListNode(App.NativeLayouts.tl* self, App.NativeLayouts.nk._Node* _Ptr, ulong __formal)
        {
            delete((void*)_Ptr);
        }

        /// <summary>
        /// Clears the list by reading it through the UnsignedKeyMap layout and passing it to atsa.
        /// </summary>
        internal static unsafe void ClearListContents(App.NativeLayouts.ObjectList* self)
        {
            atsa((App.NativeLayouts.UnsignedKeyMap*)self);
        }

        /// <summary>
        /// ReleaseTableStructure always runs on the table first; delete follows only when flags bit
        /// 0 is set. For example, flags 0 releases the table but keeps its memory. The original
        /// address is returned in every case.
        /// </summary>
        internal static unsafe void* DeallocateTableStructure(PriveRo.Syvotro.Core.GISCore.ACTableStructure* table, uint flags)
        {
            ReleaseTableStructure(table);
            if ((flags & 1) != (uint)(0))
                delete((void*)table);
            return table;
        }

        /// <summary>
        /// Takes jagge slot 0 from axwc on the map's MapDirectory layout and returns it as a
        /// FeatureJagge.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* GetFeatureJagge(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            return (PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge*)axwc((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self, (0));
        }

        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* GetFeatureJaggeOrDefault(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            return GetFeatureJagge(self);
        }

        /// <summary>
        /// Returns 0 without touching slot 0 whenever axut reports 0. Otherwise it returns askg of
        /// the slot-0 jagge.
        /// </summary>
        internal static unsafe ulong GetFeatureJaggeSize(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            return (((axut((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self)) == (uint)(0)) ? (ulong)(0) : (askg(GetFeatureJagge(self))));
        }

        /// <summary>
        /// Returns false only when axut is nonzero and asjt reports false for the slot-0 jagge. If
        /// axut is 0, the result is true and asjt is never called.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsFeatureMapEmpty(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            return (((axut((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self)) != (uint)(0)) && !asjt((GetFeatureJaggeOrDefault(self)))) ? (false) : (true);
        }

        /// <summary>
        /// Does nothing when axut reports 0. Otherwise it passes the slot-0 jagge to askc with
        /// uint.MaxValue and false.
        /// </summary>
        internal static unsafe void ClearFeatureJagge(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            if ((axut((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self)) == (uint)(0))
                return;
            askc(GetFeatureJagge(self), uint.MaxValue, false);
        }

        /// <summary>
        /// Same lookup as GetFeatureJagge, but for any jagge index and typed as BaseFeatureJagge.
        /// The index is passed to axwc unchecked.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge* GetBaseFeatureJagge(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, int jagge)
        {
            return (PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge*)axwc((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self, jagge);
        }

        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge* GetBaseFeatureJaggeOrDefault(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, int jagge)
        {
            return GetBaseFeatureJagge(self, jagge);
        }

        /// <summary>
        /// The block count of the chosen jagge comes from ascj.
        /// </summary>
        internal static unsafe uint GetJaggeBlockCount(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, int jagge)
        {
            return ascj((GetBaseFeatureJaggeOrDefault(self, jagge)));
        }

        /// <summary>
        /// The jagge at the given index is looked up first, then block is passed to ascn; neither
        /// index is range-checked here.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock* GetBaseBlock(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, uint block, int jagge)
        {
            return ascn((GetBaseFeatureJagge(self, jagge)), block);
        }

        /// <summary>
        /// Always reads from jagge slot 0 and casts the BaseBlock result of ascn to FeatureBlock.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* GetFeatureBlock(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, uint block)
        {
            return (PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock*)ascn((PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge*)(GetFeatureJagge(self)), block);
        }

        /// <summary>
        /// attk maps the object id within this map, and berg turns that result into the returned
        /// jagge index.
        /// </summary>
        internal static unsafe int GetObjectJaggeIndex(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self, ulong idObject)
        {
            return berg(attk(self, idObject));
        }

        internal static unsafe void ClearMaBase(App.NativeLayouts.NativeList* self)
        {
            atwu((App.NativeLayouts.mp*)self);
        }

        /// <summary>
        /// Both lists are read through the mp layout and passed to atwv. Self is returned so
        /// assignments can be chained.
        /// </summary>
        internal static unsafe App.NativeLayouts.NativeList* AssignMaBase(App.NativeLayouts.NativeList* self, App.NativeLayouts.NativeList* other)
        {
            atwv((App.NativeLayouts.mp*)self, (App.NativeLayouts.mp*)other);
            return self;
        }

        /// <summary>
        /// Goes through the map's MapDirectory: axur on the directory, then axif on that result,
        /// gives the file.
        /// </summary>
        internal static unsafe CFile* GetMapFile(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self)
        {
            return axif(axur((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)self));
        }

        /// <summary>
        /// Both lists are passed to atwt through the mp layout, and self is returned.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe App.NativeLayouts.NativeList* SwapMaContents(App.NativeLayouts.NativeList* self, App.NativeLayouts.NativeList* other)
        {
            atwt((App.NativeLayouts.mp*)self, (App.NativeLayouts.mp*)other);
            return self;
        }

        /// <summary>
        /// Passes the new size and a zero fill byte to atwi.
        /// </summary>
        internal static unsafe void ResizeMeBuffer(App.NativeLayouts.me* self, ulong _Newsize)
        {
            atwi(self, _Newsize, (sbyte)(0));
        }

        /// <summary>
        /// True exactly when aufi returns 0; any other count gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsUpEmpty(App.NativeLayouts.up* self)
        {
            return (aufi(self) == (ulong)(0)) ? (true) : (false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsUqEmpty(App.NativeLayouts.uq* self)
        {
            return (auge(self) == (ulong)(0)) ? (true) : (false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsGbEmpty(App.NativeLayouts.gb* self)
        {
            return (arql(self) == (ulong)(0)) ? (true) : (false);
        }

        /// <summary>
        /// Stores p in the first pointer-sized field of self, overwriting any pointer already there
        /// without releasing it. GetIndexPointer reads the same field.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.us* SetIndexPointer(PriveRo.Syvotro.Core.GISCore.us* self, PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* p)
        {
            *(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex**)self = p;
            return self;
        }

        /// <summary>
        /// Hands a null BaseIndex pointer to atyi; this method does not write the field itself.
        /// </summary>
        internal static unsafe void ResetIndexPointer(PriveRo.Syvotro.Core.GISCore.us* self)
        {
            atyi(self, (PriveRo.Syvotro.Core.SpatialAPI.BaseIndex*)(((long)0)));
        }

        internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* GetIndexPointer(PriveRo.Syvotro.Core.GISCore.us* self)
        {
            return (*(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex**)self);
        }

        /// <summary>
        /// Overwrites the first pointer-sized field of self with _Ptr; the previous pointer is not
        /// released here.
        /// </summary>
        internal static unsafe App.NativeLayouts.ut* SetUnmappedPointer(App.NativeLayouts.ut* self, PriveRo.Syvotro.Core.GISCore.Unmapped* _Ptr)
        {
            *(PriveRo.Syvotro.Core.GISCore.Unmapped**)self = _Ptr;
            return self;
        }

        internal static unsafe PriveRo.Syvotro.Core.GISCore.Unmapped* GetUnmappedPointer(App.NativeLayouts.ut* self)
        {
            return GetUnmappedPointerValue(self);
        }

        internal static unsafe PriveRo.Syvotro.Core.GISCore.Unmapped* GetUnmappedPointerValue(App.NativeLayouts.ut* self)
        {
            return (*(PriveRo.Syvotro.Core.GISCore.Unmapped**)self);
        }

        /// <summary>
        /// Overwrites the stored pointer with _Ptr. Whatever it pointed to before is not released
        /// here.
        /// </summary>
        internal static unsafe App.NativeLayouts.uu* SetStringArrayPointer(App.NativeLayouts.uu* self, CStringArray* _Ptr)
        {
            *(CStringArray**)self = _Ptr;
            return self;
        }

        internal static unsafe CStringArray* GetStringArray(App.NativeLayouts.uu* self)
        {
            return GetStringArrayValue(self);
        }

        /// <summary>
        /// Reads the stored pointer, sets the slot to null and returns the old value, so a second
        /// call returns null. GetStringArray reads the same slot without clearing it.
        /// </summary>
        internal static unsafe CStringArray* TakeStringArray(App.NativeLayouts.uu* self)
        {
            CStringArray* ret;
            CStringArray* _Ptr = (*(CStringArray**)self);
            *(CStringArray**)self = (null);
            ret = _Ptr;
            return ret;
        }

        /// <summary>
        /// Each Clear step casts the same address to the next layout: uv to uw, then
        /// ListNodeStorage, then ux, which finally reaches augv.
        /// </summary>
        internal static unsafe void ClearUvBase(App.NativeLayouts.uv* self)
        {
            ClearUwBase((App.NativeLayouts.uw*)self);
        }

        internal static unsafe void ClearUwBase(App.NativeLayouts.uw* self)
        {
            ClearNwBase((App.NativeLayouts.ListNodeStorage*)self);
        }

        internal static unsafe void ClearNwBase(App.NativeLayouts.ListNodeStorage* self)
        {
            ClearUxBase((App.NativeLayouts.ux*)self);
        }

        internal static unsafe void ClearUxBase(App.NativeLayouts.ux* self)
        {
            augv((App.NativeLayouts.UlongBlockBase*)self);
        }

        /// <summary>
        /// Compares the two pointed-to values; self is not read. For example, 3 and 5 give true,
        /// and 5 and 5 give false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsLessULong(App.NativeLayouts.cg* self, ulong* _Left, ulong* _Right)
        {
            return ((*_Left) < (*_Right));
        }

        /// <summary>
        /// The node's value slot comes from aspd; ReturnULongPointer passes the pointer through
        /// unchanged.
        /// </summary>
        internal static unsafe ulong* GetNwNodeValue(App.NativeLayouts.ListNodeStorage._Node* _Pnode)
        {
            return ReturnULongPointer(aspd(_Pnode));
        }

        /// <summary>
        /// The first node is read from *aspe(self) and written, with the owning list, into the
        /// caller's result storage.
        /// </summary>
        internal static unsafe App.NativeLayouts.mp.iterator* BeginMpIterator(App.NativeLayouts.mp* self, App.NativeLayouts.mp.iterator* result)
        {
            InitializeMpIterator(result, *aspe(self), self);
            return result;
        }

        /// <summary>
        /// Returns other and ignores self, like ReturnSelfListAllocator.
        /// </summary>
        internal static unsafe App.NativeLayouts.cg* ReturnSelfCgAllocator(App.NativeLayouts.mp* self, App.NativeLayouts.cg* other)
        {
            return other;
        }

        internal static unsafe ulong* ReturnULongPointer(ulong* _Val)
        {
            return _Val;
        }

        /// <summary>
        /// Initializes through the const_iterator layout of the same storage and returns self.
        /// </summary>
        internal static unsafe App.NativeLayouts.mp.iterator* InitializeMpIterator(App.NativeLayouts.mp.iterator* self, App.NativeLayouts.ListNodeStorage._Node* _Pnode, App.NativeLayouts.mp* _Plist)
        {
            asne((App.NativeLayouts.mp.const_iterator*)self, _Pnode, _Plist);
            return self;
        }

        /// <summary>
        /// Advances through the const_iterator layout of the same storage, so both views move
        /// together.
        /// </summary>
        internal static unsafe App.NativeLayouts.mp.iterator* AdvanceMpIterator(App.NativeLayouts.mp.iterator* self)
        {
            AdvanceMpConstIterator((App.NativeLayouts.mp.const_iterator*)self);
            return self;
        }

        internal static unsafe CStringArray* GetStringArrayValue(App.NativeLayouts.uu* self)
        {
            return *(CStringArray**)self;
        }

        /// <summary>
        /// Walks the asqu link while the target's asqr field is zero.
        /// </summary>
        internal static unsafe App.NativeLayouts.ListNodeStorage._Node* FindMinimumNwNode(App.NativeLayouts.ListNodeStorage._Node* _Pnode)
        {
            while (*asqr(*asqu(_Pnode)) == 0)
                _Pnode = *asqu(_Pnode);
            return _Pnode;
        }

        /// <summary>
        /// Deletes the node; the count parameter is never read.
        /// </summary>
        internal static unsafe void DeallocateNwNode(App.NativeLayouts.NodeAllocator* self, App.NativeLayouts.ListNodeStorage._Node* _Ptr, ulong __formal)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void ReleaseNwNode(App.NativeLayouts.NodeAllocator* self, App.NativeLayouts.ListNodeStorage._Node* _Ptr)
        {
            ReleaseNode2(_Ptr);
        }

        internal static unsafe void ReleaseNwNodePointer(App.NativeLayouts.NodeVector* self, App.NativeLayouts.ListNodeStorage._Node** _Ptr)
        {
            ReleaseNodePointer2(_Ptr);
        }

        /// <summary>
        /// Advances in place through atzs and returns the same pointer.
        /// </summary>
        internal static unsafe App.NativeLayouts.mp.const_iterator* AdvanceMpConstIterator(App.NativeLayouts.mp.const_iterator* self)
        {
            atzs(self);
            return self;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsNotEqualLl(App.NativeLayouts.ll* self, App.NativeLayouts.ll* _Right)
        {
            return !atzt(self, _Right);
        }

        /// <summary>
        /// The offset, which may be negative, goes unchanged to atzx through the bi layout; self is
        /// returned.
        /// </summary>
        internal static unsafe App.NativeLayouts.SixteenByteRecord48* OffsetUjIterator(App.NativeLayouts.SixteenByteRecord48* self, long _Off)
        {
            atzx((App.NativeLayouts.bi*)self, _Off);
            return self;
        }

        /// <summary>
        /// The offset is passed unchanged to atzv through the IntIterator layout; self is returned.
        /// </summary>
        internal static unsafe App.NativeLayouts.SixteenByteRecord46* OffsetVfIterator(App.NativeLayouts.SixteenByteRecord46* self, long _Off)
        {
            atzv((App.NativeLayouts.IntIterator*)self, _Off);
            return self;
        }
    }
