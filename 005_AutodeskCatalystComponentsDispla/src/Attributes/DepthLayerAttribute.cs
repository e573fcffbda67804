/*
 * Attaches a depth layer byte to display attributes and persists it. Save writes the base
 * attribute inside an "Attribute" section and then the byte as "Layer". Load reads them back in
 * the same order, but only for storage version 0.
 */
namespace Autodesk.Catalyst.Components.Display.Attributes
{
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using System;

    public class DepthLayerAttribute : Attribute
    {
        /// <summary>
        /// Starts at 0x80, the same value as Layers.Default, so an attribute built through the
        /// activation-context constructor keeps that layer until Load overwrites it.
        /// </summary>
        private byte mDepthLayer = 0x80;

        public DepthLayerAttribute(byte depthLayer)
        {
            // Any byte is accepted, from Lowest (0) to Highest (0xff); no check against the Layers
            // values is made.
            this.mDepthLayer = depthLayer;
        }

        public DepthLayerAttribute(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public override void Accept(IAttributeVisitor visitor)
        {
        }

        public override Attribute.AttributeTypes AttributeType
        {
            get
            {
                return Attribute.AttributeTypes.DepthLayer;
            }
        }

        public byte DepthLayer
        {
            get
            {
                return this.mDepthLayer;
            }
            set
            {
                this.mDepthLayer = value;
            }
        }

        public override bool DynamicComposite
        {
            set
            {
            }
        }

        public override void Load(IStorageContext context)
        {
            // For any storage version other than 0 nothing is read, and the layer keeps its
            // current value.
            if (0L == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadByte("Layer", out this.mDepthLayer);
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveByte("Layer", this.mDepthLayer);
        }

        /// <summary>
        /// Named byte values for DepthLayer, from Lowest (0) to Highest (0xff), with Default at
        /// 0x80 and the other named entries just above it.
        /// </summary>
        public enum Layers : byte
        {
            Default = 0x80,
            DetailViewMask = 0x88,
            Highest = 0xff,
            Lowest = 0,
            OtherAnnotations = 0x84,
            PartsList = 0x86,
            TwoDBlock = 130
        }
    }
}
