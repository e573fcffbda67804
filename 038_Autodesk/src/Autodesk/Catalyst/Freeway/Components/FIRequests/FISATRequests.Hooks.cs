using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The FT model hooks of the SAT and STL requests (the other halves of these partial classes). The
    // reading and writing is the modelling kernel's.

    public unsafe partial class FISATOpenRequest
    {
        protected override System.Boolean LoadForeignDataIntoFTData()
        {
            SetImportedFTModel((void*)FTModelTranslator.ReadFile(mgcSatFileName, "SAT"));
            return GetImportedFTModel() != null;
        }
    }

    public unsafe partial class FISATInsertComponentRequest
    {
        protected override System.Boolean LoadForeignDataIntoFTData()
        {
            SetImportedFTModel((void*)FTModelTranslator.ReadFile(mgcSatFileName, "SAT"));
            return GetImportedFTModel() != null;
        }
    }

    public unsafe partial class FISATExportRequest
    {
        protected override System.Boolean PopulateFTDataFromFreewayData()
        {
            SetFTModel((void*)FTModelTranslator.CreateModel(mgcDocument, GetFreewayComponent()));
            return GetFTModel() != null;
        }

        protected override System.Boolean SaveFTDataToForeignData()
        {
            return FTModelTranslator.WriteFile((System.IntPtr)GetFTModel(), mgcFilename, "SAT", mVersion);
        }
    }

    public unsafe partial class FISTLExportRequest
    {
        protected override System.Boolean PopulateFTDataFromFreewayData()
        {
            SetFTModel((void*)FTModelTranslator.CreateModel(mgcDocument, GetFreewayComponent()));
            return GetFTModel() != null;
        }

        protected override System.Boolean SaveFTDataToForeignData()
        {
            return FTModelTranslator.WriteFile((System.IntPtr)GetFTModel(), mgcFilename, "STL", mVersion);
        }
    }
}
