/*
 * Represents one archive entry: its path, the archive it belongs to, and either the write-side or
 * the read-side entry info, depending on which constructor built it. Sizes come from the read-side
 * info. OpenStream in read mode first makes this entry current on the shared handle and opens it,
 * then wraps it in a stream. In write mode it wraps the entry that Add already opened.
 */
using System;
using System.IO;
using Autodesk.Catalyst.Components.Codecs.ZLib;

namespace Autodesk.Catalyst.Components.Codecs.Model.Zip
{
   [System.Diagnostics.DebuggerDisplay("{Path}")]
   public class ZipFilePart
   {
      private string mPath;
      private ZipFileInfo mZipFileInfo;
      private UnzipFileInfo mUnzipFileInfo;
      private ZipFile mZipFile;

      /// <summary>
      /// Used by ZipFile.Add; only the write-side info is stored.
      /// </summary>
      internal ZipFilePart(ZipFile zipFile, ZipFileInfo zipFileInfo, string sPath)
      {
         mPath         = sPath;
         mZipFileInfo  = zipFileInfo;
         mZipFile      = zipFile;
      }

      /// <summary>
      /// Used by ZipFile.OpenForRead; only the read-side info is stored, which is what the size
      /// properties read.
      /// </summary>
      internal ZipFilePart(ZipFile zipFile, UnzipFileInfo unzipFileInfo, string sPath)
      {
         mPath         = sPath;
         mUnzipFileInfo = unzipFileInfo;
         mZipFile      = zipFile;
      }

      public ZipFile ZipFile
      {
         get { return mZipFile; }
      }

      public string Path
      {
         get { return mPath; }
      }

      public uint CompressedSize
      {
         // Narrows the native size value to 32 bits with ToUInt32.
         get { return ((UIntPtr)mUnzipFileInfo.CompressedSize).ToUInt32(); }
      }

      public uint UncompressedSize
      {
         get { return ((UIntPtr)mUnzipFileInfo.UncompressedSize).ToUInt32(); }
      }

      public Stream OpenStream()
      {
         ZipResultCodes code;

         if (ZipFile.IsReading)
         {
            // Locating by path moves the archive's single current entry, so this must happen
            // before opening the entry; the 0 selects the library's default name comparison.
            code = (ZipResultCodes)Imports.unzLocateFile(mZipFile.Handle, Path, 0);
            if (code != ZipResultCodes.OK)
               return null;

            // Opens the located entry for reading with no password; any non-OK result makes
            // OpenStream return null.
            code = (ZipResultCodes)Imports.unzOpenCurrentFilePassword(mZipFile.Handle, null);
            if (code != ZipResultCodes.OK)
               return null;
         }

         ZipFilePartStream zipFileStream = new ZipFilePartStream(this);

         return zipFileStream;
      }
   }
}
