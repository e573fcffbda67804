using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Writes the document's drawing to the file (as a copy under a new name when isSaveAs); the
    /// document's storage then names that file.
    /// </summary>
    public class FIFileSaveRequest
    {
        private FreewayDocument mDocument;
        private string mFileName;
        private bool mIsSaveAs;

        public FIFileSaveRequest(FreewayDocument document, string fileName)
            : this(document, fileName, false)
        {
        }

        public FIFileSaveRequest(FreewayDocument document, string fileName, bool isSaveAs)
        {
            mDocument = document;
            mFileName = fileName;
            mIsSaveAs = isSaveAs;
        }

        public void Execute(out FreewayStatus status)
        {
            if (!FIRealDwg.SaveDWG(mDocument, mFileName, mIsSaveAs, out status) && status.IsOK())
            {
                status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_FILE_SAVE_FAILED));
            }
            if (status.IsOK())
            {
                mDocument.Storage.Filename = mFileName;
            }
        }
    }
}
