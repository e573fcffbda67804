using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;
using Attributes = Autodesk.Catalyst.Components.Display.Attributes.Attributes;
using AmbientOcclusionShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.AmbientOcclusion.ShaderFactory;
using EdgeCompositeShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite.ShaderFactory;
using GrayscaleShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.Grayscale.ShaderFactory;
using SilhouetteShaderFactory = Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory;

namespace Autodesk.Catalyst.Components.Styles.Adorners
{
    /// <summary>
    /// Implements an adorner to Design Reuse SmoothShadedStyle.
    /// </summary>
    public class RenderingStyleAdornerSmoothShaded : RenderingStyleAdorner
    {
        /// <summary>
        /// The style this adorner represents: the one passed in, or, with the single-argument
        /// constructor, the adorned object itself.
        /// </summary>
        private SmoothShadedStyle mStyle;
        /// <summary>
        /// Constructor used when binding to a style
        /// </summary>
        public RenderingStyleAdornerSmoothShaded(PathedObject adornedObject)
            : base(adornedObject)
        {
            mStyle = adornedObject.Object as SmoothShadedStyle;
        }
        /// <summary>
        /// Constructor used when setting the style
        /// </summary>
        /// <param name="adornedObject"></param>
        /// <param name="style"></param>
        public RenderingStyleAdornerSmoothShaded(PathedObject adornedObject, SmoothShadedStyle style)
            : base(adornedObject)
        {
            mStyle = style;
        }
        /// <summary>
        /// Populates the list of attributes accoring to the Style Attributes.
        /// Can be overridden to add more attributes.
        /// </summary>
        protected override Attributes GetStyleAttributes()
        {
            Attributes attributes = base.GetStyleAttributes();

            ShaderAttribute shaderAttribute;

            // Edge Composite Shader
            shaderAttribute = new ShaderAttribute(EdgeCompositeShaderFactory.kUniqueIdentifier);
            // The edge shader is always added. Only its Visible property follows ShowEdges.
            shaderAttribute.Properties["EdgeComposite.Visible"] = mStyle.ShowEdges;
            // Every attribute added here carries the same client id, 0xA4, so all attributes from
            // this adorner are tagged alike.
            shaderAttribute.ClientId = 0xA4;
            attributes.Add(shaderAttribute);
            // Edge color and weight
            if (mStyle.ShowEdges && mStyle.EdgeWidth > 0)
            {
                // A custom line appearance is added only when the edges differ from the default
                // look: wider than 1, or not black. Width 1 in black adds nothing.
                if (mStyle.EdgeWidth > 1 || mStyle.EdgeColor != Color.Black)
                {
                    LineAppearance lineAppearanceEdge = new LineAppearance(GlobalStorageProvider.Instance);
                    // Any width other than exactly 1 gets the Weighted style; 1.0 gets Unweighted.
                    if (mStyle.EdgeWidth != 1.0f)
                        lineAppearanceEdge.Style = LineAppearance.LineStyle.Weighted;
                    else
                        lineAppearanceEdge.Style = LineAppearance.LineStyle.Unweighted;
                    lineAppearanceEdge.Color = mStyle.EdgeColor;
                    lineAppearanceEdge.Weight = mStyle.EdgeWidth;
                    // The weight is in screen pixels, so edge thickness does not scale with zoom.
                    lineAppearanceEdge.Space = LineAppearance.WeightSpace.ViewSpace;
                    LineAppearanceAttribute lineAppearanceAttributeEdge = new LineAppearanceAttribute(lineAppearanceEdge);
                    lineAppearanceAttributeEdge.Priority = 16;
                    lineAppearanceAttributeEdge.ClientId = 0xA4;
                    attributes.Add(lineAppearanceAttributeEdge);
                }
            }
            // Silhouette Shader
            if (mStyle.ShowSilhouette)
            {
                shaderAttribute = new ShaderAttribute(SilhouetteShaderFactory.kUniqueIdentifier);
                // The property key is spelled "Silhoutte.Weight" and must match what the shader
                // reads. The width is cast to UInt32, so fractions truncate, for example 2.7
                // becomes 2.
                shaderAttribute.Properties["Silhoutte.Weight"] = (UInt32)mStyle.SilhouetteWidth;
                shaderAttribute.Properties["Silhouette.Color"] = mStyle.SilhouetteColor;
                shaderAttribute.ClientId = 0xA4;
                attributes.Add(shaderAttribute);
            }
            // GrayScale Shader
            if (mStyle.GrayScale)
            {
                shaderAttribute = new ShaderAttribute(GrayscaleShaderFactory.kUniqueIdentifier);
                shaderAttribute.ClientId = 0xA4;
                attributes.Add(shaderAttribute);
            }
            // Opacity
            if (mStyle.Opacity < 1)
            {
                OpacityAttribute opacity = new OpacityAttribute(mStyle.Opacity);
                opacity.ClientId = 0xA4;
                attributes.Add(opacity);
            }
            // Ambient Shader
            if (mStyle.AmbientOcclusion)
            {
                shaderAttribute = new ShaderAttribute(AmbientOcclusionShaderFactory.kUniqueIdentifier);
                shaderAttribute.ClientId = 0xA4;
                attributes.Add(shaderAttribute);
            }
            // Color Blend
            if (mStyle.ColorBlend != null)
            {
                ColorBlendAttribute colorBlend = new ColorBlendAttribute(mStyle.ColorBlend.Color, mStyle.ColorBlend.Factor);
                colorBlend.ClientId = 0xA4;
                attributes.Add(colorBlend);
            }

            // set edge visibilidty according to smooth shaded style.
            SetEdgeVisibility(attributes, mStyle.ShowEdges && mStyle.EdgeWidth > 0);

            return attributes;
        }
    }
}
