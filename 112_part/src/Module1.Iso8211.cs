/*
 * Supplies thin helpers for an ISO 8211 reader and writer: converter teardown, forwarding of SDTS
 * raster reads, hooks for the flex scanner, setters that turn subfield and DDR format codes into
 * characters, and the list, tree and vector plumbing beneath them. Almost every mutable iterator
 * or derived type is cast to its const or base form and handed on, so each pair must share one
 * memory layout. The scanner hooks share one piece of static state, sio_8211_yy_current_buffer,
 * which the first restart creates. Node teardown has two steps: a destroy call runs the destructor
 * with flags 0, and a separate deallocate call releases the storage.
 */
#pragma warning disable 1591

internal partial class Module1
{
	/// <summary>
	/// Runs the parse-tree destructor first and frees the memory only when bit 0 of flags is set.
	/// With flags 0 the object is destroyed in place and the caller keeps the storage. The same
	/// pointer is returned in both cases, so it must not be dereferenced after a call that frees
	/// it.
	/// </summary>
	internal unsafe static void* ParseTreeScalarDeletingDestructor(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* parseTree, uint flags)
	{
		ParseTreeDestructor(parseTree);
		if ((flags & 1u) != 0)
		{
			delete(parseTree);
		}
		void* result = parseTree;
		
		return result;
	}

	/// <summary>
	/// The category tag only chooses this overload. The element pointer comes straight from
	/// ParseTreeIteratorUnchecked.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* ParseTreeIteratorCheckedBase(std.ParseTreeIterator* _It, std._Different_checked_iterator_base_type_tag category)
	{
		PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* ptr = ParseTreeIteratorUnchecked(_It);
		return ptr;
	}

	/// <summary>
	/// Each typed converter overload casts its pointer to the shared converter base and delegates.
	/// The base layout must therefore sit at offset zero of every converter type, and all teardown
	/// work happens in DestroyConverterBase.
	/// </summary>
	internal unsafe static void DestroyConverter(sio_8211Converter_BI8* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BI16* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BI24* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BI32* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BUI8* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BUI16* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BUI24* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BUI32* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BFP32* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_BFP64* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	/// <summary>
	/// Each ReadXxxDataFromSDTS wrapper passes its arguments unchanged to the matching native
	/// reader. The element type of both buffers and of NoValue must match, and the caller allocates
	/// and sizes the buffers passed in.
	/// </summary>
	internal unsafe static void ReadFloatDataFromSDTS(char* szPathAndBase, float* arrVoidVal, float* grd, float NoValue)
	{
		ReadFloatDataFromSDTSNative(szPathAndBase, arrVoidVal, grd, NoValue);
	}

	internal unsafe static void ReadDoubleDataFromSDTS(char* szPathAndBase, double* arrVoidVal, double* grd, double NoValue)
	{
		ReadDoubleDataFromSDTSNative(szPathAndBase, arrVoidVal, grd, NoValue);
	}

	internal unsafe static void ReadByteDataFromSDTS(char* szPathAndBase, byte* arrVoidVal, byte* grd, byte NoValue)
	{
		ReadByteDataFromSDTSNative(szPathAndBase, arrVoidVal, grd, NoValue);
	}

	internal unsafe static void ReadIntDataFromSDTS(char* szPathAndBase, int* arrVoidVal, int* grd, int NoValue)
	{
		ReadIntDataFromSDTSNative(szPathAndBase, arrVoidVal, grd, NoValue);
	}

	internal unsafe static void ReadShortIntDataFromSDTS(char* szPathAndBase, short* arrVoidVal, short* grd, short NoValue)
	{
		ReadShortIntDataFromSDTSNative(szPathAndBase, arrVoidVal, grd, NoValue);
	}

	/// <summary>
	/// The row variants forward RowBeg and RowEnd exactly as given. Nothing is checked at this
	/// level, so the native reader receives the caller's bounds directly.
	/// </summary>
	internal unsafe static void ReadRowFromSDTS_float(char* szPathAndBase, float* arrVoidVal, float* grd, float NoValue, int RowBeg, int RowEnd)
	{
		ReadRowFromSDTSNative_float(szPathAndBase, arrVoidVal, grd, NoValue, RowBeg, RowEnd);
	}

	internal unsafe static void ReadRowFromSDTS_double(char* szPathAndBase, double* arrVoidVal, double* grd, double NoValue, int RowBeg, int RowEnd)
	{
		ReadRowFromSDTSNative_double(szPathAndBase, arrVoidVal, grd, NoValue, RowBeg, RowEnd);
	}

	internal unsafe static void ReadRowFromSDTS_byte(char* szPathAndBase, byte* arrVoidVal, byte* grd, byte NoValue, int RowBeg, int RowEnd)
	{
		ReadRowFromSDTSNative_byte(szPathAndBase, arrVoidVal, grd, NoValue, RowBeg, RowEnd);
	}

	internal unsafe static void ReadRowFromSDTS_int(char* szPathAndBase, int* arrVoidVal, int* grd, int NoValue, int RowBeg, int RowEnd)
	{
		ReadRowFromSDTSNative_int(szPathAndBase, arrVoidVal, grd, NoValue, RowBeg, RowEnd);
	}

	internal unsafe static void ReadRowFromSDTS_short_int(char* szPathAndBase, short* arrVoidVal, short* grd, short NoValue, int RowBeg, int RowEnd)
	{
		ReadRowFromSDTSNative_short_int(szPathAndBase, arrVoidVal, grd, NoValue, RowBeg, RowEnd);
	}

	/// <summary>
	/// Mutable subfield iterators run through their const counterparts by casting the pointer,
	/// which requires both iterator types to share one layout. Construct, dereference and increment
	/// work in place, and construct and increment return the pointer they received so calls can be
	/// chained.
	/// </summary>
	internal unsafe static std.ScSubfieldIterator* ScSubfieldIteratorConstruct(std.ScSubfieldIterator* iterator)
	{
		ScSubfieldConstIteratorConstruct((std.ScSubfieldConstIterator*)iterator);
		return iterator;
	}

	internal unsafe static sc_Subfield* ScSubfieldIteratorDereference(std.ScSubfieldIterator* iterator)
	{
		sc_Subfield* result = ScSubfieldConstIteratorDereference((std.ScSubfieldConstIterator*)iterator);
		
		return result;
	}

	/// <summary>
	/// Inequality is defined as the negation of ScSubfieldConstIteratorEqual, so the two
	/// comparisons always give opposite answers.
	/// </summary>
	internal unsafe static bool ScSubfieldConstIteratorNotEqual(std.ScSubfieldConstIterator* iterator, std.ScSubfieldConstIterator* _Right)
	{
		return !ScSubfieldConstIteratorEqual(iterator, _Right);
	}

	/// <summary>
	/// Field iterators follow the same cast-to-const pattern as the subfield iterators above.
	/// </summary>
	internal unsafe static std.ScFieldIterator* ScFieldIteratorConstruct(std.ScFieldIterator* iterator)
	{
		ScFieldConstIteratorConstruct((std.ScFieldConstIterator*)iterator);
		return iterator;
	}

	internal unsafe static sc_Field* ScFieldIteratorDereference(std.ScFieldIterator* iterator)
	{
		sc_Field* result = ScFieldConstIteratorDereference((std.ScFieldConstIterator*)iterator);
		
		return result;
	}

	internal unsafe static bool ScFieldConstIteratorNotEqual(std.ScFieldConstIterator* iterator, std.ScFieldConstIterator* _Right)
	{
		return !ScFieldConstIteratorEqual(iterator, _Right);
	}

	/// <summary>
	/// Container teardown casts to the base type, and the base destructor releases the contents.
	/// </summary>
	internal unsafe static void DestroyContainerA(std.ContainerA* container)
	{
		DestroyContainerBaseA((std.ContainerBaseA*)container);
	}

	internal unsafe static void DestroyContainerB(std.ContainerB* container)
	{
		DestroyContainerBaseB((std.ContainerBaseB*)container);
	}

	internal unsafe static std.ScSubfieldIterator* ScSubfieldIteratorIncrement(std.ScSubfieldIterator* iterator)
	{
		ScSubfieldConstIteratorIncrement((std.ScSubfieldConstIterator*)iterator);
		return iterator;
	}

	internal unsafe static std.ScFieldIterator* ScFieldIteratorIncrement(std.ScFieldIterator* iterator)
	{
		ScFieldConstIteratorIncrement((std.ScFieldConstIterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// The comparer object is ignored and ordering comes from KeyLess alone. Two equal keys
	/// therefore give false in both directions.
	/// </summary>
	internal unsafe static bool KeyComparerInvoke(std.KeyComparer* comparer, std.TreeKey* _Left, std.TreeKey* _Right)
	{
		bool result = KeyLess(_Left, _Right);
		
		return result;
	}

	/// <summary>
	/// A node's key is found through NodeValue and then ValueKey. ValueKey is a plain cast, so the
	/// key occupies the start of each stored value.
	/// </summary>
	internal unsafe static std.TreeKey* NodeKey(std.KeyTreeNodes._Node* _Pnode)
	{
		std.TreeKey* result = ValueKey(NodeValue(_Pnode));
		
		return result;
	}

	/// <summary>
	/// The iterator is positioned at the element whose key equals _Keyval, or at the end (the tree's
	/// head) when the lower bound is the end or its key is greater. It is built into the
	/// caller-supplied _It, and that same pointer is returned.
	/// </summary>
	internal unsafe static std.KeyTree.iterator* TreeFind(std.KeyTree* tree, std.KeyTree.iterator* _It, std.TreeKey* _Keyval)
	{
		// Under the usual lower-bound meaning, _Where is the first node whose key is not less than
		// _Keyval, or the head when there is none. For example, with keys 3 and 7, a search for 5
		// lands on 7; KeyLess(5, 7) is true, so the head is used. A search for 7 lands on 7 and
		// returns that node.
		std.KeyTreeNodes._Node* _Where = TreeLowerBound(tree, _Keyval);
		// The head test comes first, so the short-circuit keeps NodeKey from being called on the
		// head node.
		TreeIteratorConstruct(_It, _Where == TreeHead(tree) || KeyLess(_Keyval, NodeKey(_Where)) ? TreeHead(tree) : _Where, tree);
		std.KeyTree.iterator* result = _It;
		return result;
	}

	internal unsafe static std.TreeValue* TreeIteratorDereference(std.KeyTree.iterator* iterator)
	{
		std.TreeValue* result = TreeConstIteratorDereference((std.KeyTree.const_iterator*)iterator);
		
		return result;
	}

	/// <summary>
	/// Casts the value pointer to its key, so the key must be the first member of TreeValue.
	/// </summary>
	internal unsafe static std.TreeKey* ValueKey(std.TreeValue* _Val)
	{
		std.TreeKey* result = (std.TreeKey*)_Val;
		return result;
	}

	/// <summary>
	/// Advances in place and returns the same iterator, as a prefix increment does.
	/// </summary>
	internal unsafe static std.KeyTree.const_iterator* TreeConstIteratorIncrement(std.KeyTree.const_iterator* _It)
	{
		TreeConstIteratorStep(_It);
		return _It;
	}

	internal unsafe static std.KeyTree.iterator* TreeIteratorIncrement(std.KeyTree.iterator* _It)
	{
		TreeConstIteratorIncrement((std.KeyTree.const_iterator*)_It);
		return _It;
	}

	internal unsafe static ulong KeyTreeNodeAllocatorMaxSize(std.KeyTreeNodeAllocator* allocator)
	{
		// Returns a fixed limit on the node count. The comparison with zero keeps the reported
		// maximum at 1 or more.
		ulong count = 384307168202282325uL;
		if (0uL < count)
		{
			return count;
		}
		return 1uL;
	}

	internal unsafe static void sio_8211_yyrestart(_iobuf* input_file)
	{
		// The scanner buffer is created lazily on the first restart with a size of 16384, built on
		// sio_8211_yyin, and reused by later restarts. The init call below then points it at
		// input_file.
		if (sio_8211_yy_current_buffer == null)
		{
			sio_8211_yy_current_buffer = sio_8211_yy_create_buffer(sio_8211_yyin, 16384);
		}
		// The buffer must be reset before sio_8211_yy_load_buffer_state copies its positions into
		// the scanner. Otherwise the scanner would carry on from the positions it held before the
		// restart.
		sio_8211_yy_init_buffer(sio_8211_yy_current_buffer, input_file);
		sio_8211_yy_load_buffer_state();
	}

	/// <summary>
	/// The scanner's allocation hooks map straight onto malloc, realloc and free. A null result
	/// from malloc or realloc goes back to the scanner unchanged.
	/// </summary>
	internal unsafe static void* sio_8211_yy_flex_alloc(uint size)
	{
		void* result = malloc(size);
		
		return result;
	}

	internal unsafe static void* sio_8211_yy_flex_realloc(void* ptr, uint size)
	{
		void* result = realloc(ptr, size);
		
		return result;
	}

	internal unsafe static void sio_8211_yy_flex_free(void* ptr)
	{
		free(ptr);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_A* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_I* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_R* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	internal unsafe static void DestroyConverter(sio_8211Converter_S* converter)
	{
		DestroyConverterBase((sio_8211Converter*)converter);
	}

	/// <summary>
	/// A return of 1 tells the flex scanner that no more input follows end of file, so scanning
	/// stops there.
	/// </summary>
	internal unsafe static int sio_8211_yywrap()
	{
		return 1;
	}

	/// <summary>
	/// Prints the scanner's message together with the C runtime's error text for the current errno,
	/// through perror.
	/// </summary>
	internal unsafe static void sio_8211_yyerror(sbyte* s)
	{
		perror(s);
	}

	internal unsafe static void setType(sbyte t, sio_8211SubfieldFormat* sf)
	{
		// toupper makes the format letter case-insensitive, so 'b' and 'B' both give type B. The
		// case labels are ASCII codes: 65 'A', 66 'B', 67 'C', 73 'I', 82 'R', 83 'S' and 88 'X'.
		// Any other letter matches no case and leaves the type of sf as it was.
		switch ((sbyte)toupper(t))
		{
		case 65:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.A);
			break;
		case 66:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.B);
			break;
		case 67:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.C);
			break;
		case 73:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.I);
			break;
		case 82:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.R);
			break;
		case 83:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.S);
			break;
		case 88:
			SetSubfieldFormatType(sf, sio_8211SubfieldFormat.type.X);
			break;
		}
	}

	/// <summary>
	/// Subfield format list iterators reuse the const implementations through the same
	/// layout-sharing cast.
	/// </summary>
	internal unsafe static sio_8211SubfieldFormat* SubfieldFormatIteratorDereference(std.SubfieldFormatList.iterator* iterator)
	{
		sio_8211SubfieldFormat* result = SubfieldFormatConstIteratorDereference((std.SubfieldFormatList.const_iterator*)iterator);
		
		return result;
	}

	internal unsafe static std.SubfieldFormatList.iterator* SubfieldFormatIteratorIncrement(std.SubfieldFormatList.iterator* iterator)
	{
		SubfieldFormatConstIteratorIncrement((std.SubfieldFormatList.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Const counterpart of TreeFind. It gives the same element, or the end for a missing key, and
	/// writes into _It.
	/// </summary>
	internal unsafe static std.KeyTree.const_iterator* TreeFind(std.KeyTree* tree, std.KeyTree.const_iterator* _It, std.TreeKey* _Keyval)
	{
		// Same lookup as the mutable TreeFind: a missing key yields the head, and callers compare
		// the result against it to detect the miss.
		std.KeyTreeNodes._Node* _Where = TreeLowerBound(tree, _Keyval);
		TreeConstIteratorConstruct(_It, _Where == TreeHead(tree) || KeyLess(_Keyval, NodeKey(_Where)) ? TreeHead(tree) : _Where, tree);
		std.KeyTree.const_iterator* result = _It;
		return result;
	}

	/// <summary>
	/// Casts the node pointer to a pointer to a node pointer, so the node's leading pointer-sized
	/// field serves as the link that callers read or write.
	/// </summary>
	internal unsafe static std.SubfieldFormatListNodes._Node** SubfieldFormatNextNode(std.SubfieldFormatListNodes._Node* _Pnode)
	{
		std.SubfieldFormatListNodes._Node** result = (std.SubfieldFormatListNodes._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Reads an 8-bit signed binary subfield. bitLength is turned into whole bytes, and at least
	/// one full byte is needed before anything is written.
	/// </summary>
	internal unsafe static int BI8MakeSubfield(sio_8211Converter_BI8* converter, sc_Subfield* subfield, sbyte* data, int bitLength)
	{
		// Integer division drops partial bytes. For example, a bitLength of 7 gives 0, so the
		// subfield is left untouched and 0 is returned.
		int byteLength = bitLength / 8;
		if (byteLength >= 1)
		{
			// The sbyte is sign-extended, so a stored byte of 0xFF becomes the int -1.
			int value = *data;
			SetSubfieldBI8(subfield, value);
			// The return value is bitLength / 8, which the caller treats as the number of bytes
			// used. For example, 8 bits returns 1.
			return byteLength;
		}
		return 0;
	}

	/// <summary>
	/// Unsigned counterpart of BI8MakeSubfield, with the same rule for the length and the return
	/// value.
	/// </summary>
	internal unsafe static int BUI8MakeSubfield(sio_8211Converter_BUI8* converter, sc_Subfield* subfield, sbyte* data, int bitLength)
	{
		int byteLength = bitLength / 8;
		if (byteLength >= 1)
		{
			// Casting to byte before uint prevents sign extension, so 0xFF becomes 255.
			uint value = (uint)(byte)(*data);
			SetSubfieldBUI8(subfield, value);
			return byteLength;
		}
		return 0;
	}

	/// <summary>
	/// Arrow access is built on dereference, so both return the same element pointer.
	/// </summary>
	internal unsafe static sio_8211DirEntry* DirEntryIteratorArrow(std.DirEntryList.iterator* iterator)
	{
		sio_8211DirEntry* result = DirEntryIteratorDereference(iterator);
		
		return result;
	}

	internal unsafe static bool DirEntryConstIteratorNotEqual(std.DirEntryList.const_iterator* iterator, std.DirEntryList.const_iterator* _Right)
	{
		return !DirEntryConstIteratorEqual(iterator, _Right);
	}

	internal unsafe static void DestroyContainerC(std.ContainerC* container)
	{
		DestroyContainerBaseC((std.ContainerBaseC*)container);
	}

	/// <summary>
	/// Same leading-field link cast as SubfieldFormatNextNode, applied to directory entry nodes.
	/// </summary>
	internal unsafe static std.DirEntryListNodes._Node** DirEntryNextNode(std.DirEntryListNodes._Node* _Pnode)
	{
		std.DirEntryListNodes._Node** result = (std.DirEntryListNodes._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Builds the iterator in caller-provided storage through the const-iterator constructor and
	/// returns the same pointer.
	/// </summary>
	internal unsafe static std.DirEntryList.iterator* DirEntryIteratorConstruct(std.DirEntryList.iterator* iterator, std.DirEntryListNodes._Node* _Pnode, std.DirEntryList* _Plist)
	{
		DirEntryConstIteratorConstruct((std.DirEntryList.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal unsafe static sio_8211DirEntry* DirEntryIteratorDereference(std.DirEntryList.iterator* iterator)
	{
		sio_8211DirEntry* result = DirEntryConstIteratorDereference((std.DirEntryList.const_iterator*)iterator);
		
		return result;
	}

	internal unsafe static std.DirEntryList.iterator* DirEntryIteratorIncrement(std.DirEntryList.iterator* iterator)
	{
		DirEntryConstIteratorIncrement((std.DirEntryList.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static sio_8211Field* FieldListIteratorDereference(std.FieldList.iterator* iterator)
	{
		sio_8211Field* result = FieldListConstIteratorDereference((std.FieldList.const_iterator*)iterator);
		
		return result;
	}

	internal unsafe static std.FieldList.iterator* FieldListIteratorIncrement(std.FieldList.iterator* iterator)
	{
		FieldListConstIteratorIncrement((std.FieldList.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Same leading-field link cast, applied to field list nodes.
	/// </summary>
	internal unsafe static std.FieldListNodes._Node** FieldListNextNode(std.FieldListNodes._Node* _Pnode)
	{
		std.FieldListNodes._Node** result = (std.FieldListNodes._Node**)_Pnode;
		return result;
	}

	internal unsafe static std.FieldList.iterator* FieldListIteratorConstruct(std.FieldList.iterator* iterator, std.FieldListNodes._Node* _Pnode, std.FieldList* _Plist)
	{
		FieldListConstIteratorConstruct((std.FieldList.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	/// <summary>
	/// Iterator kinds A to D are each built by calling down to ConstructIteratorBaseAux, so they
	/// all start from the state that call sets.
	/// </summary>
	internal unsafe static std.IteratorA* ConstructIteratorA(std.IteratorA* iterator)
	{
		ConstructIteratorBaseA((std.IteratorBaseA*)iterator);
		return iterator;
	}

	internal unsafe static std.IteratorBaseA* ConstructIteratorBaseA(std.IteratorBaseA* iterator)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Copy-constructs a field at _Ptr from _Val. The storage at _Ptr must already exist, for
	/// example a node obtained from FieldNodeAllocate.
	/// </summary>
	internal unsafe static void FieldAllocatorConstruct(std.FieldAllocator* allocator, sio_8211Field* _Ptr, sio_8211Field* _Val)
	{
		ConstructField(_Ptr, _Val);
	}

	/// <summary>
	/// The count is ignored and the whole block is released with delete. This only frees storage;
	/// the element is torn down by FieldNodeDestroy, which has to run first for a node that holds a
	/// constructed field.
	/// </summary>
	internal unsafe static void FieldNodeDeallocate(std.FieldNodeAllocator* allocator, std.FieldListNodes._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Forwards _Count unchanged and passes a null hint to AllocateFieldNodes.
	/// </summary>
	internal unsafe static std.FieldListNodes._Node* FieldNodeAllocate(std.FieldNodeAllocator* allocator, ulong _Count)
	{
		std.FieldListNodes._Node* result = AllocateFieldNodes(_Count, null);
		
		return result;
	}

	internal unsafe static void FieldNodePtrConstruct(std.FieldNodePtrAllocator* allocator, std.FieldListNodes._Node** _Ptr, std.FieldListNodes._Node** _Val)
	{
		ConstructFieldNodePtr(_Ptr, _Val);
	}

	internal unsafe static void FieldNodePtrDestroy(std.FieldNodePtrAllocator* allocator, std.FieldListNodes._Node** _Ptr)
	{
		DestroyFieldNodePtr(_Ptr);
	}

	internal unsafe static std.IteratorB* ConstructIteratorB(std.IteratorB* iterator)
	{
		ConstructIteratorBaseB((std.IteratorBaseB*)iterator);
		return iterator;
	}

	internal unsafe static std.IteratorBaseB* ConstructIteratorBaseB(std.IteratorBaseB* iterator)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Returns the fixed element limit of the field allocator. As above, the comparison keeps the
	/// result at 1 or more.
	/// </summary>
	internal unsafe static ulong FieldAllocatorMaxSize(std.FieldAllocator* allocator)
	{
		ulong count = 288230376151711743uL;
		if (0uL < count)
		{
			return count;
		}
		return 1uL;
	}

	internal unsafe static void ConstructFieldNodePtr(std.FieldListNodes._Node** _Ptr, std.FieldListNodes._Node** _Val)
	{
		void* place = _Ptr;
		// Placement construction: @new is given an 8-byte size and the target slot _Ptr. When it
		// returns a non-null slot, the pointer that _Val refers to is copied into it.
		std.FieldListNodes._Node** node = (std.FieldListNodes._Node**)@new(8uL, place);
		if (node != null)
		{
			*node = *_Val;
		}
	}

	/// <summary>
	/// A node pointer needs no teardown, so destroying one does nothing.
	/// </summary>
	internal unsafe static void DestroyFieldNodePtr(std.FieldListNodes._Node** _Ptr)
	{
	}

	/// <summary>
	/// Tag-returning helpers carry no data. Their only job is to choose an overload through the
	/// type they return.
	/// </summary>
	internal unsafe static std._Scalar_ptr_iterator_tag CharPointerScalarCategory(sbyte** first, sbyte** second)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Characters need no destruction, so destroying a range of them does nothing.
	/// </summary>
	internal unsafe static void DestroyCharRange(sbyte* _First, sbyte* _Last, std.CharAllocator* _Al, std._Scalar_ptr_iterator_tag category)
	{
	}

	/// <summary>
	/// Maps a numeric data structure code from 0 to 3 onto its ASCII digit '0' to '3' (48 to 51).
	/// For example, dsc 2 stores 50, which is '2'. Any other value matches no case and leaves the
	/// field unchanged.
	/// </summary>
	internal unsafe static void SetDataStructCode(sio_8211DDRField* field, int dsc)
	{
		switch (dsc)
		{
		case 0:
			SetDataStructCodeChar(field, 48);
			break;
		case 1:
			SetDataStructCodeChar(field, 49);
			break;
		case 2:
			SetDataStructCodeChar(field, 50);
			break;
		case 3:
			SetDataStructCodeChar(field, 51);
			break;
		}
	}

	/// <summary>
	/// Data type codes from 0 to 6 map the same way onto '0' to '6' (48 to 54). A value such as 7
	/// or -1 changes nothing.
	/// </summary>
	internal unsafe static void SetDataTypeCode(sio_8211DDRField* field, int dtc)
	{
		switch (dtc)
		{
		case 0:
			SetDataTypeCodeChar(field, 48);
			break;
		case 1:
			SetDataTypeCodeChar(field, 49);
			break;
		case 2:
			SetDataTypeCodeChar(field, 50);
			break;
		case 3:
			SetDataTypeCodeChar(field, 51);
			break;
		case 4:
			SetDataTypeCodeChar(field, 52);
			break;
		case 5:
			SetDataTypeCodeChar(field, 53);
			break;
		case 6:
			SetDataTypeCodeChar(field, 54);
			break;
		}
	}

	/// <summary>
	/// Both special DDR field kinds cast themselves to the base DDR field and use its destructor,
	/// so the base must sit at offset zero.
	/// </summary>
	internal unsafe static void DestroyFileTitleField(sio_8211FileTitleField* field)
	{
		DestroyDDRField((sio_8211DDRField*)field);
	}

	internal unsafe static void DestroyRecordIdentifierField(sio_8211RecordIdentifierField* field)
	{
		DestroyDDRField((sio_8211DDRField*)field);
	}

	/// <summary>
	/// Delegates to AssignCharCore and returns the cell so assignments can be chained.
	/// </summary>
	internal unsafe static std.CharCell* AssignChar(std.CharCell* cell, sbyte _Ch)
	{
		AssignCharCore(cell, _Ch);
		std.CharCell* result = cell;
		return result;
	}

	/// <summary>
	/// These allocators are stateless, so building one from another just returns the target
	/// unchanged.
	/// </summary>
	internal unsafe static std.GenericAllocator* GenericAllocatorInit(std.GenericAllocator* allocator, std.CharAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// The cell is treated as a single byte, and the character goes into that first byte.
	/// </summary>
	internal unsafe static std.CharCell* AssignCharCore(std.CharCell* cell, sbyte _Ch)
	{
		*(sbyte*)cell = _Ch;
		return cell;
	}

	/// <summary>
	/// Destruction goes down the list's layers, from Owner to Value to Nodes to the container base,
	/// each step being a cast. The container base does the actual work.
	/// </summary>
	internal unsafe static void DestroyDirEntryListOwner(std.DirEntryListOwner* list)
	{
		DestroyDirEntryListValue((std.DirEntryListValue*)list);
	}

	internal unsafe static void DestroyDirEntryListValue(std.DirEntryListValue* list)
	{
		DestroyDirEntryListNodes((std.DirEntryListNodes*)list);
	}

	internal unsafe static void DestroyDirEntryListNodes(std.DirEntryListNodes* list)
	{
		DestroyDirEntryListContainerBase((std.DirEntryListContainerBase*)list);
	}

	/// <summary>
	/// The directory entry allocator has no state, so both the default and the copy initializers
	/// return it unchanged.
	/// </summary>
	internal unsafe static std.DirEntryAllocator* DirEntryAllocatorInit(std.DirEntryAllocator* allocator)
	{
		return allocator;
	}

	internal unsafe static std.DirEntryAllocator* DirEntryAllocatorInit(std.DirEntryAllocator* allocator, std.DirEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Moves to the previous directory entry through the const iterator and returns the same
	/// pointer.
	/// </summary>
	internal unsafe static std.DirEntryList.iterator* DirEntryIteratorDecrement(std.DirEntryList.iterator* iterator)
	{
		DirEntryConstIteratorDecrement((std.DirEntryList.const_iterator*)iterator);
		std.DirEntryList.iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Frees the node block with delete and ignores the count. The directory entry itself is torn
	/// down separately by DirEntryNodeDestroy.
	/// </summary>
	internal unsafe static void DirEntryNodeDeallocate(std.DirEntryNodeAllocator* allocator, std.DirEntryListNodes._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Forwards _Count unchanged and passes a null hint to AllocateDirEntryNodes.
	/// </summary>
	internal unsafe static std.DirEntryListNodes._Node* DirEntryNodeAllocate(std.DirEntryNodeAllocator* allocator, ulong _Count)
	{
		std.DirEntryListNodes._Node* result = AllocateDirEntryNodes(_Count, null);
		
		return result;
	}

	internal unsafe static void DirEntryNodeDestroy(std.DirEntryNodeAllocator* allocator, std.DirEntryListNodes._Node* _Ptr)
	{
		DestroyDirEntryNode(_Ptr);
	}

	internal unsafe static void DirEntryNodePtrConstruct(std.DirEntryNodePtrAllocator* allocator, std.DirEntryListNodes._Node** _Ptr, std.DirEntryListNodes._Node** _Val)
	{
		ConstructDirEntryNodePtr(_Ptr, _Val);
	}

	internal unsafe static void DirEntryNodePtrDestroy(std.DirEntryNodePtrAllocator* allocator, std.DirEntryListNodes._Node** _Ptr)
	{
		DestroyDirEntryNodePtr(_Ptr);
	}

	internal unsafe static void DirEntryAllocatorConstructElement(std.DirEntryAllocator* allocator, sio_8211DirEntry* _Ptr, sio_8211DirEntry* _Val)
	{
		ConstructDirEntry(_Ptr, _Val);
	}

	/// <summary>
	/// Returns the fixed limit on directory entries. The comparison keeps the result at 1 or more.
	/// </summary>
	internal unsafe static ulong DirEntryAllocatorMaxSize(std.DirEntryAllocator* allocator)
	{
		ulong count = 288230376151711743uL;
		if (0uL < count)
		{
			return count;
		}
		return 1uL;
	}

	internal unsafe static std.DirEntryNodePtrAllocator* DirEntryNodePtrAllocatorInit(std.DirEntryNodePtrAllocator* allocator, std.DirEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Passes flags 0, so the node's destructor runs but its storage is kept.
	/// DirEntryNodeDeallocate releases that storage afterwards.
	/// </summary>
	internal unsafe static void DestroyDirEntryNode(std.DirEntryListNodes._Node* _Ptr)
	{
		DirEntryNodeScalarDeletingDestructor(_Ptr, 0u);
	}

	internal unsafe static void ConstructDirEntryNodePtr(std.DirEntryListNodes._Node** _Ptr, std.DirEntryListNodes._Node** _Val)
	{
		void* place = _Ptr;
		// Placement construction of one 8-byte pointer slot at _Ptr, which receives the node
		// pointer that _Val refers to.
		std.DirEntryListNodes._Node** node = (std.DirEntryListNodes._Node**)@new(8uL, place);
		if (node != null)
		{
			*node = *_Val;
		}
	}

	/// <summary>
	/// A directory node pointer needs no teardown, so this does nothing.
	/// </summary>
	internal unsafe static void DestroyDirEntryNodePtr(std.DirEntryListNodes._Node** _Ptr)
	{
	}

	internal unsafe static std.DirEntryNodeAllocator* DirEntryNodeAllocatorInit(std.DirEntryNodeAllocator* allocator, std.DirEntryAllocator* other)
	{
		return allocator;
	}

	internal unsafe static std.GenericAllocator* GenericAllocatorInit(std.GenericAllocator* allocator, std.DirEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the node is freed after its destructor runs. The input
	/// pointer is returned either way.
	/// </summary>
	internal unsafe static void* DirEntryNodeScalarDeletingDestructor(std.DirEntryListNodes._Node* node, uint flags)
	{
		DirEntryNodeDestructor(node);
		if ((flags & 1u) != 0)
		{
			delete(node);
		}
		void* result = node;
		return result;
	}

	/// <summary>
	/// Category helpers return the tag pointer they were given. The tag type is what matters:
	/// bidirectional for list iterators and random access for char vector iterators.
	/// </summary>
	internal unsafe static std.bidirectional_iterator_tag* DirEntryIteratorCategory(std.bidirectional_iterator_tag* category, std.DirEntryList.const_iterator* iterator)
	{
		std.bidirectional_iterator_tag* result = category;
		return result;
	}

	internal unsafe static std.DirEntryList.checked_iterator* DirEntryCheckedIteratorConstruct(std.DirEntryList.checked_iterator* iterator, std.DirEntryList.const_iterator* _It)
	{
		// The default tag selects the path where the checked iterator takes its state from _It
		// through DirEntryCheckedAssignFromBase.
		std._Different_checked_iterator_base_type_tag category = default(std._Different_checked_iterator_base_type_tag);
		DirEntryCheckedIteratorInit(iterator, _It, category);
		std.DirEntryList.checked_iterator* result = iterator;
		return result;
	}

	internal unsafe static std.forward_iterator_tag* DirEntryCopyCategory(std.forward_iterator_tag* category, std.DirEntryList.const_iterator* source, std.DirEntryOutputIterator* destination)
	{
		std.forward_iterator_tag* result = category;
		return result;
	}

	/// <summary>
	/// Marks a directory entry copy as non-scalar for dispatch purposes.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag DirEntryPointerCategory(std.DirEntryList.const_iterator* source, std.DirEntryOutputIterator* destination)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Directory entry output iterators need no wrapping or unwrapping, so both helpers return
	/// their argument unchanged.
	/// </summary>
	internal unsafe static std.DirEntryOutputIterator* DirEntryOutputIteratorUnchecked(std.DirEntryOutputIterator* iterator)
	{
		std.DirEntryOutputIterator* result = iterator;
		return result;
	}

	internal unsafe static std.DirEntryOutputIterator* DirEntryOutputIteratorChecked(std.DirEntryOutputIterator* iterator)
	{
		std.DirEntryOutputIterator* result = iterator;
		return result;
	}

	internal unsafe static bool DirEntryCheckedIteratorNotEqual(std.DirEntryList.checked_iterator* iterator, std.DirEntryList.checked_iterator* _Right)
	{
		return !DirEntryCheckedIteratorEqual(iterator, _Right);
	}

	internal unsafe static std.DirEntryList.checked_iterator* DirEntryCheckedIteratorInit(std.DirEntryList.checked_iterator* iterator, std.DirEntryList.const_iterator* _It, std._Different_checked_iterator_base_type_tag category)
	{
		// Arguments go source first, then destination: the checked iterator is filled from _It.
		DirEntryCheckedAssignFromBase(_It, iterator);
		std.DirEntryList.checked_iterator* result = iterator;
		return result;
	}

	internal unsafe static int GetDirEntryFieldLength(sio_8211DirEntry* dirEntry)
	{
		// Reads the entry's first int as its field length, so that value must sit at offset zero
		// of sio_8211DirEntry.
		int result = *(int*)dirEntry;
		return result;
	}

	/// <summary>
	/// Counts the decimal digits of value, up to a maximum of 5. Starting at 10000, the first
	/// divisor that gives a non-zero quotient sets the count. For 42, the divisors 10000, 1000 and
	/// 100 all give 0, then 42 / 10 is 4, so 2 is returned. For 123456, 10000 already gives 12, so
	/// the result is capped at 5.
	/// </summary>
	internal static int CountDigits(int value)
	{
		int digits = 5;
		int divisor = 10000;
		while (divisor != 0)
		{
			if (value / divisor != 0)
			{
				return digits;
			}
			divisor = divisor / 10;
			digits = digits - 1;
		}
		// When value is 0, every quotient is 0 and digits falls to 0, so 1 is returned: zero is
		// written as one digit. Division truncates toward zero, so a negative value is counted by
		// its magnitude; -42 gives 2.
		if (digits != 0)
		{
			return digits;
		}
		return 1;
	}

	/// <summary>
	/// Hands the work to DirEntryStreamInsert with the arguments in reverse order. The returned
	/// stream allows output calls to be chained.
	/// </summary>
	internal unsafe static std.OutputStream* WriteToStream(std.OutputStream* ostr, sio_8211DirEntry* dirEntry)
	{
		std.OutputStream* result = DirEntryStreamInsert(dirEntry, ostr);
		return result;
	}

	internal unsafe static void DestroyDRLeader(sio_8211DRLeader* leader)
	{
		DestroyLeader((sio_8211Leader*)leader);
	}

	/// <summary>
	/// Copies through the base leader and returns the destination for chaining. This works because
	/// the DR leader begins with the base leader's layout.
	/// </summary>
	internal unsafe static sio_8211DRLeader* AssignDRLeader(sio_8211DRLeader* leader, sio_8211DRLeader* other)
	{
		AssignLeader((sio_8211Leader*)leader, (sio_8211Leader*)other);
		sio_8211DRLeader* result = leader;
		return result;
	}

	/// <summary>
	/// The field area is treated as a field list, so assigning one copies its list of fields.
	/// </summary>
	internal unsafe static sio_8211FieldArea* AssignFieldArea(sio_8211FieldArea* area, sio_8211FieldArea* other)
	{
		AssignFieldList((std.FieldList*)area, (std.FieldList*)other);
		sio_8211FieldArea* result = area;
		return result;
	}

	internal unsafe static sbyte* CharVectorIteratorDereference(std.CharVectorIterator* iterator)
	{
		sbyte* result = CharVectorConstIteratorDereference((std.CharVectorConstIterator*)iterator);
		
		return result;
	}

	internal unsafe static void FieldNodeDestroy(std.FieldNodeAllocator* allocator, std.FieldListNodes._Node* _Ptr)
	{
		DestroyFieldNode(_Ptr);
	}

	internal unsafe static std.FieldList.iterator* FieldListIteratorDecrement(std.FieldList.iterator* iterator)
	{
		FieldListConstIteratorDecrement((std.FieldList.const_iterator*)iterator);
		std.FieldList.iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// A char vector iterator holds a raw char pointer along with the owning vector, which is
	/// passed to the const constructor.
	/// </summary>
	internal unsafe static std.CharVectorIterator* CharVectorIteratorConstruct(std.CharVectorIterator* iterator, sbyte* _Ptr, std._Container_base_aux* _Pvector)
	{
		CharVectorConstIteratorConstruct((std.CharVectorConstIterator*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal unsafe static std.CharVectorIterator* CharVectorIteratorIncrement(std.CharVectorIterator* iterator)
	{
		CharVectorConstIteratorIncrement((std.CharVectorConstIterator*)iterator);
		std.CharVectorIterator* result = iterator;
		return result;
	}

	internal unsafe static std.IteratorC* ConstructIteratorC(std.IteratorC* iterator)
	{
		ConstructIteratorBaseC((std.IteratorBaseC*)iterator);
		return iterator;
	}

	internal unsafe static std.IteratorBaseC* ConstructIteratorBaseC(std.IteratorBaseC* iterator)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Passes flags 0, so the field node's destructor runs but its storage is kept for
	/// FieldNodeDeallocate.
	/// </summary>
	internal unsafe static void DestroyFieldNode(std.FieldListNodes._Node* _Ptr)
	{
		FieldNodeScalarDeletingDestructor(_Ptr, 0u);
	}

	/// <summary>
	/// Bit 0 of flags decides whether the field node is freed after its destructor runs. The input
	/// pointer is returned either way.
	/// </summary>
	internal unsafe static void* FieldNodeScalarDeletingDestructor(std.FieldListNodes._Node* node, uint flags)
	{
		FieldNodeDestructor(node);
		if ((flags & 1u) != 0)
		{
			delete(node);
		}
		void* result = node;
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* CharVectorIteratorCategory(std.random_access_iterator_tag* category, std.CharVectorConstIterator* iterator)
	{
		std.random_access_iterator_tag* result = category;
		return result;
	}

	/// <summary>
	/// A raw char pointer is its own base. The unchanged-tag overload simply reads the pointer
	/// stored in _It.
	/// </summary>
	internal unsafe static sbyte* CharPointerCheckedBase(sbyte** _It)
	{
		std._Unchanged_checked_iterator_base_type_tag category = default(std._Unchanged_checked_iterator_base_type_tag);
		sbyte* result = CharPointerCheckedBase(_It, category);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* CharPointerCategory(std.random_access_iterator_tag* category, sbyte** first, sbyte** second)
	{
		std.random_access_iterator_tag* result = category;
		return result;
	}

	internal unsafe static std.bidirectional_iterator_tag* FieldListIteratorCategory(std.bidirectional_iterator_tag* category, std.FieldList.const_iterator* iterator)
	{
		std.bidirectional_iterator_tag* result = category;
		return result;
	}

	internal unsafe static sbyte* CharPointerCheckedBase(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag category)
	{
		sbyte* result = *_It;
		return result;
	}

	/// <summary>
	/// Swapping through two iterators comes down to swapping the two chars they point at.
	/// </summary>
	internal unsafe static void IterSwapChars(sbyte* _Left, sbyte* _Right)
	{
		SwapChars(_Left, _Right);
	}

	internal unsafe static bool FieldListConstIteratorNotEqual(std.FieldList.const_iterator* iterator, std.FieldList.const_iterator* _Right)
	{
		return !FieldListConstIteratorEqual(iterator, _Right);
	}

	/// <summary>
	/// Char moves carry the undefined move tag, and UninitializedMoveChars turns such moves into a
	/// plain copy.
	/// </summary>
	internal unsafe static std._Undefined_move_tag CharPointerMoveCategory(sbyte** iterator)
	{
		std._Undefined_move_tag result = default(std._Undefined_move_tag);
		return result;
	}

	internal unsafe static sbyte* UninitializedMoveChars(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.CharAllocator* _Al, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag checkedCategory)
	{
		sbyte* result = UninitializedCopyChars(_First, _Last, _Dest, _Al);
		return result;
	}

	/// <summary>
	/// For a char vector iterator, the base is the raw element pointer returned by
	/// CharVectorIteratorPointer.
	/// </summary>
	internal unsafe static sbyte* CharVectorCheckedBase(std.CharVectorConstIterator* _It)
	{
		std._Different_checked_iterator_base_type_tag category = default(std._Different_checked_iterator_base_type_tag);
		sbyte* result = CharVectorCheckedBase(_It, category);
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag CharVectorScalarCategory(std.CharVectorConstIterator* source, sbyte** destination)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static sbyte* CharVectorCheckedBase(std.CharVectorConstIterator* _It, std._Different_checked_iterator_base_type_tag category)
	{
		sbyte* result = CharVectorIteratorPointer(_It);
		return result;
	}

	/// <summary>
	/// Any elements added by the resize are filled with 0.
	/// </summary>
	internal unsafe static void ResizeCharVector(std.CharVector* vector, ulong _Newsize)
	{
		ResizeCharVector(vector, _Newsize, 0);
	}

	internal unsafe static bool CharVectorConstIteratorNotEqual(std.CharVectorConstIterator* iterator, std.CharVectorConstIterator* _Right)
	{
		return !CharVectorConstIteratorEqual(iterator, _Right);
	}

	/// <summary>
	/// Advances by _Off positions through the const iterator and returns the same pointer. Because
	/// _Off is signed, negative offsets are allowed.
	/// </summary>
	internal unsafe static std.CharVectorIterator* CharVectorIteratorAdvance(std.CharVectorIterator* iterator, long _Off)
	{
		CharVectorConstIteratorAdvance((std.CharVectorConstIterator*)iterator, _Off);
		std.CharVectorIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// An uninitialized fill of chars is a plain fill of _Count copies of *_Val starting at _First.
	/// The tag arguments only choose this overload.
	/// </summary>
	internal unsafe static void UninitializedFillChars(sbyte* _First, ulong _Count, sbyte* _Val, std.CharAllocator* allocator, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
	{
		FillChars(_First, _Count, _Val);
	}

	internal unsafe static std.random_access_iterator_tag* CharPointerCategory(std.random_access_iterator_tag* category, sbyte** iterator)
	{
		std.random_access_iterator_tag* result = category;
		return result;
	}

	/// <summary>
	/// Hands the work to FieldAreaStreamInsert with the arguments in reverse order and returns the
	/// stream for chaining.
	/// </summary>
	internal unsafe static std.OutputStream* WriteToStream(std.OutputStream* ostr, sio_8211FieldArea* area)
	{
		std.OutputStream* result = FieldAreaStreamInsert(area, ostr);
		return result;
	}

	internal unsafe static std.FieldList.checked_iterator* FieldListCheckedIteratorConstruct(std.FieldList.checked_iterator* iterator, std.FieldList.const_iterator* _It)
	{
		// Same checked-iterator construction as the directory entry version: the default tag leads
		// to filling from _It.
		std._Different_checked_iterator_base_type_tag category = default(std._Different_checked_iterator_base_type_tag);
		FieldListCheckedIteratorInit(iterator, _It, category);
		std.FieldList.checked_iterator* result = iterator;
		return result;
	}

	internal unsafe static std.forward_iterator_tag* FieldListCopyCategory(std.forward_iterator_tag* category, std.FieldList.const_iterator* source, std.FieldOutputIterator* destination)
	{
		std.forward_iterator_tag* result = category;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag FieldListPointerCategory(std.FieldList.const_iterator* source, std.FieldOutputIterator* destination)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std.FieldOutputIterator* FieldOutputIteratorUnchecked(std.FieldOutputIterator* iterator)
	{
		std.FieldOutputIterator* result = iterator;
		return result;
	}

	internal unsafe static std.FieldOutputIterator* FieldOutputIteratorChecked(std.FieldOutputIterator* iterator)
	{
		std.FieldOutputIterator* result = iterator;
		return result;
	}

	internal unsafe static bool FieldListCheckedIteratorNotEqual(std.FieldList.checked_iterator* iterator, std.FieldList.checked_iterator* _Right)
	{
		return !FieldListCheckedIteratorEqual(iterator, _Right);
	}

	internal unsafe static std.FieldList.checked_iterator* FieldListCheckedIteratorInit(std.FieldList.checked_iterator* iterator, std.FieldList.const_iterator* _It, std._Different_checked_iterator_base_type_tag category)
	{
		// Arguments go source first, then destination: the checked field iterator is filled from
		// _It.
		FieldListCheckedAssignFromBase(_It, iterator);
		std.FieldList.checked_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Runs the field format destructor and frees the object only when bit 0 of flags is set. The
	/// pointer is returned either way.
	/// </summary>
	internal unsafe static void* FieldFormatImpScalarDeletingDestructor(sio_8211FieldFormatImp* format, uint flags)
	{
		FieldFormatImpDestructor(format);
		if ((flags & 1u) != 0)
		{
			delete(format);
		}
		void* result = format;
		return result;
	}

	internal unsafe static std.SubfieldFormatList.iterator* SubfieldFormatIteratorConstruct(std.SubfieldFormatList.iterator* iterator)
	{
		SubfieldFormatConstIteratorConstruct((std.SubfieldFormatList.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Subfield format lists are destroyed layer by layer through casts, and the container base
	/// does the actual work.
	/// </summary>
	internal unsafe static void DestroySubfieldFormatListOwner(std.SubfieldFormatListOwner* list)
	{
		DestroySubfieldFormatListValue((std.SubfieldFormatListValue*)list);
	}

	internal unsafe static void DestroySubfieldFormatListValue(std.SubfieldFormatListValue* list)
	{
		DestroySubfieldFormatListNodes((std.SubfieldFormatListNodes*)list);
	}

	internal unsafe static void DestroySubfieldFormatListNodes(std.SubfieldFormatListNodes* list)
	{
		DestroySubfieldFormatListContainerBase((std.SubfieldFormatListContainerBase*)list);
	}

	internal unsafe static std.SubfieldFormatAllocator* SubfieldFormatAllocatorInit(std.SubfieldFormatAllocator* allocator)
	{
		return allocator;
	}

	internal unsafe static std.SubfieldFormatAllocator* SubfieldFormatAllocatorInit(std.SubfieldFormatAllocator* allocator, std.SubfieldFormatAllocator* other)
	{
		return allocator;
	}

	internal unsafe static std.SubfieldFormatList.iterator* SubfieldFormatIteratorConstruct(std.SubfieldFormatList.iterator* iterator, std.SubfieldFormatListNodes._Node* _Pnode, std.SubfieldFormatList* _Plist)
	{
		SubfieldFormatConstIteratorConstruct((std.SubfieldFormatList.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal unsafe static std.SubfieldFormatList.iterator* SubfieldFormatIteratorDecrement(std.SubfieldFormatList.iterator* iterator)
	{
		// Moves to the previous subfield format and returns the same iterator.
		SubfieldFormatConstIteratorDecrement((std.SubfieldFormatList.const_iterator*)iterator);
		std.SubfieldFormatList.iterator* result = iterator;
		return result;
	}

	internal unsafe static std.IteratorD* ConstructIteratorD(std.IteratorD* iterator)
	{
		ConstructIteratorBaseD((std.IteratorBaseD*)iterator);
		return iterator;
	}

	internal unsafe static std.IteratorBaseD* ConstructIteratorBaseD(std.IteratorBaseD* iterator)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Frees the node block with delete and ignores the count. The element is destroyed separately
	/// by SubfieldFormatNodeDestroy.
	/// </summary>
	internal unsafe static void SubfieldFormatNodeDeallocate(std.SubfieldFormatNodeAllocator* allocator, std.SubfieldFormatListNodes._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Forwards _Count unchanged and passes a null hint to AllocateSubfieldFormatNodes.
	/// </summary>
	internal unsafe static std.SubfieldFormatListNodes._Node* SubfieldFormatNodeAllocate(std.SubfieldFormatNodeAllocator* allocator, ulong _Count)
	{
		std.SubfieldFormatListNodes._Node* result = AllocateSubfieldFormatNodes(_Count, null);
		
		return result;
	}

	internal unsafe static void SubfieldFormatNodePtrConstruct(std.SubfieldFormatNodePtrAllocator* allocator, std.SubfieldFormatListNodes._Node** _Ptr, std.SubfieldFormatListNodes._Node** _Val)
	{
		ConstructSubfieldFormatNodePtr(_Ptr, _Val);
	}

	internal unsafe static void SubfieldFormatNodePtrDestroy(std.SubfieldFormatNodePtrAllocator* allocator, std.SubfieldFormatListNodes._Node** _Ptr)
	{
		DestroySubfieldFormatNodePtr(_Ptr);
	}

	/// <summary>
	/// Copy-constructs a subfield format in storage that has already been allocated.
	/// </summary>
	internal unsafe static void SubfieldFormatAllocatorConstructElement(std.SubfieldFormatAllocator* allocator, sio_8211SubfieldFormat* _Ptr, sio_8211SubfieldFormat* _Val)
	{
		ConstructSubfieldFormat(_Ptr, _Val);
	}

	internal unsafe static void SubfieldFormatNodeDestroy(std.SubfieldFormatNodeAllocator* allocator, std.SubfieldFormatListNodes._Node* _Ptr)
	{
		DestroySubfieldFormatNode(_Ptr);
	}

	/// <summary>
	/// Returns the fixed limit on subfield formats. The comparison keeps the result at 1 or more.
	/// </summary>
	internal unsafe static ulong SubfieldFormatAllocatorMaxSize(std.SubfieldFormatAllocator* allocator)
	{
		ulong count = 2305843009213693951uL;
		if (0uL < count)
		{
			return count;
		}
		return 1uL;
	}
}
