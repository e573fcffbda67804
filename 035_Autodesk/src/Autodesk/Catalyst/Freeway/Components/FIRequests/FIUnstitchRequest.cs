/*
 * Gathers face references for a multi-body unstitch request in one list. The list is created empty
 * in the constructor, grown by AddFaces and emptied by ReserAllParams, so the same request object
 * can be refilled.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
	#region Using Directives

	using System.Collections.Generic;

	using Autodesk.Catalyst.Components.Core;
	using Autodesk.Catalyst.Components.Core.Utility;
	using Autodesk.Catalyst.Components.Storage;

	using Autodesk.Catalyst.Freeway.PlugIns.Objects;
	using Autodesk.Catalyst.Freeway.Components.FITag;
	using Autodesk.Catalyst.Freeway.Components.FIModeling;
	using Autodesk.Catalyst.Freeway.Components.FIRequests;
	using Autodesk.Catalyst.Freeway.PlugIns.Utils;

	#endregion

    public class FIUnstitchRequest : FIMultiBodyModificationRequest {
        private List<PathedObject> mFaces;

        public FIUnstitchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) : base(gcDocument, gcComponent, bForPreview) {
            this.mFaces = new List<PathedObject>();
        }

        public void ReserAllParams() {
            this.mFaces.Clear();
        }

        /// <summary>
        /// Appends each face in order without checking for duplicates, so adding the same face
        /// twice keeps two entries. A null faceList throws NullReferenceException in the foreach.
        /// </summary>
        public void AddFaces(List<PathedObject> faceList) {
            foreach (PathedObject face in faceList) {
                this.mFaces.Add(face);
            }
        }

        protected override void Dispose(bool b) {
            if (b) {
                try {
                    
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
