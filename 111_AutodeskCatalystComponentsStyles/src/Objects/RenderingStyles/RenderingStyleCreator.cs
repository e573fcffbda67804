/*
 * Builds the preset rendering styles that a document offers and keeps one shared icon list for
 * them, all through a single instance reached via Instance. CreatePresetStyles is the main entry:
 * the first time it sees a given handle collection, it adds eighteen predefined styles and marks
 * the collection as set; on every call that gets past its null check, it may then rebuild the
 * cached icon list from the handles' large images. GetBasicStyles and GetDefaultRenderingStyle
 * return fresh style objects for previews or fallback display and do not put them into the
 * document's handles themselves. The icon cache sits on the singleton, so every document that
 * passes through CreatePresetStyles shares it, and StandardIcons stays null until that method has
 * run with a non-null document and handle collection.
 */
namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
    using System.Collections.Generic;
    using System.Drawing;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Styles.Properties;
    using Autodesk.Catalyst.Components.Styles.Utilities;

    ///<summary>
    /// Helper class for creating RenderingStyles.
    ///</summary>
    public class RenderingStyleCreator
    {
        #region Fields

        /// <summary>
        /// The medium posterization level for posterized styles.
        /// </summary>
        private const int MediumPosterizationLevel = 3;

        /// <summary>
        /// The maximum posterization level for posterized styles.
        /// </summary>
        private const int MaxPosterizationLevel = 8;

        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static RenderingStyleCreator s_instance = new RenderingStyleCreator();

        /// <summary>
        /// The cached array of icons for the rendering styles preset.
        /// </summary>
        private IList<Bitmap> mStandardIcons;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static RenderingStyleCreator Instance
        {
            // Returns the one instance made by the static field initializer; the private
            // constructor keeps any other instance from being created.
            get { return s_instance; }
        }

        /// <summary>
        /// Gets a list of icons for standard rendering styles.
        /// </summary>
        public IList<Bitmap> StandardIcons
        {
            // Null until CreatePresetStyles has gone past its null check at least once. Because
            // the list lives on the singleton, it holds the icons of whichever document last
            // caused a rebuild, not necessarily the document currently in use.
            get { return mStandardIcons; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the large image for the specified rendering style and size.
        /// </summary>
        /// <param name="size">The desired display size for the image.</param>
        /// <param name="style">The style to generate a preview image for.</param>
        /// <returns>The requested image for the specified style and size.</returns>
        public Bitmap GetLargeImage(Size size, RenderingStyle style)
        {
            // Height is passed before Width, in that order, to PreviewRenderingStyle.GetImage;
            // this method adds no caching, so each call asks for a new preview image.
            return PreviewRenderingStyle.GetImage(size.Height, size.Width, style);
        }

        #endregion Methods

        /// <summary>
        /// Initializes a new instance of the RenderingStyleCreator / RenderingStyleCreator class.
        /// </summary>
        private RenderingStyleCreator()
        {
        }

        #region Methods

        /// <summary>
        /// Gets a list of rendering styles available for basic illustration.
        /// </summary>
        /// <param name="doc">The catalyst document to which the style belongs.</param>
        /// <param name="uId">The catalyst style unique id.</param>
        /// <returns>Returns a list of basic rendering styles.</returns>
        public IList<RenderingStyle> GetBasicStyles(Document doc, string uId)
        {
            // Builds a new list on every call, in a fixed order: smooth shaded, simplified
            // illustration, basic illustration, posterized. All four styles get the same uId
            // passed in, so they are separate objects sharing one id, and this method does not add
            // any of them to the document's handles.
            IList<RenderingStyle> styles = new List<RenderingStyle>();
            // Unlike the matching preset in CreatePresetStyles, this one sets silhouette color and
            // width but leaves ShowEdges, ShowSilhouette and StyleClassification at whatever the
            // constructor gives.
            var smoothShadedStyle = new SmoothShadedStyle(doc, uId);
            smoothShadedStyle.Name = Resource.RenderingStylePreset_BasicShading;
            smoothShadedStyle.LargeImage = Resource.Basic_ShadingLarge;
            smoothShadedStyle.SmallImage = Resource.Basic_ShadingSmall;
            smoothShadedStyle.SilhouetteColor = Color.Black;
            smoothShadedStyle.SilhouetteWidth = 2f;
            smoothShadedStyle.EdgeColor = Color.Black;
            smoothShadedStyle.EdgeWidth = 1f;
            styles.Add(smoothShadedStyle);
            var simplifiedIllustrationStyle = new SimplifiedIllustrationStyle(doc, uId);
            simplifiedIllustrationStyle.Name = Resource.RenderingStylePreset_LowDetail;
            simplifiedIllustrationStyle.LargeImage = Resource.Low_DetailLarge;
            simplifiedIllustrationStyle.SmallImage = Resource.Low_DetailSmall;
            simplifiedIllustrationStyle.SilhouetteColor = Color.Black;
            simplifiedIllustrationStyle.SilhouetteWidth = 2f;
            simplifiedIllustrationStyle.IsFilledColor = true;
            simplifiedIllustrationStyle.Color = Color.White;
            styles.Add(simplifiedIllustrationStyle);
            // Black edges of width 1 do not trigger the extra line appearance in the basic
            // illustration adorner: EdgeWidth > 1 is false, and EdgeWidth > 0 with a black color
            // also fails the second test. Edges are still marked visible there, because 1 > 0.
            var basicIllustrationStyle = new BasicIllustrationStyle(doc, uId);
            basicIllustrationStyle.Name = Resource.RenderingStylePreset_TechnicalLineDWG;
            basicIllustrationStyle.LargeImage = Resource.Technical_Line_DrawingLarge;
            basicIllustrationStyle.SmallImage = Resource.Technical_Line_DrawingSmall;
            basicIllustrationStyle.EdgeColor = Color.Black;
            basicIllustrationStyle.EdgeWidth = 1f;
            basicIllustrationStyle.SilhouetteColor = Color.Black;
            basicIllustrationStyle.SilhouetteWidth = 2f;
            basicIllustrationStyle.IsFilledColor = true;
            basicIllustrationStyle.Color = Color.White;
            styles.Add(basicIllustrationStyle);
            // Same values as the posterized color preset below, apart from StyleClassification,
            // which is left unset here.
            var posterizedIllustrationStyle = new PosterizedIllustrationStyle(doc, uId);
            posterizedIllustrationStyle.Name = Resource.RenderingStlePreset_PosterizedColor;
            posterizedIllustrationStyle.LargeImage = Resource.Posterized_ColorLarge;
            posterizedIllustrationStyle.SmallImage = Resource.Posterized_ColorSmall;
            posterizedIllustrationStyle.ShowEdges = true;
            posterizedIllustrationStyle.EdgeColor = Color.Black;
            posterizedIllustrationStyle.EdgeWidth = 1f;
            posterizedIllustrationStyle.ShowSilhouette = true;
            posterizedIllustrationStyle.SilhouetteColor = Color.Black;
            posterizedIllustrationStyle.SilhouetteWidth = 2f;
            posterizedIllustrationStyle.GrayScale = false;
            // MediumPosterizationLevel is 3, the level every posterized preset in this class uses.
            posterizedIllustrationStyle.PosterizationLevel = MediumPosterizationLevel;
            styles.Add(posterizedIllustrationStyle);

            return styles;
        }

        /// <summary>
        /// Gets the classification string for a rendering style of that type.
        /// </summary>
        /// <param name="type">The type of the rendering style.</param>
        /// <returns>The object classification string for the rendering style.</returns>
        public string GetStyleStringFromType(RenderingStyleTypeEnum type)
        {
            // Any enum value without a case below, such as one added later to the enum, falls
            // through and returns this empty string rather than throwing.
            string classificationString = string.Empty;

            switch (type)
            {
                case RenderingStyleTypeEnum.BasicIllustration:
                    classificationString = Resource.RenderingStyleClass_BasicIllustration;
                    break;
                case RenderingStyleTypeEnum.PosterizedIllustration:
                    classificationString = Resource.RenderingStyleClass_PosterizedIllustration;
                    break;
                case RenderingStyleTypeEnum.SimplifiedIllustration:
                    classificationString = Resource.RenderingStyleClass_SimplifiedIllustration;
                    break;
                case RenderingStyleTypeEnum.SmoothShaded:
                    classificationString = Resource.RenderingStyleClass_SmoothShaded;
                    break;
            }
            return classificationString;
        }

        /// <summary>
        /// Gets a rendering style best for display with no style data. This has default attributes set as well.
        /// </summary>
        /// <param name="doc">The catalyst document the style belongs to.</param>
        /// <returns>A default rendering style.</returns>
        public RenderingStyle GetDefaultRenderingStyle(Document doc)
        {
            // A new GUID on each call means that two default styles never share an id. The style
            // is not added to any handle collection here, and NotSpecified sets it apart from the
            // Predefined presets.
            var noEdgeStyle = new SmoothShadedStyle(doc, System.Guid.NewGuid().ToString());
            noEdgeStyle.Name = Resource.RenderingStlePreset_NoEdges;
            noEdgeStyle.LargeImage = Resource.No_EdgesLarge;
            noEdgeStyle.SmallImage = Resource.No_EdgesSmall;
            noEdgeStyle.StyleClassification = StyleClassification.NotSpecified;
            return noEdgeStyle;
        }

        /// <summary>
        /// Creates the required catalyst rendering style objects with the data from the rendering style presets.
        /// </summary>
        /// <param name="doc">The catalyst document to create the rendering style for.</param>
        public void CreatePresetStyles(Document doc)
        {
            // A null document or a null handle collection returns at once, leaving both the
            // document and the icon cache untouched, so StandardIcons can stay null after such a
            // call.
            if (doc == null || doc.RenderingStyleHandles == null)
            {
                return;
            }

            RenderingStyleHandles handles = doc.RenderingStyleHandles;

            // IsSet makes the preset list a one-time step per handle collection: calling this
            // method again for the same document skips all eighteen additions and goes straight to
            // the icon check below.
            if (!handles.IsSet)
            {
                // This style uses the one-argument constructor, unlike GetBasicStyles, which
                // passes an explicit id.
                var smoothShadedStyle = new SmoothShadedStyle(doc);
                smoothShadedStyle.Name = Resource.RenderingStylePreset_BasicShading;
                smoothShadedStyle.LargeImage = Resource.Basic_ShadingLarge;
                smoothShadedStyle.SmallImage = Resource.Basic_ShadingSmall;
                smoothShadedStyle.ShowEdges = true;
                smoothShadedStyle.EdgeColor = Color.Black;
                smoothShadedStyle.EdgeWidth = 1f;
                smoothShadedStyle.StyleClassification = StyleClassification.Predefined;

                handles.AddStyle(new RenderingStyleHandle(smoothShadedStyle));

                // Only the name, images and classification are set, so every display setting,
                // edges included, comes from the SmoothShadedStyle constructor defaults.
                var noEdgeStyle = new SmoothShadedStyle(doc);
                noEdgeStyle.Name = Resource.RenderingStlePreset_NoEdges;
                noEdgeStyle.LargeImage = Resource.No_EdgesLarge;
                noEdgeStyle.SmallImage = Resource.No_EdgesSmall;
                noEdgeStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(noEdgeStyle));

                // Same black width-1 edges as the first preset, plus GrayScale; the next style
                // drops the edges and keeps GrayScale.
                var smoothGhostStyle = new SmoothShadedStyle(doc);
                smoothGhostStyle.Name = Resource.RenderingStylePreset_Grayscale;
                smoothGhostStyle.LargeImage = Resource.GrayscaleLarge;
                smoothGhostStyle.SmallImage = Resource.GrayscaleSmall;
                smoothGhostStyle.ShowEdges = true;
                smoothGhostStyle.EdgeColor = Color.Black;
                smoothGhostStyle.EdgeWidth = 1f;
                smoothGhostStyle.GrayScale = true;
                smoothGhostStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(smoothGhostStyle));

                var grayscaleNoEdges = new SmoothShadedStyle(doc);
                grayscaleNoEdges.Name = Resource.RenderingStlePreset_GrayscaleNoEdges;
                grayscaleNoEdges.LargeImage = Resource.Gray_Scale__No_EdgesLarge;
                grayscaleNoEdges.SmallImage = Resource.Gray_Scale__No_EdgesSmall;
                grayscaleNoEdges.GrayScale = true;
                grayscaleNoEdges.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(grayscaleNoEdges));

                // The two opacity presets differ only in Opacity: 0.3 here and 0.05 in the next
                // one.
                var smoothGhostFlatStyle = new SmoothShadedStyle(doc);
                smoothGhostFlatStyle.Name = Resource.RenderingStylePreset_SmoothGhost;
                smoothGhostFlatStyle.LargeImage = Resource.Smooth_GhostLarge;
                smoothGhostFlatStyle.SmallImage = Resource.Smooth_GhostSmall;
                smoothGhostFlatStyle.Opacity = 0.3f;
                smoothGhostFlatStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(smoothGhostFlatStyle));

                var barelyVisibleStyle = new SmoothShadedStyle(doc);
                barelyVisibleStyle.Name = Resource.RenderingStlePreset_BarelyVisible;
                barelyVisibleStyle.LargeImage = Resource.Barely_VisibleLarge;
                barelyVisibleStyle.SmallImage = Resource.Barely_VisibleSmall;
                barelyVisibleStyle.Opacity = 0.05f;
                barelyVisibleStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(barelyVisibleStyle));

                var emphasizedSmoothStyle = new SmoothShadedStyle(doc);
                emphasizedSmoothStyle.Name = Resource.RenderingStlePreset_EmphasizedSmooth;
                emphasizedSmoothStyle.LargeImage = Resource.Emphasized_SmoothLarge;
                emphasizedSmoothStyle.SmallImage = Resource.Emphasized_SmoothSmall;
                emphasizedSmoothStyle.ShowEdges = true;
                emphasizedSmoothStyle.EdgeColor = Color.Black;
                emphasizedSmoothStyle.EdgeWidth = 1f;
                emphasizedSmoothStyle.ShowSilhouette = true;
                emphasizedSmoothStyle.SilhouetteColor = Color.White;
                emphasizedSmoothStyle.SilhouetteWidth = 2f;
                // The next two lines read ColorBlend back through the style to set its members, so
                // the blend has to be assigned first; it is built on the document's storage
                // provider.
                emphasizedSmoothStyle.ColorBlend = new ColorBlend(doc._StorageProvider);
                emphasizedSmoothStyle.ColorBlend.Color = Color.Yellow;
                emphasizedSmoothStyle.ColorBlend.Factor = 0.5f;
                emphasizedSmoothStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(emphasizedSmoothStyle));

                // In the simplified illustration adorner, IsFilledColor true sends State 1 with
                // this white Color to the flat-shaded shader, and edges are always switched off.
                var simplifiedIllustrationStyle = new SimplifiedIllustrationStyle(doc);
                simplifiedIllustrationStyle.Name = Resource.RenderingStylePreset_LowDetail;
                simplifiedIllustrationStyle.LargeImage = Resource.Low_DetailLarge;
                simplifiedIllustrationStyle.SmallImage = Resource.Low_DetailSmall;
                simplifiedIllustrationStyle.SilhouetteColor = Color.Black;
                simplifiedIllustrationStyle.SilhouetteWidth = 2f;
                simplifiedIllustrationStyle.IsFilledColor = true;
                simplifiedIllustrationStyle.Color = Color.White;
                simplifiedIllustrationStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(simplifiedIllustrationStyle));

                // The silhouette width is cast to uint by the adorners, so 1f here becomes a
                // weight of 1, while the 2f used by the other presets becomes 2.
                var subduedLowDetailStyle = new SimplifiedIllustrationStyle(doc);
                subduedLowDetailStyle.Name = Resource.RenderingStylePreset_SubduedLowDetail;
                subduedLowDetailStyle.LargeImage = Resource.Subdued_Low_DetailLarge;
                subduedLowDetailStyle.SmallImage = Resource.Subdued_Low_DetailSmall;
                subduedLowDetailStyle.SilhouetteColor = Color.LightGray;
                subduedLowDetailStyle.SilhouetteWidth = 1f;
                subduedLowDetailStyle.IsFilledColor = true;
                subduedLowDetailStyle.Color = Color.White;
                subduedLowDetailStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(subduedLowDetailStyle));

                var emphasizedLowDetailStyle = new SimplifiedIllustrationStyle(doc);
                emphasizedLowDetailStyle.Name = Resource.RenderingStlePreset_EmphasizedLowDetail;
                emphasizedLowDetailStyle.LargeImage = Resource.Emphasized_Low_DetailLarge;
                emphasizedLowDetailStyle.SmallImage = Resource.Emphasized_Low_DetailSmall;
                emphasizedLowDetailStyle.SilhouetteColor = Color.Orange;
                emphasizedLowDetailStyle.SilhouetteWidth = 2f;
                emphasizedLowDetailStyle.IsFilledColor = true;
                emphasizedLowDetailStyle.Color = Color.White;
                emphasizedLowDetailStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(emphasizedLowDetailStyle));

                // Holds the same values as the basic illustration style in GetBasicStyles; with
                // black width-1 edges, the basic illustration adorner adds no separate line
                // appearance attribute.
                var basicIllustrationStyle = new BasicIllustrationStyle(doc);
                basicIllustrationStyle.Name = Resource.RenderingStylePreset_TechnicalLineDWG;
                basicIllustrationStyle.LargeImage = Resource.Technical_Line_DrawingLarge;
                basicIllustrationStyle.SmallImage = Resource.Technical_Line_DrawingSmall;
                basicIllustrationStyle.EdgeColor = Color.Black;
                basicIllustrationStyle.EdgeWidth = 1f;
                basicIllustrationStyle.SilhouetteColor = Color.Black;
                basicIllustrationStyle.SilhouetteWidth = 2f;
                basicIllustrationStyle.IsFilledColor = true;
                basicIllustrationStyle.Color = Color.White;
                basicIllustrationStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(basicIllustrationStyle));

                var subduedBasicIllustrationStyle = new BasicIllustrationStyle(doc);
                subduedBasicIllustrationStyle.Name = Resource.RenderingStlePreset_SubduedLineDrawing;
                subduedBasicIllustrationStyle.LargeImage = Resource.Subdued_Line_DrawingLarge;
                subduedBasicIllustrationStyle.SmallImage = Resource.Subdued_Line_DrawingSmall;
                // LightGray edges of width 1 do pass the adorner's test: EdgeWidth > 0 and the
                // color is not black. So a line appearance is added, and because the width is
                // exactly 1 it uses the unweighted line style.
                subduedBasicIllustrationStyle.EdgeColor = Color.LightGray;
                subduedBasicIllustrationStyle.EdgeWidth = 1f;
                subduedBasicIllustrationStyle.SilhouetteColor = Color.LightGray;
                subduedBasicIllustrationStyle.SilhouetteWidth = 1f;
                subduedBasicIllustrationStyle.IsFilledColor = true;
                subduedBasicIllustrationStyle.Color = Color.White;
                subduedBasicIllustrationStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(subduedBasicIllustrationStyle));

                var emphasizedBasicIllustrationStyle = new BasicIllustrationStyle(doc);
                emphasizedBasicIllustrationStyle.Name = Resource.RenderingStylePreset_EmphasizedLineDWG;
                emphasizedBasicIllustrationStyle.LargeImage = Resource.Emphasized_Line_DrawingLarge;
                emphasizedBasicIllustrationStyle.SmallImage = Resource.Emphasized_Line_DrawingSmall;
                // Orange width-1 edges take the same adorner path as the subdued preset: an
                // unweighted line appearance in orange.
                emphasizedBasicIllustrationStyle.EdgeColor = Color.Orange;
                emphasizedBasicIllustrationStyle.EdgeWidth = 1f;
                emphasizedBasicIllustrationStyle.SilhouetteColor = Color.Orange;
                emphasizedBasicIllustrationStyle.SilhouetteWidth = 2f;
                emphasizedBasicIllustrationStyle.IsFilledColor = true;
                emphasizedBasicIllustrationStyle.Color = Color.White;
                emphasizedBasicIllustrationStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(emphasizedBasicIllustrationStyle));

                // Matches the emphasized line drawing preset except for the fill Color, which is
                // red instead of white.
                var emphasizedIllustrationEdgeStyle = new BasicIllustrationStyle(doc);
                emphasizedIllustrationEdgeStyle.Name = Resource.RenderingStlePreset_LineDrawingStarkEmphasis;
                emphasizedIllustrationEdgeStyle.LargeImage = Resource.Line_Drawing__Stark_EmphasisLarge;
                emphasizedIllustrationEdgeStyle.SmallImage = Resource.Line_Drawing__Stark_EmphasisSmall;
                emphasizedIllustrationEdgeStyle.EdgeColor = Color.Orange;
                emphasizedIllustrationEdgeStyle.EdgeWidth = 1f;
                emphasizedIllustrationEdgeStyle.SilhouetteColor = Color.Orange;
                emphasizedIllustrationEdgeStyle.SilhouetteWidth = 2f;
                emphasizedIllustrationEdgeStyle.IsFilledColor = true;
                emphasizedIllustrationEdgeStyle.Color = Color.Red;
                emphasizedIllustrationEdgeStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(emphasizedIllustrationEdgeStyle));

                var posterizedIllustrationStyle = new PosterizedIllustrationStyle(doc);
                posterizedIllustrationStyle.Name = Resource.RenderingStlePreset_PosterizedColor;
                posterizedIllustrationStyle.LargeImage = Resource.Posterized_ColorLarge;
                posterizedIllustrationStyle.SmallImage = Resource.Posterized_ColorSmall;
                posterizedIllustrationStyle.ShowEdges = true;
                posterizedIllustrationStyle.EdgeColor = Color.Black;
                posterizedIllustrationStyle.EdgeWidth = 1f;
                posterizedIllustrationStyle.ShowSilhouette = true;
                posterizedIllustrationStyle.SilhouetteColor = Color.Black;
                posterizedIllustrationStyle.SilhouetteWidth = 2f;
                posterizedIllustrationStyle.GrayScale = false;
                posterizedIllustrationStyle.PosterizationLevel = MediumPosterizationLevel;
                posterizedIllustrationStyle.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(posterizedIllustrationStyle));

                // Only the posterization level and classification are set; edges, silhouette and
                // GrayScale are left at the PosterizedIllustrationStyle constructor defaults.
                var posterizedColorNoEdges = new PosterizedIllustrationStyle(doc);
                posterizedColorNoEdges.Name = Resource.RenderingStlePreset_PosterizedColorNoEdges;
                posterizedColorNoEdges.LargeImage = Resource.Posterized_Color__No_EdgesLarge;
                posterizedColorNoEdges.SmallImage = Resource.Posterized_Color__No_EdgesSmall;
                posterizedColorNoEdges.PosterizationLevel = MediumPosterizationLevel;
                posterizedColorNoEdges.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(posterizedColorNoEdges));

                var posterizedGrayscale = new PosterizedIllustrationStyle(doc);
                posterizedGrayscale.Name = Resource.RenderingStlePreset_PosterizedGrayscale;
                posterizedGrayscale.LargeImage = Resource.Posterized_GrayscaleLarge;
                posterizedGrayscale.SmallImage = Resource.Posterized_GrayscaleSmall;
                posterizedGrayscale.ShowEdges = true;
                posterizedGrayscale.EdgeColor = Color.Black;
                posterizedGrayscale.EdgeWidth = 1f;
                posterizedGrayscale.ShowSilhouette = true;
                posterizedGrayscale.SilhouetteColor = Color.Black;
                posterizedGrayscale.SilhouetteWidth = 2f;
                posterizedGrayscale.GrayScale = true;
                posterizedGrayscale.PosterizationLevel = MediumPosterizationLevel;
                posterizedGrayscale.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(posterizedGrayscale));

                // Like the preset with no edges above, but with GrayScale set to true.
                var posterizedGrayscaleNoEdges = new PosterizedIllustrationStyle(doc);
                posterizedGrayscaleNoEdges.Name = Resource.RenderingStlePreset_PosterizedGrayscaleNoEdges;
                posterizedGrayscaleNoEdges.LargeImage = Resource.Posterized_Grayscale__No_EdgesLarge;
                posterizedGrayscaleNoEdges.SmallImage = Resource.Posterized_Grayscale__No_EdgesSmall;
                posterizedGrayscaleNoEdges.GrayScale = true;
                posterizedGrayscaleNoEdges.PosterizationLevel = MediumPosterizationLevel;
                posterizedGrayscaleNoEdges.StyleClassification = StyleClassification.Predefined;
                handles.AddStyle(new RenderingStyleHandle(posterizedGrayscaleNoEdges));

                // Set only after all eighteen AddStyle calls, so a collection is marked as done
                // once the full preset list is in it.
                handles.IsSet = true;
            }

            // Rebuilds when there is no cache yet or when it has fewer icons than the handles
            // hold. For example, with eighteen presets the first call builds eighteen icons; a
            // later document with twenty handles (18 < 20) causes a rebuild, while a document with
            // the same or fewer handles keeps the earlier list.
            if (mStandardIcons == null || (mStandardIcons.Count < handles.Count))
            {
                // A new list replaces the old one rather than being appended to, so any list a
                // caller got earlier from StandardIcons keeps its old contents.
                mStandardIcons = new List<Bitmap>();
                foreach (RenderingStyleHandle styleHandle in handles)
                {
                    // The explicit cast throws InvalidCastException if a LargeImage is some other
                    // Image type, and it passes a null LargeImage through as a null entry.
                    mStandardIcons.Add((Bitmap)styleHandle.Style.LargeImage);
                }
            }
        }

        #endregion Methods
    }
}
