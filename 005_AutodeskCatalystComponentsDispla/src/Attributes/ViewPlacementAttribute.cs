/*
 * Instruction attribute that moves an object's world-space bounding radius into its extra screen
 * radius, so the object's bounds are measured on screen and not in the world. It marks bounds and
 * volume dirty along with the node flags, and it stores nothing beyond the base Attribute state.
 */
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using System;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    public class ViewPlacementAttribute : Attribute
    {
        public ViewPlacementAttribute()
            : base()
        {
        }

        public ViewPlacementAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override AttributeTypes AttributeType { get { return AttributeTypes.ViewPlacement; } }

        public override void Update(Bounds b, Attributes att)
        {
            // Skipped for empty bounds or a world radius that is already zero, so running Update
            // again does not add the radius a second time.
            if (!b.IsEmpty && !b.IsZeroWorldRadius)
            {
                // For example, Radius 2 and ExtraScreenRadius 3 give max(5, 2) = 5; Max keeps the
                // result at least Radius when ExtraScreenRadius is negative. The world radius is
                // then zeroed.
                b.ExtraScreenRadius = Math.Max(b.ExtraScreenRadius + b.Radius, b.Radius);
                b.ZeroWorldRadius();
            }
        }

        /// <summary>
        /// Adding BoundsDirty and VolumeDirty makes a change to this attribute trigger a new bounds
        /// and volume computation.
        /// </summary>
        protected override DirtyFlags DefaultDirtyFlags { get { return NodeDirtyFlags | DirtyFlags.BoundsDirty | DirtyFlags.VolumeDirty; } }

        public override AttributeClassifications AttributeClassification { get { return AttributeClassifications.Instruction; } }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            // Other versions skip even the base state, which then stays as the activation
            // constructor left it.
            if ((ulong)0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
