/*
 * Holds where one entry's bytes lie in the file, as an absolute offset and a length, and copies
 * exactly those bytes into a new MemoryStream on request.
 */
using System;
using System.IO;


namespace JalbeMex.InvAIRLookResources.ToolTip
{
   class ToolTipItem
   {
      private int mOffset;
      private int mLength;

      public ToolTipItem() { }

      public Stream GetMemoryStreamFromStream(Stream stm)
      {
         byte[] barr = null;
         try
         {
            // Seeks from the start, so the stream's earlier position does not matter.
            stm.Seek(mOffset, SeekOrigin.Begin);
            barr = new byte[mLength];
            int readByteCount = stm.Read(barr, 0, mLength);
         }
         catch (Exception e)
         {
            System.Console.WriteLine(e.Message);
            return null;
         }
         try
         {
            return new MemoryStream(barr);
         }
         catch (Exception e)
         {
            System.Console.WriteLine(e.Message);
            return null;
         }
      }

      public bool FromByteArray(byte[] arr, ref int offset)
      {
         // Reads the offset, then the length; && skips the second read if the first fails.
         return Util.ReadByteArray(arr, ref offset, ref mOffset) && Util.ReadByteArray(arr, ref offset, ref mLength);
      }
   }
}
