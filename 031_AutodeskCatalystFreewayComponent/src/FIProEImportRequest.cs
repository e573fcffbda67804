namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Reads a ProE/Granite file (*.g) into a component of a document: opened as the document's root
    /// component, or inserted under the target node. Written from its caller (046's GraniteTranslator):
    /// no part holds it. The reading is the modelling kernel's.
    /// </summary>
    public unsafe class FIProEImportRequest : FITranslatorImportRequest
    {
        public FIProEImportRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, string openFileName, bool isInsertComponent)
            : base(gcDocument, gcComponent, openFileName, isInsertComponent)
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            // As the SAT requests: the data goes into the document only when the file was read.
            if (LoadForeignDataIntoFTData())
            {
                PopulateFreewayDataFromFTData();
            }
        }

        protected override bool LoadForeignDataIntoFTData()
        {
            SetImportedFTModel((void*)FTModelTranslator.ReadFile(mgcFilename, "ProE"));
            return GetImportedFTModel() != null;
        }
    }
}
