// The TIFF importer that 072 (ImportTIFF) creates; no part held it. It reads the TIFF image and its world file (.tfw)
// itself and hands the raster layer to the storage engine (src/NativeModule.cs).
using System;
using System.Globalization;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport
{
    public class ImportTiffCore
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
        /// Nothing native is held between calls: the target systems and the layer are made and freed within each call.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// True for an uncompressed TIFF image (one strip layout, chunky samples) of 8, 16 or 32-bit samples.
        /// </summary>
        public bool CanImportFile(string sourceFileName, ImportTiffParams parameters)
        {
            CheckSourceFile(sourceFileName);
            return ReadImage(sourceFileName, parameters, false) != null;
        }

        /// <summary>
        /// size receives the size of the raster layer the image gives (four bytes a pixel); true when the destination's
        /// drive has that much free. False when the file is no image this importer reads.
        /// </summary>
        public bool CheckImportFileSize(string sourceFileName, string destFileName, ImportTiffParams parameters, ref ulong size)
        {
            CheckSourceFile(sourceFileName);
            Image image = ReadImage(sourceFileName, parameters, false);
            if (image == null)
                return false;
            size = (ulong)image.Width * (ulong)image.Height * 4;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the image into a raster layer at destFileName, placed by its world file (sourceFileName with the
        /// extension .tfw; without one, pixels of size 1 from 0, 0 up). A one-sample pixel keeps its value; a colour
        /// pixel (RGB, or a palette index with indexedColorType 1) becomes its packed colour 0xRRGGBB. The .prj beside
        /// it is not read (the stand-in engine keeps no systems).
        /// </summary>
        public unsafe bool ImportData(string sourceFileName, string destFileName, ImportTiffParams parameters)
        {
            CheckSourceFile(sourceFileName);
            m_progress = 0.0;
            m_terminate = false;
            m_taskDescription = sourceFileName;
            Image image = ReadImage(sourceFileName, parameters, true);
            if (image == null)
                throw new ACWrongDataFormatException(sourceFileName);
            double cell = 1.0, left = 0.0, top = image.Height;
            string world = Path.ChangeExtension(sourceFileName, ".tfw");
            if (File.Exists(world))
            {
                string[] lines = File.ReadAllLines(world);
                cell = double.Parse(lines[0], CultureInfo.InvariantCulture);
                left = double.Parse(lines[4], CultureInfo.InvariantCulture) - cell / 2;
                top = double.Parse(lines[5], CultureInfo.InvariantCulture) - double.Parse(lines[3], CultureInfo.InvariantCulture) / 2;
            }
            IntPtr geo, prj;
            MakeTargetSystems(parameters, out geo, out prj);
            IntPtr grid = IntPtr.Zero;
            try
            {
                fixed (char* dest = destFileName)
                {
                    grid = NativeModule.CreateGridLayerFile(dest, image.Width, image.Height, left, top - image.Height * cell, cell, float.NaN, geo, prj);
                }
                if (grid == IntPtr.Zero)
                    throw new ACCreateFileException(destFileName);
                fixed (float* cells = image.Values)
                {
                    for (int r = 0; r < image.Height; r++)
                    {
                        if (m_terminate)
                            throw new ProcessTerminatedException();
                        NativeModule.WriteGridLayerBlock(grid, 0, r, image.Width, 1, cells + (long)r * image.Width, image.Width);
                        m_progress = 100.0 * (r + 1) / image.Height;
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

        private class Image
        {
            public int Width, Height;
            public float[] Values;
        }

        /// <summary>
        /// The image of the TIFF's first directory (its pixels only when withValues); null when the file is no TIFF or
        /// an image of a kind this importer does not read (compressed, planar, or not 8, 16 or 32 bits).
        /// </summary>
        private static Image ReadImage(string fileName, ImportTiffParams parameters, bool withValues)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 8 || !((data[0] == 'I' && data[1] == 'I') || (data[0] == 'M' && data[1] == 'M')))
                return null;
            bool big = data[0] == 'M';
            Func<long, int, long> read = (offset, size) =>
            {
                long value = 0;
                for (int i = 0; i < size; i++)
                    value |= (long)data[offset + (big ? size - 1 - i : i)] << (8 * i);
                return value;
            };
            if (read(2, 2) != 42)
                return null;
            long ifd = read(4, 4);
            int count = (int)read(ifd, 2);
            System.Collections.Generic.Dictionary<int, long[]> tags = new System.Collections.Generic.Dictionary<int, long[]>();
            for (int e = 0; e < count; e++)
            {
                long entry = ifd + 2 + 12 * e;
                int type = (int)read(entry + 2, 2), size = type == 3 ? 2 : type == 4 ? 4 : 1;
                long n = read(entry + 4, 4), at = n * size > 4 ? read(entry + 8, 4) : entry + 8;
                long[] values = new long[n];
                for (long i = 0; i < n; i++)
                    values[i] = read(at + i * size, size);
                tags[(int)read(entry, 2)] = values;
            }
            Func<int, long, long> tag = (id, missing) => tags.ContainsKey(id) ? tags[id][0] : missing;
            Image image = new Image { Width = (int)tag(256, 0), Height = (int)tag(257, 0) };
            int samples = (int)tag(277, 1), bits = (int)tag(258, 1), format = (int)tag(339, 1), photometric = (int)tag(262, 1);
            if (image.Width <= 0 || image.Height <= 0 || tag(259, 1) != 1 || tag(284, 1) != 1 || !tags.ContainsKey(273)
                || (bits != 8 && bits != 16 && bits != 32))
                return null;
            if (!withValues)
                return image;
            long[] strips = tags[273];
            long rowsPerStrip = tag(278, image.Height), bytes = bits / 8, rowBytes = image.Width * samples * bytes;
            image.Values = new float[(long)image.Width * image.Height];
            for (int r = 0; r < image.Height; r++)
            {
                long row = strips[r / rowsPerStrip] + (r % rowsPerStrip) * rowBytes;
                for (int c = 0; c < image.Width; c++)
                {
                    long pixel = row + c * samples * bytes;
                    long first = read(pixel, (int)bytes);
                    float value = format == 3 && bits == 32 ? BitConverter.ToSingle(BitConverter.GetBytes((int)first), 0)
                        : format == 2 ? (bits == 8 ? (sbyte)first : bits == 16 ? (short)first : (int)first) : first;
                    if (samples >= 3)
                        value = (read(pixel, 1) << 16) | (read(pixel + bytes, 1) << 8) | read(pixel + 2 * bytes, 1);
                    else if (photometric == 3 && parameters.indexedColorType == 1 && tags.ContainsKey(320))
                    {
                        long[] map = tags[320];
                        int colours = map.Length / 3;
                        value = ((map[first] >> 8) << 16) | ((map[colours + first] >> 8) << 8) | (map[2 * colours + first] >> 8);
                    }
                    image.Values[(long)r * image.Width + c] = value;
                }
            }
            return image;
        }

        private static void CheckSourceFile(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
        }

        /// <summary>
        /// The native systems of the reprojection target, through 129; zero where none is asked for.
        /// </summary>
        private void MakeTargetSystems(ImportTiffParams parameters, out IntPtr geo, out IntPtr prj)
        {
            geo = IntPtr.Zero;
            prj = IntPtr.Zero;
            if (!parameters.reproject)
                return;
            if (parameters.coorSys != null)
                geo = ReprojectionNet.CoorSysToU(parameters.coorSys);
            if (parameters.projection != null)
                prj = ReprojectionNet.ProjectionToU(parameters.projection);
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
