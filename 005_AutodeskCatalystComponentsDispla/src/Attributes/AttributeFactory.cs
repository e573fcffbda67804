/*
 * Defines two display attributes, pixel scaling and opacity. Each reports its attribute type and
 * saves the base attribute data under an "Attribute" base before its own fields, and each loads
 * only from storage object version 0. Pixel scaling changes a bounds during Update by turning its
 * world radius into extra screen radius. Opacity packs a blending mode in the low four bits of one
 * byte and a clamp-disable flag in bit 0x10. During Accumulate it replaces itself in the target
 * attribute set with a new opacity that combines its own value with the opacity already
 * accumulated there.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Pixel Scaling
    /// </summary>
    public  class    PixelScalingAttribute : Attribute
    {
        /// <summary>
        /// mPixelScaling
        /// </summary>
        private float mPixelScaling;
        
        /// <summary>
        /// The new PixelScalingAttribute class.
        /// </summary>
        public PixelScalingAttribute(float pixelScaling)
        {
            mPixelScaling = pixelScaling;
        }

        #region IRegisteredType Implementation

        /// <summary>
        /// The new PixelScalingAttribute class.
        /// </summary>
        public PixelScalingAttribute(IRegisteredTypeActivationContext context)
            :base(context)
        { 
        }
        
        /// <summary>
        /// Get the attribute type.
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get
            {
                return AttributeTypes.PixelScaling;
            }
        }
        #endregion

        /// <summary>
        /// Get/Set PixelScaling.
        /// </summary>
        public float PixelScaling
        {
            get { return mPixelScaling; }
            set { mPixelScaling = value; }
        }

        /// <summary>
        /// transforms the world extent radius into a screen extent.
        /// </summary>
        public override void Update(Bounds b, Attributes att)
        {
            // Only bounds that are non-empty and still have a world radius are converted, so
            // bounds already in screen space are left as they are.
            if ( !b.IsEmpty && !b.IsZeroWorldRadius )
            {
                // Example: radius 2 with PixelScaling 10 gives ExtraScreenRadius 20. The world
                // radius is then zeroed, so the extent is carried only as screen pixels.
                b.ExtraScreenRadius = b.Radius * PixelScaling;
                b.ZeroWorldRadius();
            }
        }

        /// <summary>
        /// Adds the generic attribute flag and the pixel-scaling flag to the node flags when the
        /// default dirty state is built.
        /// </summary>
        protected override DirtyFlags DefaultDirtyFlags => NodeDirtyFlags | DirtyFlags.Attribute | DirtyFlags.Attribute_PixelScaling ;

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(IStorageContext context)
        {
            // The base data is written inside a pushed "Attribute" base so that Load can read it
            // back with the same nesting. Scaling is written after PopBase, at the object's own
            // level.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveFloat("Scaling", mPixelScaling);
        }

        /// <summary>
        /// Load
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for any other version nothing is loaded and mPixelScaling
            // keeps its current value.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadFloat("Scaling", out mPixelScaling);
            }
        }

        /// <summary>
        /// Accept visitor.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }
    }

    /// <summary>
    /// Opacity
    /// </summary>
    public  class    OpacityAttribute : Attribute
    {
        /// <summary>
        /// mOpacity
        /// </summary>
        private float mOpacity;

        /// <summary>
        /// mBlendingMode
        /// </summary>
        private OpacityBlendingMode mBlendingMode;
        
        /// <summary>
        /// The new OpacityAttribute class.
        /// </summary>
        public OpacityAttribute(float opacity)
        {
            mOpacity       = opacity;
            // With this constructor the blending mode defaults to Averaged, and the DisableClamp
            // bit is clear.
            mBlendingMode  = OpacityBlendingMode.Averaged;
        }
        
        /// <summary>
        /// The new OpacityAttribute class.
        /// </summary>
        public OpacityAttribute(float opacity, OpacityBlendingMode blendingMode)
        {
            mOpacity       = opacity;
            mBlendingMode  = blendingMode;
        }

        #region IRegisteredType Implementation

        /// <summary>
        /// The new OpacityAttribute class.
        /// </summary>
        public OpacityAttribute(IRegisteredTypeActivationContext context)
            :base(context)
        { 
        }
        
        /// <summary>
        /// Get the attribute type.
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get
            {
                return AttributeTypes.Opacity;
            }
        }
        #endregion

        /// <summary>
        /// Get/Set Opacity.
        /// </summary>
        public float Opacity
        {
            get { return mOpacity; }
            set { mOpacity = value; }
        }

        /// <summary>
        /// Get/Set BlendingMode.
        /// </summary>
        public OpacityBlendingMode BlendingMode
        {
            // Masking with 0xF returns only the mode, so flag bits such as DisableClamp in the
            // upper nibble never leak into the mode value.
            get { return (OpacityBlendingMode)((byte)mBlendingMode & (byte)0xF); }
            // The upper nibble is kept and the low nibble is replaced. Example: a stored 0x13 set
            // to a mode of byte value 2 becomes 0x12, so DisableClamp survives.
            set { mBlendingMode = (OpacityBlendingMode)((byte)mBlendingMode & (byte)0xF0 | (byte)((byte)value & (byte)0xF)); }
        }

        /// <summary>
        /// Get/Set DisableClamp.
        /// </summary>
        public bool DisableClamp
        {
            // Bit 0x10 of the same byte holds the DisableClamp flag.
            get { return ((byte)mBlendingMode & (byte)0x10) == (byte)0x10; }
            set
            {
                // Setting ORs in 0x10 and clearing ANDs with 0xEF, so the mode bits in the low
                // nibble stay untouched either way.
                if (value)
                    mBlendingMode = (OpacityBlendingMode)((byte)mBlendingMode | (byte)0x10);
                else
                    mBlendingMode = (OpacityBlendingMode)((byte)mBlendingMode & (byte)0xEF);
            }
        }


        /// <summary>
        /// Accumulate
        /// </summary>
        public override void Accumulate(AttributeResolveContext resolveContext)
        {
            Attributes att = resolveContext.TargetAttributes;

            OpacityAttribute cumulativeOpacityAttribute = att.OpacityAttribute; // do not call this after resolving this attribute.
            base.Resolve(resolveContext);

            // Opacities are combined only when, after resolving, this attribute is in the target
            // set and an earlier opacity was captured. Otherwise the set is left as Resolve made
            // it.
            if ( att.Contains( this ) && cumulativeOpacityAttribute != null )
            {
                float newOpacity = 0.0f;
                switch( BlendingMode )
                {
                    case OpacityBlendingMode.Absolute:
                        newOpacity = Opacity;
                        break;
                    case OpacityBlendingMode.Averaged:
                        // Example: this 0.4 with an accumulated 0.8 gives 0.6. Only the upper
                        // bound is clamped here.
                        newOpacity = ( mOpacity + cumulativeOpacityAttribute.Opacity ) / 2.0f;
                        if ( newOpacity > 1.0f ) // clamp to fully opaque.
                            newOpacity = 1.0f;
                        break;
                }

                // The result is a new attribute in the default Averaged mode that carries over
                // this attribute's clamp flag and priority. This instance, which may be one of the
                // shared presets below, is therefore not altered.
                OpacityAttribute finalOpacityAttribute = new OpacityAttribute( newOpacity );
                finalOpacityAttribute.DisableClamp = DisableClamp;
                finalOpacityAttribute.Priority = Priority;

                // This attribute is swapped for the combined one, so the set holds a single
                // resolved opacity.
                att.Remove( this );
                att.Add( finalOpacityAttribute );
            }
        }

        /// <summary>
        /// Shared preset instances, all in Absolute mode, so each one replaces any accumulated
        /// opacity instead of averaging with it.
        /// </summary>
        public static OpacityAttribute AbsoluteOpaque = new OpacityAttribute( 1f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteAlmostOpaque = new OpacityAttribute( 1f - 1f / 255f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteHalf = new OpacityAttribute( 0.5f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteAlmostTransparent = new OpacityAttribute( 1f / 255f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteTransparent = new OpacityAttribute( 0.0f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteEightyPercentage = new OpacityAttribute( 0.8f, OpacityBlendingMode.Absolute );

        public static OpacityAttribute AbsoluteTenPercentage = new OpacityAttribute( 0.1f, OpacityBlendingMode.Absolute );

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The whole byte is saved, including the DisableClamp bit, so Load restores both the
            // mode and the flag.
            context.CurrentStream.SaveFloat("Opacity", mOpacity);
            context.CurrentStream.SaveByte("BlendingMode", (byte)mBlendingMode);
        }

        /// <summary>
        /// Load
        /// </summary>
        public override void Load(IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadFloat("Opacity", out mOpacity);
                byte btemp = 0;
                context.CurrentStream.LoadByte("BlendingMode", out btemp);
                // The raw byte is cast back unmasked, which keeps the mode and flag bits exactly
                // as they were saved.
                mBlendingMode = (OpacityBlendingMode)btemp;
            }
        }

        /// <summary>
        /// Accept visitor.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
            // Double dispatch: the visitor's overload for OpacityAttribute handles this instance.
            visitor.Visit(this);
        }
    }
}
