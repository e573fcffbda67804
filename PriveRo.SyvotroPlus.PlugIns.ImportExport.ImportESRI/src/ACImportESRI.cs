// The ESRI grid importer that 072 (ImportESRI) creates; no part held it. It reads the ESRI ASCII grid itself and hands
// the grid layer to the storage engine (src/NativeModule.cs).
using System;
using System.Globalization;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACImportESRI
    {
        /// <summary>
        /// Reprojection target: with reproject set, the file is brought into coorSys/projection (either may be null).
        /// </summary>
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;

        private double m_progress;
        private bool m_terminate;
        private string m_taskDescription = string.Empty;

        public double GetProgress()
        {
            return m_progress;
        }

        public string GetTaskDescription()
        {
            return m_taskDescription;
        }

        public void TerminateCalculation()
        {
            m_terminate = true;
        }

        /// <summary>
        /// Nothing native is held between calls: the target systems and the layer are made and freed within each call.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// True when the file starts with an ESRI ASCII grid header.
        /// </summary>
        public bool CanImportFile(string sourceFileName)
        {
            CheckSourceFile(sourceFileName);
            using (StreamReader reader = new StreamReader(sourceFileName))
            {
                return ReadHeader(reader) != null;
            }
        }

        /// <summary>
        /// size receives the size of the grid layer the file gives (four bytes a cell); true when the destination's
        /// drive has that much free. False when the file has no grid header.
        /// </summary>
        public bool CheckImportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            GridHeader header;
            using (StreamReader reader = new StreamReader(sourceFileName))
            {
                header = ReadHeader(reader);
            }
            if (header == null)
                return false;
            size = (ulong)header.Cols * (ulong)header.Rows * 4;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Reads the grid row by row (top row first) into a new grid layer at destFileName. A file without a grid
        /// header, or with fewer values than its header gives, is ACWrongDataFormatException.
        /// </summary>
        public unsafe bool ImportData(string sourceFileName, string destFileName)
        {
            CheckSourceFile(sourceFileName);
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            IntPtr grid = IntPtr.Zero;
            try
            {
                using (StreamReader reader = new StreamReader(sourceFileName))
                {
                    GridHeader header = ReadHeader(reader);
                    if (header == null)
                        throw new ACWrongDataFormatException(sourceFileName);
                    fixed (char* dest = destFileName)
                    {
                        grid = NativeModule.CreateGridLayerFile(dest, header.Cols, header.Rows, header.XLL, header.YLL, header.Cell, header.NoData, geo, prj);
                    }
                    if (grid == IntPtr.Zero)
                        throw new ACCreateFileException(destFileName);
                    float[] row = new float[header.Cols];
                    string[] values = header.Pending;
                    int next = 0;
                    for (int r = 0; r < header.Rows; r++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        for (int c = 0; c < header.Cols; c++)
                        {
                            while (next == values.Length)
                            {
                                string line = reader.ReadLine();
                                if (line == null)
                                    throw new ACWrongDataFormatException(sourceFileName);
                                values = line.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                                next = 0;
                            }
                            row[c] = float.Parse(values[next++], CultureInfo.InvariantCulture);
                        }
                        fixed (float* cells = row)
                        {
                            NativeModule.WriteGridLayerBlock(grid, 0, r, header.Cols, 1, cells, header.Cols);
                        }
                        m_progress = 100.0 * (r + 1) / header.Rows;
                    }
                }
                return true;
            }
            finally
            {
                if (grid != IntPtr.Zero)
                    NativeModule.CloseLayerFile(grid);
                ReleaseTargetSystems(geo, prj);
            }
        }

        private static readonly char[] Separators = { ' ', '\t' };

        /// <summary>
        /// The header of an ESRI ASCII grid: ncols, nrows, xllcorner or xllcenter, yllcorner or yllcenter, cellsize and
        /// the optional NODATA_value (-9999 when absent); the first values line is kept in Pending.
        /// </summary>
        private class GridHeader
        {
            public int Cols, Rows;
            public double XLL, YLL, Cell;
            public float NoData = -9999f;
            public string[] Pending = new string[0];
        }

        /// <summary>
        /// Null when the file does not start with the header's keys.
        /// </summary>
        private static GridHeader ReadHeader(StreamReader reader)
        {
            GridHeader header = new GridHeader();
            bool xCenter = false, yCenter = false;
            int keys = 0;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] words = line.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                double value;
                if (words.Length != 2 || char.IsDigit(words[0][0]) || words[0][0] == '-'
                    || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    header.Pending = words;
                    break;
                }
                switch (words[0].ToLowerInvariant())
                {
                    case "ncols": header.Cols = (int)value; keys |= 1; break;
                    case "nrows": header.Rows = (int)value; keys |= 2; break;
                    case "xllcenter": xCenter = true; goto case "xllcorner";
                    case "xllcorner": header.XLL = value; keys |= 4; break;
                    case "yllcenter": yCenter = true; goto case "yllcorner";
                    case "yllcorner": header.YLL = value; keys |= 8; break;
                    case "cellsize": header.Cell = value; keys |= 16; break;
                    case "nodata_value": header.NoData = (float)value; break;
                    default: return null;
                }
            }
            if (keys != 31 || header.Cols <= 0 || header.Rows <= 0 || header.Cell <= 0)
                return null;
            if (xCenter)
                header.XLL -= header.Cell / 2;
            if (yCenter)
                header.YLL -= header.Cell / 2;
            return header;
        }

        private static void CheckSourceFile(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
        }

        /// <summary>
        /// The native systems of the reprojection target, through 129; zero where none is asked for.
        /// </summary>
        private void MakeTargetSystems(out IntPtr geo, out IntPtr prj)
        {
            geo = IntPtr.Zero;
            prj = IntPtr.Zero;
            if (!reproject)
                return;
            if (coorSys != null)
                geo = ReprojectionNet.CoorSysToU(coorSys);
            if (projection != null)
                prj = ReprojectionNet.ProjectionToU(projection);
        }

        private static void ReleaseTargetSystems(IntPtr geo, IntPtr prj)
        {
            if (geo != IntPtr.Zero)
                ReprojectionNet.ReleaseGeoCoorSys(geo);
            if (prj != IntPtr.Zero)
                ReprojectionNet.ReleasePrjCoorSys(prj);
        }
    }
}
