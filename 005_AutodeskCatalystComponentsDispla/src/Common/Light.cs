using System;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// This node defines a light on a mesh as used for mesh based lighting.
    /// </summary>
    public class Light : StorageObject, IVisitable
    {
        public enum TypeEnum
        {
            Directional,
            Point,
            Spot,
        }

        public enum DecayEnum
        {
            Off,
            Linear,
            Quadratic
        }

        public Light(IStorageProvider provider) : base(provider) { }
        public Light(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Used to define the type of this light.
        /// </summary>
        public TypeEnum Type
        {
            set
            {
                if (meType != value)
                {
                    meType = value;
                    SetDirty();
                }
            }
            get { return meType; }
        }

        /// <summary>
        /// Used to define the spot light attribute of the hotspot for this light.
        /// </summary>
        public float Hotspot
        {
            set
            {
                // Angles are limited to [0, π], which suggests radians.
                if (value < 0 || value > Math.PI)
                    throw new System.ArgumentOutOfRangeException();

                if (mfHotspot != value)
                {
                    mfHotspot = value;

                    // Ensure the falloff between the hotspot and the falloff
                    // are legal. 
                    if (mfHotspot > Falloff)
                    {
                        // This recursion ends because the falloff setter only lowers hotspot when
                        // falloff < hotspot, and that is false after this assignment.
                        Falloff = mfHotspot;
                    }

                    SetDirty();
                }
            }
            get { return mfHotspot; }
        }

        /// <summary>
        /// Used to define the spot light attribute of the falloff for this light.
        /// </summary>
        public float Falloff
        {
            set
            {
                if (value < 0 || value > Math.PI)
                    throw new System.ArgumentOutOfRangeException();

                if (mfFalloff != value)
                {
                    mfFalloff = value;
                    // The mirror rule: lowering falloff below hotspot pulls hotspot down to match,
                    // so hotspot ≤ falloff always holds after either setter.
                    if (mfFalloff < Hotspot)
                    {
                        Hotspot = mfFalloff;
                    }
                    SetDirty();
                }
            }
            get { return mfFalloff; }
        }

        /// <summary>
        /// Used to define the color of this light.
        /// </summary>
        public Color Color
        {
            set
            {
                if (mclrColor != value)
                {
                    mclrColor = value;
                    SetDirty();
                }
            }
            get { return mclrColor; }
        }

        /// <summary>
        /// Used to define the intensity of this light.
        /// </summary>
        public float Intensity
        {
            set
            {
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException();

                if (mfIntensity != value)
                {
                    mfIntensity = value;
                    SetDirty();
                }
            }
            get { return mfIntensity; }
        }

        /// <summary>
        /// Used to define whether or not this light defines a shadow.
        /// </summary>
        public bool Shadow
        {
            set
            {
                if (mbShadow != value)
                {
                    mbShadow = value;
                    SetDirty();
                }
            }
            // A shadow reports as on only when it is enabled and its amount is above zero, so
            // ShadowAmount 0 turns it off even when Shadow was set true.
            get { return mbShadow && (ShadowAmount > 0.0); }
        }

        /// <summary>
        /// Used to define the amount of a shadow for this light.
        /// </summary>
        public float ShadowAmount
        {
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                if (mfShadowAmount != value)
                {
                    mfShadowAmount = value;
                    SetDirty();
                }
            }
            get { return mfShadowAmount; }
        }

        /// <summary>
        /// Used to define the size of this light.  
        /// Most often this defines the amount of area that pixel shaders
        /// or GPU lighting should deal with on a given pixel for attenuation.
        /// </summary>
        public float Size
        {
            set
            {
                if (value < 0.0)
                    throw new System.ArgumentOutOfRangeException();

                if (mfSize != value)
                {
                    mfSize = value;
                    SetDirty();
                }
            }
            get { return mfSize; }
        }

        /// <summary>
        /// Used to define any decay on this light.
        /// </summary>
        public DecayEnum Decay
        {
            set
            {
                if (meDecay != value)
                {
                    meDecay = value;
                    SetDirty();
                }
            }
            get { return meDecay; }
        }

        /// <summary>
        /// Used to retrieve the instance of a light that this light node actually belongs to.
        /// </summary>
        public LightInstance Instance
        {
            get
            {
                return mInstance;
            }
            set
            {
                mInstance = value;
            }
        }


        /// <summary>
        /// Changes are passed on to the owning instance; a light with no instance tracks no
        /// dirtiness.
        /// </summary>
        private void SetDirty()
        {
            if (mInstance != null)
            {
                mInstance.SetDirty();
            }
        }


        #region Serialization

        /// <summary>
        /// Save the resource light.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            // Save writes the raw fields, and Load below reads them back by these same keys, so
            // the keys must stay paired.
            context.CurrentStream.SaveUInt32("LightType", ((uint)this.meType));
            context.CurrentStream.SaveFloat("HotSpot", this.mfHotspot);
            context.CurrentStream.SaveFloat("FallOff", this.mfFalloff);
            context.CurrentStream.SaveColor("Color", this.mclrColor);
            context.CurrentStream.SaveFloat("Intensity", this.mfIntensity);
            context.CurrentStream.SaveBoolean("Shadow", this.mbShadow);
            context.CurrentStream.SaveFloat("ShadowAmount", this.mfShadowAmount);
            context.CurrentStream.SaveFloat("Size", this.mfSize);
            context.CurrentStream.SaveUInt32("Decay", ((uint)this.meDecay));
        }


        /// <summary>
        /// Load the resource light.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Only storage version 0 is read; other versions leave every field at its default.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                uint val = 0;
                context.CurrentStream.LoadUInt32("LightType", out val);
                meType = (TypeEnum)val;
                // Fields are loaded directly into the backing fields, so the range checks and
                // hotspot/falloff coupling of the setters are bypassed.
                context.CurrentStream.LoadFloat("HotSpot", out this.mfHotspot);
                context.CurrentStream.LoadFloat("FallOff", out this.mfFalloff);
                context.CurrentStream.LoadColor("Color", out this.mclrColor);
                context.CurrentStream.LoadFloat("Intensity", out this.mfIntensity);
                context.CurrentStream.LoadBoolean("Shadow", out this.mbShadow);
                context.CurrentStream.LoadFloat("ShadowAmount", out this.mfShadowAmount);
                context.CurrentStream.LoadFloat("Size", out this.mfSize);
                val = 0;
                context.CurrentStream.LoadUInt32("Decay", out val);
                meDecay = (DecayEnum)val;
            }
        }
        #endregion

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        #region Private State

        private TypeEnum meType = TypeEnum.Directional;
        private float mfHotspot = 0.5f;
        private float mfFalloff = 1.0f;
        System.Drawing.Color mclrColor = System.Drawing.Color.White;
        private float mfIntensity = 1.0f;
        private bool mbShadow = false;
        private float mfShadowAmount = 1.0f;
        private float mfSize = 0.0f;
        private DecayEnum meDecay = DecayEnum.Off;

        private LightInstance mInstance = null;
        #endregion
    }
}
