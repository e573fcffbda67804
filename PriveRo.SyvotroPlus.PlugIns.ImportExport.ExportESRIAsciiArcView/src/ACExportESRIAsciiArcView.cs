// The ESRI ASCII grid exporter that 072 (ExportESRIAsc) creates; no part held it. It takes the grid layer from the storage
// engine (src/NativeModule.cs) and writes the ESRI ASCII grid itself.
using System;
using System.Globalization;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACExportESRIAsciiArcView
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
        /// Nothing native is held between calls: each layer is opened and closed within its call.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// True when the file opens as a raster layer.
        /// </summary>
        public unsafe bool CanExportFile(string sourceFileName)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            try
            {
                return ((SystemNet.SpatialDataEnum)NativeModule.GetLayerFileClass(layer) & SystemNet.SpatialDataEnum.SDRaster) == SystemNet.SpatialDataEnum.SDRaster;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
        }

        /// <summary>
        /// size receives the size of the file the layer gives (its header and up to 16 characters a cell); true when
        /// the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckExportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            int cols, rows;
            double xll, yll, cell;
            float noData;
            try
            {
                NativeModule.GetGridLayerDescription(layer, &cols, &rows, &xll, &yll, &cell, &noData);
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
            size = 200 + (ulong)cols * (ulong)rows * 16;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the grid layer (brought into the target system first, when one is asked for) as an ESRI ASCII grid:
        /// the header, then the rows top first. False when the layer is no grid.
        /// </summary>
        public unsafe bool ExportLayer(string sourceFileName, string destFileName)
        {
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr layer = OpenLayer(Reprojected(sourceFileName, destFileName));
            try
            {
                int cols, rows;
                double xll, yll, cell;
                float noData;
                NativeModule.GetGridLayerDescription(layer, &cols, &rows, &xll, &yll, &cell, &noData);
                if (cols == 0)
                    return false;
                float[] row = new float[cols];
                using (StreamWriter writer = new StreamWriter(destFileName))
                {
                    writer.NewLine = "\n";
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "ncols {0}\nnrows {1}\nxllcorner {2:R}\nyllcorner {3:R}\ncellsize {4:R}\nNODATA_value {5:R}",
                        cols, rows, xll, yll, cell, noData));
                    for (int r = 0; r < rows; r++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        fixed (float* cells = row)
                        {
                            NativeModule.ReadGridLayerBlock(layer, 0, r, cols, 1, cells, cols);
                        }
                        writer.WriteLine(string.Join(" ", Array.ConvertAll(row, v => v.ToString("R", CultureInfo.InvariantCulture))));
                        m_progress = 100.0 * (r + 1) / rows;
                    }
                }
                return true;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
        }

        private static unsafe IntPtr OpenLayer(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
            IntPtr layer;
            fixed (char* name = sourceFileName)
            {
                layer = NativeModule.OpenLayerFile(name);
            }
            if (layer == IntPtr.Zero)
                throw new ACOpenFileException(sourceFileName);
            return layer;
        }

        /// <summary>
        /// The layer to write: the source itself, or, with reproject and a target system, the source brought into
        /// that system by 129's reprojection (beside the destination, ".tmp").
        /// </summary>
        private string Reprojected(string sourceFileName, string destFileName)
        {
            if (!reproject || (coorSys == null && projection == null))
                return sourceFileName;
            string temp = destFileName + ".tmp";
            using (ReprojectionNet reprojection = new ReprojectionNet())
            {
                if (!reprojection.Reproject(sourceFileName, temp, coorSys, projection))
                    throw new ACReprojectionImpossibleException();
            }
            return temp;
        }
    }
}
