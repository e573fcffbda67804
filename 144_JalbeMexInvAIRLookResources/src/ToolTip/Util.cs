/*
 * Writes and reads 32-bit integers and length-prefixed ASCII strings, both on streams and at a
 * moving offset in a byte array. Integers use BitConverter's platform byte order. Every method
 * reports failure by returning false instead of throwing, and the string forms reuse the integer
 * forms for their length prefix.
 */
using System;
using System.IO;
using System.Text;

namespace JalbeMex.InvAIRLookResources.ToolTip
{
   public sealed class Util
   {
      public static bool WriteStream(Stream stm, int data)
      {
         byte[] locarr = BitConverter.GetBytes(data);
         try
         {
            stm.Write(locarr, 0, locarr.Length);
            return true;
         }
         catch
         {
            return false;
         }
      }

      public static bool WriteStream(Stream stm, string data)
      {
         // Encoding.ASCII turns non-ASCII characters into '?', one byte each, so the prefix equals
         // the character count.
         byte[] locarr = Encoding.ASCII.GetBytes(data);
         if (!WriteStream(stm, locarr.Length))
         {
            return false;
         }
         try
         {
            stm.Write(locarr, 0, locarr.Length);
            return true;
         }
         catch
         {
            return false;
         }
      }


      public static bool ReadStream(Stream stm, ref int data)
      {
         byte[] locarr = new byte[4];
         try
         {
            int readByteCount = stm.Read(locarr, 0, 4);
            // The int is only assigned when decoding succeeds.
            data = BitConverter.ToInt32(locarr, 0);
            return true;
         }
         catch
         {
            return false;
         }
      }


      public static bool ReadStream(Stream stm, ref string data)
      {
         int locstrlen = 0;
         if (!ReadStream(stm, ref locstrlen))
         {
            return false;
         }
         try
         {
            byte[] locarr = new byte[locstrlen];
            int readByteCount = stm.Read(locarr, 0, locstrlen);
            data = Encoding.ASCII.GetString(locarr);
            return true;
         }
         catch
         {
            return false;
         }
      }


      public static bool ReadByteArray(byte[] arr, ref int offset, ref int data)
      {
         try
         {
            data = BitConverter.ToInt32(arr, offset);
            // The offset advances only after a successful decode, so on failure it still points at
            // the unread integer.
            offset = offset + 4;
            return true;
         }
         catch
         {
            return false;
         }
      }


      public static bool ReadByteArray(byte[] arr, ref int offset, ref string data)
      {
         int locstrlen = 0;
         if (!ReadByteArray(arr, ref offset, ref locstrlen))
         {
            return false;
         }
         try
         {
            // GetString throws when offset plus length runs past the array, giving false. The
            // offset has already moved past the 4-byte prefix by then.
            data = Encoding.ASCII.GetString(arr, offset, locstrlen);
            offset = offset + locstrlen;
            return true;
         }
         catch
         {
            return false;
         }
      }
   }
}
