namespace Autodesk.Catalyst.Components.Styles.Adorners
{
    using Autodesk.Catalyst.Components.Adorners.Adorners;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite;
    using Autodesk.Catalyst.Components.Display.Shaders.FlatShaded;
    using Autodesk.Catalyst.Components.Display.Shaders.Silhouette;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;

    using EdgeCompositeShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite.ShaderFactory;
    using FlatShadedShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.FlatShaded.ShaderFactory;
    using SilhouetteShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory;

    /// <summary>
    /// A rendering style adorner for basic illustration.
    /// </summary>
    public class RenderingStyleAdornerBasicIllustration : RenderingStyleAdorner
    {
        /// <summary>
        /// The client id given to the attributes of this style.
        /// </summary>
        private const byte StyleClientIdentifier = 164;

        /// <summary>
        /// The style this adorner represents.
        /// </summary>
        private BasicIllustrationStyle mStyle;

        /// <summary>
        /// Initializes a new instance of the RenderingStyleAdornerBasicIllustration / RenderingStyleAdornerBasicIllustration class.
        /// </summary>
        /// <param name="adornedObject">The object to adorn.</param>
        public RenderingStyleAdornerBasicIllustration(PathedObject adornedObject)
            : base(adornedObject)
        {
            mStyle = adornedObject.Object as BasicIllustrationStyle;
        }

        /// <summary>
        /// Initializes a new instance of the RenderingStyleAdornerBasicIllustration / RenderingStyleAdornerBasicIllustration class.
        /// </summary>
        /// <param name="adornedObject">The object to adorn.</param>
        /// <param name="style">The style this adorner represents.</param>
        public RenderingStyleAdornerBasicIllustration(PathedObject adornedObject, BasicIllustrationStyle style)
            : base(adornedObject)
        {
            mStyle = style;
        }

        /// <summary>
        /// Retrieves the attributes that correspond to the style this adorner represents.
        /// </summary>
        /// <returns>The attributes corresponding to the given style.</returns>
        protected override Attributes GetStyleAttributes()
        {
            // Edge compositing is always turned on for this style, even when the edge width is 0.
            var attributes = base.GetStyleAttributes();

            var edgeCompositeAttribute = new ShaderAttribute(EdgeCompositeShaderFactory.kUniqueIdentifier);
            edgeCompositeAttribute.Properties["EdgeComposite.Visible"] = true;
            edgeCompositeAttribute.ClientId = StyleClientIdentifier;
            attributes.Add(edgeCompositeAttribute);

            // A separate line appearance is added only when edges differ from the plain look:
            // wider than 1, or a visible width with a colour other than black. Black edges of
            // width 1 use the shader defaults.
            if (mStyle.EdgeWidth > 1f ||
                (mStyle.EdgeWidth > 0f && mStyle.EdgeColor != System.Drawing.Color.Black))
            {
                var edgeLineAttribute = new LineAppearance(GlobalStorageProvider.Instance);
                // Width exactly 1 draws cosmetic lines; wider ones, such as 2, use a geometric
                // line measured in world space.
                edgeLineAttribute.Style = mStyle.EdgeWidth == 1f ? LineAppearance.LineStyle.Unweighted : LineAppearance.LineStyle.Weighted;
                edgeLineAttribute.Color = mStyle.EdgeColor;
                edgeLineAttribute.Weight = mStyle.EdgeWidth;
                edgeLineAttribute.Space = LineAppearance.WeightSpace.ModelSpace;

                var edgeAttribute = new LineAppearanceAttribute(edgeLineAttribute);
                // Priority 16, as the other style adorners give their edge lines, makes this line
                // appearance take effect over other line attributes on the object.
                edgeAttribute.Priority = 16;
                edgeAttribute.ClientId = StyleClientIdentifier;
                attributes.Add(edgeAttribute);
            }

            var silhouetteAttribute = new ShaderAttribute(SilhouetteShaderFactory.kUniqueIdentifier);
            // The key must stay spelled as the silhouette shader expects it. The uint cast drops
            // fractions, so a width of 1.5 is sent as 1.
            silhouetteAttribute.Properties["Silhoutte.Weight"] = (uint)mStyle.SilhouetteWidth;
            silhouetteAttribute.Properties["Silhouette.Color"] = mStyle.SilhouetteColor;
            silhouetteAttribute.ClientId = StyleClientIdentifier;
            attributes.Add(silhouetteAttribute);

            var shadedAttribute = new ShaderAttribute(FlatShadedShaderFactory.kUniqueIdentifier);
            if (mStyle.IsFilledColor)
            {
                shadedAttribute.Properties["State"] = 1f;
                shadedAttribute.Properties["Color"] = mStyle.Color;
            }
            else
            {
                shadedAttribute.Properties["State"] = 2f;
                // Unlike the simplified adorner, the unfilled case passes Color.Empty instead of
                // black.
                shadedAttribute.Properties["Color"] = System.Drawing.Color.Empty;
            }

            // Edges are shown for any positive width and hidden at zero or below.
            SetEdgeVisibility(attributes, mStyle.EdgeWidth > 0);

            shadedAttribute.ClientId = StyleClientIdentifier;
            attributes.Add(shadedAttribute);

            return attributes;
        }
    }
}
