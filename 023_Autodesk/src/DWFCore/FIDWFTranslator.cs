/*
 * Holds the settings objects for exporting and opening DWF content, a set of process-wide geometry
 * counters, and mesh containers that can reverse triangle winding. Export options start with every
 * flag off except annotations, while open options start with views and animations imported.
 * DWFMeshes owns vertex, normal and texture lists beside a list of DWFMesh objects, and each of
 * those carries a material and a flat integer index list. ConvertAllMeshesToRightHandedRender
 * visits every mesh, and each mesh swaps the first and third index of every triangle at most once.
 * Several fixed-size native-layout structs expose static helpers that pass their own pointer on to
 * Module1 routines.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
/// <summary>
/// An opaque 80-byte block in sequential layout whose contents are reached only through Initialize.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
internal struct ContentCreationListener
{
	/// <summary>
	/// The declared Size of 80 bytes, not this single 8-byte field, fixes how much memory an
	/// instance occupies.
	/// </summary>
	private long storage;

	[SpecialName]
	public unsafe static void Initialize(ContentCreationListener* self)
	{
		Module1.ohf(self);
	}
}
/// <summary>
/// Plain settings holder for an export; it stores values and does not check them against one
/// another.
/// </summary>
public class FIDWFTranslatorExportOptions : TranslatorExportOptions, IDisposable
{
	private bool m_enableMeasure;

	private bool m_enablePrinting;

	private bool m_enableMarkUps;

	private bool m_enableEditAndDeleteMarkUps;

	private bool m_enablePassword;

	/// <summary>
	/// Null until assigned, and independent of m_enablePassword: setting a password does not turn
	/// the flag on, and clearing the flag does not erase the password.
	/// </summary>
	private string m_password;

	private bool m_exportAllSnapShots;

	private bool m_exportAllAnimations;

	private bool m_exportAnnotations;

	/// <summary>
	/// Never created here, so Snapshots returns null until a caller assigns a list.
	/// </summary>
	private List<Snapshot> m_snapshots;

	/// <summary>
	/// Like m_snapshots, stays null until assigned; the getter hands back the same list instance,
	/// so a caller's edits to it change these options directly.
	/// </summary>
	private List<Storyboard> m_animations;

	/// <summary>
	/// Only m_exportAnnotations starts true; Password, Snapshots and Animations are left at null.
	/// </summary>
	public FIDWFTranslatorExportOptions()
	{
		this.m_exportAllAnimations = false;
		this.m_exportAllSnapShots = false;
		this.m_enablePassword = false;
		this.m_enableMeasure = false;
		this.m_enablePrinting = false;
		this.m_enableMarkUps = false;
		this.m_enableEditAndDeleteMarkUps = false;
		this.m_exportAnnotations = true;
	}

	public bool EnableMeasure
	{
		// U1 marshals the bool as a single byte when the property is called across the native
		// boundary, matching a one-byte C++ bool.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_enableMeasure;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_enableMeasure = value;
		}
	}

	public bool EnablePrinting
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_enablePrinting;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_enablePrinting = value;
		}
	}

	public bool EnableMarkUps
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_enableMarkUps;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_enableMarkUps = value;
		}
	}

	public bool EnableEditAndDeleteMarkUps
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_enableEditAndDeleteMarkUps;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_enableEditAndDeleteMarkUps = value;
		}
	}

	/// <summary>
	/// The virtual members from here on may be overridden by subclasses, so a derived type can
	/// change what the translator reads.
	/// </summary>
	public virtual bool EnablePassword
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_enablePassword;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_enablePassword = value;
		}
	}

	public virtual string Password
	{
		get
		{
			return this.m_password;
		}
		set
		{
			this.m_password = value;
		}
	}

	public virtual bool ExportAllSnapShots
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_exportAllSnapShots;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_exportAllSnapShots = value;
		}
	}

	public virtual bool ExportAllAnimations
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_exportAllAnimations;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_exportAllAnimations = value;
		}
	}

	public virtual bool ExportAnnotations
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_exportAnnotations;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_exportAnnotations = value;
		}
	}

	public virtual List<Snapshot> Snapshots
	{
		get
		{
			return this.m_snapshots;
		}
		set
		{
			this.m_snapshots = value;
		}
	}

	public virtual List<Storyboard> Animations
	{
		get
		{
			return this.m_animations;
		}
		set
		{
			this.m_animations = value;
		}
	}

	/// <summary>
	/// Holds no cleanup of its own; a derived class can override it, and the public Dispose always
	/// calls it with true.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	/// <summary>
	/// Sealing this override leaves Dispose(bool) as the only extension point; suppressing
	/// finalization means no finalizer repeats the work afterwards.
	/// </summary>
	public override sealed void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
/// <summary>
/// Settings for opening a DWF source that choose whether named views and animations are imported.
/// </summary>
public class FIDWFTranslatorOpenOptions : TranslatorOpenOptions, IDisposable
{
	private bool mIsImportViews;

	private bool mIsImportAnimations;

	/// <summary>
	/// Both flags start true, so a new instance imports views and animations unless the caller
	/// turns them off.
	/// </summary>
	public FIDWFTranslatorOpenOptions()
	{
		this.mIsImportViews = true;
		this.mIsImportAnimations = true;
	}

	public bool IsImportViews
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.mIsImportViews;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.mIsImportViews = value;
		}
	}

	public bool IsImportAnimations
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.mIsImportAnimations;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.mIsImportAnimations = value;
		}
	}

	/// <summary>
	/// This attribute lets the method observe process-corrupted-state exceptions on .NET Framework.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public override sealed void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
namespace DWFCore
{
	/// <summary>
	/// An opaque 64-byte native string block; copying and releasing go through Module1 by pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 64), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct DWFString
	{
		private long storage;

		[SpecialName]
		public unsafe static void CopyFrom(DWFString* ___that, DWFString* _Right)
		{
			Module1.qfa(___that, _Right, 1);
		}

		[SpecialName]
		public unsafe static void Release(DWFString* self)
		{
			// Passes the block to Module1.qez; the same pointer should not be released twice
			// without being set up again.
			Module1.qez(self);
		}

		[StructLayout(LayoutKind.Sequential, Size = 24), DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
		internal struct __tBlock
		{
			private long storage;
		}
	}
}
namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct StreamState
	{
		[SpecialName]
		public unsafe static void Assign(StreamState* ___that, StreamState* _Right)
		{
		}
	}
}
namespace DWFToolkit
{
	/// <summary>
	/// An 8-byte opaque block.
	/// </summary>
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct HandleRecord
	{
		private long storage;

		[SpecialName]
		public unsafe static void Release(HandleRecord* self)
		{
		}
	}
}
namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct BufferInfo
	{
		[SpecialName]
		public unsafe static void Assign(BufferInfo* ___that, BufferInfo* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ByteCounter
	{
		[SpecialName]
		public unsafe static void Assign(ByteCounter* ___that, ByteCounter* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ChunkHeader
	{
		[SpecialName]
		public unsafe static void Assign(ChunkHeader* ___that, ChunkHeader* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct TokenPair
	{
		[SpecialName]
		public unsafe static void Assign(TokenPair* ___that, TokenPair* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct CharTraits
	{
		[SpecialName]
		public unsafe static void Assign(CharTraits* ___that, CharTraits* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ArrayHolder
	{
		[SpecialName]
		public unsafe static void Assign(ArrayHolder* ___that, ArrayHolder* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct RangeView
	{
		[SpecialName]
		public unsafe static void Assign(RangeView* ___that, RangeView* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct LockGuard
	{
		[SpecialName]
		public unsafe static void Assign(LockGuard* ___that, LockGuard* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct PathNode
	{
		[SpecialName]
		public unsafe static void Assign(PathNode* ___that, PathNode* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ScopeTag
	{
		[SpecialName]
		public unsafe static void Assign(ScopeTag* ___that, ScopeTag* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct SlotIndex
	{
		[SpecialName]
		public unsafe static void Assign(SlotIndex* ___that, SlotIndex* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct NumericBox
	{
		[SpecialName]
		public unsafe static void Assign(NumericBox* ___that, NumericBox* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct FlagSet
	{
		[SpecialName]
		public unsafe static void Assign(FlagSet* ___that, FlagSet* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct EventCode
	{
		[SpecialName]
		public unsafe static void Assign(EventCode* ___that, EventCode* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct HashKey
	{
		[SpecialName]
		public unsafe static void Assign(HashKey* ___that, HashKey* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct SizeInfo
	{
		[SpecialName]
		public unsafe static void Assign(SizeInfo* ___that, SizeInfo* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct OffsetPair
	{
		[SpecialName]
		public unsafe static void Assign(OffsetPair* ___that, OffsetPair* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ParseState
	{
		[SpecialName]
		public unsafe static void Assign(ParseState* ___that, ParseState* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct StringBuffer
	{
		[SpecialName]
		public unsafe static void Assign(StringBuffer* ___that, StringBuffer* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ValueBox
	{
		[SpecialName]
		public unsafe static void Assign(ValueBox* ___that, ValueBox* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ReadCursor
	{
		[SpecialName]
		public unsafe static void Assign(ReadCursor* ___that, ReadCursor* _Right)
		{
		}
	}
}
namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct WriteCursor
	{
		[SpecialName]
		public unsafe static void Assign(WriteCursor* ___that, WriteCursor* _Right)
		{
		}
	}
}
namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct CodeTable
	{
		[SpecialName]
		public unsafe static void Assign(CodeTable* ___that, CodeTable* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct MemoryPool
	{
		[SpecialName]
		public unsafe static void Assign(MemoryPool* ___that, MemoryPool* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct IndexMap
	{
		[SpecialName]
		public unsafe static void Assign(IndexMap* ___that, IndexMap* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ResultSlot
	{
		[SpecialName]
		public unsafe static void Assign(ResultSlot* ___that, ResultSlot* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ByteOrder
	{
		[SpecialName]
		public unsafe static void Assign(ByteOrder* ___that, ByteOrder* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct RefCounter
	{
		[SpecialName]
		public unsafe static void Assign(RefCounter* ___that, RefCounter* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct FormatInfo
	{
		[SpecialName]
		public unsafe static void Assign(FormatInfo* ___that, FormatInfo* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct NodeLink
	{
		[SpecialName]
		public unsafe static void Assign(NodeLink* ___that, NodeLink* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ListHeader
	{
		[SpecialName]
		public unsafe static void Assign(ListHeader* ___that, ListHeader* _Right)
		{
		}
	}
}
namespace cliext
{
	/// <summary>
	/// Stateless marker type: neither constructor stores anything, so any two instances behave the
	/// same.
	/// </summary>
	internal class input_iterator_tag
	{
		public input_iterator_tag(input_iterator_tag _Right)
		{
		}

		public input_iterator_tag()
		{
		}
	}

	internal class output_iterator_tag
	{
		public output_iterator_tag(output_iterator_tag _Right)
		{
		}

		public output_iterator_tag()
		{
		}
	}

	internal class _Int_iterator_tag
	{
		public _Int_iterator_tag(_Int_iterator_tag _Right)
		{
		}

		public _Int_iterator_tag()
		{
		}
	}

	internal class ContainerBase
	{
		public ContainerBase()
		{
		}
	}

	internal class NodeAllocator
	{
		public NodeAllocator()
		{
		}
	}

	internal class ValueWrapper
	{
		public ValueWrapper()
		{
		}
	}

	internal class RangeAdapter
	{
		public RangeAdapter()
		{
		}
	}

	internal class ComparerBase
	{
		public ComparerBase()
		{
		}
	}

	internal class AllocatorBase
	{
		public AllocatorBase()
		{
		}
	}
}
namespace Autodesk.Catalyst.Freeway.DWF
{
	/// <summary>
	/// The counters are static, so every caller in the AppDomain reads and writes the same six
	/// values; nothing in this class increments them, since callers assign them through the
	/// setters.
	/// </summary>
	public class DWFDiagnostics
	{
		private static long mCircelArcCount;

		private static long mLineCount;

		private static long mShellCount;

		private static long mNURBSCurveCount;

		private static long mPolylineCount;

		private static long mEllipseArcCount;

		/// <summary>
		/// The spelling "Circel" is part of the public name, so callers must use it exactly.
		/// </summary>
		public static long CircelArcCount
		{
			get
			{
				return DWFDiagnostics.mCircelArcCount;
			}
			set
			{
				DWFDiagnostics.mCircelArcCount = value;
			}
		}

		public static long LineCount
		{
			get
			{
				return DWFDiagnostics.mLineCount;
			}
			set
			{
				DWFDiagnostics.mLineCount = value;
			}
		}

		public static long ShellCount
		{
			get
			{
				return DWFDiagnostics.mShellCount;
			}
			set
			{
				DWFDiagnostics.mShellCount = value;
			}
		}

		public static long NURBSCurveCount
		{
			get
			{
				return DWFDiagnostics.mNURBSCurveCount;
			}
			set
			{
				DWFDiagnostics.mNURBSCurveCount = value;
			}
		}

		public static long PolylineCount
		{
			get
			{
				return DWFDiagnostics.mPolylineCount;
			}
			set
			{
				DWFDiagnostics.mPolylineCount = value;
			}
		}

		public static long EllipseArcCount
		{
			get
			{
				return DWFDiagnostics.mEllipseArcCount;
			}
			set
			{
				DWFDiagnostics.mEllipseArcCount = value;
			}
		}

		/// <summary>
		/// Resets all six counters to zero; without a call, totals from an earlier run remain in
		/// the static fields and add to the next.
		/// </summary>
		public static void Clear()
		{
			DWFDiagnostics.mCircelArcCount = 0L;
			DWFDiagnostics.mLineCount = 0L;
			DWFDiagnostics.mShellCount = 0L;
			DWFDiagnostics.mNURBSCurveCount = 0L;
			DWFDiagnostics.mPolylineCount = 0L;
			DWFDiagnostics.mEllipseArcCount = 0L;
		}
	}
}
/// <summary>
/// One mesh: a material plus an integer index list read as consecutive triangles of three indices.
/// </summary>
internal class DWFMesh
{
	private Material mMeshMaterial;

	/// <summary>
	/// Null until assigned; ConvertToRightHandedRender reads it without a check, so it must be set
	/// first or a NullReferenceException follows.
	/// </summary>
	private IList<int> mIndices;

	/// <summary>
	/// Guards against a second conversion, which would swap the indices back to their first order.
	/// </summary>
	private bool mRightHandedRender;

	public Material MeshMaterial
	{
		get
		{
			return this.mMeshMaterial;
		}
		set
		{
			this.mMeshMaterial = value;
		}
	}

	public IList<int> Indices
	{
		get
		{
			return this.mIndices;
		}
		set
		{
			this.mIndices = value;
		}
	}

	/// <summary>
	/// Indices is left null here and must be assigned before conversion.
	/// </summary>
	public DWFMesh()
	{
		this.mMeshMaterial = null;
		this.mRightHandedRender = false;
	}

	/// <summary>
	/// Reverses the winding of each triangle by swapping its first and last index; for example
	/// [0,1,2,3,4,5] becomes [2,1,0,5,4,3], which flips the side each triangle faces.
	/// </summary>
	public void ConvertToRightHandedRender()
	{
		if (!this.mRightHandedRender)
		{
			// Index i+2 stays in range only when the count is a multiple of three; with 7 indices
			// nothing is swapped and the flag stays false, so a later call on a corrected list
			// still converts. An empty list passes the check and only sets the flag.
			if (this.mIndices.Count % 3 == 0)
			{
				for (int i = 0; i < this.mIndices.Count; i += 3)
				{
					// The middle index i+1 stays in place, since swapping the outer two is enough
					// to reverse the order.
					int value = this.mIndices[i];
					this.mIndices[i] = this.mIndices[i + 2];
					this.mIndices[i + 2] = value;
				}
				// Set only after a complete pass, so a list that was skipped remains eligible.
				this.mRightHandedRender = true;
			}
		}
	}
}
/// <summary>
/// Container for a group of meshes that share one set of vertex, normal and texture lists.
/// </summary>
internal class DWFMeshes
{
	/// <summary>
	/// The vertex, normal and texture lists are never created here and stay null until a caller
	/// assigns them.
	/// </summary>
	private List<Point3f> mVertices;

	private List<Vector3f> mNormals;

	private List<Vector2f> mTextures;

	private List<DWFMesh> mMeshes;

	/// <summary>
	/// Only stored and returned; nothing in this class reads it.
	/// </summary>
	private bool mTwoSided;

	public List<Point3f> Vertices
	{
		get
		{
			return this.mVertices;
		}
		set
		{
			this.mVertices = value;
		}
	}

	public List<Vector3f> Normals
	{
		get
		{
			return this.mNormals;
		}
		set
		{
			this.mNormals = value;
		}
	}

	public List<Vector2f> Textures
	{
		get
		{
			return this.mTextures;
		}
		set
		{
			this.mTextures = value;
		}
	}

	/// <summary>
	/// Read-only property: callers cannot replace the list, but they add and remove meshes through
	/// the instance it returns.
	/// </summary>
	public List<DWFMesh> Items
	{
		get
		{
			return this.mMeshes;
		}
	}

	public bool TwoSided
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.mTwoSided;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.mTwoSided = value;
		}
	}

	public DWFMeshes()
	{
		// Only the mesh list is created, so Items is never null, unlike the three geometry lists.
		this.mMeshes = new List<DWFMesh>();
	}

	/// <summary>
	/// Delegates to each mesh, so meshes already converted are skipped by their own flag; a mesh
	/// whose Indices is null throws and stops the walk partway through.
	/// </summary>
	public void ConvertAllMeshesToRightHandedRender()
	{
		// Works like a foreach loop: an empty list makes no calls, and changing the list during
		// the walk makes MoveNext throw.
		List<DWFMesh>.Enumerator enumerator = this.mMeshes.GetEnumerator();
		if (enumerator.MoveNext())
		{
			do
			{
				enumerator.Current.ConvertToRightHandedRender();
			}
			while (enumerator.MoveNext());
		}
	}
}
namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct QueueEntry
	{
		[SpecialName]
		public unsafe static void Assign(QueueEntry* ___that, QueueEntry* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct FieldDesc
	{
		[SpecialName]
		public unsafe static void Assign(FieldDesc* ___that, FieldDesc* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct BitSet
	{
		[SpecialName]
		public unsafe static void Assign(BitSet* ___that, BitSet* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct TimerSlot
	{
		[SpecialName]
		public unsafe static void Assign(TimerSlot* ___that, TimerSlot* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct GraphEdge
	{
		[SpecialName]
		public unsafe static void Assign(GraphEdge* ___that, GraphEdge* _Right)
		{
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct VectorMeta
	{
		[SpecialName]
		public unsafe static void Assign(VectorMeta* ___that, VectorMeta* _Right)
		{
		}
	}
}
namespace cliext
{
	internal class _ISort
	{
		public const int _Max = 32;

		public _ISort()
		{
		}
	}

	/// <summary>
	/// The value is public, static and not readonly, so any write to it changes it for every
	/// reader.
	/// </summary>
	internal struct DefaultFlag
	{
		public static bool value = true;
	}
}
