/*
 * Buffers every byte of one encode or decode unit in a memory stream, then compresses or
 * decompresses the whole buffer into the target in a single Zlib call at Finish. Zlib instances
 * and the decoder's memory streams are pooled in static stacks shared by every Codec instance, and
 * each is popped for use and pushed back afterwards. The decoder runs Initialize, Begin, Decode
 * any number of times, Finish, then Deinitialize, and keeps its stream across units. The encoder
 * makes a new stream at each Begin and closes it at Finish.
 */
using System.Collections.Generic;
using System.IO;

using Autodesk.Catalyst.Components.Interfaces.Codecs;
using Autodesk.Catalyst.Components.NativeUtilityLinkLink;

namespace Autodesk.Catalyst.Components.Codecs.ZLib
{
   public class Codec : ICodec, ICodecDecoder, ICodecEncoder 
   {
      /// <summary>
      /// Per-instance scratch buffer; Decode and Encode move input through it at most 4096 bytes at
      /// a time.
      /// </summary>
      private byte[] mbuffer = new byte[4096];
      /// <summary>
      /// Static, so it counts completed encodes across all instances.
      /// </summary>
      static long encodingCount = 0; 

      public Codec()
      {
      }

      /// <summary>
      /// Zlib objects are reused rather than rebuilt; Finish pops one or creates one when the stack
      /// is empty, then pushes it back.
      /// </summary>
      private static Stack<Zlib> gCompressorStack = new Stack<Zlib>();
      /// <summary>
      /// Holds decoder memory streams returned by DecoderDeinitialize for a later
      /// DecoderInitialize.
      /// </summary>
      private static Stack<MemoryStream> gMemStreamStack = new Stack<MemoryStream>();
		
      #region ICodec

      ICodecDecoder ICodec.Decoder { get { return this; } }
      ICodecEncoder ICodec.Encoder { get { return this; } }

      #endregion
      
      #region ICodecDecoder

      private MemoryStream mMemoryStream;

      /// <summary>
      /// A pooled stream is rewound and truncated so that no bytes from an earlier unit are decoded
      /// again.
      /// </summary>
      void ICodecDecoder.DecoderInitialize()
      {
         if( gMemStreamStack.Count == 0 )
            mMemoryStream = new MemoryStream();
         else
         {
            mMemoryStream = gMemStreamStack.Pop();
            mMemoryStream.Position = 0;
            mMemoryStream.SetLength(0);
         }
      }

      CodecContext ICodecDecoder.DecoderBegin()
      {
         CodecContext context = new CodecContext();

         return context;
      } 
      
      void ICodecDecoder.Decode(CodecContext context)
     {
         // Read in our input buffer
         int totalBytesToRead = context.SourceBytes;
         // If Read returns 0 before SourceBytes are consumed, this loop stops early.
         while (totalBytesToRead > 0)
         {
            int numBytesToRead = totalBytesToRead > 4096 ? 4096 : totalBytesToRead;
            int bytesRead = context.Source.Read(mbuffer, 0, numBytesToRead);
            if (bytesRead <= 0)
               break;

            if (bytesRead > 0)   // should not be possible...
               mMemoryStream.Write(mbuffer, 0, bytesRead);

            totalBytesToRead -= bytesRead;
         }
      }

      /// <summary>
      /// Decompresses everything buffered since the last Finish in one call. The buffered length is
      /// cast to int. Afterwards the stream is emptied so the next unit starts clean while the
      /// decoder keeps the stream.
      /// </summary>
      void ICodecDecoder.DecoderFinish(CodecContext context)
      {
         mMemoryStream.Position = 0;

         Zlib compressor = null;

         if(gCompressorStack.Count==0)
            compressor = new Zlib();
         else
            compressor = gCompressorStack.Pop();

         compressor.Uncompress(mMemoryStream, context.Target, ((int)mMemoryStream.Length));

         gCompressorStack.Push(compressor);

         mMemoryStream.Position = 0;
         mMemoryStream.SetLength(0);
      }

      /// <summary>
      /// Hands the stream back to the shared pool; the decoder has no stream until the next
      /// DecoderInitialize.
      /// </summary>
      void ICodecDecoder.DecoderDeinitialize()
      {
         gMemStreamStack.Push(mMemoryStream);
         mMemoryStream = null;
      }

      #endregion
      
      #region ICodecEncoder

      void ICodecEncoder.EncoderInitialize()
      {
      }

      CodecContext ICodecEncoder.EncoderBegin()
      {
         // Unlike the decoder, each encoding unit gets a fresh stream that is not taken from the
         // pool.
         mMemoryStream = new MemoryStream();
         CodecContext context = new CodecContext();

         return context;
      } 
      

      void ICodecEncoder.Encode(CodecContext context)
     {
         // Read in our input buffer
         int totalBytesToRead = context.SourceBytes;
         // Uses the same 4096-byte chunking as Decode, stopping early if the source returns 0.
         while (totalBytesToRead > 0)
         {
            int numBytesToRead = totalBytesToRead > 4096 ? 4096 : totalBytesToRead;
            int bytesRead = context.Source.Read(mbuffer, 0, numBytesToRead);
            if (bytesRead <= 0)
               break;
            if (bytesRead > 0)  // should not be possible...
               mMemoryStream.Write(mbuffer, 0, bytesRead);
            totalBytesToRead -= bytesRead;
         }

      }

      void ICodecEncoder.EncoderFinish(CodecContext context)
      {
         mMemoryStream.Position = 0;

         Zlib compressor = null;

         if (gCompressorStack.Count == 0)
            compressor = new Zlib();
         else
            compressor = gCompressorStack.Pop();


         // Compresses the whole buffered unit into the target in one call.
         compressor.Compress(mMemoryStream, context.Target, ((int)mMemoryStream.Length));
         gCompressorStack.Push(compressor);
         // The stream is closed and dropped, so a further Encode needs a new EncoderBegin first.
         mMemoryStream.Close();
         mMemoryStream = null;

         encodingCount++;
      }

      void ICodecEncoder.EncoderDeinitialize()
      {
      }

      #endregion
   }
}
