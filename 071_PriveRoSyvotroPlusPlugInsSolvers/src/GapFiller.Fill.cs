using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase
{
	public partial class GapFiller
	{
		/// <summary>
		/// Fills the no-data cells of the grid layer inputLayer into a new grid at path, window by
		/// window, and, with fillBound, the border tiles too. Returns the new layer, or IntPtr.Zero
		/// when it could not be made or the filling was stopped. The layers are the native half's.
		/// </summary>
		public unsafe IntPtr FillGaps(IntPtr inputLayer, string path, [MarshalAs(UnmanagedType.U1)] bool fillBound)
		{
			this.fillBound = fillBound;
			progress = 0.0;
			inputData = (Syvotro.Core.SpatialAPI.SpatialAPI*)inputLayer.ToPointer();
			int w, h, tw, th, b;
			float noData;
			Module1.GetGridDescription(inputData, &w, &h, &tw, &th, &b, &noData);
			width = w;
			height = h;
			tileWidth = tw;
			tileHeight = th;
			bpp = b;
			noDataFloat = noData;
			noDataByte = (byte)noData;
			fixed (char* outputPath = path)
			{
				outputData = Module1.CreateGridLike(inputData, outputPath);
			}
			if (outputData == null)
				return IntPtr.Zero;
			bool result = fillNeiboughrs();
			progress = 100.0;
			if (!result)
			{
				Module1.CloseGrid(outputData);
				outputData = null;
				return IntPtr.Zero;
			}
			return new IntPtr(outputData);
		}

		private int WindowStride => tileWidth * 3;

		private unsafe bool IsNoData(int index)
		{
			return bpp == 1 ? buffer2[index] == noDataByte : buffer[index] == noDataFloat;
		}

		/// <summary>
		/// Reads the window at xBegin, yBegin (xLength by yLength) and marks its cells with data in
		/// the mask (1); cells without data, and those outside the window's size, are 0. Returns the
		/// number of cells with data.
		/// </summary>
		private unsafe int inputBuffer()
		{
			int stride = WindowStride;
			if (!Module1.ReadGridBlock(inputData, xBegin, yBegin, xLength, yLength, bpp == 1 ? (void*)buffer2 : buffer, stride))
				return 0;
			int count = 0;
			for (int y = 0; y < tileHeight * 3; y++)
			{
				for (int x = 0; x < stride; x++)
				{
					int index = y * stride + x;
					bool data = x < xLength && y < yLength && !IsNoData(index);
					mask[index] = (ushort)(data ? 1 : 0);
					if (data)
						count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Gives each window cell without data the inverse-distance weighted mean of the cells with
		/// data within globalRadius cells; a cell with none in reach keeps no data. Filled cells are
		/// marked 2 and do not feed other cells.
		/// </summary>
		private unsafe void fillBuffer()
		{
			int stride = WindowStride;
			int radius = Math.Max(1, globalRadius);
			for (int y = 0; y < yLength; y++)
			{
				for (int x = 0; x < xLength; x++)
				{
					int index = y * stride + x;
					if (mask[index] != 0)
						continue;
					double sum = 0.0, weights = 0.0;
					for (int j = Math.Max(0, y - radius); j <= Math.Min(yLength - 1, y + radius); j++)
					{
						for (int i = Math.Max(0, x - radius); i <= Math.Min(xLength - 1, x + radius); i++)
						{
							int source = j * stride + i;
							double distance2 = (double)(i - x) * (i - x) + (double)(j - y) * (j - y);
							if (mask[source] != 1 || distance2 > (double)radius * radius)
								continue;
							double weight = 1.0 / distance2;
							sum += weight * (bpp == 1 ? buffer2[source] : buffer[source]);
							weights += weight;
						}
					}
					if (weights == 0.0)
						continue;
					if (bpp == 1)
						buffer2[index] = (byte)Math.Round(sum / weights);
					else
						buffer[index] = (float)(sum / weights);
					mask[index] = 2;
				}
			}
		}

		/// <summary>
		/// Writes the part xOutput, yOutput (xWidth by yHeight, in grid cells) of the window to the
		/// output grid.
		/// </summary>
		private unsafe void outputBuffer()
		{
			int stride = WindowStride;
			int dx = xOutput - xBegin;
			int dy = yOutput - yBegin;
			for (int y = 0; y < yHeight; y++)
			{
				for (int x = 0; x < xWidth; x++)
				{
					int index = (dy + y) * stride + dx + x;
					if (bpp == 1)
						outBuff2[y * xWidth + x] = buffer2[index];
					else
						outBuff[y * xWidth + x] = buffer[index];
				}
			}
			Module1.WriteGridBlock(outputData, xOutput, yOutput, xWidth, yHeight, bpp == 1 ? (void*)outBuff2 : outBuff, xWidth);
		}

		/// <summary>
		/// Fills the cells without data of the output grid's border tiles along each row: cells
		/// before the row's first cell with data (boundBegin) take its value, cells after the last
		/// (boundEnd) take that one. False when stopped.
		/// </summary>
		private unsafe bool fillBoundTiles()
		{
			int stride = WindowStride;
			boundBegin = (int*)Module1.malloc((ulong)(tileHeight * 4));
			boundEnd = (int*)Module1.malloc((ulong)(tileHeight * 4));
			int tilesX = (width + tileWidth - 1) / tileWidth;
			int tilesY = (height + tileHeight - 1) / tileHeight;
			bool result = true;
			for (boundTile = 0; boundTile < tilesX * tilesY; boundTile++)
			{
				int tx = boundTile % tilesX;
				int ty = boundTile / tilesX;
				if (tx != 0 && ty != 0 && tx != tilesX - 1 && ty != tilesY - 1)
					continue;
				if (terminateFlag)
				{
					result = false;
					break;
				}
				xBegin = xOutput = tx * tileWidth;
				yBegin = yOutput = ty * tileHeight;
				xLength = xWidth = Math.Min(tileWidth, width - xOutput);
				yLength = yHeight = Math.Min(tileHeight, height - yOutput);
				Module1.ReadGridBlock(outputData, xBegin, yBegin, xLength, yLength, bpp == 1 ? (void*)buffer2 : buffer, stride);
				for (int y = 0; y < yLength; y++)
				{
					boundBegin[y] = -1;
					boundEnd[y] = -1;
					for (int x = 0; x < xLength; x++)
					{
						if (IsNoData(y * stride + x))
							continue;
						if (boundBegin[y] < 0)
							boundBegin[y] = x;
						boundEnd[y] = x;
					}
					if (boundBegin[y] < 0)
						continue;
					for (int x = 0; x < xLength; x++)
					{
						int from = x < boundBegin[y] ? boundBegin[y] : (x > boundEnd[y] ? boundEnd[y] : x);
						if (bpp == 1)
							buffer2[y * stride + x] = buffer2[y * stride + from];
						else
							buffer[y * stride + x] = buffer[y * stride + from];
					}
				}
				outputBuffer();
			}
			Module1.free(boundBegin);
			boundBegin = null;
			Module1.free(boundEnd);
			boundEnd = null;
			return result;
		}

		/// <summary>
		/// Frees the tile and bound buffers that are still allocated; each is nulled, so a second
		/// call frees nothing twice.
		/// </summary>
		private unsafe void FinalizeResources()
		{
			void Free(void* block)
			{
				if (block != null)
					Module1.free(block);
			}
			Free(buffer);
			Free(buffer2);
			Free(outBuff);
			Free(outBuff2);
			Free(mask);
			Free(boundBegin);
			Free(boundEnd);
			Free(boundX);
			Free(boundY);
			Free(boundValue);
			Free(boundTileX);
			Free(boundTileY);
			Free(boundTileValue);
			buffer = null;
			buffer2 = null;
			outBuff = null;
			outBuff2 = null;
			mask = null;
			boundBegin = boundEnd = null;
			boundX = boundY = boundValue = boundTileX = boundTileY = boundTileValue = null;
		}

		~GapFiller()
		{
			FinalizeResources();
		}
	}
}
