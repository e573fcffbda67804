/*
 * A Stream that is built either for reading or for writing, never both, and splits its content
 * into blocks whose length is read from native memory in the constructor. Position reads or writes
 * a separate read or write offset depending on that mode. GetBlockFromPos turns a byte offset into
 * a block index, and SetLength calls CreateFreewayObject once per block needed to cover a length.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	public partial class FIStreamMgr : Stream
	{
		private int mVersion;

		private int mBlockNumber;

		private int mLengthLimit;

		private long mLength;

		private long mReadPos;

		private long mWritePos;

		private bool canRead;

		private bool canWrite;

		private bool canSeek;

		private long prevHandle;

		private long nextHandle;

		private long blockLength;

		private long totalLength;

		private long[] mObjectHandles;

		public override long Length
		{
			get
			{
				return this.mLength;
			}
		}

		public override long Position
		{
			get
			{
				long position;
				if (!this.canRead)
				{
					position = this.mWritePos;
				}
				else
				{
					position = this.mReadPos;
				}
				return position;
			}
			set
			{
				if (!this.canRead)
				{
					this.mWritePos = value;
				}
				else
				{
					this.mReadPos = value;
				}
			}
		}

		public override bool CanRead
		{
			get
			{
				return this.canRead;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return this.canWrite;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return this.canSeek;
			}
		}

		public unsafe FIStreamMgr(bool bForRead)
		{
			bool constructed = false;
			try
			{
				this.mLength = (long)-1;
				this.mReadPos = (long)0;
				this.mWritePos = (long)0;
				this.mLengthLimit = *(int*)Module1.qu;
				this.mObjectHandles = new long[64];
				this.canRead = bForRead;
				this.canWrite = !bForRead;
				this.canSeek = true;
				this.mBlockNumber = 0;
				constructed = true;
			}
			finally
			{
				// If any assignment above throws, the base stream is disposed before the exception
				// carries on to the caller.
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		public override IAsyncResult BeginRead(byte[] buffer, int offset, int numBytes, AsyncCallback userCallback, object stateObject)
		{
			return null;
		}

		public override IAsyncResult BeginWrite(byte[] array, int offset, int numBytes, AsyncCallback userCallback, object stateObject)
		{
			return null;
		}

		public override int EndRead(IAsyncResult asyncResult)
		{
			return 0;
		}

		public override void EndWrite(IAsyncResult asyncResult)
		{
		}

		public override void Flush()
		{
		}

		/// <summary>
		/// Adds blocks of mLengthLimit until their end passes pos and returns the zero-based index.
		/// With a limit of 100, pos 0 gives 0, pos 100 gives 1, pos 250 gives 2, and a negative pos
		/// gives -1.
		/// </summary>
		private int GetBlockFromPos(long pos)
		{
			int blockCount = 0;
			if (0L <= pos)
			{
				int blockEnd = 0;
				int blockLength = this.mLengthLimit;
				do
				{
					blockCount = blockCount + 1;
					blockEnd = blockEnd + blockLength;
				}
				while (blockEnd <= pos);
			}
			return blockCount - 1;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return (long)-1;
		}

		/// <summary>
		/// For a positive value, creates blocks 0, 1, ... until the limit times the next index
		/// exceeds value. With a limit of 100, both 200 and 250 create blocks 0 to 2, and zero or
		/// less creates none.
		/// </summary>
		public override void SetLength(long value)
		{
			if (value > 0L)
			{
				int block = 0;
				if (0L <= value)
				{
					do
					{
						this.CreateFreewayObject(block);
						block = block + 1;
					}
					while (this.mLengthLimit * block <= value);
				}
			}
		}
	}
}
