/*
 * Fills gaps in a raster by sweeping a window three tiles wide and three tiles tall across it one
 * tile at a time. For each window, inputBuffer loads the cells and returns a count, fillBuffer
 * fills the window, and outputBuffer writes back one tile. These helpers share the window and
 * output rectangle fields, which must be set just before each call. Scratch buffers hold bytes
 * when bpp is 1 and floats otherwise, and are freed on every exit path. Setting TerminateFlag
 * stops the sweep early with a false result.
 */
using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase
{
	public partial class GapFiller
	{
		private double progress;
		private bool terminateFlag;
		private int maxPointsInLine;
		private int maxBoundBufferSize;
		private int globalRadius;
		private int fillMode;
		private bool fillBound;
		private int xBegin;
		private int yBegin;
		private int xOutput;
		private int yOutput;
		private int xLength;
		private int yLength;
		private int xWidth;
		private int yHeight;
		private int width;
		private int height;
		private int tileHeight;
		private int tileWidth;
		private int bpp;
		private float coreRadius;
		private byte noDataByte;
		private float noDataFloat;
		private unsafe Syvotro.Core.SpatialAPI.SpatialAPI* inputData;
		private unsafe Syvotro.Core.SpatialAPI.SpatialAPI* outputData;
		private unsafe float* buffer;
		private unsafe byte* buffer2;
		private unsafe float* outBuff;
		private unsafe byte* outBuff2;
		private unsafe ushort* mask;
		private unsafe int* boundBegin;
		private unsafe int* boundEnd;
		private unsafe float* boundX;
		private unsafe float* boundY;
		private unsafe float* boundValue;
		private unsafe float* boundTileX;
		private unsafe float* boundTileY;
		private unsafe float* boundTileValue;
		private int boundCount;
		private int boundTileCount;
		private int boundTile;
		public int currentError;

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool fillNeiboughrs()
		{
			if (bpp == 1)
			{
				// buffer2 and the mask cover the whole 3x3-tile window, nine tile areas in all,
				// while outBuff2 holds a single tile.
				buffer2 = (byte*)Module1.malloc((ulong)(tileWidth * 9 * tileHeight));
				outBuff2 = (byte*)Module1.malloc((ulong)(tileWidth * tileHeight));
			}
			else
			{
				// The byte count is cells times bpp, so a bpp of 4 gives one float per cell.
				buffer = (float*)Module1.malloc((ulong)(tileWidth * 9 * tileHeight * bpp));
				outBuff = (float*)Module1.malloc((ulong)(tileWidth * tileHeight * bpp));
			}
			// Two bytes per cell, matching the ushort element, across the full window.
			mask = (ushort*)Module1.malloc((ulong)(tileWidth * 9 * tileHeight * 2));
			// Subtracting 2 counts the window positions, not the tiles, because a window spans
			// three tiles. For example, a width of 1000 with tileWidth 100 gives ceil(10) - 2 = 8
			// positions. The sweep's steps therefore sum to 90.
			double tilesX = Math.Max(1.0, Math.Ceiling((double)width / (double)tileWidth) - 2.0);
			double tilesY = Math.Max(1.0, Math.Ceiling((double)height / (double)tileHeight) - 2.0);
			double progressStep = 90.0 / tilesX / tilesY;
			progress = 0.0;
			// The loop stops before the last two tile rows, since the window already covers them.
			// Max(1, ...) forces one pass on rasters smaller than three tiles: a height of 250
			// with tileHeight 100 gives a limit of 50, so yBegin takes only the value 0.
			for (yBegin = 0; yBegin < Math.Max(1, height - tileHeight * 2); yBegin += tileHeight)
			{
				for (xBegin = 0; xBegin < Math.Max(1, width - tileWidth * 2); xBegin += tileWidth)
				{
					// Checked once per window, so cancellation waits for the current window to
					// finish.
					if (terminateFlag)
					{
						if (bpp == 1)
						{
							Module1.free(buffer2);
							buffer2 = null;
							Module1.free(outBuff2);
							outBuff2 = null;
						}
						else
						{
							Module1.free(buffer);
							buffer = null;
							Module1.free(outBuff);
							outBuff = null;
						}
						Module1.free(mask);
						mask = null;
						return false;
					}
					// Near the raster edge the window is clipped to the cells that remain.
					xLength = Math.Min(tileWidth * 3, width - xBegin);
					yLength = Math.Min(tileHeight * 3, height - yBegin);
					int inputCount = inputBuffer();
					// With no input the window writes nothing. With 1 to 20 cells, its tiles are
					// written back without filling.
					if (inputCount > 0)
					{
						if (inputCount > 20)
						{
							fillBuffer();
						}
						// Only the first window row writes the top tile row. Later windows write
						// their middle row, and also the bottom row when the raster ends within
						// the window.
						if (yBegin == 0)
						{
							yOutput = 0;
							yHeight = tileHeight;
							if (xBegin == 0)
							{
								xOutput = 0;
								xWidth = tileWidth;
								outputBuffer();
							}
							if (width > tileWidth)
							{
								xOutput = xBegin + tileWidth;
								xWidth = Math.Min(tileWidth, width - xOutput);
								outputBuffer();
								// The right-hand tile is written only by the window where the
								// width ends. For example, with width 250, tileWidth 100 and
								// xBegin 0, tiles are written at x 0 and x 100, and then at x 200
								// with a width of 50.
								if (width > tileWidth * 2 && width <= xBegin + tileWidth * 3)
								{
									xOutput = xBegin + tileWidth * 2;
									xWidth = width - xOutput;
									outputBuffer();
								}
							}
						}
						if (height > tileHeight)
						{
							yOutput = yBegin + tileHeight;
							yHeight = Math.Min(tileHeight, height - yOutput);
							if (xBegin == 0)
							{
								xOutput = 0;
								xWidth = tileWidth;
								outputBuffer();
							}
							if (width > tileWidth)
							{
								xOutput = xBegin + tileWidth;
								xWidth = Math.Min(tileWidth, width - xOutput);
								outputBuffer();
								if (width > tileWidth * 2 && width <= xBegin + tileWidth * 3)
								{
									xOutput = xBegin + tileWidth * 2;
									xWidth = width - xOutput;
									outputBuffer();
								}
							}
							if (height > tileHeight * 2 && height <= yBegin + tileHeight * 3)
							{
								yOutput = yBegin + tileHeight * 2;
								yHeight = height - yOutput;
								if (xBegin == 0)
								{
									xOutput = 0;
									xWidth = tileWidth;
									outputBuffer();
								}
								if (width > tileWidth)
								{
									xOutput = xBegin + tileWidth;
									xWidth = Math.Min(tileWidth, width - xOutput);
									outputBuffer();
									if (width > tileWidth * 2 && width <= xBegin + tileWidth * 3)
									{
										xOutput = xBegin + tileWidth * 2;
										xWidth = width - xOutput;
										outputBuffer();
									}
								}
							}
						}
					}
					// Progress advances even for windows that were skipped.
					progress += progressStep;
				}
			}
			bool result = true;
			if (fillBound)
			{
				// The result of the boundary pass becomes the method's return value.
				result = fillBoundTiles();
			}
			// Pointers are set to null after being freed so that later cleanup never sees them as
			// stale.
			if (bpp == 1)
			{
				Module1.free(buffer2);
				buffer2 = null;
				Module1.free(outBuff2);
				outBuff2 = null;
			}
			else
			{
				Module1.free(buffer);
				buffer = null;
				Module1.free(outBuff);
				outBuff = null;
			}
			Module1.free(mask);
			mask = null;
			return result;
		}

		public int GlobalRadius
		{
			get
			{
				return globalRadius;
			}
			set
			{
				globalRadius = value;
			}
		}

		public double Progress => progress;

		public bool FillBound
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fillBound;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fillBound = value;
			}
		}

		public bool TerminateFlag
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				terminateFlag = value;
			}
		}

		public unsafe GapFiller()
		{
			progress = 0.0;
			terminateFlag = false;
			maxPointsInLine = 500000;
			maxBoundBufferSize = 10000000;
			globalRadius = 0;
			fillMode = 0;
			fillBound = false;
			xBegin = 0;
			yBegin = 0;
			xOutput = 0;
			yOutput = 0;
			xLength = 0;
			yLength = 0;
			xWidth = 0;
			yHeight = 0;
			inputData = null;
			outputData = null;
			width = 0;
			height = 0;
			tileHeight = 0;
			tileWidth = 0;
			bpp = 0;
			coreRadius = 0f;
			noDataByte = 0;
			noDataFloat = 0f;
			boundCount = 0;
			boundTileCount = 0;
			boundTile = 0;
			buffer = null;
			buffer2 = null;
			outBuff = null;
			outBuff2 = null;
			mask = null;
			boundBegin = null;
			boundEnd = null;
			boundValue = null;
			boundX = null;
			boundY = null;
			boundTileValue = null;
			boundTileX = null;
			boundTileY = null;
			currentError = 0;
		}

		/// <summary>
		/// Passes false as the third argument of the full overload.
		/// </summary>
		public IntPtr FillGaps(IntPtr inputLayer, string path)
		{
			return FillGaps(inputLayer, path, false);
		}

		public void Dispose()
		{
			// Finalization is suppressed before FinalizeResources runs, so resources are released
			// only through this call.
			GC.SuppressFinalize(this);
			FinalizeResources();
		}
	}
}
