/*
 * Extends the framework's binary writer so that sections of output can be passed through an
 * encoding codec. PushCodec puts a child writer over an empty memory stream, and from then on
 * every write on the outer writer lands in that buffer unencoded. PopCodec encodes the whole
 * buffer in one pass into the parent's stream and hands writes back to the parent. Sections nest,
 * each child writing into the one pushed before it, so pops must mirror pushes.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Codecs;

namespace Autodesk.Catalyst.Components.IO
{
    public class BinaryWriter : System.IO.BinaryWriter
    {

        #region member-variables
		private object mContext;
		/// <summary>
		/// Innermost encoding writer while any codec is pushed, or null. Every write on this writer
		/// goes to it.
		/// </summary>
		private BinaryWriter mActiveEncoder;
		private Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec mEncodingCodec;
		/// <summary>
		/// Receives this writer's encoded output at PopCodec: either the outer writer or the
		/// previous encoder in the chain.
		/// </summary>
		private BinaryWriter mEncodingTarget;
		private Encoding mEncoding = new UTF8Encoding(false, true);

		private Stack<long> mPositionStack = new Stack<long>();

        #endregion

        #region Construction

        public BinaryWriter(Stream input)
            : base(input)
        {

        }

        public BinaryWriter(Stream input, Encoding encoding)
            : base(input, encoding)
        {
			mEncoding = encoding;
        }

		/// <summary>
		/// Builds an encoding writer whose own stream buffers plain bytes until PopCodec encodes
		/// them into encodedResults.
		/// </summary>
		public BinaryWriter(BinaryWriter encodedResults, Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec encodedCodec, Stream decodedSource)
			: base(decodedSource)
		{
			mEncodingCodec = encodedCodec;
			mEncodingTarget = encodedResults;
		}

		public BinaryWriter(BinaryWriter encodedResults, int encodedLength, Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec encodedCodec, Stream decodedSource, Encoding decodedEncoding)
			: base(decodedSource, decodedEncoding)
		{
			mEncoding = decodedEncoding;
			mEncodingCodec = encodedCodec;
			mEncodingTarget = encodedResults;
		}

		private BinaryWriter EncodingTarget
		{
			get { return mEncodingTarget; }
		}

		private Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec EncodingCodec
		{
			get { return mEncodingCodec; }
		}
		#endregion

		#region Codec Support
		private void EndCodec()
		{
		}
		#endregion

		#region Public Properties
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
		/// Each write override sends its value to the innermost encoder while a codec is pushed,
		/// where it is buffered unencoded; otherwise it writes the value directly.
		/// </summary>
		public override void Write(byte[] buffer, int index, int count)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(buffer, index, count);
			}
			else
			{
				base.Write(buffer, index, count);
			}
		}

		public override void Write(char[] buffer, int index, int count)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(buffer, index, count);
			}
			else
			{
				base.Write(buffer, index, count);
			}
		}

		public override void Write(byte value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(bool value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(byte[] value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(char value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(char[] value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(decimal value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(double value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(short value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(int value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(long value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(sbyte value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(float value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(string value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(ushort value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(uint value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}

		public override void Write(ulong value)
		{
			if (mActiveEncoder != null)
			{
				mActiveEncoder.Write(value);
			}
			else
			{
				base.Write(value);
			}
		}


		/// <summary>
		/// While a codec is pushed, this is the offset in the innermost encoder's unencoded buffer.
		/// </summary>
		public long Position
		{
			get
			{
				if (mActiveEncoder == null)
				{
					return this.BaseStream.Position;
				}
				else
				{
					return mActiveEncoder.Position;
				}
			}
			set
			{
				if (mActiveEncoder == null)
				{
					if (mEncodingTarget == null)
					{
						this.BaseStream.Position = value;
					}
					else if (value <= this.BaseStream.Length)
					{
						this.BaseStream.Position = value;
					}
				}
				else
				{
					mActiveEncoder.Position = value;
				}
			}
		}

		public void Skip(int nBytes)
		{
			Position += nBytes;
		}

		#endregion

        #region Methods

        /// <summary>
        /// Saves Position, which is the buffer offset while a codec is pushed. Pops must pair with
        /// pushes in reverse order.
        /// </summary>
        public void PushPosition()
        {
            mPositionStack.Push(Position);
        }

        public void PopPosition()
        {
			PopPosition(true);
        }

        public void PopPosition(bool bRestore)
        {
            long iSeek = mPositionStack.Pop();

            if (bRestore)
            {
                Position = iSeek;
            }
        }


		/// <summary>
		/// Starts a section whose writes are collected in a memory stream. The parent is the
		/// innermost active encoder, so a nested section's encoded output lands in the outer
		/// section's buffer and is encoded again when that section is popped.
		/// </summary>
		public void PushCodec(Interfaces.Codecs.ICodec codec)
		{
			MemoryStream encodingStream = new MemoryStream();
			BinaryWriter parent = (mActiveEncoder == null) ? this : mActiveEncoder;
			mActiveEncoder = new BinaryWriter(parent, 0, codec, encodingStream, mEncoding);
		}

		public Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec PopCodec()
		{
			BinaryWriter writer = mActiveEncoder;

			Autodesk.Catalyst.Components.Interfaces.Codecs.ICodec result = writer.EncodingCodec;

			// Rewinds the buffer so the encoder reads it from the start, and passes its full
			// length. Example: three Int32 writes give SourceBytes 12.
			writer.Position = 0;

			Autodesk.Catalyst.Components.Interfaces.Codecs.CodecContext context = result.Encoder.EncoderBegin();
			context.Source = writer.BaseStream;
			context.SourceBytes = (int)writer.BaseStream.Length;
			context.Target = writer.EncodingTarget.BaseStream;

			result.Encoder.Encode(context);
			result.Encoder.EncoderFinish(context);

			// The parent becomes the innermost encoder. If the parent is this writer, writes go
			// straight to its own stream again.
			mActiveEncoder = mActiveEncoder.EncodingTarget;

            if (this == mActiveEncoder)
            {
                mActiveEncoder = null;
            }
			// The buffer and its writer are closed only after encoding, since the encoder reads
			// from the buffer.
			writer.BaseStream.Close();
			writer.Close();
			writer.BaseStream.Dispose();
			writer.Dispose();

			return result;
		}

        #endregion
	}
}
