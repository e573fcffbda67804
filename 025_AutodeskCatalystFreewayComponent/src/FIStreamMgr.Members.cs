using System;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	public partial class FIStreamMgr
	{
		/// <summary>
		/// Gets the drawing object that holds the given block, through the native half, and keeps
		/// its handle.
		/// </summary>
		private void CreateFreewayObject(int block)
		{
			this.mObjectHandles[block] = Module1.OpenStreamBlock(block, this.canWrite);
			if (block >= this.mBlockNumber)
			{
				this.mBlockNumber = block + 1;
			}
		}

		/// <summary>
		/// Reads at most up to the end of the block that holds the read position.
		/// </summary>
		public override unsafe int Read(byte[] buffer, int offset, int count)
		{
			int block = this.GetBlockFromPos(this.mReadPos);
			if (block < 0 || block >= this.mBlockNumber || count <= 0)
			{
				return 0;
			}
			int start = (int)(this.mReadPos - (long)block * this.mLengthLimit);
			int size = Math.Min(count, this.mLengthLimit - start);
			fixed (byte* p = buffer)
			{
				size = Module1.ReadStreamBlock(this.mObjectHandles[block], start, p + offset, size);
			}
			this.mReadPos += size;
			return size;
		}

		/// <summary>
		/// Fills block after block, getting each block's object the first time it is reached.
		/// </summary>
		public override unsafe void Write(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int block = this.GetBlockFromPos(this.mWritePos);
				if (block >= this.mBlockNumber)
				{
					this.CreateFreewayObject(block);
				}
				int start = (int)(this.mWritePos - (long)block * this.mLengthLimit);
				int size = Math.Min(count, this.mLengthLimit - start);
				fixed (byte* p = buffer)
				{
					Module1.WriteStreamBlock(this.mObjectHandles[block], start, p + offset, size);
				}
				offset += size;
				count -= size;
				this.mWritePos += size;
				if (this.mWritePos > this.mLength)
				{
					this.mLength = this.mWritePos;
				}
			}
		}
	}
}
