/*
 * Describes a surface material for the display component: four colours, glossiness, opacity,
 * refraction, a diffuse and a bump texture, a bump amount and a colour-blend flag. Each value is a
 * property over a private field with a fixed starting value: black emissive and ambient, white
 * diffuse and specular, glossiness 15, opacity and refraction 1, bump amount 0, blend off.
 * Opacity, Refraction and BumpAmount clamp what they are given. Save writes every value under a
 * string key, and Load reads them back according to the stored version. A lazily built shared
 * Default material and a visitor hook that walks into the diffuse texture complete the type.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// A Material that make use an RGB color
    /// </summary>
    public class StdMaterial : Appearance, IVisitable
    {
        /// <summary>
        /// These strings are the names each value is written and read under in the storage stream,
        /// so Save and Load must use the same text, and changing one stops it matching data already
        /// saved under the old name.
        /// </summary>
        private const string KEY_EMISSIVE = "Emissive";
        private const string KEY_AMBIENT = "Ambient";
        private const string KEY_DIFFUSE = "Diffuse";
        private const string KEY_SPECULAR = "Specular";
        private const string KEY_GLOSSINESS = "Glossiness";
        private const string KEY_OPACITY = "Opacity";
        private const string KEY_REFRACTION = "Refraction";
        private const string KEY_TEXTURE = "Texture";
        private const string KEY_BUMP = "Bump";
        private const string KEY_BUMPAMOUNT = "BumpAmount";
        private const string KEY_USECOLORBLEND = "UseClorBlend";

        /// <summary>
        /// Constructor with a storage provider
        /// </summary>
        /// <param name="provider">Storage provider</param>
        public StdMaterial(IStorageProvider provider) : base(provider)
        {

        }

        /// <summary>
        /// Constructor with a stored provider and diffuse color
        /// </summary>
        /// <param name="provider">Storage provider</param>
        /// <param name="diffuseColor">Diffuse color</param>
        public StdMaterial(IStorageProvider provider, Color diffuseColor) : base(provider)
        {
            // Only the diffuse colour comes from the caller; the others keep their field defaults.
            // The int overload reaches here through Color.FromArgb, which reads the top byte as
            // alpha, so an int such as 0x00FF0000 gives a fully transparent red.
            mclrDiffuse = diffuseColor;
        }

        /// <summary>
        /// Constructor with an ARGB diffuse color
        /// </summary>
        /// <param name="provider">Storage provider</param>
        /// <param name="diffuseColor">ARGB diffuse color</param>
        public StdMaterial(IStorageProvider provider, int diffuseColor) : this(provider, Color.FromArgb(diffuseColor))
        {
        }

        /// <summary>
        /// Contructor with a type activator context
        /// </summary>
        /// <param name="context">Type Activaton Context</param>
        public StdMaterial(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets emissive color
        /// </summary>
        public Color EmissiveColor
        {
            get { return mclrEmissive; }
            set { mclrEmissive = value; }
        }

        /// <summary>
        /// Ambient color 
        /// </summary>
        public Color AmbientColor
        {
            get { return mclrAmbient; }
            set { mclrAmbient = value; }
        }

        /// <summary>
        /// Diffuse color
        /// </summary>
        public Color DiffuseColor
        {
            get { return mclrDiffuse; }
            set { mclrDiffuse = value; }
        }

        /// <summary>
        /// Specular color
        /// </summary>
        public Color SpecularColor
        {
            get { return mclrSpecular; }
            set { mclrSpecular = value; }
        }

        /// <summary>
        /// Material glossiness
        /// </summary>
        public float Glossiness
        {
            get { return mfGlossiness; }
            set { mfGlossiness = value; }
        }

        /// <summary>
        /// Material opacity. Ranges from 0 to 1
        /// </summary>
        public float Opacity
        {
            get { return mfOpacity; }
            set
            {
                // Clamps into 0..1: 1.5 is stored as 1 and -0.2 as 0. NaN fails both tests and is
                // stored as given.
                if (value < 0)
                {
                    value = 0.0f;
                }
                if (value > 1)
                {
                    value = 1.0f;
                }
                mfOpacity = value;
            }
        }

        /// <summary>
        /// Material refraction. Minimum of 1
        /// </summary>
        public float Refraction
        {
            get { return mfRefraction; }
            set
            {
                // Raises anything below 1 to 1, so 0.8 becomes 1; there is no upper limit.
                if (value < 1.0)
                {
                    value = 1.0f;
                }
                mfRefraction = value;
            }
        }

        /// <summary>
        /// Diffuse texture
        /// </summary>
        public Texture DiffuseTexture
        {
            get { return (Texture)mtexDiffuse; }
            // The field holds a StorageObjectHandle, which is what Save and Load persist, and the
            // casts here convert between that handle and the Texture.
            set { mtexDiffuse = (StorageObjectHandle<Texture>)value; }
        }

        /// <summary>
        /// Bump texture
        /// </summary>
        public Texture BumpTexture
        {
            get { return (Texture)mtexBump; }
            set { mtexBump = (StorageObjectHandle<Texture>)value; }
        }

        /// <summary>
        /// Bump amount. Ranges from -10 to 10
        /// </summary>
        public float BumpAmount
        {
            get { return mfBumpAmount; }
            set
            {
                // Clamps into -10..10: 12 becomes 10 and -15 becomes -10.
                if (value < -10)
                {
                    value = -10.0f;
                }
                if (value > 10)
                {
                    value = 10.0f;
                }
                mfBumpAmount = value;
            }
        }

        /// <summary>
        /// Whether to use color blend
        /// </summary>
        public bool UseColorBlend
        {
            get { return mbUseColorBlend; }
            set { mbUseColorBlend = value; }
        }

        public static StdMaterial Default
        {
            get
            {
                // Created on first access with the global storage provider, then shared by every
                // caller.
                if (null == mDefault)
                {
                    mDefault = new StdMaterial(GlobalStorageProvider.Instance);
                }
                // These three values are written again on every access, so a caller's change to
                // them on the shared instance lasts only until the next read of Default, while
                // changes to any other property stay.
                mDefault.AmbientColor = Color.FromArgb(191, 191, 191); // light grey
                mDefault.DiffuseColor = Color.FromArgb(191, 191, 191); // light grey
                mDefault.Opacity = 1;
                return mDefault;
            }
        }

        /// <summary>
        /// Emissive color
        /// </summary>
        private Color mclrEmissive = Color.Black;
        /// <summary>
        /// Ambient color
        /// </summary>
        private Color mclrAmbient = Color.Black;
        /// <summary>
        /// Diffuse color
        /// </summary>
        private Color mclrDiffuse = Color.White;
        /// <summary>
        /// Specular color
        /// </summary>
        private Color mclrSpecular = Color.White;
        /// <summary>
        /// Glossiness
        /// </summary>
        private float mfGlossiness = 15;
        /// <summary>
        /// Opacity
        /// </summary>
        private float mfOpacity = 1.0f;
        /// <summary>
        /// Refraction
        /// </summary>
        private float mfRefraction = 1.0f;
        /// <summary>
        /// Diffuse texture
        /// </summary>
        private StorageObjectHandle<Texture> mtexDiffuse;
        /// <summary>
        /// Bump texture
        /// </summary>
        private StorageObjectHandle<Texture> mtexBump;
        /// <summary>
        /// Bump amount
        /// </summary>
        private float mfBumpAmount;
        /// <summary>
        /// Default Material
        /// </summary>
        private static StdMaterial mDefault;
        /// <summary>
        /// whether to use color blend
        /// </summary>
        private bool mbUseColorBlend;

        /// <summary>
        /// Save this object
        /// </summary>
        /// <param name="context">Storage context</param>
        public override void Save(IStorageContext context)
        {
            // Writes all eleven values in the same key order that the version 1 branch of Load
            // reads them, so a value added here needs a matching read there.
            context.CurrentStream.SaveColor(KEY_EMISSIVE, mclrEmissive);
            context.CurrentStream.SaveColor(KEY_AMBIENT, mclrAmbient);
            context.CurrentStream.SaveColor(KEY_DIFFUSE, mclrDiffuse);
            context.CurrentStream.SaveColor(KEY_SPECULAR, mclrSpecular);
            context.CurrentStream.SaveFloat(KEY_GLOSSINESS, mfGlossiness);
            context.CurrentStream.SaveFloat(KEY_OPACITY, mfOpacity);
            context.CurrentStream.SaveFloat(KEY_REFRACTION, mfRefraction);
            context.CurrentStream.SaveHandle<Texture>(KEY_TEXTURE, mtexDiffuse);
            context.CurrentStream.SaveHandle<Texture>(KEY_BUMP, mtexBump);
            context.CurrentStream.SaveFloat(KEY_BUMPAMOUNT, mfBumpAmount);
            context.CurrentStream.SaveBoolean(KEY_USECOLORBLEND, mbUseColorBlend);
        }
        /// <summary>
        /// Load serialized object
        /// </summary>
        /// <param name="context">Storage context</param>
        public override void Load(IStorageContext context)
        {
            // This branch reads no colour-blend value and sets the flag to false instead. A
            // version other than 0 or 1 matches neither branch, so nothing is read and every field
            // keeps its current value.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.LoadColor(KEY_EMISSIVE, out mclrEmissive);
                context.CurrentStream.LoadColor(KEY_AMBIENT, out mclrAmbient);
                context.CurrentStream.LoadColor(KEY_DIFFUSE, out mclrDiffuse);
                context.CurrentStream.LoadColor(KEY_SPECULAR, out mclrSpecular);
                context.CurrentStream.LoadFloat(KEY_GLOSSINESS, out mfGlossiness);
                // Loaded values go straight into the fields, so the range clamping in the Opacity,
                // Refraction and BumpAmount setters does not apply to them.
                context.CurrentStream.LoadFloat(KEY_OPACITY, out mfOpacity);
                context.CurrentStream.LoadFloat(KEY_REFRACTION, out mfRefraction);
                context.CurrentStream.LoadHandle(KEY_TEXTURE, out mtexDiffuse);
                context.CurrentStream.LoadHandle(KEY_TEXTURE, out mtexBump);
                context.CurrentStream.LoadFloat(KEY_BUMPAMOUNT, out mfBumpAmount);
                mbUseColorBlend = false;
            }
            else if (1 == context.CurrentObject.StorageObjectVersion)
            {
                // This branch reads the full layout that Save writes, including the colour-blend
                // flag.
                context.CurrentStream.LoadColor(KEY_EMISSIVE, out mclrEmissive);
                context.CurrentStream.LoadColor(KEY_AMBIENT, out mclrAmbient);
                context.CurrentStream.LoadColor(KEY_DIFFUSE, out mclrDiffuse);
                context.CurrentStream.LoadColor(KEY_SPECULAR, out mclrSpecular);
                context.CurrentStream.LoadFloat(KEY_GLOSSINESS, out mfGlossiness);
                context.CurrentStream.LoadFloat(KEY_OPACITY, out mfOpacity);
                context.CurrentStream.LoadFloat(KEY_REFRACTION, out mfRefraction);
                context.CurrentStream.LoadHandle(KEY_TEXTURE, out mtexDiffuse);
                context.CurrentStream.LoadHandle(KEY_BUMP, out mtexBump);
                context.CurrentStream.LoadFloat(KEY_BUMPAMOUNT, out mfBumpAmount);
                context.CurrentStream.LoadBoolean(KEY_USECOLORBLEND, out mbUseColorBlend);
            }
        }

        // IVisitable
        void IVisitable.Accept(VisitorContext context)
        {
            // The material is visited first and then pushed onto the context, so that the diffuse
            // texture is visited as its child. The Pop afterwards balances that Push.
            context.VisitThis(this);
            context.Push(this);
            context.VisitChild(DiffuseTexture);
            context.Pop();
        }
        // end IVisitable
    }
}
