using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR
{
    public unsafe partial class ACImportLiDARCore
    {
        private char[] separators;
        private int groupSize;
        private bool pyramide;

        /// <summary>
        /// The progress and the stop flag live in blocks of their own, so that a running import and
        /// the caller polling it share them; FinalizeResources frees them.
        /// </summary>
        public ACImportLiDARCore()
        {
            progress = (double*)Marshal.AllocHGlobal(sizeof(double)).ToPointer();
            *progress = 0.0;
            terminate = (bool*)Marshal.AllocHGlobal(sizeof(bool)).ToPointer();
            *terminate = false;
        }

        /// <summary>
        /// Takes the settings and reads the column layout from the file: the lines before the first
        /// row whose X, Y and Z columns hold numbers are header lines (at least countHeaderLine of
        /// them), and that row gives the number of columns. Intensity and colour are read only when
        /// their columns lie inside the row. False when no such row exists or X, Y or Z lies outside.
        /// </summary>
        public bool InitParams(string sourceFileName, ImportLiDARParams importParams)
        {
            CheckSourceFile(sourceFileName);
            sourceName = sourceFileName;
            coorSys = importParams.coorSys;
            projection = importParams.projection;
            posX = importParams.posX;
            posY = importParams.posY;
            posZ = importParams.posZ;
            posR = importParams.posR;
            posG = importParams.posG;
            posB = importParams.posB;
            posA = importParams.posIntensity;
            fixedFormat = importParams.formatIsFixed;
            separators = importParams.delimiter != 0 ? new char[] { (char)importParams.delimiter } : new char[] { ' ', '\t', ',', ';' };
            groupSize = importParams.groupSize;
            pyramide = importParams.pyramide;
            asPoint = importParams.asPoint;
            asLASPoint = importParams.asLASPoint;
            asPointZAttr = importParams.asPointZAttr;
            indexing = importParams.indexing;
            indexingZ = importParams.indexingZ;
            indexingZIntensity = importParams.indexingZIntensity;
            indexingClass = importParams.indexingClass;
            geographicControl = importParams.geographicControl;
            countHeaderLine = importParams.countHeaderLine;

            string[] row = ReadFirstRow(sourceFileName, ref countHeaderLine);
            if (row == null)
                return false;
            countColumns = row.Length;
            if (posX < 0 || posY < 0 || posZ < 0 || posX >= countColumns || posY >= countColumns || posZ >= countColumns)
                return false;
            isIntensity = posA >= 0 && posA < countColumns;
            isRGB = posR >= 0 && posG >= 0 && posB >= 0 && posR < countColumns && posG < countColumns && posB < countColumns;
            flagRead = (readType)((isIntensity ? 1 : 0) + (isRGB ? 2 : 0));
            attributesCount = (uint)((isIntensity ? 1 : 0) + (isRGB ? 1 : 0));
            // X and Y as doubles and Z as a float, as addNewMp takes them, then a float for the
            // intensity and a packed colour.
            pointZAttrSize = (uint)(2 * sizeof(double) + sizeof(float) + (isIntensity ? sizeof(float) : 0) + (isRGB ? sizeof(int) : 0));
            return true;
        }

        /// <summary>
        /// The first row after the header (as InitParams found it) must hold numbers in every column
        /// that is read. With geographic control and a geographic system without projection, X and
        /// Y must be longitude and latitude.
        /// </summary>
        public bool CanImportFile(string sourceFileName, ImportLiDARParams importParams)
        {
            CheckSourceFile(sourceFileName);
            int headerLines = countHeaderLine;
            double[] point = ParseRow(ReadFirstRow(sourceFileName, ref headerLines));
            if (point == null || headerLines != countHeaderLine)
                return false;
            if (geographicControl && coorSys != null && projection == null)
                return Math.Abs(point[0]) <= 180.0 && Math.Abs(point[1]) <= 90.0;
            return true;
        }

        /// <summary>
        /// size receives what the imported points take (rows times pointZAttrSize); true when the
        /// destination's drive has that much free.
        /// </summary>
        public bool CheckImportFileSize(string sourceFileName, string destFileName, ImportLiDARParams importParams, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            ulong rows = 0;
            using (StreamReader reader = OpenSource(sourceFileName))
            {
                SkipHeader(reader);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length != 0)
                        rows++;
                }
            }
            size = rows * pointZAttrSize;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Reads the rows once for the extent, the Z and intensity ranges and the count, lays a grid
        /// of point blocks of about groupSize points over the extent, then writes every point into
        /// its block of the new layer. The layer, its blocks, pyramid and file are the native half's.
        /// </summary>
        public bool ImportData(string sourceFileName, string destFileName, ImportLiDARParams importParams)
        {
            CheckSourceFile(sourceFileName);
            destName = destFileName;
            *terminate = false;
            *progress = 0.0;

            long count = 0;
            double left = double.MaxValue, right = double.MinValue, bottom = double.MaxValue, top = double.MinValue;
            zMin = iMin = double.MaxValue;
            zMax = iMax = double.MinValue;
            using (StreamReader reader = OpenSource(sourceFileName))
            {
                SkipHeader(reader);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    double[] point = ParseRow(SplitRow(line));
                    if (point == null)
                        continue;
                    left = Math.Min(left, point[0]);
                    right = Math.Max(right, point[0]);
                    bottom = Math.Min(bottom, point[1]);
                    top = Math.Max(top, point[1]);
                    zMin = Math.Min(zMin, point[2]);
                    zMax = Math.Max(zMax, point[2]);
                    iMin = Math.Min(iMin, point[3]);
                    iMax = Math.Max(iMax, point[3]);
                    count++;
                }
            }
            if (count == 0)
                throw new ACWrongDataFormatException("No points in " + sourceFileName);
            Intmin = (float)iMin;
            Intmax = (float)iMax;

            // Square cells holding about groupSize points each when the points are spread evenly.
            double blocks = Math.Max(1.0, Math.Ceiling((double)count / Math.Max(1, groupSize)));
            double cell = Math.Sqrt(Math.Max((right - left) * (top - bottom), 1e-12) / blocks);
            startCol = left;
            startRow = bottom;
            cellCol = cellRow = cell;
            nCols = Math.Max(1, (int)Math.Ceiling((right - left) / cell));
            nRows = Math.Max(1, (int)Math.Ceiling((top - bottom) / cell));

            GeoCoorSys* geoCoorSys = (GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
            PrjCoorSys* prjCoorSys = (PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
            SpatialAPI* layer;
            fixed (char* dest = destFileName)
            {
                layer = Module1.CreatePointLayer(dest, geoCoorSys, prjCoorSys, nCols, nRows, asLASPoint, asPointZAttr);
            }
            if (layer == null)
                throw new ACCreateFileException(destFileName);
            if (asLASPoint || asPointZAttr)
                mpsa = Module1.NewBlockStoreL(nCols * nRows);
            else
                mps = Module1.NewBlockStore(nCols * nRows);

            long done = 0;
            using (StreamReader reader = OpenSource(sourceFileName))
            {
                SkipHeader(reader);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (*terminate)
                        throw new ProcessTerminatedException();
                    double[] point = ParseRow(SplitRow(line));
                    if (point == null)
                        continue;
                    if (!addNewMp(mpNumber(point[0], point[1]), point[0], point[1], (float)point[2], (float)point[3], layer))
                        return false;
                    *progress = 100.0 * ++done / count;
                }
            }
            return Module1.SaveAndCloseLayer(layer, mps, mpsa, pyramide, progress, terminate);
        }

        private bool addNewMpL(int n, double x, double y, float z, float a, SpatialAPI* lyr)
        {
            return Module1.AddPointToBlockL(mpsa, n, x, y, z, a, lyr, groupSize);
        }

        private bool addNewMpA(int n, double x, double y, float z, float a, SpatialAPI* lyr)
        {
            return Module1.AddPointToBlock(mps, n, x, y, z, a, lyr, groupSize);
        }

        private void AddAndSavePointsZAttrBlock(SpatialAPI* layer, void* points, byte* cs, bool hasAttributes, bool keepAttributes, uint attributeSize)
        {
            Module1.PutPointsZAttr(layer, 0, points, cs, hasAttributes, keepAttributes, attributeSize, conversionParameters);
        }

        /// <summary>
        /// Frees the point blocks and their strings; each pointer is nulled, so a second call frees
        /// nothing twice.
        /// </summary>
        private void freeMps()
        {
            if (mps != null)
                Module1.DeleteBufferStore(mps, 1u);
            mps = null;
            if (mpsa != null)
                Module1.DeleteStoreGroup(mpsa, 1u);
            mpsa = null;
            if (str != null)
                Module1.DeleteStoreEntryArray(str, 1u);
            str = null;
            if (lasStr != null)
                Module1.DeleteStoreEntryArray(lasStr, 1u);
            lasStr = null;
        }

        /// <summary>
        /// Frees all native state: blocks, caches, histograms, the conversion parameters, the task
        /// text and the shared progress and stop flag.
        /// </summary>
        private void FinalizeResources()
        {
            free_all(true);
            if (conversionParameters != null)
                Module1.DeleteImportLasAttrParameters(conversionParameters, 1u);
            conversionParameters = null;
            if (taskDescription != null)
                Module1.DeleteAtlStringBuffer(taskDescription, 1u);
            taskDescription = null;
            if (progress != null)
                Marshal.FreeHGlobal(new IntPtr(progress));
            progress = null;
            if (terminate != null)
                Marshal.FreeHGlobal(new IntPtr(terminate));
            terminate = null;
        }

        ~ACImportLiDARCore()
        {
            FinalizeResources();
        }

        private static void CheckSourceFile(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
        }

        private static StreamReader OpenSource(string sourceFileName)
        {
            try
            {
                return new StreamReader(sourceFileName);
            }
            catch (Exception e)
            {
                throw new ACOpenFileException(sourceFileName, e.Message, e);
            }
        }

        private void SkipHeader(StreamReader reader)
        {
            for (int i = 0; i < countHeaderLine && reader.ReadLine() != null; i++)
            {
            }
        }

        private string[] SplitRow(string line)
        {
            return line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The first row, after headerLines lines, whose X, Y and Z hold numbers; every line before it
        /// adds to headerLines. Null when there is none.
        /// </summary>
        private string[] ReadFirstRow(string sourceFileName, ref int headerLines)
        {
            using (StreamReader reader = OpenSource(sourceFileName))
            {
                string line;
                for (int i = 0; i < headerLines; i++)
                {
                    if (reader.ReadLine() == null)
                        return null;
                }
                while ((line = reader.ReadLine()) != null)
                {
                    string[] row = SplitRow(line);
                    double value;
                    if (row.Length > Math.Max(posX, Math.Max(posY, posZ)) &&
                        double.TryParse(row[posX], NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                        double.TryParse(row[posY], NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                        double.TryParse(row[posZ], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        return row;
                    headerLines++;
                }
            }
            return null;
        }

        /// <summary>
        /// X, Y, Z and the attribute (intensity, else 0) of a row; null when a column that is read
        /// is missing or not a number.
        /// </summary>
        private double[] ParseRow(string[] row)
        {
            if (row == null)
                return null;
            double[] point = new double[4];
            int[] positions = { posX, posY, posZ, isIntensity ? posA : -1, isRGB ? posR : -1, isRGB ? posG : -1, isRGB ? posB : -1 };
            for (int i = 0; i < positions.Length; i++)
            {
                double value;
                if (positions[i] < 0)
                    continue;
                if (positions[i] >= row.Length || !double.TryParse(row[positions[i]], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return null;
                if (i < point.Length)
                    point[i] = value;
            }
            return point;
        }
    }
}
