/*
 * Connects native DWF, ATL and standard-library data with the managed objects an exporter works
 * on. Pointer-slot Construct helpers copy one 8-byte value, and they delete the target only if
 * that copy throws; the Destroy helpers do nothing. Section-instance iterators are a single raw
 * address that moves 8 bytes per element, so equality and ordering compare addresses. Managed
 * options, storage, application and dictionary objects reach native code through handle structs
 * whose first 8 bytes hold a GCHandle, used in the order allocate, set target, read, free.
 * ExportGeometry picks a type-specific export routine for each geometry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using DWFCore;
using DWFToolkit;

internal unsafe partial class Module1
{
	/// <summary>
	/// The PassThrough helpers return their argument unchanged, so a caller can use them wherever a
	/// pointer-to-pointer must come back from a call.
	/// </summary>
	internal static DWFContentPresentationNode** PassThroughNodePointer(DWFContentPresentationNode** _Arg)
	{
		return _Arg;
	}

	internal static DWFPropertyReference** PassThroughPropertyReferencePointer(DWFPropertyReference** _Arg)
	{
		return _Arg;
	}

	internal static DWFContentPresentationView** PassThroughViewPointer(DWFContentPresentationView** _Arg)
	{
		return _Arg;
	}

	internal static DWFContentPresentation** PassThroughPresentationPointer(DWFContentPresentation** _Arg)
	{
		return _Arg;
	}

	internal static DWFModelSceneChangeHandler.UserAttribute** PassThroughUserAttributePointer(DWFModelSceneChangeHandler.UserAttribute** _Arg)
	{
		return _Arg;
	}

	internal static void ConstructDWFString(DWFString* _Ptr, DWFString* _Val)
	{
		// The untouched destination and a flag are kept so the finally block can free the storage
		// if the copy throws partway through.
		void* placement = (void*)_Ptr;
		DWFString* target = _Ptr;
		bool constructed = false;
		try
		{
			// A null destination counts as done: the flag is set first so the finally block skips
			// the delete.
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			// The whole copy is delegated to CopyConstructDWFString, and its third argument is
			// passed as 1.
			CopyConstructDWFString(_Ptr, _Val, 1);
			constructed = true;
		}
		finally
		{
			// This is reached with the flag still false only if an exception left the try block
			// before the flag was set, so delete runs only on a failed copy.
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void ConstructOPCPartPointer(OPCPart** _Ptr, OPCPart** _Val)
	{
		// Every pointer-slot Construct helper follows this pattern: a null destination is a no-op,
		// otherwise one 8-byte pointer value is copied from _Val into _Ptr.
		void* placement = (void*)_Ptr;
		OPCPart** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				// Null means there is no slot to fill, so the method reports success without
				// touching _Val.
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			// The flag is set only after the 8-byte copy, so any exception from the copy leaves it
			// false and triggers the cleanup below.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	/// <summary>
	/// Destroying a stored pointer slot does nothing, so the object it points to is left as it was.
	/// </summary>
	internal static void DestroyOPCPartPointer(OPCPart** _Ptr)
	{
	}

	internal static void DestroyX509DataItemPointer(X509DataItem** _Ptr)
	{
	}

	internal static void ConstructSignatureReference(DWFSignature.Reference** _Ptr, DWFSignature.Reference** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFSignature.Reference** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroySignatureReference(DWFSignature.Reference** _Ptr)
	{
	}

	internal static void ConstructX509Data(X509Data** _Ptr, X509Data** _Val)
	{
		void* placement = (void*)_Ptr;
		X509Data** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyX509Data(X509Data** _Ptr)
	{
	}

	internal static void DestroyDWFClass(DWFClass** _Ptr)
	{
	}

	internal static void DestroyContentElement(DWFContentElement** _Ptr)
	{
	}

	internal static void ConstructDWFObject(DWFObject** _Ptr, DWFObject** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFObject** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyDWFObject(DWFObject** _Ptr)
	{
	}

	internal static void DestroyDWFFeature(DWFFeature** _Ptr)
	{
	}

	internal static void ConstructDWFEntity(DWFEntity** _Ptr, DWFEntity** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFEntity** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyDWFEntity(DWFEntity** _Ptr)
	{
	}

	internal static void ConstructResourceRelationship(DWFResourceRelationship** _Ptr, DWFResourceRelationship** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFResourceRelationship** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyResourceRelationship(DWFResourceRelationship** _Ptr)
	{
	}

	internal static void ConstructContentPresentationNode(DWFContentPresentationNode** _Ptr, DWFContentPresentationNode** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFContentPresentationNode** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyContentPresentationNode(DWFContentPresentationNode** _Ptr)
	{
	}

	internal static void ConstructPropertyReference(DWFPropertyReference** _Ptr, DWFPropertyReference** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFPropertyReference** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyPropertyReference(DWFPropertyReference** _Ptr)
	{
	}

	internal static void ConstructContentPresentationView(DWFContentPresentationView** _Ptr, DWFContentPresentationView** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFContentPresentationView** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyContentPresentationView(DWFContentPresentationView** _Ptr)
	{
	}

	internal static void ConstructContentPresentation(DWFContentPresentation** _Ptr, DWFContentPresentation** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFContentPresentation** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyContentPresentation(DWFContentPresentation** _Ptr)
	{
	}

	internal static void ConstructUserAttribute(DWFModelSceneChangeHandler.UserAttribute** _Ptr, DWFModelSceneChangeHandler.UserAttribute** _Val)
	{
		void* placement = (void*)_Ptr;
		DWFModelSceneChangeHandler.UserAttribute** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(long*)_Ptr = *(long*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)target, placement);
			}
		}
	}

	internal static void DestroyUserAttribute(DWFModelSceneChangeHandler.UserAttribute** _Ptr)
	{
	}

	internal static void DestroyCoordinateSystem(DWFCoordinateSystem** _Ptr)
	{
	}

	internal static void DestroyUnsignedInt(uint* _Ptr)
	{
	}

	/// <summary>
	/// Treats the start of the section instance as a wide string and copies from offset 0 with the
	/// largest count, the arguments that ask for all of id.
	/// </summary>
	internal static void AssignSectionInstanceFromRange(CDWFSectionInstance* _Obj, std.WideString* id)
	{
		CopyRangeFrom((std.WideString*)_Obj, id, 0ul, ulong.MaxValue);
	}

	/// <summary>
	/// Bit 0 of flag decides whether memory is freed. With flag 0 the object is only destructed and
	/// its storage stays with the caller. With flag 1 it is destructed and then deleted. The same
	/// pointer is returned in both cases.
	/// </summary>
	internal static void* DeleteSectionInstance(CDWFSectionInstance* _Obj, uint flag)
	{
		DestructSectionInstance(_Obj);
		if ((flag & 1u) != 0u)
		{
			delete((void*)_Obj);
		}
		return (void*)_Obj;
	}

	internal static void ReleaseHoopsContextInstances(CHoopsContext* _Obj)
	{
		// Reinterprets the context pointer as its section-instance collection and destructs only
		// that collection.
		DestructSectionInstances((CDWFSectionInstances*)_Obj);
	}

	internal static CDWFSectionInstances* CastToSectionInstances(CHoopsContext* _DummyArgument)
	{
		return (CDWFSectionInstances*)_DummyArgument;
	}

	/// <summary>
	/// Compares the string's buffer with pszRight, ignoring case, and returns a negative, zero or
	/// positive value like _wcsicmp.
	/// </summary>
	internal static int CompareWideStringOrThrowIfNull(ATL.AtlString* _Obj, char* pszRight)
	{
		// A null right-hand string raises an ATL exception instead of reaching _wcsicmp.
		if (pszRight == null)
		{
			ThrowAtlException(-2147467259);
		}
		// The first 8 bytes of the ATL string object are read as the pointer to its character
		// buffer.
		return _wcsicmp((char*)*(long*)_Obj, pszRight);
	}

	/// <summary>
	/// Starts an iterator at the vector's first element by copying the vector's leading 8-byte
	/// pointer.
	/// </summary>
	internal static std.SectionInstanceIterator* AssignIteratorFrom(std.SectionInstanceVector* _Obj, std.SectionInstanceIterator* _Result)
	{
		*(long*)_Result = *(long*)_Obj;
		return _Result;
	}

	internal static CDWFSectionInstance** DereferenceIterator(std.SectionInstanceIterator* _Right)
	{
		// An iterator is just the address of a slot, so dereferencing hands back that address as a
		// pointer to the stored instance pointer.
		return (CDWFSectionInstance**)*(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualIterator(std.SectionInstanceConstIterator* _Obj, std.SectionInstanceConstIterator* _Right)
	{
		// Two iterators differ exactly when their raw addresses differ, with no check that they
		// belong to the same vector.
		return *(long*)_Obj != *(long*)_Right;
	}

	internal static ATL.AtlString* InitializeStringFromBuffer(ATL.AtlString* _Obj, char* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
	{
		// Builds the ATL string from nLength characters at pch using the given string manager,
		// then returns the same object so calls can be chained.
		ConstructSimpleString((ATL.SimpleString*)_Obj, pch, nLength, pStringMgr);
		return _Obj;
	}

	internal static void ReleaseContainer(std.SectionInstanceVectorBase* _Obj)
	{
	}

	/// <summary>
	/// The allocator carries no state, so getting or assigning it just returns the object it was
	/// given.
	/// </summary>
	internal static std.WriteCursor* GetAllocator(std.WriteCursor* _Obj)
	{
		return _Obj;
	}

	internal static std.WriteCursor* AssignAllocator(std.WriteCursor* _Obj, std.WriteCursor* _Right)
	{
		return _Obj;
	}

	/// <summary>
	/// The vector argument is ignored; the iterator stores only the element address _Parg.
	/// </summary>
	internal static std.SectionInstanceIterator* InitializeIteratorAt(std.SectionInstanceIterator* _Obj, CDWFSectionInstance** _Parg, std._Container_base0* _Pvector)
	{
		*(long*)_Obj = (long)_Parg;
		return _Obj;
	}

	/// <summary>
	/// Each element is an 8-byte pointer, so advancing adds 8 bytes; an iterator at address 4096
	/// moves to 4104.
	/// </summary>
	internal static std.SectionInstanceIterator* AdvanceIterator(std.SectionInstanceIterator* _Obj)
	{
		*(long*)_Obj = *(long*)_Obj + 8L;
		return _Obj;
	}

	internal static CDWFSectionInstance** DereferenceConstIterator(std.SectionInstanceConstIterator* _Right)
	{
		return (CDWFSectionInstance**)*(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualIterator(std.SectionInstanceConstIterator* _Obj, std.SectionInstanceConstIterator* _Right)
	{
		// Equality is a raw address match, the counterpart of IsNotEqualIterator.
		return *(long*)_Obj == *(long*)_Right;
	}

	internal static void InitializeRange(std.SectionInstanceVector* _Obj, CDWFSectionInstance** _First, CDWFSectionInstance** _Last)
	{
	}

	/// <summary>
	/// Frees the block with delete; the element count in the third argument is not used.
	/// </summary>
	internal static void DeallocateSectionInstances(std.WriteCursor* _Obj, CDWFSectionInstance** _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static std.SectionInstanceConstIterator* InitializeConstIteratorAt(std.SectionInstanceConstIterator* _Obj, CDWFSectionInstance** _Parg, std._Container_base0* _Pvector)
	{
		*(long*)_Obj = (long)_Parg;
		return _Obj;
	}

	/// <summary>
	/// Const iterators advance the same way, by 8 bytes, one element pointer at a time.
	/// </summary>
	internal static std.SectionInstanceConstIterator* AdvanceConstIterator(std.SectionInstanceConstIterator* _Obj)
	{
		*(long*)_Obj = *(long*)_Obj + 8L;
		return _Obj;
	}

	internal static void AssignConstIterator(std.SectionInstanceConstIterator* _Obj, std.SectionInstanceConstIterator* __unnamed001)
	{
	}

	internal static void DestroyRange(CDWFSectionInstance** _First, CDWFSectionInstance** _Last, std.WriteCursor* _Al)
	{
	}

	/// <summary>
	/// Returns an empty tag value; only its type matters to the caller, and the range arguments are
	/// ignored.
	/// </summary>
	internal static std._Scalar_ptr_iterator_tag CreateIteratorCategoryTag(CDWFSectionInstance** __unnamed000, CDWFSectionInstance** __unnamed001)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal static void DestroyRangeWithTag(CDWFSectionInstance** _First, CDWFSectionInstance** _Last, std.WriteCursor* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Allocates a BSTR holding nDataLength characters copied from pchData, with the length cast to
	/// an unsigned count.
	/// </summary>
	internal static char* AllocateBStringFromChars(char* pchData, int nDataLength)
	{
		return SysAllocStringLen(pchData, (uint)nDataLength);
	}

	internal static char* FindLastChar(char* psz, [MarshalAs(UnmanagedType.U2)] char ch)
	{
		// Returns a pointer to the last occurrence of ch in the null-terminated psz, or null if ch
		// does not occur.
		return wcsrchr(psz, ch);
	}

	internal static int CompareWideStringsIgnoreCase(char* pszA, char* pszB)
	{
		return _wcsicmp(pszA, pszB);
	}

	/// <summary>
	/// String resources are stored in blocks of 16, so the block id is (id &gt;&gt; 4) + 1; id 37
	/// gives 37 &gt;&gt; 4 = 2, then block 3. The resource type is passed as the integer 6 cast to
	/// a pointer, with type before name as FindResourceExW expects.
	/// </summary>
	internal static ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceWithLanguage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
	{
		ResourceHandle* hResource = FindResourceExW(hInstance, (char*)6L, (char*)(ushort)((id >> 4) + 1u), wLanguage);
		// When no block exists for this language, null is returned before GetStringResourceImage
		// is called.
		if (hResource == null)
		{
			return null;
		}
		return GetStringResourceImage(hInstance, hResource, id);
	}

	internal static HINSTANCE__* GetResourceInstanceForId(uint nID)
	{
		return FindResourceInstance(nID, 0);
	}

	internal static ATL.ATLSTRINGRESOURCEIMAGE* FindStringResource(HINSTANCE__* hInstance, uint id)
	{
		// Same block arithmetic as the language-specific version, but FindResourceW takes name
		// before type, so the argument order is swapped.
		ResourceHandle* hResource = FindResourceW(hInstance, (char*)(ushort)((id >> 4) + 1u), (char*)6L);
		if (hResource == null)
		{
			return null;
		}
		return GetStringResourceImage(hInstance, hResource, id);
	}

	/// <summary>
	/// Returns nLength as given; the source pointer is not examined.
	/// </summary>
	internal static int GetSourceLength(char* pszSrc, int nLength)
	{
		return nLength;
	}

	/// <summary>
	/// Maps a C runtime error code to an ATL exception. Codes 0 and 80 pass through, 12 throws one
	/// ATL error, 22 and 34 throw a second, and anything else throws a third. Only the non-throwing
	/// codes reach the return statement.
	/// </summary>
	internal static int ThrowOnCrtError(int nError)
	{
		switch (nError)
		{
			case 0:
			case 80:
				break;
			case 12:
				ThrowAtlException(-2147024882);
				break;
			case 22:
			case 34:
				ThrowAtlException(-2147024809);
				break;
			default:
				ThrowAtlException(-2147467259);
				break;
		}
		return nError;
	}

	internal static void CopyWideCharsSafe(char* _S1, ulong _N1, char* _S2, ulong _N)
	{
		// Copies _N wide characters into a buffer of _N1 characters, then turns a failing result
		// into an ATL exception using the same code table as ThrowOnCrtError.
		int _Result = wmemcpy_s(_S1, _N1, _S2, _N);
		switch (_Result)
		{
			case 0:
			case 80:
				break;
			case 12:
				ThrowAtlException(-2147024882);
				break;
			case 22:
			case 34:
				ThrowAtlException(-2147024809);
				break;
			default:
				ThrowAtlException(-2147467259);
				break;
		}
	}

	internal static int LoadStringResourceIntoString(ATL.AtlString* _Obj, uint nID)
	{
		// Finds the module holding string nID; without one the method returns 0 and leaves the
		// string unchanged.
		HINSTANCE__* hInstance = FindResourceInstance(nID, 0);
		if (hInstance == null)
		{
			return 0;
		}
		return LoadStringResourceIntoString(_Obj, hInstance, nID);
	}

	internal static char* GetStringBuffer(ATL.SimpleString* _Obj)
	{
		// Reads the first 8 bytes of the simple string as its character-buffer pointer.
		return (char*)*(long*)_Obj;
	}

	internal static void MoveWideCharsSafe(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
	{
		// Both lengths are in characters and are doubled to bytes for memmove_s; a 10-character
		// destination and 4 source characters give 20 and 8 bytes.
		memmove_s((void*)pchDest, nDestLen * 2ul, (void*)pchSrc, (ulong)nChars * 2ul);
	}

	internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		// Counts wide characters, so the byte length is _N * 2. memmove allows the source and
		// destination to overlap.
		return (char*)memmove((void*)_S1, (void*)_S2, _N * 2ul);
	}

	internal static char* MoveWideCharsCounted(char* _First1, char* _First2, ulong _Count)
	{
		return (char*)memmove((void*)_First1, (void*)_First2, _Count * 2ul);
	}

	internal static ulong GetMaxStringSize(std.ByteCounter* _Obj)
	{
		// Reports 9223372036854775807, which is 2^63 - 1, as the largest size this allocator
		// allows.
		return 9223372036854775807ul;
	}

	internal static ulong GetMaxCapacity(std.WideString* _Obj)
	{
		// Reports 9223372036854775806, one less than the allocator maximum, as the largest string
		// capacity.
		return 9223372036854775806ul;
	}

	/// <summary>
	/// Offset 0 with the largest count asks for all of _Right; CloneRange below does exactly the
	/// same.
	/// </summary>
	internal static std.WideString* CopyRangeFrom(std.WideString* _Obj, std.WideString* _Right)
	{
		return CopyRangeFrom(_Obj, _Right, 0ul, ulong.MaxValue);
	}

	internal static std.WideString* CloneRange(std.WideString* _Obj, std.WideString* _Right)
	{
		return CopyRangeFrom(_Obj, _Right, 0ul, ulong.MaxValue);
	}

	internal static std.StringValueBase* InitializeWithAllocator(std.StringValueBase* _Obj, std.ByteCounter* _Al)
	{
		return _Obj;
	}

	internal static std.ByteCounter* ReturnAllocator(std.ByteCounter* _Obj)
	{
		return _Obj;
	}

	internal static void ResetVector(std.StringValueBase* _Obj)
	{
	}

	/// <summary>
	/// Frees the character block with delete; the size argument is not used.
	/// </summary>
	internal static void DeallocateChars(std.ByteCounter* _Obj, char* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Copies exactly one 16-bit character unit from _Right into _Left.
	/// </summary>
	internal static void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	/// <summary>
	/// Accepts every node and, in the next method, every value type, so these filters never skip
	/// anything.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanVisitNode(ShellInfo* _DummyArgument, Node node)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanVisitValue(ShellInfo* _DummyArgument, ValueType mt)
	{
		return true;
	}

	/// <summary>
	/// Returns the shared largeCapacityEnabled flag as it currently stands.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gIsLargeCapacityEnabled()
	{
		return largeCapacityEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasAlphaPixelFormat(CHoopsExporterContext* _DummyArgument, Bitmap bitmap)
	{
		// A null bitmap counts as having no alpha, so no exception is thrown.
		if (bitmap == null)
		{
			return false;
		}
		bool result = false;
		// Only the five ARGB or premultiplied-ARGB formats count as alpha. Format32bppArgb returns
		// true, while Format32bppRgb and Format24bppRgb return false.
		if (bitmap.PixelFormat == PixelFormat.Format16bppArgb1555 || bitmap.PixelFormat == PixelFormat.Format32bppArgb || bitmap.PixelFormat == PixelFormat.Format32bppPArgb || bitmap.PixelFormat == PixelFormat.Format64bppArgb || bitmap.PixelFormat == PixelFormat.Format64bppPArgb)
		{
			result = true;
		}
		return result;
	}

	internal static void ResetWorkPackage(std.WorkPackageMap* _Obj)
	{
		// Clears the map by clearing the tree underneath it.
		ClearWorkPackageTree((std.WorkPackageTree*)_Obj);
	}

	internal static void* DisposeTextureService(CTextureService* _Obj, uint flag)
	{
		// Same bit-0 rule as DeleteSectionInstance: always destruct, and free the memory only when
		// flag has bit 0 set.
		DestructTextureService(_Obj);
		if ((flag & 1u) != 0u)
		{
			delete((void*)_Obj);
		}
		return (void*)_Obj;
	}

	internal static void ExportGeometry(CHoopsExporter* _DummyArgument, CHoopsExporterContext* pContext, Geometry geometry)
	{
		// All four casts are tried at the start, and the branch order below fixes the precedence.
		// An object that is both a line mesh and a triangle mesh is exported as a line mesh.
		ILineMesh lineMesh = geometry as ILineMesh;
		Points points = geometry as Points;
		Text text = geometry as Text;
		ITriangleMesh triangleMesh = geometry as ITriangleMesh;
		if (lineMesh != null)
		{
			ExportLineMesh(_DummyArgument, pContext, lineMesh);
		}
		else if (points == null)
		{
			if (text != null)
			{
				ExportText(_DummyArgument, pContext, text);
			}
			else if (triangleMesh != null)
			{
				ExportTriangleMesh(_DummyArgument, pContext, triangleMesh);
			}
			else
			{
				// Geometry of any other kind fails the assertion in debug builds and is otherwise
				// skipped.
				Debug.Assert(false);
			}
		}
	}

	internal static void ExportPoints(CHoopsExporter* _DummyArgument, CHoopsExporterContext* pContext, Points points)
	{
	}

	internal static void* DisposeBuffer(std.ExportBuffer* _Obj, uint flag)
	{
		// Frees the buffer's storage first, then deletes the buffer object itself only when bit 0
		// of flag is set.
		ClearBufferStorage((std.ExportBufferBase*)_Obj);
		if ((flag & 1u) != 0u)
		{
			delete((void*)_Obj);
		}
		return (void*)_Obj;
	}

	internal static void ClearBuffer(std.ExportBuffer* _DummyArgument)
	{
		ClearBufferStorage((std.ExportBufferBase*)_DummyArgument);
	}

	internal static void ExportActiveModelSheet(CHoopsExporter* _DummyArgument, CHoopsExporterContext* pContext)
	{
		// The direct cast throws if the active sheet is some other type. A null sheet passes
		// through the cast and is skipped below.
		ModelSheet3D modelSheet3D = (ModelSheet3D)GetContextDocument(pContext).ActiveModelSheet;
		if (modelSheet3D != null)
		{
			// Only the component definition of the sheet's model is exported, with the fourth
			// argument passed as true.
			ComponentDefinition componentDefinition = modelSheet3D.Model.ComponentDefinition;
			ExportComponentDefinition(_DummyArgument, pContext, componentDefinition, true);
		}
	}

	internal static ATL.AtlString* AssignString(ATL.AtlString* _Obj, ATL.AtlString* strSrc)
	{
		SetSimpleString((ATL.SimpleString*)_Obj, (ATL.SimpleString*)strSrc);
		return _Obj;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLessInstancePointer(DWFCore.InstancePointerLess* _Obj, DWFInstance** rLHS, DWFInstance** rRHS)
	{
		// Orders instances by address, comparing as unsigned so high addresses do not sort as
		// negative; this gives a strict weak ordering for pointer-keyed containers.
		return (ulong)*(long*)rLHS < (ulong)*(long*)rRHS;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static ComponentDefinitionHandle* AllocateComponentHandle(ComponentDefinitionHandle* _this)
	{
		// Creates a handle with no target yet and stores its raw value in the struct's first 8
		// bytes. The target is attached later with SetComponentHandleTarget.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeComponentHandle(ComponentDefinitionHandle* _this)
	{
		// Rebuilds the GCHandle from the stored 8 bytes and frees it. The slot is then zeroed, so
		// the handle must not be read again until it is allocated afresh.
		GCHandle target = (GCHandle)new IntPtr(*(long*)_this);
		target.Free();
		*(long*)_this = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static ComponentDefinitionHandle* SetComponentHandleTarget(ComponentDefinitionHandle* _this, ComponentDefinition target)
	{
		// Replaces the handle's target in place, so the stored 8-byte value stays the same.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = target;
		return _this;
	}

	[SecuritySafeCritical]
	internal static ComponentDefinition GetComponentDefinitionFromHandle(ComponentDefinitionHandle* _this)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)_this);
		// Casts the target back; this throws if the handle holds an object of another type, and
		// returns null if no target was set.
		return (ComponentDefinition)target.Target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static ExportOptionsHandle* AllocateExportOptionsHandle(ExportOptionsHandle* _this)
	{
		// Export options follow the same allocate, set, get, free sequence as the component
		// handle.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeExportOptionsHandle(ExportOptionsHandle* _this)
	{
		GCHandle exporterOptions = (GCHandle)new IntPtr(*(long*)_this);
		exporterOptions.Free();
		*(long*)_this = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static ExportOptionsHandle* SetExportOptionsHandleTarget(ExportOptionsHandle* _this, TranslatorExportOptions exporterOptions)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = exporterOptions;
		return _this;
	}

	[SecuritySafeCritical]
	internal static TranslatorExportOptions GetExportOptionsFromHandle(ExportOptionsHandle* _this)
	{
		GCHandle exporterOptions = (GCHandle)new IntPtr(*(long*)_this);
		return (TranslatorExportOptions)exporterOptions.Target;
	}

	[SecuritySafeCritical]
	internal static TranslatorExportOptions ReadExportOptionsHandle(ExportOptionsHandle* _this)
	{
		// Reads the same target as GetExportOptionsFromHandle, with no difference in behaviour.
		GCHandle exporterOptions = (GCHandle)new IntPtr(*(long*)_this);
		return (TranslatorExportOptions)exporterOptions.Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static SaveOptionsHandle* AllocateSaveOptionsHandle(SaveOptionsHandle* _this)
	{
		// Save options use the same GCHandle slot layout: 8 bytes holding the handle's raw value.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeSaveOptionsHandle(SaveOptionsHandle* _this)
	{
		GCHandle saveOptions = (GCHandle)new IntPtr(*(long*)_this);
		saveOptions.Free();
		*(long*)_this = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static SaveOptionsHandle* SetSaveOptionsHandleTarget(SaveOptionsHandle* _this, TranslatorSaveOptions saveOptions)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = saveOptions;
		return _this;
	}

	[SecuritySafeCritical]
	internal static TranslatorSaveOptions GetSaveOptionsFromHandle(SaveOptionsHandle* _this)
	{
		GCHandle saveOptions = (GCHandle)new IntPtr(*(long*)_this);
		return (TranslatorSaveOptions)saveOptions.Target;
	}

	[SecuritySafeCritical]
	internal static TranslatorSaveOptions ReadSaveOptionsHandle(SaveOptionsHandle* _this)
	{
		// Same read as GetSaveOptionsFromHandle.
		GCHandle saveOptions = (GCHandle)new IntPtr(*(long*)_this);
		return (TranslatorSaveOptions)saveOptions.Target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static ApplicationHandle* AllocateApplicationHandle(ApplicationHandle* _this)
	{
		// Stores a new empty handle for the application; SetApplicationHandleTarget attaches the
		// object later.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeApplicationHandle(ApplicationHandle* _this)
	{
		GCHandle app = (GCHandle)new IntPtr(*(long*)_this);
		app.Free();
		*(long*)_this = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static ApplicationHandle* SetApplicationHandleTarget(ApplicationHandle* _this, Application app)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = app;
		return _this;
	}

	internal static void AssignComponentEntries(std.ComponentEntryMap* _Vmap, ComponentDefinitionEntry** _Val)
	{
		// Hands the map to the tree beneath it, which receives the entry pointer.
		AssignComponentEntryTree((std.ComponentEntryTree*)_Vmap, _Val);
	}

	internal static void AssignSegments(std.SegmentMap* _Vmap, DWFSegment** _Val)
	{
		// Same delegation for segments: the map is treated as its underlying tree.
		AssignSegmentTree((std.SegmentTree*)_Vmap, _Val);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static DictionaryHandle* AllocateDictionaryHandle(DictionaryHandle* _this)
	{
		// Holds the per-component-instance count dictionary through a GCHandle so native code can
		// keep it across calls.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeDictionaryHandle(DictionaryHandle* _this)
	{
		GCHandle map = (GCHandle)new IntPtr(*(long*)_this);
		map.Free();
		*(long*)_this = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static DictionaryHandle* SetDictionaryHandleTarget(DictionaryHandle* _this, Dictionary<ComponentInstance, int> map)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = map;
		return _this;
	}

	[SecuritySafeCritical]
	internal static Dictionary<ComponentInstance, int> GetComponentCountsFromHandle(DictionaryHandle* _this)
	{
		GCHandle map = (GCHandle)new IntPtr(*(long*)_this);
		return (Dictionary<ComponentInstance, int>)map.Target;
	}

	[SecuritySafeCritical]
	internal static Dictionary<ComponentInstance, int> ReadComponentCountsFromHandle(DictionaryHandle* _this)
	{
		// Reads the same target as GetComponentCountsFromHandle, with no difference in behaviour.
		GCHandle map = (GCHandle)new IntPtr(*(long*)_this);
		return (Dictionary<ComponentInstance, int>)map.Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static PathedStorageHandle* AllocatePathedStorageHandle(PathedStorageHandle* _this)
	{
		// Storage objects use the same handle lifecycle: allocate empty, set the target, read it,
		// then free and zero the slot.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)_this = (long)handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreePathedStorageHandle(PathedStorageHandle* _this)
	{
		GCHandle storage = (GCHandle)new IntPtr(*(long*)_this);
		storage.Free();
		*(long*)_this = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static PathedStorageHandle* SetPathedStorageHandleTarget(PathedStorageHandle* _this, PathedStorageObject storage)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_this);
		handle.Target = storage;
		return _this;
	}

	[SecuritySafeCritical]
	internal static PathedStorageObject GetPathedStorageObjectFromHandle(PathedStorageHandle* _this)
	{
		GCHandle storage = (GCHandle)new IntPtr(*(long*)_this);
		// Casts the stored target back to the storage object; this fails if the slot was freed or
		// holds another type.
		return (PathedStorageObject)storage.Target;
	}
}
