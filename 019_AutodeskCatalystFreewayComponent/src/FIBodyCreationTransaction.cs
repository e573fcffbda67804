/*
 * Undo record for bodies created in a component, together with their surface group. Undo removes
 * every body in the stored list from the component's Bodies collection. Redo first sets each
 * body's Group to the stored surface group and then adds it through AddBody, so a redone body is
 * already grouped when the component receives it.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIBodyCreationTransaction : FIFreewayTransaction
    {
        private List<FreewayBody> mgcBodies = null;

        private FreewayComponent mgcFreewayComponent = null;

        /// <summary>
        /// The same group is given to every body in the list on Redo, and Undo does not reset it.
        /// </summary>
        private FreewaySurfaceGroup mgcSurfaceGroup = null;

        public FIBodyCreationTransaction(FreewayDocument gcDocument, FreewayComponent gcFreewayComponent,
            List<FreewayBody> gcBodies, FreewaySurfaceGroup gcSurfaceGroup, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mgcBodies = gcBodies;
                mgcFreewayComponent = gcFreewayComponent;
                mgcSurfaceGroup = gcSurfaceGroup;
            }
            catch
            {
                this.Dispose();

                throw;
            }
        }

        public override void Undo()
        {
            foreach (Body body in this.mgcBodies)
            {
                mgcFreewayComponent.Bodies.Remove(body);
            }
        }

        public override void Redo()
        {
            // Bodies are re-added in list order; an empty list makes both Redo and Undo do
            // nothing.
            foreach (Body body in this.mgcBodies)
            {
                ((FreewayBody)body).Group = this.mgcSurfaceGroup;
                mgcFreewayComponent.AddBody((FreewayBody)body);
            }
        }
    }
}
