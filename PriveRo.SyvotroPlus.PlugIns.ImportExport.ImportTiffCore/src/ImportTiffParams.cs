// Part of the TIFF importer that 072 (ImportTIFF) calls; no part held it. The fields 072 sets.
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport
{
    public class ImportTiffParams
    {
        /// <summary>
        /// How an indexed-colour image is taken: 1 (072 sets it) as its colours, else as its indices.
        /// </summary>
        public int indexedColorType;
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;
    }
}
