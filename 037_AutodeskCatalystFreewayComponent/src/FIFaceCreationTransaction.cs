/*
 * Records the faces just created on a Freeway body so that undoing the step removes them. The
 * constructor keeps the body and the created-face list. Undo later goes through that list and
 * removes a face from the body's Faces collection when two things hold: the face has Freeway face
 * provider information, and FIBodyUtility.IsFace returns false for its ID.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
    public class FIFaceCreationTransaction : FIFreewayTransaction
    {
        ///////////////////////////////////////////////////////
        /// Constructor
        public FIFaceCreationTransaction(FreewayDocument gcFreewayDocument, FreewayBody gcFreewayBody, List<Face> createdFaces, bool bPreview) : base(gcFreewayDocument, bPreview)
        {
            // Stays false if an assignment throws, which makes the finally block dispose this
            // partly constructed transaction.
            bool bConstructed = false;
            try {
                this.mgcFreewayBody = gcFreewayBody;
                // The list is shared with the caller, not copied, so faces added to it afterwards
                // are also candidates for removal.
                this.mgcListFaces = createdFaces;
                bConstructed = true;
            } finally {
                if (!bConstructed) {
                    ((IDisposable)this).Dispose();
                }

            }
        }

        /////////////////////////////////////////////////////
        /// Undo Transactions
        public override void Undo()
        {
            foreach (Face gcFace in this.mgcListFaces) {
                // A face lacking Freeway face provider information yields null here and is left on
                // the body.
                FreewayProviderInformationForFace gcProviderFace = ((Entity)gcFace).ProviderInformation as FreewayProviderInformationForFace;
                if (gcProviderFace != null && !FIBodyUtility.IsFace(gcProviderFace.mFaceID)) {
                    ((Body)(this.mgcFreewayBody)).Faces.Remove(gcFace);
                }
            }
        }
        public override void Redo()
        {
        }
        ////////////////////////////////////////////////////////
        public override uint Size
        {
            // Reports 100 regardless of how many faces the list contains.
            get { return 100; }
        }
        /////////////////////////////////////////////////////////
        /// Member Variables
        private FreewayBody mgcFreewayBody;
        private List<Face> mgcListFaces;
        ////////////////////////////////////////////////////////
    };
}
