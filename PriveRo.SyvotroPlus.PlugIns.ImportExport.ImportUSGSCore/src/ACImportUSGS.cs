// The USGS DEM importer that 072 (ImportUSGS) creates; no part held it. It reads the DEM (ASCII records A and B)
// itself and hands the grid layer to the storage engine (src/NativeModule.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACImportUSGS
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
        /// True when the file starts with a DEM's record A (its resolution and profile count).
        /// </summary>
        public bool CanImportFile(string sourceFileName)
        {
            CheckSourceFile(sourceFileName);
            return ReadDem(sourceFileName, false) != null;
        }

        /// <summary>
        /// size receives the size of the grid layer the DEM gives (four bytes a cell); true when the destination's
        /// drive has that much free. False when the file is no DEM.
        /// </summary>
        public bool CheckImportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            Dem dem = ReadDem(sourceFileName, true);
            if (dem == null)
                return false;
            size = (ulong)dem.Cols * (ulong)dem.Rows * 4;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the DEM's profiles into a grid layer at destFileName: a column a profile, each elevation (the local
        /// datum plus the value times the Z resolution) in the cell of its place; void values (-32767) and cells no
        /// profile reaches have no data.
        /// </summary>
        public unsafe bool ImportData(string sourceFileName, string destFileName)
        {
            CheckSourceFile(sourceFileName);
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            Dem dem = ReadDem(sourceFileName, true);
            if (dem == null)
                throw new ACWrongDataFormatException(sourceFileName);
            IntPtr geo, prj;
            MakeTargetSystems(out geo, out prj);
            IntPtr grid = IntPtr.Zero;
            try
            {
                fixed (char* dest = destFileName)
                {
                    grid = NativeModule.CreateGridLayerFile(dest, dem.Cols, dem.Rows, dem.Left, dem.Bottom, dem.Cell, NoData, geo, prj);
                }
                if (grid == IntPtr.Zero)
                    throw new ACCreateFileException(destFileName);
                fixed (float* cells = dem.Values)
                {
                    for (int r = 0; r < dem.Rows; r++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        NativeModule.WriteGridLayerBlock(grid, 0, r, dem.Cols, 1, cells + (long)r * dem.Cols, dem.Cols);
                        m_progress = 100.0 * (r + 1) / dem.Rows;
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

        private const float NoData = -32767f;

        private class Dem
        {
            public int Cols, Rows;
            public double Left, Bottom, Cell;
            public float[] Values;
        }

        /// <summary>
        /// The DEM in the file (its cells, top row first, only when withProfiles); null when the file is no DEM.
        /// Record A is read at its fixed places (line ends left out): the X, Y, Z resolution at 829-864 and the
        /// profile count at 871-876; each record B is its numbers in order: row, column, elevation count, 1, X and Y
        /// of its first (southern) elevation, local datum, minimum, maximum, then the elevations.
        /// </summary>
        private static Dem ReadDem(string fileName, bool withProfiles)
        {
            string text = File.ReadAllText(fileName).Replace("\r", "").Replace("\n", "").Replace('D', 'E');
            double dx, dy, dz;
            int profiles;
            if (text.Length < 1024 || !Number(text.Substring(828, 12), out dx) || !Number(text.Substring(840, 12), out dy)
                || !Number(text.Substring(852, 12), out dz) || !int.TryParse(text.Substring(870, 6).Trim(), out profiles)
                || dx <= 0 || dy <= 0 || profiles <= 0)
                return null;
            Dem dem = new Dem { Cols = profiles, Cell = dx };
            if (!withProfiles)
                return dem;
            string[] words = text.Substring(1024).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<double[]> columns = new List<double[]>();
            double top = double.MinValue;
            dem.Bottom = double.MaxValue;
            int next = 0;
            for (int p = 0; p < profiles; p++)
            {
                double[] head = new double[9];
                for (int i = 0; i < 9; i++)
                    if (next >= words.Length || !Number(words[next++], out head[i]))
                        return null;
                double[] column = new double[(int)head[2] + 3];
                column[0] = head[4];
                column[1] = head[5];
                for (int k = 0; k < (int)head[2]; k++)
                {
                    double value;
                    if (next >= words.Length || !Number(words[next++], out value))
                        return null;
                    column[k + 3] = value == NoData ? double.NaN : head[6] + value * dz;
                }
                if (p == 0)
                    dem.Left = head[4] - dx / 2;
                dem.Bottom = Math.Min(dem.Bottom, head[5] - dy / 2);
                top = Math.Max(top, head[5] + (head[2] - 0.5) * dy);
                columns.Add(column);
            }
            dem.Rows = (int)Math.Round((top - dem.Bottom) / dy);
            dem.Values = new float[(long)dem.Cols * dem.Rows];
            for (long i = 0; i < dem.Values.LongLength; i++)
                dem.Values[i] = NoData;
            for (int c = 0; c < dem.Cols; c++)
            {
                double[] column = columns[c];
                int first = (int)Math.Round((column[1] - dy / 2 - dem.Bottom) / dy);
                for (int k = 3; k < column.Length; k++)
                {
                    int row = dem.Rows - 1 - (first + k - 3);
                    if (!double.IsNaN(column[k]) && row >= 0)
                        dem.Values[(long)row * dem.Cols + c] = (float)column[k];
                }
            }
            return dem;
        }

        private static bool Number(string word, out double value)
        {
            return double.TryParse(word.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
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
