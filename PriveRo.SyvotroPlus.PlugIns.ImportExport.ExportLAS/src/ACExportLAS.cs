// The LAS exporter that 072 (ExportLAS) creates; no part held it. It takes the point layer from the storage engine
// (src/NativeModule.cs) and writes the LAS file itself.
using System;
using System.IO;
using System.Text;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace SYVOTRO.Solvers
{
    public class ACExportLAS
    {
        /// <summary>
        /// The LAS point data format written (0 to 3); 072 passes 2.
        /// </summary>
        public ACExportLAS(int format)
        {
            m_format = format;
        }

        private int m_format;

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
        /// True when the file opens as a feature (point) layer.
        /// </summary>
        public unsafe bool CanExportFile(string sourceFileName)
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
        /// size receives the size of the file the layer gives (the header and a record a point); true when the
        /// destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckExportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            IntPtr layer = OpenLayer(sourceFileName);
            try
            {
                size = HeaderSize + NativeModule.GetPointLayerCount(layer) * RecordLength;
            }
            finally
            {
                NativeModule.CloseLayerFile(layer);
            }
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the point layer (brought into the target system first, when one is asked for) as a LAS 1.2 file of
        /// the point format given at construction: X, Y, Z at a precision of 0.001 from the points' minimum, the
        /// point's value as the intensity (0 to 65535).
        /// </summary>
        public unsafe bool ExportLayer(string sourceFileName, string destFileName)
        {
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            IntPtr layer = OpenLayer(Reprojected(sourceFileName, destFileName));
            try
            {
                ulong count = NativeModule.GetPointLayerCount(layer);
                double[] points = new double[4 * count];
                fixed (double* p = points)
                {
                    NativeModule.ReadPointLayerPoints(layer, 0, count, p);
                }
                double[] min = { double.MaxValue, double.MaxValue, double.MaxValue }, max = { double.MinValue, double.MinValue, double.MinValue };
                for (ulong i = 0; i < count; i++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        min[c] = Math.Min(min[c], points[4 * i + (ulong)c]);
                        max[c] = Math.Max(max[c], points[4 * i + (ulong)c]);
                    }
                }
                if (count == 0)
                    min = max = new double[3];
                using (BinaryWriter writer = new BinaryWriter(File.Create(destFileName)))
                {
                    WriteHeader(writer, count, min, max);
                    byte[] record = new byte[RecordLength];
                    for (ulong i = 0; i < count; i++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        for (int c = 0; c < 3; c++)
                            BitConverter.GetBytes((int)Math.Round((points[4 * i + (ulong)c] - min[c]) / Scale)).CopyTo(record, 4 * c);
                        BitConverter.GetBytes((ushort)Math.Max(0.0, Math.Min(65535.0, Math.Round(points[4 * i + 3])))).CopyTo(record, 12);
                        writer.Write(record);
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

        private const double Scale = 0.001;

        private const uint HeaderSize = 227;

        /// <summary>
        /// Point formats 0 to 3: the base record (20 bytes), with the GPS time (1, 3) and the colour (2, 3).
        /// </summary>
        private uint RecordLength
        {
            get { return 20u + ((m_format & 1) != 0 ? 8u : 0u) + ((m_format & 2) != 0 ? 6u : 0u); }
        }

        /// <summary>
        /// The public header block of a LAS 1.2 file, no variable length records.
        /// </summary>
        private void WriteHeader(BinaryWriter writer, ulong count, double[] min, double[] max)
        {
            byte[] header = new byte[HeaderSize];
            Encoding.ASCII.GetBytes("LASF").CopyTo(header, 0);
            header[24] = 1;
            header[25] = 2;
            BitConverter.GetBytes((ushort)HeaderSize).CopyTo(header, 94);
            BitConverter.GetBytes(HeaderSize).CopyTo(header, 96);
            header[104] = (byte)m_format;
            BitConverter.GetBytes((ushort)RecordLength).CopyTo(header, 105);
            BitConverter.GetBytes((uint)count).CopyTo(header, 107);
            BitConverter.GetBytes((uint)count).CopyTo(header, 111);
            for (int c = 0; c < 3; c++)
            {
                BitConverter.GetBytes(Scale).CopyTo(header, 131 + 8 * c);
                BitConverter.GetBytes(min[c]).CopyTo(header, 155 + 8 * c);
                BitConverter.GetBytes(max[c]).CopyTo(header, 179 + 16 * c);
                BitConverter.GetBytes(min[c]).CopyTo(header, 187 + 16 * c);
            }
            writer.Write(header);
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
