namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;

    // The save hook of the ProE export request (038's export base leaves it abstract): the kernel builds
    // the translator model of the component and writes it out.
    public unsafe partial class FIProEExportRequest
    {
        protected override bool SaveFTDataToForeignData()
        {
            SetFTModel((void*)FTModelTranslator.CreateModel(mgcDocument, GetFreewayComponent()));
            return FTModelTranslator.WriteFile((System.IntPtr)GetFTModel(), mgcFilename, "ProE", -1);
        }
    }
}
