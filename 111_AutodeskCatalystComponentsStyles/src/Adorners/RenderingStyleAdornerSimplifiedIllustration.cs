namespace Autodesk.Catalyst.Components.Styles.Adorners
{
    using Autodesk.Catalyst.Components.Adorners.Adorners;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Shaders.FlatShaded;
    using Autodesk.Catalyst.Components.Display.Shaders.Silhouette;
    using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;

    using FlatShadedShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.FlatShaded.ShaderFactory;
    using SilhouetteShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory;

    /// <summary>
    /// A rendering style adorner for simplified illustration.
    /// </summary>
    public class RenderingStyleAdornerSimplifiedIllustration : RenderingStyleAdorner
    {
        /// <summary>
        /// The client id given to the attributes of this style.
        /// </summary>
        private const byte StyleClientIdentifier = 164;

        /// <summary>
        /// The style this adorner represents.
        /// </summary>
        private SimplifiedIllustrationStyle mStyle;

        /// <summary>
        /// Initializes a new instance of the RenderingStyleAdornerSimplifiedIllustration / RenderingStyleAdornerSimplifiedIllustration class.
        /// </summary>
        /// <param name="adornedObject">The object to adorn.</param>
        public RenderingStyleAdornerSimplifiedIllustration(PathedObject adornedObject)
            : base(adornedObject)
        {
            mStyle = adornedObject.Object as SimplifiedIllustrationStyle;
        }

        /// <summary>
        /// Initializes a new instance of the RenderingStyleAdornerSimplifiedIllustration / RenderingStyleAdornerSimplifiedIllustration class.
        /// </summary>
        /// <param name="adornedObject">The object to adorn.</param>
        /// <param name="style">The style this adorner represents.</param>
        public RenderingStyleAdornerSimplifiedIllustration(PathedObject adornedObject, SimplifiedIllustrationStyle style)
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
            // The base attributes come first and this style's shader attributes are added onto
            // them.
            var attributes = base.GetStyleAttributes();

            var silhouetteAttribute = new ShaderAttribute(SilhouetteShaderFactory.kUniqueIdentifier);
            // The key spelling differs from "Silhouette.Color" and must match what the silhouette
            // shader reads. The width is cast to uint, so 2.7 becomes 2 and any fraction is
            // dropped.
            silhouetteAttribute.Properties["Silhoutte.Weight"] = (uint)mStyle.SilhouetteWidth;
            silhouetteAttribute.Properties["Silhouette.Color"] = mStyle.SilhouetteColor;
            // Both shader attributes carry client id 164, the same value the basic illustration
            // adorner uses.
            silhouetteAttribute.ClientId = StyleClientIdentifier;
            attributes.Add(silhouetteAttribute);

            var shadedAttribute = new ShaderAttribute(FlatShadedShaderFactory.kUniqueIdentifier);
            // State 1 fills faces with the style colour; state 2 is used with black when no fill
            // is wanted.
            if (mStyle.IsFilledColor)
            {
                shadedAttribute.Properties["State"] = 1f;
                shadedAttribute.Properties["Color"] = mStyle.Color;
            }
            else
            {
                shadedAttribute.Properties["State"] = 2f;
                shadedAttribute.Properties["Color"] = System.Drawing.Color.Black;
            }

            shadedAttribute.ClientId = StyleClientIdentifier;
            attributes.Add(shadedAttribute);

            // Simplified illustration always hides edges, whatever edge settings the style holds.
            SetEdgeVisibility(attributes, false);

            return attributes;
        }
    }
}
