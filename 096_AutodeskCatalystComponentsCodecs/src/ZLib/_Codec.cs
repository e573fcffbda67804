/*
 * Streams data through native zlib inflate and deflate using a ZStream record and two pinned
 * 8192-byte buffers. Each Decode or Encode reads its source bytes and feeds them to zlib in chunks
 * of up to 8192 bytes. Whenever the output buffer fills, its contents are written to the target
 * and the buffer is reused. Calls run in order: Initialize pins the buffers and record, Begin
 * initialises the zlib stream, Decode or Encode run any number of times, Finish flushes the tail
 * and resets the stream, and Deinitialize ends the stream and unpins. total_in and total_out are
 * zeroed at each chunk and flush, so they count bytes for the current chunk or buffer only.
 */
using System;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Components.Interfaces.Codecs;

namespace Autodesk.Catalyst.Components.Codecs.ZLib
{
   public class _Codec : ICodec, ICodecDecoder, ICodecEncoder 
   {
      private const int kBufferSize = 8192;
      /// <summary>
      /// zlib treats level -1 as its default compression level.
      /// </summary>
      private const int kDefaultCompression = -1;

      // zlib keeps the stream record's address from its init on, so the record sits in a one-element
      // array that is pinned with the buffers and does not move between calls.
      private ZStream[] mZStreamCell = new ZStream[1];
      /// <summary>
      /// Returning by ref makes every access and every ref pass to zlib act on the array element
      /// itself, not on a copy.
      /// </summary>
      private ref ZStream mZStream => ref mZStreamCell[0];
      private byte[] mInputBuffer = new byte[kBufferSize];
      private byte[] mOutputBuffer = new byte[kBufferSize];
      private GCHandle _hInputBuffer;
      private GCHandle _hOutputBuffer;
      private GCHandle _hZStream;

      public _Codec()
      {
      }

      #region ICodec

      ICodecDecoder ICodec.Decoder { get { return this; } }
      ICodecEncoder ICodec.Encoder { get { return this; } }

      #endregion


      void Initialize()
      {
         // Frees any earlier pins first, so calling Initialize twice leaves each array pinned by
         // one handle.
         DeInitialize();

         _hInputBuffer = GCHandle.Alloc(mInputBuffer, GCHandleType.Pinned);
         _hOutputBuffer = GCHandle.Alloc(mOutputBuffer, GCHandleType.Pinned);
         _hZStream = GCHandle.Alloc(mZStreamCell, GCHandleType.Pinned);
      }

      /// <summary>
      /// Frees only the handles that are allocated, so it is harmless before the first Initialize;
      /// it does not end the zlib stream.
      /// </summary>
      void DeInitialize()
      {
         if (_hInputBuffer.IsAllocated)
            _hInputBuffer.Free();
         if (_hOutputBuffer.IsAllocated)
            _hOutputBuffer.Free();
         if (_hZStream.IsAllocated)
            _hZStream.Free();
      }

      /// <summary>
      /// Must run after Initialize, since the buffer address comes from the pinned handle. Zeroing
      /// total_out makes it count exactly the bytes placed in the output buffer since this reset.
      /// </summary>
      void ResetOutput()
      {
         mZStream.total_out = 0;
         mZStream.avail_out = kBufferSize;

         mZStream.next_out = _hOutputBuffer.AddrOfPinnedObject();
      }

      /// <summary>
      /// Copies one chunk into the pinned input buffer, so inputSize must be at most 8192; zeroing
      /// total_in lets it report how much of this chunk zlib consumed.
      /// </summary>
      void ResetInput(byte[] inputData, int inputStartIndex, int inputSize)
      {
         System.Array.Copy(inputData, inputStartIndex, mInputBuffer, 0, inputSize);

         mZStream.next_in = _hInputBuffer.AddrOfPinnedObject();
         mZStream.total_in = 0;
         mZStream.avail_in = (uint)inputSize;
      }

      void WriteAvailableData(CodecContext context)
      {
         // Writes only the bytes produced since the last reset; for example, if inflate fills 3000
         // bytes, total_out is 3000 and those 3000 are written.
         context.Target.Write(mOutputBuffer, 0, ((int)mZStream.total_out));

         ResetOutput();
      }

      int Inflate(FlushTypes flushType)
      {
         return Imports.inflate(ref mZStream, ((int)flushType));
      }

      int Deflate(FlushTypes flushType)
      {
         return Imports.deflate(ref mZStream, ((int)flushType));
      }

      #region ICodecDecoder

      void ICodecDecoder.DecoderInitialize()
      {
         Initialize();
      }

      CodecContext ICodecDecoder.DecoderBegin()
      {
         CodecContext context = new CodecContext();

         // The version string and record size let zlib check that the managed ZStream layout
         // matches the library.
         Imports.inflateInit_(ref mZStream, Imports.zlibVersion(), Marshal.SizeOf(mZStream));

         ResetOutput();

         return context;
      } 
      
      void ICodecDecoder.Decode(CodecContext context)
     {
         // Read in our input buffer
         byte[] data = new byte[context.SourceBytes];
         // The whole unit is read into one array before any inflating; chunks are then cut from
         // it.
         int bytesRead = context.Source.Read(data, 0, context.SourceBytes);

         int zipResult = 0;
         int totalBytesRead = 0;
         // Ends when inflate returns anything other than 0, such as 1 at the end of the compressed
         // stream or a negative error, or when all source bytes are consumed.
         while (zipResult == 0 && totalBytesRead < context.SourceBytes)
         {
            ResetInput(data, totalBytesRead, Math.Min(bytesRead - totalBytesRead, kBufferSize));

            zipResult = Inflate(FlushTypes.None);

            if (zipResult == 0)
            {
               // A zero avail_out means the output buffer is full and zlib may hold more output,
               // so the buffer is emptied and inflate runs again on the same chunk.
               while (mZStream.avail_out == 0)
               {
                  WriteAvailableData(context);

                  zipResult = Inflate(FlushTypes.None);
                  // Z_BUF_ERROR here only means the chunk is used up with nothing more to output.
                  if (zipResult == -5)
                     zipResult = 0;
               }

               // The next chunk starts after the bytes zlib actually consumed from this one; for
               // example, consuming all 8192 of a 20000-byte unit moves the next chunk to offset
               // 8192.
               totalBytesRead += (int) mZStream.total_in;
            }
            else
            {
               totalBytesRead += (int)mZStream.total_in;
            }
         }

         // A negative result means corrupt or cut-off input; it is reported, not passed on as
         // shorter output.
         if (zipResult < 0)
            throw new System.IO.IOException("Error inflating the compressed data.");
      }

       void ICodecDecoder.DecoderFinish(CodecContext context)
       {
            // Asks zlib to emit whatever remains; output is written only when the result is not an
            // error.
            int zipResult = Inflate(FlushTypes.Finish);

            if (zipResult >= 0)
            {
               WriteAvailableData(context);
            }      

         // done && clean up
         zipResult = Imports.inflateReset(ref mZStream);

         // Leaves the output buffer empty and the output count at zero for the next unit.
         ResetOutput();
      }

      void ICodecDecoder.DecoderDeinitialize()
      {
         // inflateEnd runs while the stream record is still pinned, as zlib checks its address.
         Imports.inflateEnd(ref mZStream);

         DeInitialize();
      }

      #endregion

      #region ICodecEncoder

      void ICodecEncoder.EncoderInitialize()
      {
         Initialize();
      }

      CodecContext ICodecEncoder.EncoderBegin()
      {
         CodecContext context = new CodecContext();

         // Starts a deflate stream at zlib's default level, with the same version and size check
         // as the decoder.
         Imports.deflateInit_(ref mZStream, kDefaultCompression,
                     Imports.zlibVersion(), Marshal.SizeOf(mZStream));

         ResetOutput();

         return context;
      } 
      

      /// <summary>
      /// Reads the whole unit, then deflates it in chunks of up to 8192 bytes; for example, 20000
      /// bytes go in as 8192, 8192 and 3616. A negative zlib result ends both loops.
      /// </summary>
      void ICodecEncoder.Encode(CodecContext context)
     {
         // Read in our input buffer
         byte[] data = new byte[context.SourceBytes];
         int bytesRead = context.Source.Read(data, 0, context.SourceBytes);

         int zlibResult = 0;
         int totalBytesRead = 0;
         while (zlibResult >= 0 && totalBytesRead < bytesRead) 
         {
            ResetInput(data, totalBytesRead, Math.Min(bytesRead - totalBytesRead, kBufferSize));

            // Deflates until the chunk's input is fully consumed, emptying the output buffer to
            // the target each time it fills.
            while (zlibResult >= 0 && mZStream.avail_in > 0)
            {
               zlibResult = Deflate(FlushTypes.None);
               if (zlibResult == 0)
               {
                  while (mZStream.avail_out == 0)
                  {
                     WriteAvailableData(context);

                     zlibResult = Deflate(FlushTypes.None);
                  }
               }
            }

            // After the inner loop total_in equals the bytes of this chunk that zlib took, which
            // advances the read position.
            totalBytesRead += (int) mZStream.total_in;
         }
      }

       void ICodecEncoder.EncoderFinish(CodecContext context)
       {
            int zlibResult = 0;
            // Finishing repeats while deflate returns 0, writing each batch of output; a return of
            // 1 means the stream is complete, and that final batch is written before the loop
            // exits.
            do
            {
               zlibResult = Deflate(FlushTypes.Finish);

               if( zlibResult >= 0 )
               {
                  WriteAvailableData(context);
               }
            } while (zlibResult == 0);

         // done && clean up
         zlibResult = Imports.deflateReset(ref mZStream);

         ResetOutput();
      }

      void ICodecEncoder.EncoderDeinitialize()
      {
         // Ends the zlib stream before DeInitialize unpins the record, for the same address reason
         // as inflateEnd.
         Imports.deflateEnd(ref mZStream);

         DeInitialize();
      }

      #endregion
   }
}
