/*
 * Creates a new empty surface group on a component and records it for undo.
 * FICreateDefaultSurfaceGroupRequest.Execute builds a FreewaySurfaceGroup for the component and
 * adds it to the component's FreewaySurfaceGroups collection. It keeps the group in mNewGroup for
 * callers reading NewGroup, then builds a FICreateDefaultSurfaceGroupTransaction holding the
 * component and that same group object. Undo removes the group from the collection and Redo adds
 * the same instance back, so the group keeps its identity across undo and redo.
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
    public class FICreateDefaultSurfaceGroupRequest : BasicRequest
    {
        FreewaySurfaceGroup mNewGroup = null;
        FreewayComponent mComponent = null;
        FreewayDocument mDocument = null;

        public FICreateDefaultSurfaceGroupRequest(FreewayDocument gcDoc, FreewayComponent gcComponent)
        {
            mComponent = gcComponent;
            mDocument = gcDoc;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // The collection is read from the component when Execute runs, not when the request
            // was built.
            FreewaySurfaceGroups parent = mComponent.FreewaySurfaceGroups;
            FreewaySurfaceGroup group = new FreewaySurfaceGroup(mComponent);
            mNewGroup = group;
            parent.Add(group);

            new FICreateDefaultSurfaceGroupTransaction(mDocument, mComponent, mNewGroup, this.Preview);
        }

        /// <summary>
        /// Null until Execute has run; after that it is the group that was added.
        /// </summary>
        public FreewaySurfaceGroup NewGroup { get { return mNewGroup; } }
    }

    public class FICreateDefaultSurfaceGroupTransaction : FIFreewayTransaction
    {
        private FreewaySurfaceGroup mNewGroup = null;
        private FreewayComponent mComponent = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public FICreateDefaultSurfaceGroupTransaction(FreewayDocument gcDocument, FreewayComponent gcComponent
            , FreewaySurfaceGroup newGroup, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mNewGroup = newGroup;
                mComponent = gcComponent;
            }
            catch
            {
                this.Dispose();

                throw;
            }
        }

        public override void Undo()
        {
            // Looks the collection up on the component again instead of caching it, so it acts on
            // whatever collection the component holds at undo time.
            mComponent.FreewaySurfaceGroups.Remove(mNewGroup);
        }

        public override void Redo()
        {
            mComponent.FreewaySurfaceGroups.Add(mNewGroup);
        }

        //! This function returns the size of the transaction in bytes.
        public override uint Size
        {
            get
            {
                return 100;
            }
        }
    }
}
