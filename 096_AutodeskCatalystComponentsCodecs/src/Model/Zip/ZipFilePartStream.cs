/*
 * Provides a forward-only Stream over the archive's current entry, for reading or writing
 * depending on the archive's mode at the time of each call. Reads and writes go straight to the
 * native calls on the shared handle, and Close ends the current entry. Position counts bytes read,
 * and Length is the entry's uncompressed size. Seeking, setting the length or position, and
 * flushing all throw.
 */
using System;
using System.IO;
using Autodesk.Catalyst.Components.Codecs.ZLib;

namespace Autodesk.Catalyst.Components.Codecs.Model.Zip
{
   public class ZipFilePartStream : Stream
   {
      /// <summary>
      /// Only Read adds to this, so Position stays 0 while writing.
      /// </summary>
      private int mBytesWrittenOrRead;
      private ZipFilePart mZipFilePart;

      internal ZipFilePartStream(ZipFilePart zipFilePart)
      {
         mZipFilePart = zipFilePart;
      }

      public ZipFilePart ZipFilePart
      {
         get { return mZipFilePart; }
      }

      #region Stream

      /// <summary>
      /// Closes the native current entry after the base close: unzCloseCurrentFile when reading,
      /// zipCloseFileInZip when writing, and neither once the archive's handle is zero.
      /// </summary>
      public override void Close()
      {
         base.Close();
         if (ZipFilePart.ZipFile.IsReading)
         {
            Imports.unzCloseCurrentFile(ZipFilePart.ZipFile.Handle);
         }
         else if (ZipFilePart.ZipFile.IsWriting)
         {
            Imports.zipCloseFileInZip(ZipFilePart.ZipFile.Handle);
         }
      }

      public override bool CanRead
      {
         // Follows the archive's mode, so after ZipFile.Close both CanRead and CanWrite turn
         // false.
         get { return ZipFilePart.ZipFile.IsReading; }
      }

      public override bool CanSeek
      {
         get { return false; }
      }

      public override bool CanWrite
      {
         get { return ZipFilePart.ZipFile.IsWriting; }
      }

      public override void Flush()
      {
         throw new Exception("The method or operation is not implemented.");
      }

      public override long Length
      {
         // Taken from the read-side entry info.
         get { return ZipFilePart.UncompressedSize ;}
      }

      public override long Position
      {
         get { return mBytesWrittenOrRead; }
         set { throw new Exception("The method or operation is not implemented."); }
      }

      /// <summary>
      /// The native read writes from the start of the array it is given. A non-zero offset
      /// therefore goes through a temporary array of count bytes copied in at offset. For example,
      /// offset 10 and count 100 fill buffer[10] through buffer[109]. A return of 0 means the entry
      /// is used up.
      /// </summary>
      public override int Read(byte[] buffer, int offset, int count)
      {
         int bytesRead = 0;
         if (offset != 0)
         {
            byte[] ourBuffer = new byte[count];
            bytesRead = Imports.unzReadCurrentFile(ZipFilePart.ZipFile.Handle, ourBuffer, (uint)count);

            if (bytesRead > 0)
            {
               unsafe
               {
                  fixed (byte* dest = buffer, src = ourBuffer)
                  {
                     byte* tmpDest = dest;
                     byte* tmpSrc  = src;
                     tmpDest += offset;
                     // Copies count bytes, not bytesRead, from the temporary array into the
                     // caller's buffer.
                     for (int i = 0; i < count; ++i) *tmpDest++ = *tmpSrc++;
                  }
               }
               mBytesWrittenOrRead += bytesRead;
            }
         }
         else
         {
            bytesRead = Imports.unzReadCurrentFile(ZipFilePart.ZipFile.Handle, buffer, (uint)count);
            if( bytesRead > 0)
               mBytesWrittenOrRead += bytesRead;
         }

         // Native errors come back as negative values; they are raised as an IOException.
         if (bytesRead < 0)
            throw new IOException("Error reading the current archive entry.");
         return bytesRead;
      }

      public override long Seek(long offset, SeekOrigin origin)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      public override void SetLength(long value)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      /// <summary>
      /// The native write takes data from the start of the array, so a non-zero offset first copies
      /// buffer[offset..offset+count) into a new array; a negative native result becomes an
      /// IOException.
      /// </summary>
      public override void Write(byte[] buffer, int offset, int count)
      {
         if (offset != 0)
         {
            byte[] ourBuffer = new byte[count];
            Array.Copy(buffer, offset, ourBuffer, 0, count);
            if (Imports.zipWriteInFileInZip(ZipFilePart.ZipFile.Handle, ourBuffer, (uint)count) < 0)
               throw new IOException("Error writing the current archive entry.");
         }
         else
         {
            if (Imports.zipWriteInFileInZip(ZipFilePart.ZipFile.Handle, buffer, (uint)count) < 0)
               throw new IOException("Error writing the current archive entry.");
         }
      }

      #endregion
   }
}
