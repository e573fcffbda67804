/*
 * A persistable line style that holds a weight and a color. Each property setter raises the base
 * Style's update notification. Save and Load write and read the base Style data inside a pushed
 * "Style" scope, then this class's two named values. CopyFrom copies from another LineStyle
 * through those same setters.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    public class LineStyle : Style, ILineStyle
    {
        private float mWeight;
        private Color mColor;

        public LineStyle(IStorageProvider provider)
            : base(provider)
        {
            // New styles start at weight 2 and black. The activation-context constructor sets
            // neither, so the fields stay at 0 and default(Color) until Load fills them.
            mWeight = 2f;
            mColor = Color.Black;
        }

        public LineStyle(IRegisteredTypeActivationContext context)
            : base(context)
        {

        }

        public float LineWeight
        {
            get => mWeight;
            set
            {
                mWeight = value;

                // This fires on every assignment, even when the value is unchanged, and always
                // with flag kNone.
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        public Color LineColor
        {
            get => mColor;
            set
            {
                mColor = value;

                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Style");
            base.Save(context);
            context.CurrentStream.PopBase();

            // The base data is written first, in its own scope, and Load reads it back in the same
            // order. The names must match the keys Load uses.
            context.CurrentStream.SaveFloat("mWeight", mWeight);
            context.CurrentStream.SaveColor("mColor", mColor);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;

            // Only version 0 is read. Any other version leaves all fields, base data included, as
            // the constructor left them.
            if (0 == version)
            {
                context.CurrentStream.PushBase("Style");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadFloat("mWeight", out mWeight);
                context.CurrentStream.LoadColor("mColor", out mColor);
            }
        }

        public override void CopyFrom(Style source)
        {
            LineStyle lineSource = source as LineStyle;
            if (lineSource != null)
            {
                // Copying goes through the properties, so two update notifications fire.
                // EventEnable is copied last, so this object's own setting is in effect while they
                // fire. A source that is not a LineStyle changes nothing.
                this.LineColor = lineSource.LineColor;
                this.LineWeight = lineSource.LineWeight;
                this.EventEnable = lineSource.EventEnable;
            }
        }
    }
}
