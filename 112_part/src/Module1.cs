/*
 * Gathers thin static helpers that work on native memory through raw pointers: allocator stubs,
 * list and tree node helpers, iterator setup and comparison, COM string, variant and handle
 * wrappers, and reference-count copies. Most helpers cast their pointer argument to another
 * pointer type, forward it to a single call and return the first argument, so calls can be
 * chained. Object teardown goes through DestroyObject, which calls a DeletingDestructor overload
 * with flags 0. That runs the destructor step but leaves the memory allocated, and the Deallocate
 * overloads free it with delete. Each iterator construction chain ends in ClearIteratorBase, which
 * zeroes the first 8 bytes of the iterator, the same word that HasContainer and SameContainer
 * later read.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
	/// <summary>
	/// Runs gwx on the object first, then frees it only when bit 0 of flags is set. With flags 1 or
	/// 3 the memory is released; with 0 or 2 it is kept. The pointer is returned either way, so
	/// after a freeing call the caller must not dereference it.
	/// </summary>
	internal static unsafe void* DeletingDestructor(ATL.bd* str, uint flags) {
		gwx(str);
		if ((flags & (1)) != (0)) {
			delete(str);
		}
		return (str);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(ATL.bd* str1, ATL.bd* str2) {
		// Equality rests only on gvm returning 0. Any other result, positive or negative, maps to
		// 0 and then to false. The second string is reinterpreted and passed through gwn before
		// the comparison.
		byte equal = (gvm(str1, gwn(((ATL.di*)(str2)))) == (0)) ? (byte)1 : (byte)0;
		return (sbyte)(equal) != 0;
	}

	/// <summary>
	/// Hands the ANSI file name straight to DeleteFileA and returns the Win32 result unchanged:
	/// nonzero on success, zero on failure.
	/// </summary>
	internal static unsafe int DeleteFile(sbyte* lpFileName) {
		int b = DeleteFileA(lpFileName);
		return b;
	}

	/// <summary>
	/// Asks AfxGetStringManager for the manager on each call; nothing is cached in this class.
	/// </summary>
	internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
		ATL.IAtlStringMgr* manager = AfxGetStringManager();
		return manager;
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CImportSDTSApp* app) {
		AFX_MSGMAP* map = eng();
		return map;
	}

	internal static unsafe void DestroyApp(CImportSDTSApp* app) {
		// Passes the application, viewed as its CWinApp base, to gxb.
		gxb(((CWinApp*)(app)));
	}

	internal static unsafe int InitInstance(CImportSDTSApp* app) {
		// gxa runs on the CWinApp base, and the method then reports 1 whatever that step did, so a
		// failure cannot show up in the return value.
		gxa(((CWinApp*)(app)));
		int result = 1;
		return result;
	}

	/// <summary>
	/// Dump, AssertValid and Serialize have empty bodies, so calling them writes nothing, checks
	/// nothing and leaves the archive untouched.
	/// </summary>
	internal static unsafe void Dump(CObject* obj, CDumpContext* dc) {
	}

	internal static unsafe void AssertValid(CObject* obj) {
	}

	internal static unsafe void Serialize(CObject* obj, CArchive* ar) {
	}

	/// <summary>
	/// Frees p with delete and runs no destructor step first, unlike the DeletingDestructor
	/// overloads.
	/// </summary>
	internal static unsafe void FreeObject(void* p) {
		delete(p);
	}

	/// <summary>
	/// Stores t as a 32-bit int in the first four bytes of the exception object; no other bytes are
	/// written.
	/// </summary>
	internal static unsafe void InitializeException(sio_Exception* exception, int t) {
		*(int*)(exception) = t;
	}

	internal static unsafe sc_Record* ConstructRecord(sc_Record* record) {
		// Forwards the reinterpreted record to eog and returns the same pointer so construction
		// can be chained; DestroyRecord undoes it through eoh.
		eog(((std.ev*)(record)));
		return record;
	}

	internal static unsafe void DestroyRecord(sc_Record* record) {
		eoh(((std.ev*)(record)));
	}

	internal static unsafe void DestroyMap(std.ek* map) {
		eot(((std.eg*)(map)));
	}

	internal static unsafe std.ev.ex* ConstructFieldIterator(std.ev.ex* iterator) {
		// In this default form epu gets only the iterator; the overload further down also passes a
		// node and a list.
		epu(((std.ev.ew*)(iterator)));
		return iterator;
	}

	internal static unsafe sc_Field* DereferenceFieldIterator(std.ev.ex* iterator) {
		// Reads the field at the iterator's position through epv; the iterator does not move.
		sc_Field* field = epv(((std.ev.ew*)(iterator)));
		return field;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FieldIteratorNotEqual(std.ev.ew* iterator, std.ev.ew* _Right) {
		// Negates epw, so the result is true while the two iterators differ and false once they
		// compare equal, which is the usual loop-continue test.
		byte notEqual = (!epw(iterator, _Right)) ? (byte)1 : (byte)0;
		return (sbyte)(notEqual) != 0;
	}

	internal static unsafe std.eb.ed* ConstructSubfieldIterator(std.eb.ed* iterator) {
		// Counterpart of the field iterator helpers above, with epx, epy and epz in place of epu,
		// epv and epw.
		epx(((std.eb.ec*)(iterator)));
		return iterator;
	}

	internal static unsafe sc_Subfield* DereferenceSubfieldIterator(std.eb.ed* iterator) {
		sc_Subfield* subfield = epy(((std.eb.ec*)(iterator)));
		return subfield;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SubfieldIteratorNotEqual(std.eb.ec* iterator, std.eb.ec* _Right) {
		byte notEqual = (!epz(iterator, _Right)) ? (byte)1 : (byte)0;
		return (sbyte)(notEqual) != 0;
	}

	internal static unsafe void DestroySubfieldListValue(std.fd* list) {
		// Container teardown passes through layers of casts: the value form calls the pointer
		// form, which calls the nodes form. Subfield lists end in epm and field lists in eps;
		// trees add one more step through DestroyTreeAllocator that ends in eqc.
		DestroySubfieldListPointer(((std.fm*)(list)));
	}

	internal static unsafe void DestroyFieldListValue(std.fk* list) {
		DestroyFieldListPointer(((std.fn*)(list)));
	}

	internal static unsafe void DestroyTreeValue(std.fl* tree) {
		DestroyTreePointer(((std.fo*)(tree)));
	}

	internal static unsafe void DestroySubfieldListPointer(std.fm* list) {
		DestroySubfieldListNodes(((std.fp*)(list)));
	}

	internal static unsafe void DestroyFieldListPointer(std.fn* list) {
		DestroyFieldListNodes(((std.fq*)(list)));
	}

	internal static unsafe void DestroyTreePointer(std.fo* tree) {
		DestroyTreeNodes(((std.fr*)(tree)));
	}

	internal static unsafe void DestroySubfieldListNodes(std.fp* list) {
		epm(((std.gb*)(list)));
	}

	internal static unsafe void DestroyFieldListNodes(std.fq* list) {
		eps(((std.gc*)(list)));
	}

	internal static unsafe void DestroyTreeNodes(std.fr* tree) {
		DestroyTreeAllocator(((std.fs*)(tree)));
	}

	internal static unsafe void DestroyTreeAllocator(std.fs* tree) {
		eqc(((std.gk*)(tree)));
	}

	internal static unsafe std.fp._Node** NextNode(std.fp._Node* _Pnode) {
		// The node's own address is returned as the address of its next link. This only holds
		// while that link is the first member of the node, at offset 0.
		std.fp._Node** next = (std.fp._Node**)(_Pnode);
		return next;
	}

	internal static unsafe std.ey* CopyAllocator(std.ey* allocator) {
		// Allocator copy and assign helpers return the first argument and never read the other
		// one.
		return allocator;
	}

	internal static unsafe std.ey* AssignAllocator(std.ey* allocator, std.ey* other) {
		return (allocator);
	}

	internal static unsafe std.fq._Node** NextNode(std.fq._Node* _Pnode) {
		std.fq._Node** next = (std.fq._Node**)(_Pnode);
		return next;
	}

	internal static unsafe std.fe* CopyAllocator(std.fe* allocator) {
		return allocator;
	}

	internal static unsafe std.fe* AssignAllocator(std.fe* allocator, std.fe* other) {
		return (allocator);
	}

	internal static unsafe std.ev.ex* ConstructFieldIterator(std.ev.ex* iterator, std.fq._Node* _Pnode, std.ev* _Plist) {
		// Positioned form: the node and the list are passed to epu together with the iterator.
		epu(((std.ev.ew*)(iterator)), _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe std.ev.ex* IncrementFieldIterator(std.ev.ex* iterator) {
		// Advances in place through erg and returns the same iterator, like a prefix increment.
		erg(((std.ev.ew*)(iterator)));
		return iterator;
	}

	internal static unsafe std.eb.ed* ConstructSubfieldIterator(std.eb.ed* iterator, std.fp._Node* _Pnode, std.eb* _Plist) {
		epx(((std.eb.ec*)(iterator)), _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe std.eb.ed* IncrementSubfieldIterator(std.eb.ed* iterator) {
		erh(((std.eb.ec*)(iterator)));
		return iterator;
	}

	internal static unsafe std.gd* CopyAllocator(std.gd* allocator) {
		return allocator;
	}

	internal static unsafe std.gn* ConstructIterator(std.gn* iterator) {
		// Each outer iterator type is built by casting to its inner form, which ends in
		// ClearIteratorBase. A fresh iterator therefore starts with a zero first word, and
		// HasContainer reports false for it.
		ConstructIterator(((std.gp*)(iterator)));
		return iterator;
	}

	internal static unsafe std.go* ConstructIterator(std.go* iterator) {
		ConstructIterator(((std.gq*)(iterator)));
		return iterator;
	}

	internal static unsafe std.gp* ConstructIterator(std.gp* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe std.gq* ConstructIterator(std.gq* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe void Deallocate(std.gs* allocator, std.fp._Node* _Ptr, ulong size) {
		// Frees the node block with delete whatever size says, so a block from Allocate with any
		// count is released as a whole.
		delete(_Ptr);
	}

	internal static unsafe std.fp._Node* Allocate(std.gs* allocator, ulong _Count) {
		// Gets room for _Count nodes from eul, with the second argument fixed at 0.
		std.fp._Node* node = eul(_Count, (0));
		return node;
	}

	internal static unsafe void Construct(std.gt* allocator, std.fp._Node** _Ptr, std.fp._Node** _Val) {
		// Copies the node pointer held at _Val into the slot at _Ptr through ConstructPointer.
		ConstructPointer(_Ptr, _Val);
	}

	internal static unsafe void Destroy(std.gt* allocator, std.fp._Node** _Ptr) {
		// DestroyPointer has an empty body, so neither the stored pointer nor the node it points
		// to is touched.
		DestroyPointer(_Ptr);
	}

	internal static unsafe void Deallocate(std.gu* allocator, std.fq._Node* _Ptr, ulong size) {
		delete(_Ptr);
	}

	internal static unsafe std.fq._Node* Allocate(std.gu* allocator, ulong _Count) {
		std.fq._Node* node = eup(_Count, (0));
		return node;
	}

	internal static unsafe void Construct(std.gv* allocator, std.fq._Node** _Ptr, std.fq._Node** _Val) {
		ConstructPointer(_Ptr, _Val);
	}

	internal static unsafe void Destroy(std.gv* allocator, std.fq._Node** _Ptr) {
		DestroyPointer(_Ptr);
	}

	internal static unsafe std.fr._Node** LeftNode(std.fr._Node* _Pnode) {
		// Like NextNode, returns the node's own address as the address of its left link, so that
		// link must sit at offset 0.
		std.fr._Node** left = (std.fr._Node**)(_Pnode);
		return left;
	}

	internal static unsafe std.eg.iterator* TreeBegin(std.eg* tree, std.eg.iterator* result) {
		// Reads the 64-bit value at the address esn returns for the tree and treats it as the
		// first node. The result iterator is built from that node and the tree. The caller
		// provides the result storage and gets the same pointer back.
		ConstructTreeIterator(result, (std.fr._Node*)(*(long*)esn(tree)), tree);
		return result;
	}

	internal static unsafe std.gd* AssignAllocator(std.gd* allocator, std.gd* other) {
		return (allocator);
	}

	internal static unsafe void Deallocate(std.gw* allocator, std.fr._Node* _Ptr, ulong size) {
		delete(_Ptr);
	}

	internal static unsafe void Destroy(std.gx* allocator, std.fr._Node** _Ptr) {
		DestroyPointer(_Ptr);
	}

	internal static unsafe std.gl* ConstructVectorIterator(std.gl* iterator, sc_Subfield* _Ptr, std._Container_base_aux* _Pvector) {
		// Builds the iterator from an element pointer and a container base through esz; the field
		// overload below uses etb instead.
		esz(((std.ee*)(iterator)), _Ptr, _Pvector);
		return iterator;
	}

	internal static unsafe std.gm* ConstructVectorIterator(std.gm* iterator, sc_Field* _Ptr, std._Container_base_aux* _Pvector) {
		etb(((std.ef*)(iterator)), _Ptr, _Pvector);
		return iterator;
	}

	internal static unsafe void Deallocate(std.ey* allocator, sc_Subfield* _Ptr, ulong size) {
		delete(_Ptr);
	}

	internal static unsafe sc_Subfield* Allocate(std.ey* allocator, ulong _Count) {
		sc_Subfield* subfield = evb(_Count, (0));
		return subfield;
	}

	internal static unsafe void Destroy(std.gs* allocator, std.fp._Node* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe void Deallocate(std.fe* allocator, sc_Field* _Ptr, ulong size) {
		delete(_Ptr);
	}

	internal static unsafe sc_Field* Allocate(std.fe* allocator, ulong _Count) {
		sc_Field* field = eve(_Count, (0));
		return field;
	}

	internal static unsafe void Destroy(std.gu* allocator, std.fq._Node* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe std.gl* AddOffset(std.gl* iterator, long _Off) {
		// Moves the iterator by _Off elements in place through ety; a negative offset is passed on
		// unchanged.
		ety(((std.ee*)(iterator)), _Off);
		return iterator;
	}

	internal static unsafe std.gm* AddOffset(std.gm* iterator, long _Off) {
		etz(((std.ef*)(iterator)), _Off);
		return iterator;
	}

	internal static unsafe std.eg.iterator* ConstructTreeIterator(std.eg.iterator* iterator, std.fr._Node* _Pnode, std.eg* _Plist) {
		// Casts the iterator to its const form so that eua can fill it; both views refer to the
		// same storage.
		eua(((std.eg.const_iterator*)(iterator)), _Pnode, _Plist);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeIteratorNotEqual(std.eg.const_iterator* iterator, std.eg.const_iterator* _Right) {
		// True while the two tree iterators differ according to ete, false once they match.
		byte notEqual = (!ete(iterator, _Right)) ? (byte)1 : (byte)0;
		return (sbyte)(notEqual) != 0;
	}

	internal static unsafe std.gz* ConstructIterator(std.gz* iterator) {
		ConstructIterator(((std.hb*)(iterator)));
		return iterator;
	}

	internal static unsafe std.ha* ConstructIterator(std.ha* iterator) {
		ConstructIterator(((std.hc*)(iterator)));
		return iterator;
	}

	internal static unsafe std.hb* ConstructIterator(std.hb* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe std.hc* ConstructIterator(std.hc* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe ulong MaxSize(std.ey* allocator) {
		ulong count = 177372539170284150UL;
		ulong result;
		// The literal is above 0, so this branch always returns it; the fallback of 1 would only
		// apply to a zero count.
		if (0UL < count) {
			result = count;
		} else {
			result = 1UL;
		}
		return result;
	}

	internal static unsafe ulong MaxSize(std.fe* allocator) {
		ulong count = 135637824071393761UL;
		ulong result;
		if (0UL < count) {
			result = count;
		} else {
			result = 1UL;
		}
		return result;
	}

	internal static unsafe std.fr._Node* MaxNode(std.fr._Node* _Pnode) {
		// Follows the link given by erk for as long as esk on the next node reads 0. The walk
		// stops at the last node for which that step still succeeds. If the first step already
		// fails, _Pnode comes back unchanged.
		while (*esk((std.fr._Node*)(*(long*)(erk(_Pnode)))) == (0)) {
			_Pnode = (std.fr._Node*)(*(long*)(erk(_Pnode)));
		}
		return _Pnode;
	}

	internal static unsafe std.fr._Node* MinNode(std.fr._Node* _Pnode) {
		// Same walk as MaxNode, but through LeftNode, that is, the link at offset 0.
		while (*esk((std.fr._Node*)(*(long*)(LeftNode(_Pnode)))) == (0)) {
			_Pnode = (std.fr._Node*)(*(long*)(LeftNode(_Pnode)));
		}
		return _Pnode;
	}

	internal static unsafe std.fr._Node* Allocate(std.gw* allocator, ulong _Count) {
		std.fr._Node* node = evm(_Count, (0));
		return node;
	}

	internal static unsafe void Destroy(std.gw* allocator, std.fr._Node* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe void Construct(std.gx* allocator, std.fr._Node** _Ptr, std.fr._Node** _Val) {
		ConstructPointer(_Ptr, _Val);
	}

	internal static unsafe std.eg.const_iterator* IncrementTreeIterator(std.eg.const_iterator* iterator) {
		// Advances the const iterator in place through euf.
		euf(iterator);
		return iterator;
	}

	internal static unsafe std.hd* ConstructIterator(std.hd* iterator) {
		ConstructIterator(((std.he*)(iterator)));
		return iterator;
	}

	internal static unsafe std.he* ConstructIterator(std.he* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe std.gt* ConvertAllocator(std.gt* allocator, std.ey* other) {
		// Converting between allocator kinds copies nothing: the target allocator is returned and
		// the source is never read.
		return (allocator);
	}

	internal static unsafe void ConstructPointer(std.fp._Node** _Ptr, std.fp._Node** _Val) {
		void* place = (void*)(_Ptr);
		// @new returns the address it is given, so target equals _Ptr, and the 8-byte pointer
		// value at _Val is copied there. The null check skips the copy only when _Ptr itself is
		// null.
		std.fp._Node** target = (std.fp._Node**)(@new((8), place));
		if (target != null) {
			*(long*)(target) = *(long*)(_Val);
		}
	}

	internal static unsafe void DestroyPointer(std.fp._Node** _Ptr) {
	}

	internal static unsafe std.gv* ConvertAllocator(std.gv* allocator, std.fe* other) {
		return (allocator);
	}

	internal static unsafe void ConstructPointer(std.fq._Node** _Ptr, std.fq._Node** _Val) {
		void* place = (void*)(_Ptr);
		std.fq._Node** target = (std.fq._Node**)(@new((8), place));
		if (target != null) {
			*(long*)(target) = *(long*)(_Val);
		}
	}

	internal static unsafe void DestroyPointer(std.fq._Node** _Ptr) {
	}

	internal static unsafe void DestroyPointer(std.fr._Node** _Ptr) {
	}

	internal static unsafe std.gs* ConvertAllocator(std.gs* allocator, std.ey* other) {
		return (allocator);
	}

	internal static unsafe void DestroyObject(std.fp._Node* _Ptr) {
		// Passes flags 0, so the node's destructor step runs through DeletingDestructor but its
		// memory stays allocated until a Deallocate overload frees it.
		DeletingDestructor(_Ptr, 0u);
	}

	internal static unsafe std.gu* ConvertAllocator(std.gu* allocator, std.fe* other) {
		return allocator;
	}

	internal static unsafe void DestroyObject(std.fq._Node* _Ptr) {
		DeletingDestructor(_Ptr, 0u);
	}

	internal static unsafe std.gx* ConvertAllocator(std.gx* allocator, std.gd* other) {
		return (allocator);
	}

	internal static unsafe std.dd* ConvertAllocator(std.dd* allocator, std.ey* other) {
		return (allocator);
	}

	internal static unsafe std.dd* ConvertAllocator(std.dd* allocator, std.fe* other) {
		return (allocator);
	}

	internal static unsafe std.gw* ConvertAllocator(std.gw* allocator, std.gd* other) {
		return (allocator);
	}

	internal static unsafe void DestroyObject(std.fr._Node* _Ptr) {
		DeletingDestructor(_Ptr, 0u);
	}

	internal static unsafe void ConstructPointer(std.fr._Node** _Ptr, std.fr._Node** _Val) {
		void* place = (void*)(_Ptr);
		std.fr._Node** target = (std.fr._Node**)(@new((8), place));
		if (target != null) {
			*(long*)(target) = *(long*)(_Val);
		}
	}

	internal static unsafe std.dd* ConvertAllocator(std.dd* allocator, std.gd* other) {
		return (allocator);
	}

	internal static unsafe void* DeletingDestructor(std.fp._Node* node, uint flags) {
		// Same flag rule as the other overloads: evt runs first, and delete runs only when bit 0
		// is set.
		evt(node);
		if ((flags & (1)) != (0)) {
			delete(node);
		}
		return (node);
	}

	internal static unsafe void* DeletingDestructor(std.fq._Node* node, uint flags) {
		evu(node);
		if ((flags & (1)) != (0)) {
			delete(node);
		}
		return (node);
	}

	internal static unsafe void* DeletingDestructor(std.fr._Node* node, uint flags) {
		evv(node);
		if ((flags & (1)) != (0)) {
			delete(node);
		}
		return (node);
	}

	internal static unsafe void DestroyHolder(std.hf* holder) {
		// Passes the holder, reinterpreted, to gxq.
		gxq(((std.ei*)(holder)));
	}

	internal static unsafe std.bidirectional_iterator_tag* IteratorCategory(std.bidirectional_iterator_tag* category, std.eb.ec* iterator) {
		// The tag helpers carry no data. They return the tag they were given or a default tag
		// value and never dereference the pointer arguments.
		return (category);
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(sc_Subfield** first, sc_Subfield** last) {
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		return (category);
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(sc_Field** first, sc_Field** last) {
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		return (category);
	}

	internal static unsafe sc_Subfield* CheckedBase(sc_Subfield** _It) {
		// Builds the unchanged-base tag and defers to the two-argument overload, which reads the
		// element pointer stored at _It.
		std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
		return CheckedBase(_It, tag);
	}

	internal static unsafe std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* category, sc_Subfield** first, sc_Subfield** last) {
		return (category);
	}

	internal static unsafe std._Undefined_move_tag MoveCategory(sc_Subfield** first) {
		std._Undefined_move_tag category = default(std._Undefined_move_tag);
		return (category);
	}

	internal static unsafe sc_Field* CheckedBase(sc_Field** _It) {
		std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
		return CheckedBase(_It, tag);
	}

	internal static unsafe std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* category, sc_Field** first, sc_Field** last) {
		return (category);
	}

	internal static unsafe std._Undefined_move_tag MoveCategory(sc_Field** first) {
		std._Undefined_move_tag category = default(std._Undefined_move_tag);
		return (category);
	}

	internal static unsafe void Construct(std.ey* allocator, sc_Subfield* _Ptr, sc_Subfield* _Val) {
		// Copies *_Val into the uninitialized slot at _Ptr through exf.
		exf(_Ptr, _Val);
	}

	internal static unsafe void Destroy(std.ey* allocator, sc_Subfield* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe void Construct(std.fe* allocator, sc_Field* _Ptr, sc_Field* _Val) {
		exh(_Ptr, _Val);
	}

	internal static unsafe void Destroy(std.fe* allocator, sc_Field* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe sc_Subfield* UninitializedMove(sc_Subfield* _First, sc_Subfield* _Last, sc_Subfield* _Dest, std.ey* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag) {
		// The two tag arguments only select this overload. The move of [_First, _Last) into _Dest
		// is done by exl, and its result is returned unchanged.
		sc_Subfield* end = exl(_First, _Last, _Dest, _Al);
		return end;
	}

	internal static unsafe sc_Subfield* CheckedBase(sc_Subfield** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
		// Reads the 8-byte value stored at _It and returns it as the element pointer.
		sc_Subfield* subfield = (sc_Subfield*)(*(long*)(_It));
		return subfield;
	}

	internal static unsafe sc_Field* UninitializedMove(sc_Field* _First, sc_Field* _Last, sc_Field* _Dest, std.fe* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag) {
		sc_Field* end = exn(_First, _Last, _Dest, _Al);
		return end;
	}

	internal static unsafe sc_Field* CheckedBase(sc_Field** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
		sc_Field* field = (sc_Field*)(*(long*)(_It));
		return field;
	}

	internal static unsafe void DestroyObject(sc_Subfield* _Ptr) {
		DeletingDestructor(_Ptr, 0u);
	}

	internal static unsafe void DestroyObject(sc_Field* _Ptr) {
		DeletingDestructor(_Ptr, 0u);
	}

	internal static unsafe void* DeletingDestructor(sc_Subfield* subfield, uint flags) {
		// Runs gra on the subfield, then deletes it only when bit 0 of flags is set; the field
		// overload below does the same with eny.
		gra(subfield);
		if ((flags & (1)) != (0)) {
			delete(subfield);
		}
		return (subfield);
	}

	internal static unsafe void* DeletingDestructor(sc_Field* field, uint flags) {
		eny(field);
		if ((flags & (1)) != (0)) {
			delete(field);
		}
		return (field);
	}

	internal static unsafe std._Aux_cont* ConstructAuxContainer(std._Aux_cont* aux, std._Container_base_aux* _Pcont) {
		*(long*)(aux) = (long)(_Pcont);
		return aux;
	}

	internal static unsafe void delete(void* p, void* where) {
	}

	internal static unsafe std._Aux_cont* Allocate(std.dd* allocator, ulong _Count) {
		// Gets room for _Count aux objects from exs, with the second argument fixed at 0.
		std._Aux_cont* aux = exs(_Count, (0));
		return aux;
	}

	internal static unsafe void* @new(ulong size, void* _Where) {
		// Placement new: size is ignored and the given address is returned as is, so no memory is
		// obtained and construction happens in storage the caller owns.
		void* place = _Where;
		return (place);
	}

	internal static unsafe std._Container_base_aux* CopyContainerBase(std._Container_base_aux* container) {
		return (container);
	}

	internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right) {
		// When both pointers refer to the same byte, the swap is skipped; the swap would leave
		// that byte unchanged anyway. For 'a' and 'b' in different places, the result is 'b' and
		// 'a'.
		if (_Left != _Right) {
			sbyte temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}
	}

	/// <summary>
	/// Copies the 8-byte value at the start of _Pcont into the start of the iterator; SameContainer
	/// compares exactly this word.
	/// </summary>
	internal static unsafe void AttachIterator(std._Iterator_base_aux* iterator, std._Container_base_aux* _Pcont) {
		*(long*)(iterator) = *(long*)(_Pcont);
	}

	internal static unsafe std._Iterator_base_aux* ClearIteratorBase(std._Iterator_base_aux* iterator) {
		*(long*)(iterator) = 0;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SameContainer(std._Iterator_base_aux* iterator, std._Iterator_base_aux* _Other) {
		// Two iterators count as the same when their first 8-byte words are equal, so two cleared
		// iterators, both 0, also count as the same.
		byte same = (*(long*)(iterator) == *(long*)(_Other)) ? (byte)1 : (byte)0;
		return (sbyte)(same) != 0;
	}

	internal static unsafe std._Container_base_aux* GetContainer(std._Aux_cont* aux) {
		std._Container_base_aux* container = (std._Container_base_aux*)(*(long*)(aux));
		return container;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasContainer(std._Iterator_base_aux* iterator) {
		// True only when the iterator's first word is nonzero, so an iterator cleared by
		// ClearIteratorBase reports false.
		byte attached = (*(long*)(iterator) != 0) ? (byte)1 : (byte)0;
		return (sbyte)(attached) != 0;
	}

	internal static unsafe void Deallocate(std.dd* allocator, std._Aux_cont* _Ptr, ulong size) {
		delete(_Ptr);
	}

	internal static unsafe void ReleaseContainerBase(std._Container_base_aux* container) {
	}

	internal static void ThrowComError(int hr) {
		// One specific code becomes an MFC memory exception. Every other value, success codes
		// included, is thrown as an OLE exception, so callers must check for failure before
		// calling.
		if (hr == -2147024882) {
			AfxThrowMemoryException();
		} else {
			AfxThrowOleException(hr);
		}
	}

	internal static unsafe int TermCriticalSection(ATL.CComCriticalSection* section) {
		// Treats the wrapper's storage as the Win32 critical section itself, deletes it and
		// reports 0. The section must not be entered or deleted again afterwards.
		_RTL_CRITICAL_SECTION* criticalSection = ((_RTL_CRITICAL_SECTION*)(section));
		DeleteCriticalSection(criticalSection);
		int result = (0);
		return (result);
	}

	internal static unsafe ATL.iw* CopyInterfacePointer(ATL.iw* pointer, ATL.iw* lp) {
		// fcb gets the raw pointer value stored in lp, not the address of lp.
		fcb(((ATL.kq*)(pointer)), *(long*)(lp));
		return pointer;
	}

	internal static unsafe ATL.ix* CopyComPointer(ATL.ix* pointer, ATL.ix* lp) {
		// Reads the interface pointer stored in lp and builds the destination from it with
		// ConstructComPointer.
		ConstructComPointer(((ATL.iy*)(pointer)), ((IUnknown*)(*(long*)(lp))));
		return pointer;
	}

	internal static unsafe void DestroyComPointer(ATL.iy* pointer) {
		fce(((ATL.kr*)(pointer)));
	}

	internal static unsafe ATL.CComBSTR* CopyBstr(ATL.CComBSTR* bstr, ATL.CComBSTR* src) {
		*(long*)(bstr) = (long)(DuplicateBstr(src));
		if (!IsBstrNull(src) && IsBstrNull(bstr)) {
			ThrowComError(-2147024882);
		}
		return (bstr);
	}

	internal static unsafe char* DuplicateBstr(ATL.CComBSTR* bstr) {
		char* copy = null;
		// A null source returns null. Otherwise SysAllocStringByteLen copies exactly
		// SysStringByteLen bytes, so embedded zeros and odd byte counts are kept.
		if (IsBstrNull(bstr)) {
			copy = null;
		} else if (*(long*)(bstr) != 0) {
			copy = SysAllocStringByteLen(*(long*)(bstr), SysStringByteLen(*(long*)(bstr)));
		} else {
			copy = SysAllocStringByteLen(0, 0);
		}
		return copy;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBstrNull(ATL.CComBSTR* bstr) {
		byte isNull = (*(long*)(bstr) == 0) ? (byte)1 : (byte)0;
		return (sbyte)(isNull) != 0;
	}

	internal static unsafe ATL.CComVariant* CopyVariant(ATL.CComVariant* variant, ATL.CComVariant* varSrc) {
		*(short*)(variant) = 0;
		fas(variant, ((tagVARIANT*)(varSrc)));
		return variant;
	}

	internal static unsafe int InternalCopyVariant(ATL.CComVariant* variant, tagVARIANT* pSrc) {
		// Returns the HRESULT from VariantCopy without throwing.
		int hr = VariantCopy(((tagVARIANT*)(variant)), pSrc);
		return (hr);
	}

	internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* timeSpan, ATL.CFileTimeSpan* span) {
		*(long*)(timeSpan) = *(long*)(span);
		return timeSpan;
	}

	internal static int _AfxInitManaged() {
		int result = (0);
		return (result);
	}

	internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* dc, CDumpContext* dcSrc) {
		return (dc);
	}

	internal static unsafe jt* AssignReferenceHolder(jt* holder, jt* cp) {
		// Both holders are reinterpreted and handed to AssignReference, which copies the word and
		// then calls fck.
		AssignReference(((kz*)(holder)), ((kz*)(cp)));
		return holder;
	}

	internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* container, std._Container_base_aux* other) {
		return (container);
	}

	internal static unsafe ATL.CHandle* AssignHandle(ATL.CHandle* handle, ATL.CHandle* other) {
		*(long*)(handle) = 0;
		AttachHandle(handle, DetachHandle(other));
		return handle;
	}

	internal static unsafe void AttachHandle(ATL.CHandle* handle, void* value) {
		*(long*)(handle) = (long)(value);
	}

	internal static unsafe void* DetachHandle(ATL.CHandle* handle) {
		// Returns the stored value and zeroes the slot, so the wrapper no longer holds the handle.
		void* value = (void*)(*(long*)(handle));
		*(long*)(handle) = 0;
		return value;
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* ConstructReleaseFactories(ATL.CAtlReleaseManagedClassFactories* factories) {
		return factories;
	}

	internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* path, Gdiplus.GpPath* nativePath) {
		*(long*)(path) = (long)(nativePath);
	}

	internal static unsafe boost.detail.shared_count* CopySharedCount(boost.detail.shared_count* count, boost.detail.shared_count* r) {
		*(long*)(count) = *(long*)(r);
		if (*(long*)(count) != 0) {
			fbv(*(long*)(count));
		}
		return count;
	}

	internal static unsafe boost.detail.weak_count* CopyWeakCount(boost.detail.weak_count* count, boost.detail.weak_count* r) {
		*(long*)(count) = *(long*)(r);
		if (*(long*)(count) != 0) {
			fbw(*(long*)(count));
		}
		return count;
	}

	internal static unsafe void DestroyBadWeakPtr(boost.bad_weak_ptr* exception) {
		gxp(((std.exception*)(exception)));
	}

	internal static unsafe ATL.iy* ConstructComPointer(ATL.iy* pointer, IUnknown* lp) {
		fcj(((ATL.kr*)(pointer)), lp);
		return pointer;
	}

	internal static unsafe kz* AssignReference(kz* reference, kz* cp) {
		*(long*)(reference) = *(long*)(cp);
		fck(reference);
		return reference;
	}

	internal static unsafe void ReleaseExceptionData(boost.exception_detail.lx* data) {
		fcl(data);
	}

	internal static unsafe void DestroyStorage(std.mx* storage) {
		fcs(((std.oh*)(storage)));
	}

	internal static unsafe std.mm* AssignAllocator(std.mm* allocator, std.mm* other) {
		return allocator;
	}

	internal static unsafe std.mq* AssignAllocator(std.mq* allocator, std.mq* other) {
		return allocator;
	}

	internal static unsafe std.mu* AssignAllocator(std.mu* allocator, std.mu* other) {
		return allocator;
	}

	internal static unsafe std.ni* AssignAllocator(std.ni* allocator, std.ni* other) {
		return allocator;
	}

	internal static unsafe std.my* AssignAllocator(std.my* allocator, std.my* other) {
		return allocator;
	}

	internal static unsafe std.ne* AssignAllocator(std.ne* allocator, std.ne* other) {
		return allocator;
	}

	internal static unsafe void Deallocate(std.mu* allocator, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr, ulong size) {
		// Frees the ParseTree block with delete whatever size says.
		delete(_Ptr);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* Allocate(std.mu* allocator, ulong _Count) {
		// Gets room for _Count ParseTree objects from fdt, with the second argument fixed at 0.
		PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* tree = fdt(_Count, (0));
		return tree;
	}

	internal static unsafe std.oj* AssignAllocator(std.oj* allocator, std.oj* other) {
		return allocator;
	}

	internal static unsafe std.ou* AssignAllocator(std.ou* allocator, std.ou* other) {
		return allocator;
	}

	internal static unsafe ulong MaxSize(std.mu* allocator) {
		ulong count = 256204778801521550UL;
		ulong result;
		// As in the other MaxSize overloads, the positive literal is always returned.
		if (0UL < count) {
			result = count;
		} else {
			result = 1UL;
		}
		return result;
	}

	internal static unsafe std.pu* ConstructIterator(std.pu* iterator) {
		ConstructIterator(((std.py*)(iterator)));
		return iterator;
	}

	internal static unsafe std.py* ConstructIterator(std.py* iterator) {
		ClearIteratorBase(((std._Iterator_base_aux*)(iterator)));
		return iterator;
	}

	internal static unsafe void ReleaseReference(kz* reference) {
		fcx(reference);
	}

	internal static unsafe std.dd* ConvertAllocator(std.dd* allocator, std.mu* other) {
		return (allocator);
	}

	internal static unsafe boost.exception_detail.lx* CopyExceptionData(boost.exception_detail.lx* data, boost.exception_detail.lx* x) {
		*(long*)(data) = *(long*)(x);
		fcy(data);
		return data;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** first, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** last) {
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		return (category);
	}

	internal static unsafe void Construct(std.mu* allocator, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Val) {
		// Copies *_Val into the slot at _Ptr through feo.
		feo(_Ptr, _Val);
	}

	internal static unsafe void Destroy(std.mu* allocator, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr) {
		DestroyObject(_Ptr);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* CheckedBase(std.av* _It) {
		std._Different_checked_iterator_base_type_tag tag = default(std._Different_checked_iterator_base_type_tag);
		// With the different-base tag, the element pointer comes from fer instead of a direct read
		// at the iterator address, as the other CheckedBase overloads do.
		return fer(_It, tag);
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(std.av* first, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** last) {
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		return (category);
	}

	internal static unsafe void DestroyObject(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr) {
		// Passes 0u to feq, the same flag value the other DestroyObject overloads pass to
		// DeletingDestructor.
		feq(_Ptr, 0u);
	}
}
