using System;
using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    /// <summary>
    /// Writes a component of a document, with the components it places, to a STEP file.
    /// </summary>
    public class FISTEPExportRequest : BasicRequest
    {
        private FreewayDocument mDocument;
        private FreewayComponent mComponent;
        private String mFileName;

        public FISTEPExportRequest(FreewayDocument document, FreewayComponent component, String fileName)
        {
            mDocument = document;
            mComponent = component;
            mFileName = fileName;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // As 045's requests: the kernel's translator builds its model of the component, with
            // the components it places, and writes it; a model not built or not written fails the
            // status.
            IntPtr model = FTModelTranslator.CreateModel(mDocument, mComponent);
            if (model == IntPtr.Zero || !FTModelTranslator.WriteFile(model, mFileName, "STEP", -1))
            {
                status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE));
            }
        }
    }
}
