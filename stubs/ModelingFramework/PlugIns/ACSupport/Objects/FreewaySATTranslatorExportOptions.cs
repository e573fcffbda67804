// Stand-in for the modelling framework's ACIS support plug-in: the options of its SAT export
// (format version and what is written besides the geometry).
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.PlugIns.ACSupport.Objects
{
    public class FreewaySATTranslatorExportOptions : TranslatorExportOptions
    {
        public int ExportVersion { get; set; }

        public bool ExportMaterial { get; set; }

        public bool ExportColor { get; set; }

        public bool ExportOccurencePath { get; set; }

        public bool ExportGeometryIds { get; set; }
    }
}
