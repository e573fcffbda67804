using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Blends a colour into the rendered result by the given factor.
    /// </summary>
    public class ColorBlendAttribute : Attribute
    {
        public ColorBlendAttribute(Color color, float factor)
            :base()
        {
            mColor = color;
            mFactor = factor;
        }

        public ColorBlendAttribute( Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context )
            :base( context )
        {
        }

        public override AttributeTypes AttributeType { get { return AttributeTypes.ColorBlend; } }

        public Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public float Factor
        {
            get { return mFactor; }
            set { mFactor = value; }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            // Only the colour is persisted. Factor is not saved, so it reloads as 0.
            context.CurrentStream.SaveColor("Color", mColor);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read. Other versions keep White and a factor of 0.
            if ((ulong)0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadColor("Color", out mColor);
            }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// White is the default for instances created through the activation context.
        /// </summary>
        private Color mColor = Color.White;
        private float mFactor;
    }
}
