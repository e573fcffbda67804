/*
 * Attribute holding one flag, ShadowCast, which starts as true and is stored under the key "Cast"
 * after the base Attribute state in a pushed "Attribute" scope.
 */
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    public class ShadowCastAttribute : Attribute
    {
        public ShadowCastAttribute(bool shadowCast)
            : base()
        {
            mShadowCast = shadowCast;
        }

        public ShadowCastAttribute(Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override AttributeTypes AttributeType { get { return AttributeTypes.ShadowCast; } }

        public bool ShadowCast
        {
            get { return mShadowCast; }
            set { mShadowCast = value; }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveBoolean("Cast", mShadowCast);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for any other version neither the base state nor the flag is
            // loaded, and ShadowCast stays true.
            if ((ulong)0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadBoolean("Cast", out mShadowCast);
            }
        }

        /// <summary>
        /// Empty, so attribute visitors never receive this attribute.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }

        private bool mShadowCast = true;
    }
}
