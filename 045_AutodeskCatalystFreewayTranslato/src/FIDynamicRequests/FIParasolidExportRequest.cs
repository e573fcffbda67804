using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    /// <summary>
    /// Writes a component of a document, with the components it places, to a Parasolid file. Written
    /// from its callers (the two Parasolid translators): no part holds it. The writing is the modelling
    /// kernel's.
    /// </summary>
    public unsafe class FIParasolidExportRequest : FITranslatorExportRequest
    {
        public FIParasolidExportRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, string openFileName)
            : base(gcDocument, gcComponent, openFileName)
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            // As 038's SAT export: the file is written only when the model data was prepared.
            if (PopulateFTDataFromFreewayData())
            {
                SaveFTDataToForeignData();
            }
        }

        protected override bool PopulateFTDataFromFreewayData()
        {
            SetFTModel((void*)FTModelTranslator.CreateModel(mgcDocument, GetFreewayComponent()));
            return GetFTModel() != null;
        }

        protected override bool SaveFTDataToForeignData()
        {
            return FTModelTranslator.WriteFile((System.IntPtr)GetFTModel(), mgcFilename, "Parasolid", -1);
        }
    }
}
