using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The other half of FITranslatorImportRequest (whose fields and hooks are in
    // Autodesk.Catalyst.Freeway.Components.FITranslatorImportRequest.cs): its constructor and the step
    // that puts the imported model into the document.
    public abstract unsafe partial class FITranslatorImportRequest
    {
        /// <param name="gcDocument">The document the file is read into.</param>
        /// <param name="gcComponent">The component that receives the bodies (the document's root on open).</param>
        /// <param name="strFileName">The foreign file.</param>
        /// <param name="isInsertComponent">True: placed as a new component under the target node; false: opened into the component.</param>
        public FITranslatorImportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String strFileName, System.Boolean isInsertComponent)
            : base(gcDocument, gcComponent)
        {
            mgcFilename = strFileName;
            mgcDocument = gcDocument;
            mgcComponent = gcComponent;
            mgcisInsertComponent = isInsertComponent;
        }

        /// <summary>
        /// Puts the loaded model's bodies into the component, or places them as a new component under the
        /// target node; the placed instance is kept for GetInsertedComponentInstance. The kernel does the work.
        /// </summary>
        protected virtual void PopulateFreewayDataFromFTData()
        {
            mInsertedComponentInstance = FTModelTranslator.PopulateComponent((System.IntPtr)mgcImportedFTModel, mgcDocument, mgcComponent, mgcisInsertComponent, mTargetComponentNode);
        }
    }
}
