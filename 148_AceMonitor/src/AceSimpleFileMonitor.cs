/*
 * Tracks individual files by sharing one FileSystemWatcher per directory and extension pair, and
 * reports matching events through the COM-visible fileChanged and fileRenamed events. addFile and
 * removeFile keep _fileList (lowercased paths with their last seen read-only state) and
 * _pathExtensionList (watchers with use counts) in step. startMonitoring and stopMonitoring switch
 * the watchers in _pathExtensionList on or off, and a watcher created while monitoring starts at
 * once. Watcher callbacks copy the file list under the lock that the synchronized methods take,
 * then match the event path against the copy.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Threading;

namespace AceMonitor
{
	/// <summary>
	/// One watcher shared by every tracked file with the same directory and extension; numUsing
	/// counts those files so the watcher is dropped only with the last one.
	/// </summary>
	internal class PathExtensionWatcher
	{
		public string path;
		public string ext;
		public int numUsing;
		public FileSystemWatcher watcher;
	}

	/// <summary>
	/// The stored read-only state lets a Changed event be told apart from a read-only flip.
	/// </summary>
	internal class FileNameReadOnlyPair
	{
		public string fileNameAndPath;
		public bool ReadOnlyAttrib;
	}

	[
		Guid("CA33B5DD-8712-4cb7-9F46-0BACC34A530F"),
		ComSourceInterfaces(typeof(IMonitorEvents)),
		ProgId("AceMonitor.AceSimpleFileMonitor.8"),
	]
	public class AceSimpleFileMonitor : IAceSimpleFileMonitor
	{
		/// <summary>
		/// Up to 100 waits of 100 ms, so a busy listener delays one event by about 10 seconds at
		/// most.
		/// </summary>
		protected const int MAX_BUSY_RETRIES = 100;
		protected const int WAIT_TIME = 100;
        
		protected ArrayList _fileList;
		protected ArrayList _pathExtensionList;

		protected bool _monitoring;
		protected int _appBusyErrorRetry;

		/// <summary>
		/// Empty default delegates let events be raised with no subscriber attached.
		/// </summary>
		public event fileChangedDelegate fileChanged = delegate { };
		public event fileRenamedDelegate fileRenamed = delegate { };
		public AceSimpleFileMonitor()
		{
			_fileList = new ArrayList();
			_pathExtensionList = new ArrayList();

			_monitoring = false;
			_appBusyErrorRetry = 0;

		}

		/// <summary>
		/// Synchronized locks on this, the same object the handlers lock while copying _fileList.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool addFile(string fileNameAndPath)
		{
			if (fileNameAndPath.Length <= 0)
			{
				return false;
			}
            
			// Lowercasing makes matching ignore case; event paths are lowercased the same way
			// before comparison.
			fileNameAndPath = fileNameAndPath.ToLower();
			string dir = Path.GetDirectoryName(fileNameAndPath);
			string ext = Path.GetExtension(fileNameAndPath);

			// A path without an extension, such as "c:\docs\readme", is rejected because the
			// watcher filter is built from the extension.
			if (dir.Length <= 0 || ext.Length <= 0)
			{
				return false;
			}

			// Adding a tracked path again returns true without raising numUsing, so a single
			// removeFile undoes it.
			foreach (FileNameReadOnlyPair p in _fileList )
			{
				if ( p.fileNameAndPath == fileNameAndPath)
				{
					return true;
				}
			}
            
			FileNameReadOnlyPair pair = new FileNameReadOnlyPair();
			pair.fileNameAndPath = fileNameAndPath;
			if( File.Exists( fileNameAndPath ) )
			{
				// Bit 1 of the attributes is FileAttributes.ReadOnly.
				pair.ReadOnlyAttrib = ((int)File.GetAttributes( fileNameAndPath ) & 1 ) == 1;
			}
			else
			{
				pair.ReadOnlyAttrib = false;
			}

			_fileList.Add( pair );

			// check our path & extension list to make sure
			// we don't already have it.
			bool foundPath = false;
			for (int i = 0; i < _pathExtensionList.Count; i++)
			{
				if (_pathExtensionList[i].GetType() == typeof(PathExtensionWatcher))
				{

					PathExtensionWatcher w = (PathExtensionWatcher)_pathExtensionList[i];

					// For example "c:\docs\a.txt" and "c:\docs\b.txt" share one "*.txt" watcher
					// with numUsing 2.
					if ( w.path == dir && w.ext == ext )
					{
						foundPath = true;
						w.numUsing++;
					}
				}
			}

			if ( ! foundPath )
			{
				PathExtensionWatcher watcher = new PathExtensionWatcher();

				// The filter also catches untracked files with this extension; the handlers skip
				// them by checking _fileList.
				string monitorExt = String.Format( "*{0}", ext );

				watcher.watcher = new FileSystemWatcher( dir, monitorExt );

				watcher.watcher.NotifyFilter = NotifyFilters.FileName
					| NotifyFilters.Attributes | NotifyFilters.LastWrite;

				// Add event handlers.
				watcher.watcher.Created += new FileSystemEventHandler(this.onChanged);
				watcher.watcher.Deleted += new FileSystemEventHandler(this.onChanged);
				watcher.watcher.Renamed += new RenamedEventHandler(this.onRenamed);
				watcher.watcher.Changed += new FileSystemEventHandler( this.onChanged );

				watcher.path = dir;
				watcher.ext = ext;
				watcher.numUsing = 1;
				_pathExtensionList.Add( watcher );
				if ( _monitoring )
				{
					watcher.watcher.EnableRaisingEvents = true;
				}
			}
			return true;
		}

		protected void onChangedHandler (FileSystemEventArgs e)
		{
			FileNameReadOnlyPair p = null;

			ArrayList files;
			lock (this)
			{
				// Copying under the lock keeps list changes on other threads out of the loop and
				// keeps the lock released while listeners run.
				files = (ArrayList)_fileList.Clone();
			}
			foreach (FileNameReadOnlyPair pair in files)
			{
				if ( e.FullPath.ToLower() == pair.fileNameAndPath  )
				{
					p = pair;
				}
			}
			if (p == null)
				return ;

			switch (e.ChangeType)
			{
				case (WatcherChangeTypes.Deleted):
					fileChanged( p.fileNameAndPath, MonitorChangeType.Deleted );
					break;
				case (WatcherChangeTypes.Created ):
					fileChanged( p.fileNameAndPath, MonitorChangeType.Created );
					break;
				// Changed covers both attribute and content writes; comparing the stored flag
				// decides which event to raise, and nothing is raised if the file is already gone.
				case (WatcherChangeTypes.Changed):		// could be Read only!!
					if(File.Exists( e.FullPath ))
					{
						if( p.ReadOnlyAttrib != (((int)File.GetAttributes( e.FullPath ) & 1 ) == 1))
						{
							// Storing the new state means the next Changed without a flip is
							// reported as plain Changed.
							p.ReadOnlyAttrib = (((int)File.GetAttributes( e.FullPath ) & 1 ) == 1);
							if( p.ReadOnlyAttrib )
							{
								fileChanged( p.fileNameAndPath, MonitorChangeType.ReadOnly_on );
							}
							else
							{
								fileChanged( p.fileNameAndPath, MonitorChangeType.ReadOnly_off );
							}
						}
						else
						{
							fileChanged( p.fileNameAndPath, MonitorChangeType.Changed );
						}
					}
					break;
			}
		}

		/// <summary>
		/// Reruns the whole handler while a listener throws the one COM error code checked below,
		/// up to MAX_BUSY_RETRIES times; any other COM error drops the event.
		/// </summary>
		public void onChanged (object source, FileSystemEventArgs e)
		{
			bool done = false;
			int retry = 0;
			while (!done)
			{
				try
				{
					onChangedHandler( e );
					done = true;
				}
				catch (COMException ce)
				{
					if (retry < MAX_BUSY_RETRIES && ce.ErrorCode == -2147417846)
					{
						Thread.Sleep( WAIT_TIME );
						retry++;
					}
					else
					{
						done = true;
					}
				}
			}
		}

		/// <summary>
		/// Raises fileRenamed once when either the new or old path is tracked, with the same retry
		/// rule as onChanged; _fileList itself is left unchanged.
		/// </summary>
		public void onRenamed(object source, RenamedEventArgs e)
		{
			ArrayList files;
			lock (this)
			{
				files = (ArrayList)_fileList.Clone();
			}
			foreach( FileNameReadOnlyPair pair in files )
			{
				if ( e.FullPath.ToLower() == pair.fileNameAndPath || e.OldFullPath.ToLower() == pair.fileNameAndPath )
				{
					bool done = false;
					int retry = 0;
					while (!done)
					{
						try
						{
							fileRenamed(e.FullPath.ToLower(), e.OldFullPath.ToLower());
							done = true;
						}
						catch (COMException ce)
						{
							if (retry < MAX_BUSY_RETRIES && ce.ErrorCode == -2147417846)
							{
								Thread.Sleep( WAIT_TIME );
								retry++;
							}
							else
							{
								done = true;
							}
						}
					}
					// Returning after the first match keeps one rename to one event.
					return;
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool removeFile(string fileNameAndPath)
		{
			if (fileNameAndPath.Length <= 0)
			{
				return false;
			}
			string f = fileNameAndPath.ToLower();

			FileNameReadOnlyPair found = null;
			foreach (FileNameReadOnlyPair p in _fileList)
			{
				if (p.fileNameAndPath == f)
				{
					found = p;
				}
			}
            
			// Untracked paths return false and leave the watchers untouched.
			if ( found == null )
			{
				return false;
			}
                
			_fileList.Remove( found );

			string dir = Path.GetDirectoryName( f );
			string ext = Path.GetExtension( f );

			for (int i = 0; i < _pathExtensionList.Count; i++)
			{
				if (_pathExtensionList[i].GetType() == typeof(PathExtensionWatcher))
				{

					PathExtensionWatcher w = (PathExtensionWatcher)_pathExtensionList[i];

					if ( w.path == dir && w.ext == ext )
					{
						// The last file using a watcher stops its events and removes it from the
						// list.
						if (w.numUsing > 1)
						{
							w.numUsing--;
						}
						else
						{
							w.watcher.EnableRaisingEvents = false;
							_pathExtensionList.RemoveAt( i );
						}
					}
				}
			}
			return true;

		}

		/// <summary>
		/// _monitoring is left as it was, so files added afterwards start watching at once if
		/// monitoring was on.
		/// </summary>
		public bool removeAllFiles()
		{
			foreach( PathExtensionWatcher watcher in _pathExtensionList)
			{
				watcher.watcher.EnableRaisingEvents = false;
			}
			_fileList = new ArrayList();
			_pathExtensionList = new ArrayList();
			return true;
		}

		public void startMonitoring()
		{
			foreach( PathExtensionWatcher watcher in _pathExtensionList)
			{
				watcher.watcher.EnableRaisingEvents = true;
			}
			this._monitoring = true;
		}

		public void stopMonitoring()
		{
			foreach( PathExtensionWatcher watcher in _pathExtensionList)
			{
				watcher.watcher.EnableRaisingEvents = false;
			}
			_monitoring = false;
		}

		/// <summary>
		/// Raises each event once with fixed arguments so a client can check its event wiring
		/// without touching the file system.
		/// </summary>
		public void testFire()
		{
			fileRenamed("newfile", "oldFile");
			fileChanged("file", MonitorChangeType.Changed);
		}
    
    
	}
#region DocSo-this-slides
	/// <summary>
	/// These event signatures match the IMonitorEvents methods of the same names, which COM clients
	/// receive.
	/// </summary>
	public delegate void fileChangedDelegate(string file, MonitorChangeType changeType);
	public delegate void fileRenamedDelegate(string file, string oldFile);


	/// <summary>
	/// Renamed is not raised through fileChanged here; renames arrive through fileRenamed.
	/// </summary>
	public enum MonitorChangeType
	{
		Changed = 0,
		Created = 1,
		Deleted = 2,
		Renamed = 3,
		ReadOnly_on = 4,
		ReadOnly_off = 5,
	}
	#endregion
}
