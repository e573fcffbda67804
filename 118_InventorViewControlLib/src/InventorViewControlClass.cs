/*
 * Declares the creatable COM class for the control; it names its event interface as the source so
 * the runtime can connect event handlers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace InventorViewControlLib
{
	//===  InventorViewControlClass  === 
	[ComImport,
	Guid("A6336AB8-D3E1-489A-8186-EE40F2E027FE"),
	ComSourceInterfaces("InventorViewControlLib._DInventorViewControlEvents\0\0"),
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	ClassInterface(ClassInterfaceType.None)]
	public class InventorViewControlClass : _DInventorViewControl, InventorViewControl, _DInventorViewControlEvents_Event
	{
		/// <summary>
		/// The method has no managed body: the runtime forwards it to the COM object by DispId
		/// -552.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
		DispId(-552)]
		public virtual extern void AboutBox();

	}
}
