/*
 * Declares the COM contract AceSimpleFileMonitor implements: adding and removing watched files,
 * starting and stopping monitoring, and test events.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace AceMonitor
{
	[
		Guid("7FCEDB45-791A-4004-9DAF-B16813D73A98"),
	]
	public interface IAceSimpleFileMonitor
	{
        
		bool addFile(string fileNameAndPath);
		bool removeFile(string fileNameAndPath);
		bool removeAllFiles();
		void startMonitoring();
		void stopMonitoring();
		void testFire();
	}
}
