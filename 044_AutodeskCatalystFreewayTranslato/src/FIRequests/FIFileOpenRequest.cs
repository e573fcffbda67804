using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Opens a drawing the modeller wrote (its document guid is the modeller's) as a new document
    /// of the modeller's type; the drawing itself is read by the drawing library.
    /// </summary>
    public class FIFileOpenRequest
    {
        private Documents mDocuments;
        private string mFileName;
        private bool mVisible;
        private FreewayDocument mDocument;

        public FIFileOpenRequest(Documents documents, string fileName, Guid fileGuid, bool visible)
        {
            mDocuments = documents;
            mFileName = fileName;
            mVisible = visible;
        }

        public void Execute(out FreewayStatus status)
        {
            mDocument = mDocuments.Add(Globals.RegisteredTypes.FreewayDocument, mVisible) as FreewayDocument;
            FIRealDwg.LoadDWG(mDocument, mFileName, false, out status, false);
        }

        /// <summary>The document the file was opened as.</summary>
        public FreewayDocument GetFreewayDocument()
        {
            return mDocument;
        }
    }
}
