/*
 * Keeps the state of a point import: grid geometry, column positions, output-mode flags, and
 * native buffers, caches and histograms. Incoming coordinates are mapped to a cell of an nCols by
 * nRows grid. Points are routed by output mode, and finished blocks are written to a layer through
 * Module1 calls chosen by the same mode flags. Progress, termination and the task text are shared
 * through pointers, so a caller can poll or stop work while it runs. Releasing native memory nulls
 * each pointer, so repeating a release does nothing.
 */
using System;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR
{
    public unsafe partial class ACImportLiDARCore
    {
        private ATL.ad* taskDescription;
        private string sourceName;
        private string destName;
        /// <summary>
        /// Progress and terminate point to memory outside this object. They must be set before the
        /// support methods below are called, because those methods dereference them without a null
        /// check.
        /// </summary>
        private double* progress;
        private bool* terminate; 
        private PriveRo.Syvotro.Core.SdeBridge.CoorSys coorSys = null;
        private PriveRo.Syvotro.Core.SdeBridge.Projection projection = null;
        private std.ae* str;
        private std.af* mps;
        private std.ag* mpsa;
        private std.ae* lasStr;
        private std.ah* cache;
        private std.ai* time;
        private int nCols;
        private int nRows;
        private double startCol;
        private double startRow;
        private double cellCol;
        private double cellRow;
        private int posX;
        private int posY;
        private int posZ;
        private int posR;
        private int posG;
        private int posB;
        private int posA;
        private int countColumns;
        private int countHeaderLine;
        private sbyte* flags;
        private double* values;
        private double zMin, zMax, iMin, iMax;
        private bool isIntensity;
        private bool isRGB;
        private bool fixedFormat;
        private string coord;
        private readType flagRead;

        private bool asPoint;
        private bool asLASPoint;
        private bool asPointZAttr;
        private bool indexing;
        private bool indexingZ;
        private bool indexingZIntensity;
        private bool indexingClass;
        private bool geographicControl;
        private float Intmin;//min value of Intensity attribute
        private float Intmax;//max value of Intensity attribute
        private Histogram* histogramZ;
        private Histogram* histogramIntensity;
        private PointLAS2PointZAttrParameters* conversionParameters;
        private uint attributesCount;
        private int intensityDataOffest;
        private int classificationDataOffest;
        private int GPSTimeDataOffest;
        private int R_G_BDataOffest;
        private int pointSourceIDDataOffest;
        private uint pointZAttrSize;
        private uint attrDataOffset;
        private int attrColor;


        public double noDataXYZ = -9999999.0;

        private void freeHistograms()
        {
            // Each histogram is deleted only when present and is then nulled, so calling this
            // twice is harmless.
            if (histogramZ!=null)
            {
                Module1.DeleteHistogram(histogramZ, 1u);
                histogramZ = null;
            }
            if (histogramIntensity != null)
            {
                Module1.DeleteHistogram(histogramIntensity, 1u);
                histogramIntensity = null;
            }
        }
        /// <summary>
        /// When freeHistograms is false, the histograms survive while the multipoint buffers and
        /// both caches are released.
        /// </summary>
        private void free_all(bool freeHistograms)
        {
            freeMps();
            if (freeHistograms)
            {
                this.freeHistograms();
            }
            if (cache != null)
                Module1.DeleteFileBufferCache(cache, 1u);
            cache = null;
            if (time != null)
                Module1.DeleteFileBufferCacheAlt(time, 1u);
            time = null;
        }
        /// <summary>
        /// Returns the row-major index of the grid cell containing (x, y), clamped so that points
        /// outside the grid fall into an edge cell. With startCol 0, cellCol 10 and x 25, the
        /// column is 2. With startRow 0, cellRow 10 and y -5, the cast truncates -0.5 to 0, so with
        /// nCols 4 the result is 0*4+2 = 2. A point far past the right edge gets column nCols-1.
        /// </summary>
        private int mpNumber(double x, double y)
        {
            return 
                (Math.Min(nRows - 1, Math.Max(0, (int)((y - startRow) / cellRow))) *
                nCols + Math.Min(nCols - 1, Math.Max(0, (int)((x - startCol)/cellCol))));
        }
        private bool addNewMp(int n, double x, double y, float z,float a, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* lyr)
        {
            bool retValue = false;
            // Both the LAS point mode and the point-Z-with-attributes mode go through addNewMpL;
            // every other mode uses addNewMpA.
            if (asLASPoint||asPointZAttr)
            {
                retValue = addNewMpL(n, x, y, z, a, lyr);
            }
            else
            {
                retValue = addNewMpA(n, x, y, z, a, lyr);
            }
            return retValue;
        }
        private bool IndexingByAttribute(int attr, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* lyr)
        {
            bool retVal = true;
            return retVal;
        }
        private void AddAndSavePointsBlock(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* layer, MultiPointZ* cmp, byte* cs, int* currentBlock)
        {
            // Mode flags are tested in order, so if several are set, LAS points win over
            // PointZAttr, which wins over plain points. With none set, the multipoint is written
            // as filtered geometry.
            if (this.asLASPoint)
            {
                Module1.PutCompressedGeometry2(layer, 0, Module1.GetPoints(cmp), cs, Module1.HasAttributes((Object2D*)cmp), Module1.IsAttributeKeepingEnabled(cmp), Module1.GetAttributeSize(cmp), 0);
            }
            else if (this.asPointZAttr)
            {
                AddAndSavePointsZAttrBlock(layer, Module1.GetPoints(cmp), cs, Module1.HasAttributes((Object2D*)cmp), Module1.IsAttributeKeepingEnabled(cmp), Module1.GetAttributeSize(cmp));
            }
            else if (this.asPoint)
            {
                Module1.PutPointsTIN(layer, 0, Module1.GetPoints(cmp), Module1.HasAttributes((Object2D*)cmp), Module1.IsAttributeKeepingEnabled(cmp), Module1.GetAttributeSize(cmp), Module1.GetAttribute((BaseObject*)cmp));
                *currentBlock = *currentBlock + 1;
            }
            else
            {
                Module1.PutFilteredGeometry(layer, 0, 0u, (BaseObject*)cmp);
            }
        }
        private unsafe BaseDataPacker* ConvertPackingParameters(PackingParameters managedParameters)
        {
            BaseDataPacker* retValue = null;
            return retValue;
        }


        #region Support methods of ATLA

        /// <summary>
        /// Sets the shared flag so that any code polling terminate sees the request; the result is
        /// always true.
        /// </summary>
        public bool TerminateCalculation()
        {
            *terminate = true;
            return *terminate;
        }
        public double GetProgress()
        {
            return *progress;
        }
        public string GetTaskDescription()
        {
            return new string(Module1.GetCString((ATL.br*)taskDescription));
        }
        public bool GetTerminate()
        {
            return *terminate;
        }

        #endregion Support methods of ATLA

        public void ReleaseResources()
        {
            // Finalization is suppressed because resources are released explicitly by the next
            // call.
            GC.SuppressFinalize(this);
            FinalizeResources();
        }

        /// <summary>
        /// Values combine as bits: 1 adds intensity and 2 adds RGB, so 3 reads both.
        /// </summary>
        public enum readType
        {
            readXYZ = 0,
            readXYZI = 1,
            readXYZRGB = 2,
            readXYZIRGB = 3
        };
    }
}
