/*
 * Records a change of one body's physical property and protein material so that it can be undone
 * and redone. The constructor takes the earlier property and material as arguments and reads the
 * current pair from the body itself. Redo therefore reapplies whatever the body held when the
 * transaction was built. Undo and Redo both go through the body's ApplyProteinPhysicalProperty,
 * passing property and material together.
 */
using Autodesk.Catalyst;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class ApplyBodyPhysicalPropTransaction : FreewayTransaction
    {
        private FreewayBody mBody;
        private PhysicalProperty mLastProp;
        private PhysicalProperty mCurrentProp;
        private ProteinMaterial mLastMaterial;
        private ProteinMaterial mCurrentMaterial;

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyBodyPhysicalPropTransaction(FreewayDocument doc, FreewayBody body, PhysicalProperty prop,
            ProteinMaterial lastMaterial, bool preview)
            : base(doc, preview)
        {
            mBody = body;
            mLastProp = prop;
            // Captured once here at construction, so Redo restores the body's state as of this
            // moment.
            mCurrentProp = body.PhysicalProperty;
            mLastMaterial = lastMaterial;
            mCurrentMaterial = body.ProteinMaterial;
        }

        /// <summary>
        /// Undo
        /// </summary>
        public override void Undo()
        {
            if (mBody != null)
               mBody.ApplyProteinPhysicalProperty(mLastProp, mLastMaterial);
        }

        /// <summary>
        /// Redo
        /// </summary>
        public override void Redo()
        {
            if (mBody != null)
               mBody.ApplyProteinPhysicalProperty(mCurrentProp, mCurrentMaterial);
        }

        public override uint Size
        {
            get
            {
                // Counts as one unit toward the undo buffer size.
                return 1;
            }
        }
    }
}
