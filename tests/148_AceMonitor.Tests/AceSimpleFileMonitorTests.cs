using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using AceMonitor;
using Xunit;

public class AceSimpleFileMonitorTests : IDisposable
{
	// addFile lowercases paths, so the folder name must be lowercase on a case-sensitive disk.
	readonly string _dir = Path.Combine(Path.GetTempPath(), "acemon" + Guid.NewGuid().ToString("N"));
	readonly string _file;
	readonly AceSimpleFileMonitor _mon = new AceSimpleFileMonitor();
	readonly BlockingCollection<string> _events = new BlockingCollection<string>();

	public AceSimpleFileMonitorTests()
	{
		Directory.CreateDirectory(_dir);
		_file = Path.Combine(_dir, "watched.txt");
		File.WriteAllText(_file, "a");
		_mon.fileChanged += (f, t) => _events.Add(t + " " + f);
		_mon.fileRenamed += (f, o) => _events.Add("Renamed " + f + " " + o);
	}

	public void Dispose()
	{
		_mon.removeAllFiles();
		foreach (string f in Directory.GetFiles(_dir)) File.SetAttributes(f, FileAttributes.Normal);
		Directory.Delete(_dir, true);
	}

	// Waits (bounded) for an event that starts with the given text; other events are skipped.
	string WaitFor(string prefix)
	{
		string e;
		while (_events.TryTake(out e, 10000))
			if (e.StartsWith(prefix)) return e;
		return null;
	}

	[Fact]
	public void ChangedFileRaisesFileChanged()
	{
		Assert.True(_mon.addFile(_file.ToUpper()));
		_mon.startMonitoring();
		File.WriteAllText(Path.Combine(_dir, "other.txt"), "untracked");
		File.AppendAllText(_file, "b");
		Assert.Equal("Changed " + _file, WaitFor("Changed"));
	}

	// Mono's File.Move links then unlinks (seen as Created + Deleted); rename(2) is what a rename is.
	[DllImport("libc")] static extern int rename(string oldPath, string newPath);

	[Fact]
	public void RenamedFileRaisesFileRenamed()
	{
		_mon.addFile(_file);
		_mon.startMonitoring();
		string moved = Path.Combine(_dir, "moved.txt");
		Assert.Equal(0, rename(_file, moved));
		Assert.Equal("Renamed " + moved + " " + _file, WaitFor("Renamed"));
	}

	[Fact]
	public void ReadOnlyFlipRaisesReadOnlyOn()
	{
		_mon.addFile(_file);
		_mon.startMonitoring();
		File.SetAttributes(_file, FileAttributes.ReadOnly);
		Assert.Equal("ReadOnly_on " + _file, WaitFor("ReadOnly"));
	}

	[Fact]
	public void RemovedOrStoppedFileRaisesNothing()
	{
		string other = Path.Combine(_dir, "other.txt");
		File.WriteAllText(other, "a");
		_mon.addFile(_file);
		_mon.addFile(other);
		_mon.startMonitoring();
		Assert.True(_mon.removeFile(_file));
		Assert.False(_mon.removeFile(_file));
		File.AppendAllText(_file, "b");
		_mon.stopMonitoring();
		File.AppendAllText(other, "b");
		Assert.False(_events.TryTake(out _, 1500));
	}

	[Fact]
	public void TestFireRaisesBothEvents()
	{
		_mon.testFire();
		Assert.Equal(new[] { "Renamed newfile oldFile", "Changed file" }, _events.ToArray());
	}
}
