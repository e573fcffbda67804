/*
 * Reads a table of named entries from a file's header and hands out each entry's bytes as an
 * in-memory stream. The file stays open for the object's lifetime. FromStream fills a key-sorted
 * table of ToolTipItem offsets, and GetMemoryFile asks the matching ToolTipItem to copy its slice
 * out of the shared stream.
 */
using System.IO;
using System.Collections.Generic;

namespace JalbeMex.InvAIRLookResources.ToolTip
{

   public class FileImage
   {
      private int mHeaderLength;
      private int mItemCount;
      private Stream mFileStream;
      private SortedList<string, ToolTipItem> mItems = new SortedList<string, ToolTipItem>();

      public FileImage(string filename)
      {
         try
         {
            // The file is opened read-only and shared for reading. If opening throws, the stream
            // stays null and every lookup returns null. If parsing stops early, only the entries
            // read so far are available.
            mFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            FromStream(mFileStream);
         }
         catch (System.Exception)
         {
         }
      }

      ~FileImage()
      {
         if (mFileStream != null)
         {
            mFileStream.Close();
         }
      }

      public Stream GetMemoryFile(string cmdId)
      {
         if (mFileStream == null)
         {
            return null;
         }

         try
         {
            // A key that is not in the table makes the indexer throw, and the catch turns that
            // into a null result.
            ToolTipItem itm = mItems[cmdId];
            if (itm != null)
            {
               return itm.GetMemoryStreamFromStream(mFileStream);
            }
         }
         catch (System.Exception)
         {
         }

         return null;
      }

      private bool FromStream(Stream stm)
      {
         if (!Util.ReadStream(stm, ref mHeaderLength))
         {
            return false;
         }
         if (!Util.ReadStream(stm, ref mItemCount))
         {
            return false;
         }

         mItems.Capacity = mItemCount;

         // The header length counts its own two 4-byte integers, so the entry bytes number header
         // length minus 8; a header length of 40 gives a 32-byte array.
         byte[] arr = new byte[mHeaderLength - 4 - 4];
         try
         {
            int readByteCount = stm.Read(arr, 0, arr.Length);
            int locidx = 0;
            // Each entry is a length-prefixed ASCII key followed by offset and length integers;
            // key "AB" takes 4+2+4+4 = 14 bytes.
            while (locidx < arr.Length)
            {
               string key = "";
               ToolTipItem itm = new ToolTipItem();
               if (!Util.ReadByteArray(arr, ref locidx, ref key) || !itm.FromByteArray(arr, ref locidx))
               {
                  return false;
               }
               // A repeated key overwrites the earlier entry rather than throwing.
               mItems[key] = itm;
            }
         }
         catch (System.Exception e)
         {
            System.Console.WriteLine(e.Message);
            return false;
         }
         arr = null;

         return true;
      }
   }

}
