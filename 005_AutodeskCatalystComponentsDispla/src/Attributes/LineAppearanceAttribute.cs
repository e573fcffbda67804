/*
 * Carries a LineAppearance for display and widens a bounds object so that thick or extended lines
 * are covered. Accept passes the attribute to a visitor. Save writes the base attribute inside an
 * "Attribute" section and then the appearance as a storage object; Load mirrors that order for
 * storage version 0 only. Update grows the extra screen radius of the bounds to cover half the
 * line weight and the longer of the two extensions.
 */
namespace Autodesk.Catalyst.Components.Display.Attributes
{
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using System;

    public class LineAppearanceAttribute : Attribute
    {
        private LineAppearance mLineAppearance;

        public LineAppearanceAttribute(LineAppearance lineAppearance)
        {
            this.mLineAppearance = lineAppearance;
        }

        public LineAppearanceAttribute(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override Attribute.AttributeTypes AttributeType
        {
            get
            {
                return Attribute.AttributeTypes.LineAppearance;
            }
        }

        public LineAppearance LineAppearance
        {
            get
            {
                return this.mLineAppearance;
            }
            set
            {
                this.mLineAppearance = value;
            }
        }

        /// <summary>
        /// Storage versions other than 0 read nothing, so the appearance keeps whatever value it
        /// already had.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            if (0L == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadStorageObject<LineAppearance>("LineAppearance", out this.mLineAppearance);
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveStorageObject<LineAppearance>("LineAppearance", this.mLineAppearance);
        }

        /// <summary>
        /// Only ever raises ExtraScreenRadius, never lowers it. Example: with weight 4,
        /// ExtensionStart 3, ExtensionEnd 1 and a starting radius of 0, the weight step gives 2 and
        /// the extension step gives max(2, 3) = 3.
        /// </summary>
        public override void Update(Bounds b, Attributes att)
        {
            // A zero or negative weight adds nothing.
            if (this.LineAppearance.Weight > 0f)
            {
                b.ExtraScreenRadius = Math.Max(b.ExtraScreenRadius, (double) (this.LineAppearance.Weight / 2f));
            }
            // The step runs when either extension is positive, and only the longer one is used.
            if ((this.LineAppearance.ExtensionStart > 0) || (this.LineAppearance.ExtensionEnd > 0))
            {
                float longestExtension = Math.Max(this.LineAppearance.ExtensionStart, this.LineAppearance.ExtensionEnd);
                b.ExtraScreenRadius = Math.Max(b.ExtraScreenRadius, (double) longestExtension);
            }
        }
    }
}
