/*
 * Attribute that carries a colour and a blend factor and stores them after the base Attribute
 * state. Save writes the base inside a pushed "Attribute" scope, then Color, then Factor. Load
 * reads them back in that same order, so the two methods must change together. Accept passes the
 * attribute to the visitor's ColorBlend overload.
 */
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    public class ColorBlendAttribute : Attribute
    {
        public ColorBlendAttribute(Color color, float factor)
            :base()
        {
            mColor = color;
            mFactor = factor;
        }

        /// <summary>
        /// Used when the object is rebuilt from storage: the colour stays White and the factor 0
        /// until Load fills them.
        /// </summary>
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

        /// <summary>
        /// The base scope is popped before the own fields are written, so "Color" and "Factor" sit
        /// at this class's level and not inside the "Attribute" scope.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveColor("Color", mColor);
            context.CurrentStream.SaveFloat("Factor", mFactor);
        }

        public override void Load(IStorageContext context)
        {
            // Version 0 holds no factor, so it reloads as 0; version 1 adds the factor after the
            // colour. Other versions keep White and a factor of 0.
            ulong version = context.CurrentObject.StorageObjectVersion;
            if ((ulong)0 == version || (ulong)1 == version)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadColor("Color", out mColor);
                if ((ulong)1 == version)
                    context.CurrentStream.LoadFloat("Factor", out mFactor);
            }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// White is also what an attribute keeps when Load meets a version other than 0 or 1.
        /// </summary>
        private Color mColor = Color.White;
        private float mFactor;
    }
}
