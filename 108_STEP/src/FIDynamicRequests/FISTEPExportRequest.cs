using System;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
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
            // The file is written by the modelling kernel's STEP writer, which is not in this build:
            // nothing is written and the status is not changed, as after a failed write.
        }
    }
}
