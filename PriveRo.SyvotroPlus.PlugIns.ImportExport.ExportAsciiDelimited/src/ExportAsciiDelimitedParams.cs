// Part of the delimited ASCII exporter that 072 (ExportASCII) calls; no part held it. The fields 072 sets.
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportAsciiDelimited
{
    public class ExportAsciiDelimitedParams
    {
        /// <summary>
        /// The columns written: 0 XYZ, 1 XYZI, 2 XYZRGB, 3 XYZIRGB (072's ExportASCIITypeRecord).
        /// </summary>
        public int typeRecord;
        public bool reproject;
        public CoorSys coorSys;
        public Projection projection;
    }
}
