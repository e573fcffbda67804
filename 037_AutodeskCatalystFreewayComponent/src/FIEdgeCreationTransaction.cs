/*
 * Tracks edges newly added to a Freeway body so that undo can take them out again. The constructor
 * stores the body and the list of created edges. Undo walks that list and removes an edge from the
 * body's Edges collection only when the edge carries Freeway edge provider information whose ID
 * FIBodyUtility.IsEdge rejects.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
    public class FIEdgeCreationTransaction : FIFreewayTransaction
    {
        ///////////////////////////////////////////////////////
        /// Constructor
        public FIEdgeCreationTransaction(FreewayDocument gcFreewayDocument, FreewayBody gcFreewayBody, List<Edge> createdEdges, bool bPreview) : base(gcFreewayDocument, bPreview)
        {
            // Set only after both fields are assigned; if the constructor throws before that, the
            // finally block disposes the half-built transaction.
            bool bConstructed = false;
            try {
                this.mgcFreewayBody = gcFreewayBody;
                // Stores a reference to the caller's list rather than a copy, so later changes to
                // that list change what Undo removes.
                this.mgcListEdges = createdEdges;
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

            foreach (Edge gcEdge in this.mgcListEdges) {
                FreewayProviderInformationForEdge gcProviderEdge = ((Entity)gcEdge).ProviderInformation as FreewayProviderInformationForEdge;
                if (gcProviderEdge != null && !FIBodyUtility.IsEdge(gcProviderEdge.mEdgeID)) {
                    ((Body)(this.mgcFreewayBody)).Edges.Remove(gcEdge);
                }
            }
        }
        public override void Redo()
        {
        }
        ////////////////////////////////////////////////////////
        public override uint Size
        {
            // A fixed 100, whether the list holds one edge or many.
            get { return 100; }
        }
        /////////////////////////////////////////////////////////
        /// Member Variables
        private FreewayBody mgcFreewayBody;
        private List<Edge> mgcListEdges;
        ////////////////////////////////////////////////////////
    };
}
