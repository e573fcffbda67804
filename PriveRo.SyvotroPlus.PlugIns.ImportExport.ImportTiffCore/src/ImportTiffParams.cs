// Part of the TIFF importer that 072 (ImportTIFF) calls; no part held it. The fields 072 sets.
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport
{
    public class ImportTiffParams
    {
        /// <summary>
        /// How an indexed-colour image is taken; 072 sets 1. Handed to the native reader.
        /// </summary>
        public int indexedColorType;
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;
    }
}
