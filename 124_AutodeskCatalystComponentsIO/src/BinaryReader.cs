/*
 * Extends the framework's binary reader so that sections of a stream can be read through a
 * decoding codec as if they held plain data. PushCodec puts a child reader over an empty memory
 * stream, and from then on every read on the outer reader is passed to that child. The child
 * decodes bytes from its parent in chunks of up to 8 KiB just before a read needs them, and
 * appends the output to its memory stream. Pushes nest, each new child decoding from the previous
 * one's output. PopCodec drains the innermost child's remaining encoded input and hands reads back
 * to its parent.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.IO
{
    public class BinaryReader : System.IO.BinaryReader
    {
        #region member-variables

		private object mContext;
		/// <summary>
		/// Innermost decoding reader while any codec is pushed on this reader, or null. Readers
		/// created by PushCodec never set this themselves, so every read in the chain passes
		/// through this one field.
		/// </summary>
		private BinaryReader mActiveDecoder;
		private Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec mDecodingCodec;
		private int mDecodingBytesTotal;
		/// <summary>
		/// Encoded bytes of the section not yet given to the decoder. It is zero on a plain reader,
		/// so that reader's SecureDecodedStream returns at once when a child decoder asks it for
		/// bytes.
		/// </summary>
		private int mDecodingBytesRemaining;
		/// <summary>
		/// Reader the encoded bytes come from: either the outer reader or the previous decoder in
		/// the chain.
		/// </summary>
		private BinaryReader mDecodingSource;
		/// <summary>
		/// Sizes ReadChars and is passed to each decoder PushCodec creates. The default emits no
		/// byte order mark and throws on invalid bytes.
		/// </summary>
		private Encoding mEncoding = new UTF8Encoding(false, true);
		private Catalyst.Components.Interfaces.Codecs.CodecContext mDecodingContext;

		private uint nDecodingCounter;

        private Stack<long> mPositionStack = new Stack<long>();

        /// <summary>
        /// True for a plain reader. False for a decoding reader, and for an outer reader while a
        /// codec is pushed, which sends reads to the decoder or through SecureDecodedStream.
        /// </summary>
        private bool mBaseRead = true;

        #endregion

        #region Construction

        public BinaryReader(Stream input)
			: base(input)
		{

        }

        public BinaryReader(Stream input, Encoding encoding)
			: base(input, encoding)
        {
			mEncoding = encoding;
        }

		/// <summary>
		/// Builds a decoding reader: decodedResults starts empty and is filled from encodedLength
		/// bytes of encodedSource. BeginCodec has to run before the first read, as PushCodec does.
		/// </summary>
		public BinaryReader(BinaryReader encodedSource, int encodedLength, Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec encodedCodec, Stream decodedResults)
			: base(decodedResults)
		{
			mBaseRead = false;
			mDecodingCodec = encodedCodec;
			mDecodingSource = encodedSource;
			mDecodingBytesTotal = encodedLength;
			mDecodingBytesRemaining = encodedLength;
		}

		public BinaryReader(BinaryReader encodedSource, int encodedLength, Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec encodedCodec, Stream decodedResults, Encoding decodedEncoding)
			: base(decodedResults, decodedEncoding)
		{
			mEncoding = decodedEncoding;
			mBaseRead = false;
			mDecodingCodec = encodedCodec;
			mDecodingSource = encodedSource;
			mDecodingBytesTotal = encodedLength;
			mDecodingBytesRemaining = encodedLength;
		}

		private BinaryReader DecodingSource
		{
			get { return mDecodingSource; }
		}

		private Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec DecodingCodec
		{
			get { return mDecodingCodec; }
		}
		#endregion

		#region Codec Support
		/// <summary>
		/// Gives the codec the parent's underlying stream as input and this reader's memory stream
		/// as output.
		/// </summary>
		private void BeginCodec()
		{
			mDecodingContext = DecodingCodec.Decoder.DecoderBegin();
			mDecodingContext.Source = mDecodingSource.BaseStream;
			mDecodingContext.Target = BaseStream;
		}

		private void EndCodec()
		{
			// Decodes any encoded input still left, so the source reader goes on after the whole
			// section and the decoder is finished.
			SecureDecodedStream(int.MaxValue);
		}

		/// <summary>
		/// Decodes chunks until nBytes decoded bytes lie past the current read position, or until
		/// the encoded input runs out, in which case fewer bytes are ready than asked. Example:
		/// with 20000 encoded bytes and a large request, the passes take 8192, 8192 and 3616 bytes,
		/// and DecoderFinish runs once, after the third.
		/// </summary>
		private void SecureDecodedStream(int nBytes)
		{
			if (mDecodingBytesRemaining == 0)
				return;

			while (BaseStream.Position + nBytes > BaseStream.Length && mDecodingBytesRemaining > 0)

			{
				// The read position is saved and moved to the end of the memory stream so the
				// decoder appends its output there. The position is then restored after the pass,
				// so the caller reads on from where it was.
				PushPosition();
				Position = BaseStream.Length;

				int nSourceBytes = 1024 * 8;

				mDecodingContext.SourceBytes = (int)Math.Min(nSourceBytes, mDecodingBytesRemaining);

				// A source that is itself a decoding reader first decodes the bytes this pass reads.
				mDecodingSource.SecureDecodedStream(mDecodingContext.SourceBytes);

				DecodingCodec.Decoder.Decode(mDecodingContext);

				mDecodingBytesRemaining -= mDecodingContext.SourceBytes;

				if (mDecodingBytesRemaining == 0)
					DecodingCodec.Decoder.DecoderFinish(mDecodingContext);

				PopPosition();

				nDecodingCounter++;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// A decoding reader with undecoded input left is never at the end, even when its memory
		/// stream is exhausted. An outer reader with a codec pushed asks the innermost decoder.
		/// </summary>
		public bool EndOfStream
		{
			get 
			{
				if (mBaseRead)
				{
					return BaseStream.Position >= BaseStream.Length;
				}
				else if (mActiveDecoder != null)
				{
					return mActiveDecoder.EndOfStream;
				}
				else if (mDecodingBytesRemaining > 0)
				{
					return false;
				}
				else
				{
					return BaseStream.Position >= BaseStream.Length;
				}
			}
		}

		/// <summary>
		/// Object attached to the reader for its callers; no code here reads it.
		/// </summary>
		public object Context
		{
			get
			{
				return mContext;
			}
			set
			{
				mContext = value;
			}
		}

		/// <summary>
		/// When the base class asks for bytes through this method, a decoding reader first decodes
		/// at least numBytes, and an outer reader with a codec pushed hands the call to its
		/// decoder.
		/// </summary>
		protected override void FillBuffer(int numBytes)
		{
			if (mBaseRead)
			{
				base.FillBuffer(numBytes);
			}
			else if (mActiveDecoder != null)
			{
				mActiveDecoder.FillBuffer(numBytes);
			}
			else
			{
				SecureDecodedStream(numBytes);
				base.FillBuffer(numBytes);
			}
		}

		/// <summary>
		/// This and the read overrides below share three cases. A plain reader uses the base
		/// directly, and an outer reader with a codec pushed forwards to its decoder. A decoding
		/// reader first decodes as many bytes as the value needs, from 1 for a byte up to 16 for a
		/// decimal, then reads with the base.
		/// </summary>
		public override int PeekChar()
		{
			if (mBaseRead)
			{
				return base.PeekChar();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.PeekChar();
			}
			else
			{
				SecureDecodedStream(4);
				return base.PeekChar();
			}
		}

		public override int Read()
		{
			if (mBaseRead)
			{
				return base.Read();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.Read();
			}
			else
			{
				SecureDecodedStream(4);
				return base.Read();
			}
		}

		/// <summary>
		/// For arrays the requested count is decoded first. If the input ends sooner, the base
		/// returns fewer than count bytes.
		/// </summary>
		public override int Read(byte[] buffer, int index, int count)
		{
			if (mBaseRead)
			{
				return base.Read(buffer, index, count);
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.Read(buffer, index, count);
			}
			else
			{
				SecureDecodedStream(count);
				return base.Read(buffer, index, count);
			}
		}

		public override int Read(char[] buffer, int index, int count)
		{
			if (mBaseRead)
			{
				return base.Read(buffer, index, count);
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.Read(buffer, index, count);
			}
			else
			{
				SecureDecodedStream(count);
				return base.Read(buffer, index, count);
			}
		}

		public override bool ReadBoolean()
		{
			if (mBaseRead)
			{
				return base.ReadBoolean();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadBoolean();
			}
			else
			{
				SecureDecodedStream(1);
				return base.ReadBoolean();
			}
		}

		public override byte ReadByte()
		{
			if (mBaseRead)
			{
				return base.ReadByte();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadByte();
			}
			else
			{
				SecureDecodedStream(1);
				return base.ReadByte();
			}
		}

		public override byte[] ReadBytes(int count)
		{
			if (mBaseRead)
			{
				return base.ReadBytes(count);
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadBytes(count);
			}
			else
			{
				SecureDecodedStream(count);
				return base.ReadBytes(count);
			}
		}

		/// <summary>
		/// Reads count bytes and then returns them in an array in the order specified in byteOrder. 
		/// </summary>
		/// <remarks>This overload is a practical work around in the context of this class since the Read* methods of 
		/// BinaryReader do byte flipping for us and flipping twice gives us back the original. Ideally, we should 
		/// override all the read methods of BinaryReader and do flipping there if byteOrder is BigEndian.
		/// </remarks>
		public byte[] ReadBytes(int count, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.LittleEndian)
			{
				return ReadBytes(count);
			}
			else
			{
				byte[] bytes = new byte[count];
				// The first byte read goes to the last index, so the array is reversed. Example:
				// stream bytes 01 02 03 04 give 04 03 02 01.
				for (int i = count - 1; i > -1; i--)
				{
					bytes[i] = ReadByte();
				}
				return bytes;
			}
		}

		public override char ReadChar()
		{
			if (mBaseRead)
			{
				return base.ReadChar();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadChar();
			}
			else
			{
				SecureDecodedStream(2);
				return base.ReadChar();
			}
		}

		public override char[] ReadChars(int count)
		{
			if (mBaseRead)
			{
				return base.ReadChars(count);
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadChars(count);
			}
			else
			{
				// The encoding's most bytes for count chars, so multibyte text is decoded whole
				// before the base reads it.
				SecureDecodedStream(mEncoding.GetMaxByteCount(count));
				return base.ReadChars(count);
			}
		}

		public override decimal ReadDecimal()
		{
			if (mBaseRead)
			{
				return base.ReadDecimal();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadDecimal();
			}
			else
			{
				SecureDecodedStream(16);
				return base.ReadDecimal();
			}
		}

		public override double ReadDouble()
		{
			if (mBaseRead)
			{
				return base.ReadDouble();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadDouble();
			}
			else
			{
				SecureDecodedStream(8);
				return base.ReadDouble();
			}
		}

		public override short ReadInt16()
		{
			if (mBaseRead)
			{
				return base.ReadInt16();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadInt16();
			}
			else
			{
				SecureDecodedStream(2);
				return base.ReadInt16();
			}
		}

		public override int ReadInt32()
		{
			if (mBaseRead)
			{
				return base.ReadInt32();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadInt32();
			}
			else
			{
				SecureDecodedStream(4);
				return base.ReadInt32();
			}
		}

		public int ReadInt32(ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.LittleEndian)
			{
				return ReadInt32();
			}
			else
			{
				// The reversed bytes go to BitConverter, which uses the host's byte order. On a
				// little-endian host, stream bytes 00 00 01 02 give 258.
				byte[] bytes = ReadBytes(4, ByteOrder.BigEndian);
				return BitConverter.ToInt32(bytes, 0);
			}
		}

		public override long ReadInt64()
		{
			if (mBaseRead)
			{
				return base.ReadInt64();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadInt64();
			}
			else
			{
				SecureDecodedStream(8);
				return base.ReadInt64();
			}
		}

		public override sbyte ReadSByte()
		{
			if (mBaseRead)
			{
				return base.ReadSByte();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadSByte();
			}
			else
			{
				SecureDecodedStream(1);
				return base.ReadSByte();
			}
		}

		public override float ReadSingle()
		{
			if (mBaseRead)
			{
				return base.ReadSingle();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadSingle();
			}
			else
			{
				SecureDecodedStream(4);
				return base.ReadSingle();
			}
		}

		public override string ReadString()
		{
			if (mBaseRead)
			{
				return base.ReadString();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadString();
			}
			else
			{
				// String length is a 7-bit-encoded prefix, and the base reads the string bytes
				// straight from the stream, so the prefix is read first and that many bytes decoded.
				PushPosition();
				SecureDecodedStream(Read7BitEncodedInt());
				// Rewinds to the prefix, because base.ReadString reads the length prefix again
				// itself. Example: a prefix byte 05 at offset 10 makes up to 5 bytes after offset
				// 11 ready, then the position goes back to 10.
				PopPosition();
				return base.ReadString();
			}
		}

		public override ushort ReadUInt16()
		{
			if (mBaseRead)
			{
				return base.ReadUInt16();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadUInt16();
			}
			else
			{
				SecureDecodedStream(2);
				return base.ReadUInt16();
			}
		}

		public ushort ReadUInt16(ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.LittleEndian)
			{
				return ReadUInt16();
			}
			else
			{
				// On a little-endian host, stream bytes 01 02 give 258.
				byte[] bytes = ReadBytes(2, ByteOrder.BigEndian);
				return BitConverter.ToUInt16(bytes, 0);
			}
		}

		public override uint ReadUInt32()
		{
			if (mBaseRead)
			{
				return base.ReadUInt32();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadUInt32();
			}
			else
			{
				SecureDecodedStream(4);
				return base.ReadUInt32();
			}
		}

		public uint ReadUInt32(ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.LittleEndian)
			{
				return ReadUInt32();
			}
			else
			{
				byte[] bytes = ReadBytes(4, ByteOrder.BigEndian);
				return BitConverter.ToUInt32(bytes, 0);
			}
		}

		public override ulong ReadUInt64()
		{
			if (mBaseRead)
			{
				return base.ReadUInt64();
			}
			else if (mActiveDecoder != null)
			{
				return mActiveDecoder.ReadUInt64();
			}
			else
			{
				SecureDecodedStream(8);
				return base.ReadUInt64();
			}
		}

		/// <summary>
		/// While a codec is pushed, this is the offset in the innermost decoder's decoded output,
		/// not in the raw stream.
		/// </summary>
		public long Position
		{
			get
			{
				if (mActiveDecoder == null)
				{
					return this.BaseStream.Position;
				}
				else
				{
					return mActiveDecoder.Position;
				}
			}
			set
			{
				if (mActiveDecoder == null)
				{
					if (mDecodingSource == null)
					{
						this.BaseStream.Position = value;
					}
					else if (value <= this.BaseStream.Length)
					{
						this.BaseStream.Position = value;
					}
					else
					{
						// Past the decoded data, the setter decodes up to the target and throws
						// IndexOutOfRangeException if the encoded input ends first. Example: at
						// 100 with 120 bytes decoded, setting 500 asks for 400 more bytes.
						int nSkipBytes = (int)(value - this.Position);
						SecureDecodedStream(nSkipBytes);
						if (value > this.BaseStream.Length)
						{
							throw new IndexOutOfRangeException();
						}
						this.BaseStream.Position = value;

					}
				}
				else
				{
					mActiveDecoder.Position = value;
				}
			}
		}

		/// <summary>
		/// Uses the Position setter, so skipping inside a decoding section decodes the skipped
		/// bytes and fails past the section's end.
		/// </summary>
		public void Skip(int nBytes)
		{
			Position += nBytes;
		}

        /// <summary>
        /// Finds if and where a byte sequence occurs in the buffer
        /// </summary>
        /// <param name="pattern">The byte sequence to find</param>
        /// <param name="direction">The direction to search, relative to current position</param>
        /// <returns>The position where pattern is found or -1</returns>
        public long  Find(byte[] pattern, Direction direction)
        {
            long result = -1;

            // The position is saved here so Find leaves the reader where it was. The result is a
            // start offset in the same coordinates as Position.
            PushPosition();
            switch (direction)
            {
                case Direction.Forward:

                    // Scan forward till either we have a match, or EOS has occurred.
                    while (-1 == result && !EndOfStream)
                    {
                        // Each mismatch, or the end of the stream before the whole pattern,
                        // continues from one past the match start, so overlapping matches are found.
                        for (int nByte = 0; nByte < pattern.Length; nByte++)
                        {
                            if (0 == nByte)
                                result = Position;

                            if (EndOfStream || pattern[nByte] != ReadByte())
                            {
                                Position = result + 1;
                                result = -1;

                                break;
                            }
                        }
                    }

                    break;
                case Direction.Backward:

                    // Only candidates that start at or after the stream's start are compared.
                    while (-1 == result && pattern.Length <= Position)
                    {
                        for (int nByte = 0; nByte < pattern.Length && 0 != Position; nByte++)
                        {
                            if (0 == nByte)
                            {
                                // The candidate is the pattern.Length bytes that end at the
                                // current position. Example: at 10 with a 3-byte pattern, bytes 9,
                                // 8 and 7 are compared with pattern[2], [1] and [0], and a full
                                // match returns 7.
                                result = Position - pattern.Length;
                            }

                            // Step back, read, step back again, for a net move of one byte
                            // backward per compared byte.
                            Position -= 1;
                            byte nValue = ReadByte();
                            Position -= 1;

                            if (pattern[pattern.Length - nByte - 1] != nValue)
                            {
                                // The next candidate ends one byte before this one.
                                Position = result + pattern.Length - 1;
                                result = -1;

                                break;
                            }
                        }
                    }

                    break;
            }

            PopPosition();

            return result;
        }

        /// <summary>
        /// Saves Position, which is the decoded position while a codec is pushed. Every push needs
        /// a matching pop.
        /// </summary>
        public void PushPosition()
        {
			mPositionStack.Push(Position);
        }

        public void PopPosition()
        {
            PopPosition(true);
        }

        /// <summary>
        /// Pass false to drop the saved position without seeking. Popping an empty stack throws
        /// InvalidOperationException.
        /// </summary>
        public void PopPosition(bool bRestore)
        {
			long iSeek = mPositionStack.Pop();

            if (bRestore)
            {
				Position = iSeek;
            }
        }

        /// <summary>
        /// Starts a decoding section of length encoded bytes read from the parent. The parent is
        /// the innermost active decoder if there is one, so sections nest, and from here every read
        /// on this reader goes to the new decoder.
        /// </summary>
        public void PushCodec(Interfaces.Codecs.ICodec codec, int length)
        {
            MemoryStream decodingStream = new MemoryStream();
			BinaryReader parent = (mActiveDecoder == null) ? this : mActiveDecoder;
			mActiveDecoder = new BinaryReader(parent, length, codec, decodingStream, mEncoding);
			mActiveDecoder.BeginCodec();
			mBaseRead = false;
        }

        /// <summary>
        /// Ends the innermost section and needs an earlier PushCodec. Reads go back to the
        /// section's parent, or to this reader's own stream once the parent is this reader. The
        /// rest of the section is decoded before its memory stream is closed, so the parent has
        /// taken all of its encoded bytes.
        /// </summary>
        public Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec PopCodec()
        {
            BinaryReader reader = mActiveDecoder;

			Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec result = reader.DecodingCodec;

            mActiveDecoder = mActiveDecoder.DecodingSource;

            if (this == mActiveDecoder)
            {
                mActiveDecoder = null;
                mBaseRead = true;
            }

            reader.EndCodec();
            reader.BaseStream.Close();
            reader.Close();

            return result;
        }

        #endregion
    }
}
