/*
 * Holds LAS-to-point import settings, plus the native resources and grid geometry used while
 * importing points into a grid of cells. mpNumber turns a coordinate into a row-major cell index
 * clamped to the grid. free_all releases the per-cell blocks through freeMps, optionally the
 * histograms, and then the cache and time blocks, nulling each pointer it destroys so later calls
 * skip it. Progress, terminate flag and task description are read through raw pointers, which must
 * point at live memory before any accessor is called.
 */
using System;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;

public class ImportLASParams
{
    public CoorSys coorSys;

    public Projection projection;

    public bool pyramide;

    public int groupSize;

    public bool indexing;

    public bool indexingZ;

    public bool indexingZIntensity;

    public bool indexingClass;

    public bool geographicControl;

    public bool reproject;

    /// <summary>
    /// Defaults are no coordinate system or projection, pyramid building and geographic control on,
    /// and every indexing option and reprojection off; groupSize stays 0.
    /// </summary>
    public ImportLASParams()
    {
        coorSys = null;
        projection = null;
        pyramide = true;
        indexing = false;
        indexingZ = false;
        indexingZIntensity = false;
        indexingClass = false;
        geographicControl = true;
        reproject = false;
    }
}

public partial class ACImportLAStoPointCore
{
    private unsafe TaskDescriptionHandle* taskDescription;

    private string sourceName;

    private unsafe double* progress;

    private unsafe bool* terminate;

    private CoorSys coorSys;

    private Projection projection;

    private unsafe LasCoorParamsBlock* lcp;

    private unsafe MpStringBlock* str;

    private unsafe AttrMinMaxBlock* attrMinMax;

    private unsafe CacheBlock* cache;

    private unsafe TimeBlock* time;

    /// <summary>
    /// Grid geometry read by mpNumber: cell counts, origin and cell size per axis.
    /// </summary>
    private int nCols;

    private int nRows;

    private double startCol;

    private double startRow;

    private double cellCol;

    private double cellRow;

    private uint cacheSize;

    private bool indexing;

    private bool indexingZ;

    private bool indexingZIntensity;

    private bool indexingClass;

    private ushort Intmin;

    private ushort Intmax;

    private unsafe Histogram* histogramZ;

    private unsafe Histogram* histogramIntensity;

    private unsafe PointLAS2PointZAttrParameters* conversionParameters;

    private int intensityDataOffest;

    private int classificationDataOffest;

    private int GPSTimeDataOffest;

    private int R_G_BDataOffest;

    private int pointSourceIDDataOffest;

    private int scanAngleRankDataOffset;

    private int numberOfReturnsDataOffset;

    private int returnNumberDataOffset;

    private int userDataDataOffset;

    private int scanDirectionFlagDataOffset;

    private int edgeOfFlightLineDataOffset;

    private uint pointZAttrSize;

    private uint attrDataOffset;

    private int attrColor;

    private byte rgbShift;

    /// <summary>
    /// Each axis takes (coordinate - start) / cell, truncated toward zero and clamped to
    /// 0..count-1. Example: startCol 0, cellCol 10, nCols 5 gives x 27 to col 2, x -5 to col 0 (the
    /// -0.5 truncates to 0) and x 100 to col 4. Row 1 with col 2 returns 1*5+2 = 7. nCols and nRows
    /// must be at least 1.
    /// </summary>
    private int mpNumber(double x, double y)
    {
        int clampedCol = ((0 > (int)((x - startCol) / cellCol)) ? 0 : ((int)((x - startCol) / cellCol)));
        int col = ((clampedCol < nCols - 1) ? ((0 <= (int)((x - startCol) / cellCol)) ? ((int)((x - startCol) / cellCol)) : 0) : (nCols - 1));
        int row = ((0 > (int)((y - startRow) / cellRow)) ? 0 : ((int)((y - startRow) / cellRow)));
        row = ((row < nRows - 1) ? ((0 <= (int)((y - startRow) / cellRow)) ? ((int)((y - startRow) / cellRow)) : 0) : (nRows - 1));
        return row * nCols + col;
    }

    /// <summary>
    /// Treats the coordinate-parameter, string and min/max collections as parallel, indexed by the
    /// coordinate-parameter count. An entry's three allocations are freed only when its string
    /// pointer is non-null.
    /// </summary>
    private unsafe void freeMps()
    {
        if (str != null)
        {
            uint index = 0u;
            while (index < NativeModule.LasCoorParamsCount(lcp))
            {
                LasCoorParams* coorParams = *NativeModule.LasCoorParamsAt(lcp, index);
                byte* mpString = *NativeModule.MpStringAt(str, index);
                double* minMax = *NativeModule.AttrMinMaxAt(attrMinMax, index);
                if (mpString != null)
                {
                    NativeModule.Delete(coorParams);
                    NativeModule.Free(mpString);
                    NativeModule.Free(minMax);
                }
                index++;
            }
            // The collections are emptied after the loop, so their now-freed pointers are not read
            // again.
            NativeModule.ClearLasCoorParams(lcp);
            NativeModule.ClearMpStrings(str);
            NativeModule.ClearAttrMinMax(attrMinMax);
        }
        LasCoorParamsBlock* coorParamsBlock = lcp;
        if (coorParamsBlock != null)
        {
            NativeModule.DestroyLasCoorParamsBlock(coorParamsBlock, 1u);
        }
        lcp = null;
        MpStringBlock* stringBlock = str;
        if (stringBlock != null)
        {
            NativeModule.DestroyMpStringBlock(stringBlock, 1u);
        }
        str = null;
    }

    private unsafe void freeHistograms()
    {
        Histogram* zHistogram = histogramZ;
        if (zHistogram != null)
        {
            NativeModule.DestroyHistogram(zHistogram, 1u);
        }
        histogramZ = null;
        Histogram* intensityHistogram = histogramIntensity;
        if (intensityHistogram != null)
        {
            NativeModule.DestroyHistogram(intensityHistogram, 1u);
        }
        histogramIntensity = null;
    }

    /// <summary>
    /// Passing false keeps the histograms while the cell blocks, cache and time blocks are
    /// released.
    /// </summary>
    private unsafe void free_all(bool freeHistograms)
    {
        freeMps();
        if (freeHistograms)
        {
            this.freeHistograms();
        }
        CacheBlock* cacheBlock = cache;
        if (cacheBlock != null)
        {
            NativeModule.DestroyCacheBlock(cacheBlock, 1u);
        }
        cache = null;
        TimeBlock* timeBlock = time;
        if (timeBlock != null)
        {
            NativeModule.DestroyTimeBlock(timeBlock, 1u);
        }
        time = null;
    }

    public int Cols
    {
        get
        {
            return nCols;
        }
    }

    public int Rows
    {
        get
        {
            return nRows;
        }
    }

    /// <summary>
    /// Sets the shared terminate flag that GetTerminate reads, then returns it, so the result is
    /// true.
    /// </summary>
    public unsafe bool TerminateCalculation()
    {
        terminate[0L] = true;
        return *terminate;
    }

    public unsafe double GetProgress()
    {
        return *progress;
    }

    public unsafe string GetTaskDescription()
    {
        // Reinterprets the description handle as a character buffer and copies its text into a
        // managed string.
        return new string(NativeModule.GetString((TaskCharBuffer*)taskDescription));
    }

    public unsafe bool GetTerminate()
    {
        return *terminate;
    }

    /// <summary>
    /// Frees everything, histograms included. It suppresses finalization first.
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);
        free_all(true);
    }
}
