/*
 * Connects event handlers to the COM control through the connection-point protocol. The
 * constructor only stores the source as an IConnectionPointContainer. Init then looks up the point
 * for the event interface's IID and starts an empty list of sink helpers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System;
using System.Collections;

namespace InventorViewControlLib
{
	//===  _DInventorViewControlEvents_EventProvider  === 

	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "this class is instantiated by Runtime through events")]
	internal sealed partial class _DInventorViewControlEvents_EventProvider : _DInventorViewControlEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList              m_aEventSinkHelpers;
		private IConnectionPoint       m_ConnectionPoint;


		/// <summary>
		/// Until this runs, m_ConnectionPoint and m_aEventSinkHelpers stay null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid IID = new Guid(0xd7a91ba8, 0x19c0, 0x4e1b, 0x99, 0xd7, 0xf6, 0xb1, 0x4, 0x48, 0xef, 0x3b);

			m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pCP);
			m_ConnectionPoint     = pCP;
			m_aEventSinkHelpers   = new ArrayList();
		}


		// Constructor
		public _DInventorViewControlEvents_EventProvider(object objSource)
		{
			// The cast throws InvalidCastException if the source is not a connection-point
			// container.
			m_ConnectionPointContainer   = (IConnectionPointContainer)objSource;
		}


		// Dispose
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
