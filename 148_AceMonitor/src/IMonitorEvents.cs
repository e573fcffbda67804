/*
 * Defines the dispatch-only event interface through which AceSimpleFileMonitor delivers
 * fileChanged and fileRenamed to COM clients under fixed DispIds.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AceMonitor
{
	[ 
		Guid("20F8AF38-833D-44cf-954D-1E692402C845"),
		InterfaceType( ComInterfaceType.InterfaceIsIDispatch ),
	]
	public interface IMonitorEvents
	{
		[DispId(1)] void fileChanged(string file, AceMonitor.MonitorChangeType changeType);
		[DispId(2)] void fileRenamed(string file, string oldFile);
	}
}
