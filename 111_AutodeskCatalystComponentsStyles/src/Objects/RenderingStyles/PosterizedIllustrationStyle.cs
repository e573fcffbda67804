/*
 * A rendering style for posterized illustration. It holds edge and silhouette drawing options, a
 * grayscale switch, a handle to a ColorBlend and a posterization level. Its properties read and
 * write the fields directly and raise no notifications. OnClone copies every field into a new
 * instance that shares the Document and UniqueIdentifier. Save and Load persist the base
 * RenderingStyle data in a pushed scope, followed by the named values. The ISupportOverrideColor
 * members expose the blend's color, and they build a clone whose blend is replaced by a given
 * color.
 */
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
    /// <summary>
    /// posterized illustration style 
    /// </summary>
    public class PosterizedIllustrationStyle : RenderingStyle, ISupportOverrideColor
    {
        private bool mShowEdges = false;
        private Color mEdgeColor = Color.Black;
        private float mEdgeWidth = 1.0f;

        private bool mShowSilhouette = false;
        private Color mSilhouetteColor = Color.Black;
        private float mSilhouetteWidth = 2.0f;

        private bool mGrayScale = false;
        /// <summary>
        /// This handle stays null until it is set or loaded. The ColorBlend property converts
        /// between it and ColorBlend implicitly. ISupportOverrideColor.Color treats null as
        /// Color.Empty.
        /// </summary>
        private StorageObjectHandle<ColorBlend> mColorBlend;

        /// <summary>
        /// The default is 1, and the setter applies no range check.
        /// </summary>
        private int mPosterizationLevel = 1;

        public PosterizedIllustrationStyle(IStorageProvider provider)
           : base(provider)
        {

        }

        public PosterizedIllustrationStyle(IRegisteredTypeActivationContext context)
           : base(context)
        {

        }

        /// <summary>
        /// OnClone uses this constructor, so a clone carries the same identifier as its source.
        /// </summary>
        public PosterizedIllustrationStyle(Document document, string uId)
            : base(document, uId)
        {

        }

        public PosterizedIllustrationStyle(Document document)
            : base(document)
        {

        }

        public PosterizedIllustrationStyle(IStorageProvider provider, string uId)
            : base(provider, uId)
        {

        }

        public bool ShowEdges
        {
            get => mShowEdges;
            set => mShowEdges = value;
        }

        public Color EdgeColor
        {
            get => mEdgeColor;
            set => mEdgeColor = value;
        }

        public float EdgeWidth
        {
            get => mEdgeWidth;
            set => mEdgeWidth = value;
        }

        public bool ShowSilhouette
        {
            get => mShowSilhouette;
            set => mShowSilhouette = value;
        }

        public Color SilhouetteColor
        {
            get => mSilhouetteColor;
            set => mSilhouetteColor = value;
        }

        public float SilhouetteWidth
        {
            get => mSilhouetteWidth;
            set => mSilhouetteWidth = value;
        }

        public bool GrayScale
        {
            get => mGrayScale;
            set => mGrayScale = value;
        }

        public ColorBlend ColorBlend
        {
            get => mColorBlend;
            set => mColorBlend = value;
        }

        public int PosterizationLevel
        {
            get => mPosterizationLevel;
            set => mPosterizationLevel = value;
        }

        public override string UniqueStyleType => Autodesk.Catalyst.Components.Styles.Properties.Resource.RenderingStyleClass_PosterizedIllustration;

        protected override RenderingStyle OnClone()
        {
            // The clone is built on the same Document and UniqueIdentifier. The blend is passed
            // through the property rather than re-created.
            PosterizedIllustrationStyle cln = new PosterizedIllustrationStyle(this.Document, this.UniqueIdentifier);
            cln.ShowEdges = this.ShowEdges;
            cln.EdgeColor = this.EdgeColor;
            cln.EdgeWidth = this.EdgeWidth;

            cln.ShowSilhouette = this.ShowSilhouette;
            cln.SilhouetteColor = this.SilhouetteColor;
            cln.SilhouetteWidth = this.SilhouetteWidth;

            cln.GrayScale = this.GrayScale;
            cln.ColorBlend = this.ColorBlend;

            cln.PosterizationLevel = this.PosterizationLevel;
            return cln;
        }

        public override void Save(IStorageContext context)
        {
            // Base data goes first, under the "RenderingStyle" scope. Load mirrors this key order.
            context.CurrentStream.PushBase("RenderingStyle");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveBoolean("ShowEdges", mShowEdges);
            context.CurrentStream.SaveColor("EdgeColor", mEdgeColor);
            context.CurrentStream.SaveFloat("EdgeWidth", mEdgeWidth);

            context.CurrentStream.SaveBoolean("ShowSilhouette", mShowSilhouette);
            context.CurrentStream.SaveColor("SilhouetteColor", mSilhouetteColor);
            context.CurrentStream.SaveFloat("SilhouetteWidth", mSilhouetteWidth);

            context.CurrentStream.SaveBoolean("GrayScale", mGrayScale);
            context.CurrentStream.SaveHandle("ColorBlend", mColorBlend);

            context.CurrentStream.SaveInt32("PosterizationLevel", mPosterizationLevel);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;

            // Only version 0 is read. Other versions leave every field at its initializer value.
            if (0 == version)
            {
                context.CurrentStream.PushBase("RenderingStyle");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadBoolean("ShowEdges", out mShowEdges);
                context.CurrentStream.LoadColor("EdgeColor", out mEdgeColor);
                context.CurrentStream.LoadFloat("EdgeWidth", out mEdgeWidth);

                context.CurrentStream.LoadBoolean("ShowSilhouette", out mShowSilhouette);
                context.CurrentStream.LoadColor("SilhouetteColor", out mSilhouetteColor);
                context.CurrentStream.LoadFloat("SilhouetteWidth", out mSilhouetteWidth);

                context.CurrentStream.LoadBoolean("GrayScale", out mGrayScale);
                context.CurrentStream.LoadHandle("ColorBlend", out mColorBlend);

                context.CurrentStream.LoadInt32("PosterizationLevel", out mPosterizationLevel);
            }
        }

        /// <summary>
        /// This returns the blend's color, or Color.Empty when no blend handle is set.
        /// </summary>
        Color ISupportOverrideColor.Color => (mColorBlend != null) ? mColorBlend.Target.Color : Color.Empty;

        RenderingStyle ISupportOverrideColor.ColorOverride(Color color)
        {
            // If Clone returns something other than this type, the as-cast gives null and null is
            // returned. For example, ColorOverride(Color.Red) returns a copy whose override color
            // is Red, while this style keeps its own blend handle.
            PosterizedIllustrationStyle style = this.Clone() as PosterizedIllustrationStyle;
            if (null != style)
            {
                // The foreground color is marked as overridden. A new blend is created on this
                // style's storage provider with factor 1, and grayscale is switched off on the
                // copy.
                style.SetOverride(OverrideMask.ForegroundColor);
                ColorBlend newBlend = new ColorBlend(_StorageProvider);
                newBlend.Color = color;
                newBlend.Factor = 1;

                style.ColorBlend = newBlend;
                style.GrayScale = false;
            }

            return style;
        }
    }
}
