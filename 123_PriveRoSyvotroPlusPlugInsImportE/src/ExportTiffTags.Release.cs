using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff
{
    public partial class ExportTiffTags
    {
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void free(void* block);

        /// <summary>
        /// Gives the three colour tables back to the C runtime heap; each is nulled, so a second
        /// call frees nothing twice.
        /// </summary>
        private unsafe void FinalizeResources()
        {
            free(redColors);
            redColors = null;
            free(greenColors);
            greenColors = null;
            free(blueColors);
            blueColors = null;
        }

        ~ExportTiffTags()
        {
            FinalizeResources();
        }
    }
}
