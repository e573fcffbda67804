namespace Autodesk.Catalyst.Components.Codecs.ZLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains all imports for the ZLib.dll library.
	/// </summary>
	/// <remarks>
	/// Most of the structs used by this class must be precisely sequenced.  If you add/remove a member or change a type,
	/// confirm that you did a member-for-member compare to the zlib documentation
	/// and C++ source for zlib to ensure P/Invoke consistency.
	/// </remarks>
	internal abstract class Imports
	{
		/// <summary>
		/// The name of the library - used by P/Invoke to locate the .dll.
		/// </summary>
		internal const string Library = "ZLib.dll";

		/// <summary>
		/// Gets the zlib version.
		/// </summary>
		/// <returns>The version of this zlib as a <see cref="IntPtr"/>.</returns>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zlibVersion")]
		static extern IntPtr GetVersion();

		/// <summary>
		/// Gets the zlib version string.
		/// </summary>
		/// <returns>The zlib version string.</returns>
		internal static string zlibVersion()
		{
			// zlib returns a pointer to a string it owns. PtrToStringAnsi copies it into a managed
			// string, so the pointer must never be freed from managed code.
			return Marshal.PtrToStringAnsi(GetVersion());
		}

		#region Inflate Functions

		/// <summary>
		/// inflateInit_ is the exported function behind zlib's inflateInit macro. The version
		/// string and size let the library check that the caller's stream record matches its own.
		/// The size is meant to be the marshalled size of ZStream, and a mismatch makes the call
		/// return VersionError (-6) instead of initialising.
		/// </summary>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "inflateInit_", CharSet = CharSet.Ansi)]
		internal static extern int inflateInit_(ref ZStream stream, string version, int size);

		/// <summary>
		/// Inflates data.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="flush">The flush.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "inflate")]
		internal static extern int inflate(ref ZStream stream, int flush);

		/// <summary>
		/// Inflates the reset.
		/// </summary>
		/// <param name="stream">The stream.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "inflateReset")]
		internal static extern int inflateReset(ref ZStream stream);

		/// <summary>
		/// Inflates the end.
		/// </summary>
		/// <param name="stream">The stream.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "inflateEnd")]
		internal static extern int inflateEnd(ref ZStream stream);
		#endregion

		#region Deflate Functions

		/// <summary>
		/// Deflates the init.
		/// </summary>
		/// <param name="sz">The sz.</param>
		/// <param name="level">The level.</param>
		/// <param name="vs">The vs.</param>
		/// <param name="size">The size.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "deflateInit_", CharSet = CharSet.Ansi)]
		internal static extern int deflateInit_(ref ZStream sz, int level, string vs, int size);

		/// <summary>
		/// Deflates the specified data.
		/// </summary>
		/// <param name="sz">The sz.</param>
		/// <param name="flush">if set to [flush].</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "deflate")]
		internal static extern int deflate(ref ZStream sz, int flush);

		/// <summary>
		/// Deflates the reset.
		/// </summary>
		/// <param name="sz">The sz.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "deflateReset")]
		internal static extern int deflateReset(ref ZStream sz);

		/// <summary>
		/// Deflates the end.
		/// </summary>
		/// <param name="sz">The sz.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "deflateEnd")]
		internal static extern int deflateEnd(ref ZStream sz);
		#endregion

		#region Zip Functions

		/// <summary>
		/// Open an archive for writing.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="zipOpenCodes">The zip open codes.</param>
		/// <returns>
		/// A handle to the zlib internal archive object.
		/// </returns>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zipOpen", CharSet = CharSet.Ansi)]
		internal static extern IntPtr zipOpen(String filename, int zipOpenCodes);

		/// <summary>
		/// Zips the open new file in zip.
		/// </summary>
		/// <param name="zipOpenHandle">The zip open handle.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="entryInfoPtr">The entry info PTR.</param>
		/// <param name="extraField">The extra field.</param>
		/// <param name="extraFieldLength">Length of the extra field.</param>
		/// <param name="extraFieldGlobal">The extra field global.</param>
		/// <param name="extraFieldGlobalLength">Length of the extra field global.</param>
		/// <param name="comment">The comment.</param>
		/// <param name="method">The method.</param>
		/// <param name="level">The level.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zipOpenNewFileInZip", CharSet = CharSet.Ansi)]
		public static extern int zipOpenNewFileInZip(IntPtr zipOpenHandle, String fileName, out ZipFileInfo entryInfoPtr, byte[] extraField, UIntPtr extraFieldLength, byte[] extraFieldGlobal, UIntPtr extraFieldGlobalLength, String comment, int method, int level);

		/// <summary>
		/// Zips the write in file in zip.
		/// </summary>
		/// <param name="zipOpenHandle">The zip open handle.</param>
		/// <param name="buffer">The buffer.</param>
		/// <param name="bufferLength">Length of the buffer.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zipWriteInFileInZip", CharSet = CharSet.Ansi)]
		internal static extern int zipWriteInFileInZip(IntPtr zipOpenHandle, byte[] buffer, uint bufferLength);

		/// <summary>
		/// Zips the close file in zip.
		/// </summary>
		/// <param name="zipOpenHandle">The zip open handle.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zipCloseFileInZip", CharSet = CharSet.Ansi)]
		public static extern int zipCloseFileInZip(IntPtr zipOpenHandle);

		/// <summary>
		/// Zips the close.
		/// </summary>
		/// <param name="zipOpenHandle">The zip open handle.</param>
		/// <param name="globalComment">The global comment.</param>
		/// <remarks>
		/// This zip routine doesn't actually close the zip file until this routine is called.  Therefore,
		/// it's essential that you call it once you finish zipping otherwise some of the data will be lost.
		/// </remarks>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "zipClose", CharSet = CharSet.Ansi)]
		internal static extern int zipClose(IntPtr zipOpenHandle, String globalComment);
		#endregion

		#region Unzip functions

		/// <summary>
		/// Open a .zip file to unzip
		/// </summary>
		/// <param name="filename">The filename.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzOpen", CharSet = CharSet.Ansi)]
		internal static extern IntPtr unzOpen(string filename);

		/// <summary>
		/// Gets the global information about the currently open unzip object handle.
		/// </summary>
		/// <param name="unzOpenHandle">Handle to unzip object.</param>
		/// <param name="globalInfo">The global information.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzGetGlobalInfo", CharSet = CharSet.Ansi)]
		internal static extern int unzGetGlobalInfo(IntPtr unzOpenHandle, out UnzipGlobalInfo globalInfo);

		/// <summary>
		/// Unzips the get current file info.
		/// </summary>
		/// <param name="unzOpenHandle">The unz open handle.</param>
		/// <param name="fileInfo">The file info.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="fileNameSize">Size of the file name.</param>
		/// <param name="extraField">The extra field.</param>
		/// <param name="extraFieldSize">Size of the extra field.</param>
		/// <param name="comment">The comment.</param>
		/// <param name="commentSize">Size of the comment.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzGetCurrentFileInfo", CharSet = CharSet.Ansi)]
		internal static extern int unzGetCurrentFileInfo(IntPtr unzOpenHandle, out UnzipFileInfo fileInfo, byte[] fileName, UIntPtr fileNameSize, byte[] extraField, UIntPtr extraFieldSize, byte[] comment, UIntPtr commentSize);

		/// <summary>
		/// Unzips the locate file.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="caseSensitivity">The case sensitivity.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzLocateFile", CharSet = CharSet.Ansi)]
		internal static extern int unzLocateFile(IntPtr handle, String fileName, int caseSensitivity);
		
		/// <summary>
		/// Unzips the open current file.
		/// </summary>
		/// <param name="unzOpenHandle">The unz open handle.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzOpenCurrentFile", CharSet = CharSet.Ansi)]
		internal static extern int unzOpenCurrentFile(IntPtr unzOpenHandle);

		/// <summary>
		/// Unzips the open current file password.
		/// </summary>
		/// <param name="unzOpenHandle">The unz open handle.</param>
		/// <param name="password">The password.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzOpenCurrentFilePassword", CharSet = CharSet.Ansi)]
		internal static extern int unzOpenCurrentFilePassword(IntPtr unzOpenHandle, String password);

		/// <summary>
		/// Moves the unzip object handle to the next file.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <returns>
		/// 	<br><b>0 NO ERROR, </b>unzGoNextFile sucessfully moved to the next file in the zip file.</br>
		/// 	<br><b>-100 (End of File), </b>unzGoNextFile failed to move to the next file because it was at the end of the file.</br>
		/// </returns>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzGoToNextFile", CharSet = CharSet.Ansi)]
		internal static extern int unzGoToNextFile(IntPtr handle);

		/// <summary>
		/// Closes the current zip file.
		/// </summary>
		/// <param name="unzOpenHandle">The unz open handle.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzCloseCurrentFile")]
		internal static extern int unzCloseCurrentFile(IntPtr unzOpenHandle);

		/// <summary>
		/// Unzips the read current file.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <param name="buffer">The buffer.</param>
		/// <param name="count">The count.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzReadCurrentFile")]
		internal static extern int unzReadCurrentFile(IntPtr handle, byte[] buffer, uint count);

		/// <summary>
		/// Closes an unzip object handle.
		/// </summary>
		/// <param name="unzOpenHandle">The unz open handle.</param>
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, EntryPoint = "unzClose")]
		internal static extern int unzClose(IntPtr unzOpenHandle);
		#endregion
	}

	#region Structs

	/// <summary>
	/// Represents a zlib stream object in the unmanaged heap.
	/// </summary>
	/// <remarks>
	/// Pointers and C's unsigned long are pointer-sized (IntPtr, nuint), as in zlib on a 32- or 64-bit
	/// Linux. Every field is blittable, so zlib is handed the record itself rather than a copy.
	/// </remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ZStream
	{
		/// <summary>
		/// Pointer to the next available input buffer.
		/// </summary>
		public IntPtr next_in;			// next input byte 

		/// <summary>
		/// Number of bytes available at next_in.
		/// </summary>
		public uint avail_in;			// number of bytes available at next_in 

		/// <summary>
		/// Total number of input bytes.
		/// </summary>
		public nuint total_in;			// total nb of input bytes read so far 

		/// <summary>
		/// Pointer to the next available output buffer.
		/// </summary>
		public IntPtr next_out;			// next output byte should be put there 

		/// <summary>
		/// Number of bytes available at next_out.
		/// </summary>
		public uint avail_out;			// remaining free space at next_out 

		/// <summary>
		/// Total number of output bytes.
		/// </summary>
		public nuint total_out;			// total nb of bytes output so far 

		/// <summary>
		/// Last error message, or NULL.
		/// </summary>
		IntPtr msg;						// last error message, NULL if no error 
		/// <summary>
		/// These private fields are never read from managed code. They are kept so that adler and
		/// reserved sit at the same offsets as in the native stream record. Removing or reordering
		/// any of them shifts every later field and changes the size checked by inflateInit_ and
		/// deflateInit_.
		/// </summary>
		IntPtr state;					// not visible by applications 
		IntPtr zalloc;					// used to allocate the internal state 
		IntPtr zfree;					// used to free the internal state 
		IntPtr opaque;					// private data object passed to zalloc and zfree 
		int data_type;					// best guess about the data type: ascii or binary 

		/// <summary>
		/// Adler-32 or CRC-32 value of the uncompressed data.
		/// </summary>
		public nuint adler;				// adler32 value of the uncompressed data 
		/// <summary>
		/// The trailing reserved field counts toward the marshalled size passed to the init calls.
		/// </summary>
		nuint reserved;					// reserved for future use 
	}

	/// <summary>
	/// Represents file information in the zip file system.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct ZipFileInfo
	{
		/// <summary>
		/// Members are declared in the order of the native zip file info record, with the date and
		/// time block first. Moving any member changes where the library reads the following ones.
		/// </summary>
		public DateTimeInfo DateTime;

		/// <summary>
		/// A non-zero DosDate is used by the zip library in place of the DateTime block. Leaving it
		/// zero makes the DateTime fields take effect.
		/// </summary>
		public UIntPtr DosDate;

		public UIntPtr InternalFileAttributes;

		public UIntPtr ExternalFileAttributes;
	}

	/// <summary>
	/// Represents file information in an unzip file system
	/// </summary>
	/// <remarks>
	/// This structure is implemented in zlib's unzGetCurrentFileInfo(...) C function. 
	/// To obtain the handle to the object, call unzOpenCurrentFile.
	/// To close the file, call unzCloseCurrentFile(...).
	/// No other files can be opened, extracted, or accessed while there is one file "open" in the unzip file system.
	/// </remarks>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct UnzipFileInfo
	{
		/// <summary>
		/// This record is filled by unzGetCurrentFileInfo. The fields follow the native layout one
		/// for one, so adding, removing or reordering a member corrupts every field after it.
		/// </summary>
		public UIntPtr Version;

		public UIntPtr VersionNeeded;

		public UIntPtr Flag;

		public UIntPtr CompressionMethod;

		public UIntPtr DOSDate;

		public UIntPtr CRC;

		/// <summary>
		/// The sizes describe the entry currently selected in the archive. The uncompressed size is
		/// the total that unzReadCurrentFile can deliver for that entry.
		/// </summary>
		public UIntPtr CompressedSize;

		public UIntPtr UncompressedSize;

		/// <summary>
		/// These lengths describe the name, extra field and comment stored in the archive. Buffers
		/// passed to unzGetCurrentFileInfo can be smaller, in which case the library writes only as
		/// much as fits.
		/// </summary>
		public UIntPtr SizeOfFileName;

		public UIntPtr SizeOfFileExtra;

		public UIntPtr SizeOfFileComment;

		public UIntPtr DiskNumberStart;

		public UIntPtr InternalAttributes;

		public UIntPtr ExtrernalAttributes;

		/// <summary>
		/// The date block is the last native member, so it must stay after the attributes.
		/// </summary>
		DateTimeInfo DateTime;
	}

	/// <summary>
	/// Represents global information about the unzip file system.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct UnzipGlobalInfo
	{
		/// <summary>
		/// This count is the number of entries to step through with unzGoToNextFile before it
		/// returns EndOfFiles.
		/// </summary>
		public UIntPtr NumberOfFiles;

		/// <summary>
		/// This is the length in bytes of the archive-wide comment.
		/// </summary>
		public UIntPtr SizeOfComment;
	}

	/// <summary>
	/// Represents date and time information in a file system.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct DateTimeInfo
	{
		/// <summary>
		/// Fields follow the zip library's date record. Months run from 0 to 11, and Years holds
		/// the full year rather than an offset.
		/// </summary>
		public uint Seconds;

		public uint Minutes;

		public uint Hours;

		public uint Days;

		public uint Months;

		public uint Years;
	}
	#endregion

	#region Enums

	/// <summary>
	/// Symbolic constants for pass-as-is, deflate, and inflate operations.
	/// </summary>
	internal enum FlushTypes
	{
		/// <summary>
		/// Each value is passed as the int flush argument to inflate or deflate, so it must equal
		/// zlib's matching flush constant. Finish is used on the final call, after which deflate
		/// reports StreamEnd once all output has been written.
		/// </summary>
		None = 0,

		Partial = 1,

		Sync = 2,

		Full = 3,

		Finish = 4,

		Block = 5,
	}

	/// <summary>
	/// Zip functions return constants.
	/// </summary>
	public enum ZipResultCodes
	{
		/// <summary>
		/// Zero means success for every zip and unzip call shown here.
		/// </summary>
		OK = 0,

		/// <summary>
		/// unzGoToNextFile returns this value when there is no further entry. An iteration loop
		/// should stop on it and not treat it as a failure.
		/// </summary>
		EndOfFiles = -100,

		Error = -1,

		/// <summary>
		/// EndOfFile has the same value as OK. A comparison or a switch on this enum cannot tell
		/// the two apart, and converting 0 to a string may yield either name.
		/// </summary>
		EndOfFile = 0,

		ParameterError = -102,

		BadZipFile = -103,

		InternalError = -104,

		CRCError = -105
	}

	/// <summary>
	/// Inflate/deflate/zlib library functions return compression codes.
	/// </summary>
	public enum ResultCodes
	{
		/// <summary>
		/// Results from inflate and deflate are zero or positive on progress, and negative on
		/// failure.
		/// </summary>
		OK = 0,

		/// <summary>
		/// StreamEnd is a normal result. It means the whole compressed stream has been consumed or
		/// produced and no more calls are needed.
		/// </summary>
		StreamEnd = 1,

		/// <summary>
		/// NeedDictionary is returned by inflate when the data was compressed with a preset
		/// dictionary. It is not a negative error, so a plain less-than-zero check will not catch
		/// it.
		/// </summary>
		NeedDictionary = 2,

		Error = -1,

		StreamError = -2,

		DataError = -3,

		MemoryError = -4,

		/// <summary>
		/// BufferError means no progress was possible with the input and output space given. A call
		/// can be retried after avail_in or avail_out is refilled.
		/// </summary>
		BufferError = -5,

		/// <summary>
		/// VersionError is returned by the init calls when the version string or record size does
		/// not match the library.
		/// </summary>
		VersionError = -6
	}

	/// <summary>
	/// Zip open functions return codes.
	/// </summary>
	public enum ZipOpenCodes
	{
		/// <summary>
		/// These values form the second argument of zipOpen. Create starts a new archive, and
		/// AddInZip appends entries to an existing one.
		/// </summary>
		Create = 0,

		CreateAfter = 1,

		AddInZip = 2
	}

	/// <summary>
	/// Specifies the zip compress level.
	/// </summary>
	public enum CompressLevel
	{
		/// <summary>
		/// Default lets zlib pick its standard trade-off level. Because every member has an
		/// explicit value, declaration order does not matter, which is why Fastest can follow Best.
		/// </summary>
		Default = -1,

		/// <summary>
		/// None stores the data in deflate format without compressing it.
		/// </summary>
		None = 0,

		Best = 9,

		Fastest = 1
	}

	/// <summary>
	/// Defines the possible values for the zip "open" functions.
	/// </summary>
	public enum ZipOpenNew
	{
		/// <summary>
		/// This value goes to zipOpenNewFileInZip as the method argument, alongside a CompressLevel
		/// passed as the level argument. Store writes the bytes uncompressed, and Deflate uses zlib
		/// compression.
		/// </summary>
		Store = 0,

		Deflate = 8
	}
	#endregion
}
