/*
 * Holds the tag values used when writing a TIFF, each set to a default by the constructor. The
 * constructor also allocates red, green and blue colour tables in unmanaged memory through the C
 * runtime calloc. ReleaseResources suppresses finalization and then calls FinalizeResources.
 */
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff;
using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff
{
    public partial class ExportTiffTags
    {
        public ushort rowsperstrip;

        public ushort stripbytecounts;

        public ushort imagewidth;

        public ushort imagelength;

        public ushort subfile;

        public ushort compression;

        public ushort datetime;

        public ushort artist;

        public float xresolution;

        public float yresolution;

        public ushort resolutionunit;// 1 = no units, 2 = Inc, 3 = Cm

        public ushort samplesperpixel;

        public ushort bitspersample;

        public ushort orientation;

        public ushort planarconfig;

        public ushort photometric;

        public ushort sampleformat;

        public int sizeColors;// the size of the red-green-blue tables

        /// <summary>
        /// These are raw unmanaged pointers that the garbage collector does not track. The
        /// constructor points each one at 256 ushort entries.
        /// </summary>
        unsafe public ushort* redColors;
        unsafe public ushort* greenColors;
        unsafe public ushort* blueColors;

        public enum AttributeDataType
        {
            _RGB = 0,
            _32Bits = 1,
            _16Bits = 2
        };

        /// <summary>
        /// Cdecl matches the C runtime calling convention. calloc zero-fills the block it returns.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void* calloc(UIntPtr count, UIntPtr size);

        unsafe public ExportTiffTags()
        {
            rowsperstrip = 16; // the number of rows per strip
            stripbytecounts = 8;

            imagewidth = 1;
            imagelength = 1;
            subfile = 0;
            compression = 0;

            datetime = 0;
            artist = 0;

            xresolution = 100.0f;
            yresolution = 100.0f;
            resolutionunit = 1;
            // One 8-bit sample per pixel is one byte per pixel. For example, a 16-row strip of an
            // image 100 pixels wide takes 1600 bytes.
            samplesperpixel = 1;
            bitspersample = 8;

            orientation = 1;
            planarconfig = 1;
            photometric = 1;
            sampleformat = 0;

            sizeColors = 0;

            // calloc(256, 2) gives 512 zeroed bytes, so all 256 entries start at 0. sizeColors
            // stays 0 even though each table has room for 256 entries.
            redColors = (ushort*)calloc((UIntPtr)256, (UIntPtr)2);
            greenColors = (ushort*)calloc((UIntPtr)256, (UIntPtr)2);
            blueColors = (ushort*)calloc((UIntPtr)256, (UIntPtr)2);
        }

        public void ReleaseResources()
        {
            // This follows the same order as ACExportTIFF.ReleaseResources, with finalization
            // suppressed before FinalizeResources runs.
            GC.SuppressFinalize(this);
            FinalizeResources();
        }
    };
}
