/*
 * Wraps one native zip handle that is open either for writing new entries or for reading an
 * existing archive. OpenForRead walks the archive's entries once and keeps a part for each, and
 * those parts can be enumerated. Add opens a new entry and returns a part whose stream writes into
 * it. The handle is shared by the archive, its parts and their streams. Reading or writing mode
 * comes from a flag plus a non-zero handle, and Close picks the matching native close and clears
 * the handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Catalyst.Components.Codecs.ZLib;



namespace Autodesk.Catalyst.Components.Codecs.Model.Zip
{
   public class ZipFile : IEnumerable<ZipFilePart>
   {
      /// <summary>
      /// Passed as the method argument of zipOpenNewFileInZip, and the next constant is passed as
      /// the level, so every added entry is deflated at level 9.
      /// </summary>
      private const int kDeflated = 8;
      private const int kBestCompression = 9;

      /// <summary>
      /// Becomes true only at the end of a successful OpenForRead. IsReading and IsWriting combine
      /// it with the handle, so both are false once the handle is zero.
      /// </summary>
      private bool mReading;
      private System.IntPtr mHandle = IntPtr.Zero;

      /// <summary>
      /// Filled only by OpenForRead. Add does not append here, so enumerating lists read entries
      /// only.
      /// </summary>
      private List<ZipFilePart> mParts;

      public ZipFile()
      {
         mParts = new List<ZipFilePart>();
      }

      internal System.IntPtr Handle
      {
         get { return mHandle; }
      }

      /// <summary>
      /// Returns false if a handle is already open or the native open yields a zero handle. The
      /// open code's integer value is passed through unchanged.
      /// </summary>
      public bool OpenForWrite(string filename, ZipOpenCodes openCode)
      {
         if (mHandle != IntPtr.Zero)
            return false;

         mReading = false;
         mHandle  = Imports.zipOpen(filename, (int)openCode);

         if (mHandle == IntPtr.Zero)
            return false;

         return true;
      }

      public bool OpenForRead(string filename)
      {
         if (mHandle != IntPtr.Zero)
            return false;

         mReading = false;
         mHandle = Imports.unzOpen(filename);

         if (mHandle == IntPtr.Zero)
            return false;

         UnzipGlobalInfo zipGlobalInfo = new UnzipGlobalInfo();
         // The global info supplies the entry count used to bound the loop below; if it cannot be
         // read, the handle is closed and cleared so the object can be opened again.
         ZipResultCodes zipResult = (ZipResultCodes)Imports.unzGetGlobalInfo(mHandle, out zipGlobalInfo);

         if (zipResult != ZipResultCodes.OK )
         {
            Imports.unzClose(mHandle);
            mHandle = IntPtr.Zero;
            return false;
         }

         // Ends at the entry count or at the first non-OK result, so a failure part-way still
         // returns true with only the entries listed so far.
         for (int i = 0; i < (long)(ulong)zipGlobalInfo.NumberOfFiles && zipResult == ZipResultCodes.OK; i++)
         {
            UnzipFileInfo fileInfo = new UnzipFileInfo();

            // Names are read into a 1024-byte buffer; the comment and extra-field outputs are not
            // requested, so they are passed as null with size 0.
            Byte[] fileNameBuffer = new byte[1024];
            UIntPtr sizeFilename = new UIntPtr(1024);

            zipResult = (ZipResultCodes)Imports.unzGetCurrentFileInfo(mHandle, out fileInfo, fileNameBuffer, 
               sizeFilename, null, new UIntPtr(0), null, new UIntPtr(0));

            if (zipResult == ZipResultCodes.OK)
            {
               // The name length comes from the entry info, not from the buffer; for example, an
               // entry "a/b.txt" reports 7 and yields those 7 ASCII characters.
               string filePath = ASCIIEncoding.ASCII.GetString(fileNameBuffer, 0, (int)(uint)((UIntPtr)fileInfo.SizeOfFileName));
               ZipFilePart part = new ZipFilePart(this, fileInfo, filePath);
               mParts.Add(part);

               // Moves the shared handle's current entry forward, so the next iteration reads the
               // following entry's info.
               zipResult = (ZipResultCodes)Imports.unzGoToNextFile(mHandle);
            }
         }

         mReading = true;
         return true;
      }

      /// <summary>
      /// Returns true only when the native close reports OK, but the handle is cleared either way,
      /// which makes IsReading and IsWriting false afterwards.
      /// </summary>
      public bool Close()
      {
         ZipResultCodes result = ZipResultCodes.OK;
         if (IsReading)
         {
            result = (ZipResultCodes)Imports.unzClose(mHandle);
         }
         else
         {
            result = (ZipResultCodes)Imports.zipClose(mHandle, null);
         }

         mHandle = IntPtr.Zero;
         return result == ZipResultCodes.OK;
      }

      public bool IsReading
      {
         get { return mReading && IntPtr.Zero != mHandle; }
      }

      public bool IsWriting
      {
         get { return !mReading && IntPtr.Zero != mHandle; }
      }

      /// <summary>
      /// Opens a new entry named pathInZip with a default-constructed ZipFileInfo and returns null
      /// if zlib reports failure. Bytes written to the returned part's stream go into this entry
      /// until that stream is closed.
      /// </summary>
      public ZipFilePart Add(string pathInZip)
      {
         ZipFileInfo zipfileinfo = new ZipFileInfo();
         ZipResultCodes result = (ZipResultCodes)Imports.zipOpenNewFileInZip(Handle, 
            pathInZip, out zipfileinfo, null, UIntPtr.Zero, null, UIntPtr.Zero, null, kDeflated, kBestCompression);

         if (result != ZipResultCodes.OK)
            return null;

         ZipFilePart zipFilePart = new ZipFilePart(this, zipfileinfo, pathInZip);

         return zipFilePart;
      }

      #region IEnumerable<ZipFilePart> Members

      /// <summary>
      /// Yields the parts recorded by OpenForRead in archive order, and nothing for an archive
      /// opened for writing.
      /// </summary>
      IEnumerator<ZipFilePart> IEnumerable<ZipFilePart>.GetEnumerator()
      {
         return mParts.GetEnumerator();
      }

      #endregion

      #region IEnumerable Members

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return mParts.GetEnumerator();
      }

      #endregion
   }
}
