/*
 * Records a change of physical property and material on either one component instance or one body,
 * depending on which constructor is used. Each constructor takes the earlier property and material
 * as arguments and reads the current ones from the target, so Redo restores the state at
 * construction time. Exactly one of mBody and mComponentInst is set, and Undo and Redo check this
 * before acting. For an instance, the material sits on the instance and the property sits on its
 * child definition.
 */
using Autodesk.Catalyst;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class ApplyPhysicalPropertyTransaction : FreewayTransaction
    {
        private FreewayDocument mDoc;
        private FreewayComponentInstance mComponentInst;
        private FreewayBody mBody;
        private PhysicalProperty mLastProp;
        private Material mLastMaterial;
        private PhysicalProperty mCurrentProp;
        private Material mCurrentMaterial;

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyPhysicalPropertyTransaction(FreewayDocument doc, FreewayComponentInstance inst,
            PhysicalProperty prop, Material mat, bool preview)
            : base(doc, preview)
        {
            mDoc = doc;
            mComponentInst = inst;
            mBody = null;
            mLastMaterial = mat;
            // For an instance, the current material is the instance's own, while the current
            // property comes from its child definition, so inst.Child must not be null.
            mCurrentMaterial = inst.Material;
            mLastProp = prop;
            ComponentDefinition comp = inst.Child;
            mCurrentProp = comp.PhysicalProperty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyPhysicalPropertyTransaction(FreewayDocument doc, FreewayBody body,
            PhysicalProperty prop, Material lastMaterial, bool preview)
            : base(doc, preview)
        {
            mDoc = doc;
            mBody = body;
            mComponentInst = null;
            mLastProp = prop;
            mCurrentProp = body.PhysicalProperty;
            mLastMaterial = lastMaterial;
            mCurrentMaterial = body.Material;
        }

        /// <summary>
        /// Undo
        /// </summary>
        public override void Undo()
        {
            if (mBody != null && mComponentInst == null)
                mBody.ApplyPhysicalProperty(mLastProp, mLastMaterial);

            if (mComponentInst != null && mBody == null)
            {
                mComponentInst.Material = mLastMaterial;
                // The child must be a FreewayComponent: otherwise the as cast yields null and the
                // call on the next line throws.
                FreewayComponent comp = mComponentInst.Child as FreewayComponent;
                comp.ApplyPhysicalProperty(mLastProp);
            }
        }

        /// <summary>
        /// Redo
        /// </summary>
        public override void Redo()
        {
            if (mBody != null && mComponentInst == null)
                mBody.ApplyPhysicalProperty(mCurrentProp, mCurrentMaterial);

            if (mComponentInst != null && mBody == null)
            {
                // The material is set on the instance before the property reaches the child, the
                // same order that Undo uses.
                mComponentInst.Material = mCurrentMaterial;
                FreewayComponent comp = mComponentInst.Child as FreewayComponent;
                comp.ApplyPhysicalProperty(mCurrentProp);
            }
        }

        public override uint Size
        {
            get
            {
                return 1;
            }
        }
    }
}
