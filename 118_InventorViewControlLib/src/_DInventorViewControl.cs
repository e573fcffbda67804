/*
 * Dispatch-only COM interface whose calls are bound by DispId through IDispatch rather than by
 * vtable order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace InventorViewControlLib
{
	//===  _DInventorViewControl  === 

	[ComImport,
	TypeLibType(TypeLibTypeFlags.FDispatchable),
	Guid("C767F39D-57B9-4163-ABAD-14FAE0F74D21"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DInventorViewControl
	{
		/// <summary>
		/// The DispId must match the COM object's dispatch table, or the call will not reach
		/// AboutBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
		DispId(-552)]
		void AboutBox();
	}
}
