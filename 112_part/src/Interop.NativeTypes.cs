using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half that Module1 uses and no file declares.
// Each is one byte unless its callers imply more: a field they read or write through it, a pointer to it
// they read as another type's, or the block they allocate for it.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CImportSDTSApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jt { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sc_Field { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sc_Record { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sc_Subfield { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_A { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BFP32 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BFP64 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BI16 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BI24 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BI32 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BI8 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BUI16 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BUI24 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BUI32 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_BUI8 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_I { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_R { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Converter_S { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211DDRField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211DRLeader { }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct sio_8211DirEntry { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Field { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211FieldArea { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211FieldFormatImp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211FileTitleField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211Leader { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211RecordIdentifierField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sio_8211SubfieldFormat { internal enum type { A, B, C, I, R, S, X } }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct sio_Exception { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yy_buffer_state { }

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CAtlReleaseManagedClassFactories { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bd { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct di { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ix { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iy { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kr { }
}

namespace Gdiplus
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpPath { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GraphicsPath { }
}

namespace PriveRo.Syvotro.Core.GISCore.ParserExpression
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseTree { }
}

namespace boost
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad_weak_ptr { }

	namespace detail
	{
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct shared_count { }
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct weak_count { }
	}

	namespace exception_detail
	{
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct lx { }
	}
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharCell { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharVector { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharVectorConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharVectorIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerA { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerB { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerBaseA { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerBaseB { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerBaseC { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerC { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryList { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct checked_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryListContainerBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryListNodes { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryListOwner { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryListValue { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryNodePtrAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirEntryOutputIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldList { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct checked_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldNodePtrAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldOutputIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GenericAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorA { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorB { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorBaseA { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorBaseB { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorBaseC { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorBaseD { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorC { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct IteratorD { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyComparer { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyTree { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyTreeNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OutputStream { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseTreeIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScFieldConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScFieldIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScSubfieldConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScSubfieldIterator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatList { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatListContainerBase { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatListNodes { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatListOwner { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatListValue { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubfieldFormatNodePtrAllocator { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TreeKey { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TreeValue { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Aux_cont { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct av { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bidirectional_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dd { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eb { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ec { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ed { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ee { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ef { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eg { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ei { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ek { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ev { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ew { } [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ex { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ey { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fd { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fe { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fk { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fm { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fn { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fo { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct forward_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fp { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fq { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fr { [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { } }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fs { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gb { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gc { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gd { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gk { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gl { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct go { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gs { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gt { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gu { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gv { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gw { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ha { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct he { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hf { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mm { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mu { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mx { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct my { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ne { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ni { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oh { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oj { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ou { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct py { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }

	namespace FieldListNodes
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
	}

	namespace KeyTreeNodes
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
	}
}
