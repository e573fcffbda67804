using System;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff
{
    public partial class ACExportTIFF
    {
        /// <summary>
        /// True when the file opens as a raster layer.
        /// </summary>
        public unsafe bool CanExportFile(string sourceFileName)
        {
            ACLayer* layer = OpenLayer(sourceFileName);
            try
            {
                return (ACSdeNet.LayerType(new IntPtr(layer)) & SystemNet.SpatialDataEnum.SDRaster) == SystemNet.SpatialDataEnum.SDRaster;
            }
            finally
            {
                Module1.CloseLayer(layer);
            }
        }

        /// <summary>
        /// size receives the image's size (width times length times the bytes per pixel of eaType);
        /// true when the destination's drive has that much free.
        /// </summary>
        public unsafe bool CheckExportFileSize(string sourceFileName, string destFileName, ref ulong size)
        {
            ACLayer* layer = OpenLayer(sourceFileName);
            int width, height;
            try
            {
                Module1.GetGridSize(layer, &width, &height);
            }
            finally
            {
                Module1.CloseLayer(layer);
            }
            ExportTiffTags tags = CreateTags(width, height);
            size = (ulong)width * (ulong)height * tags.samplesperpixel * tags.bitspersample / 8;
            tags.ReleaseResources();
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Writes the raster layer to a TIFF file with the tags of eaType, first reprojecting it into
        /// coorSys and projection when reproject is set and either is given.
        /// </summary>
        public unsafe bool ExportLayer(string sourceFileName, string destFileName)
        {
            m_sourceName = sourceFileName;
            m_descriptionGet = false;
            m_progress = 0.0;
            terminate = false;
            ACLayer* layer = OpenLayer(sourceFileName);
            try
            {
                if (reproject && (coorSys != null || projection != null))
                {
                    reprojectTool = new ReprojectionNet();
                    IntPtr terminateBool = IntPtr.Zero;
                    IntPtr reprojected = reprojectTool.Reproject(new IntPtr(layer), destFileName + ".tmp", coorSys, projection, 1, ref terminateBool);
                    Module1.CloseLayer(layer);
                    layer = (ACLayer*)reprojected.ToPointer();
                    if (terminate)
                        throw new ProcessTerminatedException();
                    if (layer == null)
                        throw new ACReprojectionImpossibleException();
                }
                int width, height;
                Module1.GetGridSize(layer, &width, &height);
                ExportTiffTags tags = CreateTags(width, height);
                try
                {
                    bool result;
                    fixed (char* dest = destFileName)
                    fixed (double* progressPtr = &m_progress)
                    fixed (bool* terminatePtr = &terminate)
                    {
                        result = Module1.WriteTiff(layer, dest, tags.imagewidth, tags.imagelength, tags.samplesperpixel, tags.bitspersample,
                            tags.photometric, tags.sampleformat, tags.redColors, tags.greenColors, tags.blueColors, tags.sizeColors, progressPtr, terminatePtr);
                    }
                    if (terminate)
                        throw new ProcessTerminatedException();
                    return result;
                }
                finally
                {
                    tags.ReleaseResources();
                }
            }
            finally
            {
                Module1.CloseLayer(layer);
            }
        }

        /// <summary>
        /// RGB: three 8-bit samples; 32 bits: one floating-point sample; 16 bits: one unsigned
        /// sample.
        /// </summary>
        private ExportTiffTags CreateTags(int width, int height)
        {
            ExportTiffTags tags = new ExportTiffTags();
            tags.imagewidth = (ushort)width;
            tags.imagelength = (ushort)height;
            switch (eaType)
            {
                case ExportTiffTags.AttributeDataType._RGB:
                    tags.samplesperpixel = 3;
                    tags.bitspersample = 8;
                    tags.photometric = 2;
                    break;
                case ExportTiffTags.AttributeDataType._32Bits:
                    tags.bitspersample = 32;
                    tags.sampleformat = 3;
                    break;
                case ExportTiffTags.AttributeDataType._16Bits:
                    tags.bitspersample = 16;
                    tags.sampleformat = 1;
                    break;
            }
            return tags;
        }

        private static unsafe ACLayer* OpenLayer(string sourceFileName)
        {
            if (!File.Exists(sourceFileName))
                throw new ACFileNotFoundException(sourceFileName);
            ACLayer* layer;
            fixed (char* name = sourceFileName)
            {
                layer = Module1.OpenLayer(name);
            }
            if (layer == null)
                throw new ACOpenFileException(sourceFileName);
            return layer;
        }

        private void FinalizeResources()
        {
            if (reprojectTool != null)
                reprojectTool.Dispose();
            reprojectTool = null;
        }

        ~ACExportTIFF()
        {
            FinalizeResources();
        }
    }
}
