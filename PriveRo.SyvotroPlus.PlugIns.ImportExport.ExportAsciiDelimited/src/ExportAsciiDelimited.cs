// The delimited ASCII point exporter that 072 (ExportASCII) creates; no part held it. It takes the point layer from the
// storage engine (src/NativeModule.cs) and writes the text file itself.
using System;
using System.Globalization;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportAsciiDelimited
{
    public class ExportAsciiDelimited
    {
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
        /// True when the file opens as a feature (point) layer.
        /// </summary>
        public unsafe bool CanExportFile(string sourceFileName, ExportAsciiDelimitedParams parameters)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            try
            {
                return ((SystemNet.SpatialDataEnum)NativeModule.GetLayerFileClass(layer) & SystemNet.SpatialDataEnum.SDFeature) == SystemNet.SpatialDataEnum.SDFeature;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
        }

        /// <summary>
        /// size receives the size of the file the layer gives (up to 24 characters a column of a point); true when
        /// the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckExportFileSize(string sourceFileName, string destFileName, ExportAsciiDelimitedParams parameters, ref ulong size)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            try
            {
                size = NativeModule.GetPointLayerCount(layer) * (ulong)Columns(parameters.typeRecord) * 24;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the point layer (brought into the target system first, when one is asked for) as one line a point,
        /// the columns space-delimited: X Y Z, then the intensity (the point's value) for XYZI and XYZIRGB, then R G B
        /// for XYZRGB and XYZIRGB (0 0 0: the layer keeps no colour).
        /// </summary>
        public unsafe bool ExportLayer(string sourceFileName, string destFileName, ExportAsciiDelimitedParams parameters)
        {
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr layer = OpenLayer(Reprojected(sourceFileName, destFileName, parameters));
            try
            {
                ulong count = NativeModule.GetPointLayerCount(layer);
                bool intensity = parameters.typeRecord == 1 || parameters.typeRecord == 3;
                bool rgb = parameters.typeRecord == 2 || parameters.typeRecord == 3;
                double* point = stackalloc double[4];
                using (StreamWriter writer = new StreamWriter(destFileName))
                {
                    writer.NewLine = "\n";
                    for (ulong i = 0; i < count; i++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        NativeModule.ReadPointLayerPoints(layer, i, 1, point);
                        string line = string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", point[0], point[1], point[2]);
                        if (intensity)
                            line += string.Format(CultureInfo.InvariantCulture, " {0:R}", point[3]);
                        if (rgb)
                            line += " 0 0 0";
                        writer.WriteLine(line);
                        m_progress = 100.0 * (i + 1) / count;
                    }
                }
                return true;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
        }

        private static int Columns(int typeRecord)
        {
            return 3 + (typeRecord == 1 || typeRecord == 3 ? 1 : 0) + (typeRecord == 2 || typeRecord == 3 ? 3 : 0);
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
        private static string Reprojected(string sourceFileName, string destFileName, ExportAsciiDelimitedParams parameters)
        {
            if (!parameters.reproject || (parameters.coorSys == null && parameters.projection == null))
                return sourceFileName;
            string temp = destFileName + ".tmp";
            using (ReprojectionNet reprojection = new ReprojectionNet())
            {
                if (!reprojection.Reproject(sourceFileName, temp, parameters.coorSys, parameters.projection))
                    throw new ACReprojectionImpossibleException();
            }
            return temp;
        }
    }
}
