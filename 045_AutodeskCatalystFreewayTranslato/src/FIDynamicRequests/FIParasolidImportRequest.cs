using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    /// <summary>
    /// Reads a Parasolid file (text or binary) into a component of a document: opened as the document's
    /// root component, or inserted under the target node. Written from its callers (the two Parasolid
    /// translators): no part holds it. The reading is the modelling kernel's.
    /// </summary>
    public unsafe class FIParasolidImportRequest : FITranslatorImportRequest
    {
        public FIParasolidImportRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, string openFileName, bool isInsertComponent)
            : base(gcDocument, gcComponent, openFileName, isInsertComponent)
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            // As 038's SAT requests: the data goes into the document only when the file was read.
            if (LoadForeignDataIntoFTData())
            {
                PopulateFreewayDataFromFTData();
            }
        }

        protected override bool LoadForeignDataIntoFTData()
        {
            SetImportedFTModel((void*)FTModelTranslator.ReadFile(mgcFilename, "Parasolid"));
            return GetImportedFTModel() != null;
        }
    }
}
