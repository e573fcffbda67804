/*
 * Turns a posterized illustration style into the display attributes used to draw the adorned
 * object. GetStyleAttributes starts from the base class's attributes and then adds to them in
 * order: an optional color blend, an illustration shader with the posterization level and
 * grayscale flag, an optional custom edge line appearance, an optional silhouette shader, the edge
 * visibility setting and an edge composite shader. The style is either read from the adorned
 * object or passed in directly.
 */
namespace Autodesk.Catalyst.Components.Styles.Adorners
{
	using System.Drawing;
	using Autodesk.Catalyst.Components.Adorners.Adorners;
	using Autodesk.Catalyst.Components.Core.Utility;
	using Autodesk.Catalyst.Components.Display.Attributes;
	using Autodesk.Catalyst.Components.Display.Common;
	using Autodesk.Catalyst.Components.Interfaces.Storage;
	using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;
	using Autodesk.Catalyst.Components.Styles.PlugIn;

	public class RenderingStyleAdornerPosterizedIllustration : RenderingStyleAdorner
	{
		public RenderingStyleAdornerPosterizedIllustration(PathedObject adornedObject)
			: base(adornedObject)
		{
			// The as-cast leaves mStyle null when the adorned object's Object is not a
			// PosterizedIllustrationStyle.
			mStyle = adornedObject.Object as PosterizedIllustrationStyle;
		}

		public RenderingStyleAdornerPosterizedIllustration(PathedObject adornedObject, PosterizedIllustrationStyle style)
			: base(adornedObject)
		{
			mStyle = style;
		}

		protected override Attributes GetStyleAttributes()
		{
			// The base attributes are kept, and everything below is appended to them.
			Attributes result = base.GetStyleAttributes();

			if (null != mStyle.ColorBlend)
			{
				ColorBlendAttribute blend = new ColorBlendAttribute(mStyle.ColorBlend.Color, mStyle.ColorBlend.Factor);
				blend.ClientId = 164;
				result.Add(blend);
			}

			ShaderAttribute shaderAttr = new ShaderAttribute(Autodesk.Catalyst.Components.Display.Shaders.Illustration.ShaderFactory.kUniqueIdentifier);
			// The integer-like level is stored as a float shader property, while the grayscale
			// flag is passed through unchanged.
			shaderAttr.Properties["Posterization.Color"] = (float)mStyle.PosterizationLevel;
			shaderAttr.Properties["Grayscale"] = mStyle.GrayScale;
			shaderAttr.ClientId = 164;
			result.Add(shaderAttr);

			if (mStyle.ShowEdges && mStyle.EdgeWidth > 0.0f)
			{
				// A line appearance is added only when the edges differ from plain width-1 black.
				// For example, width 1.0 in black adds nothing, width 1.0 in red adds an
				// unweighted red line, and width 2.5 in black adds a weighted line.
				if (mStyle.EdgeWidth > 1.0f || mStyle.EdgeColor != Color.Black)
				{
					LineAppearance edgeAppearance = new LineAppearance(GlobalStorageProvider.Instance);
					edgeAppearance.Style = 1.0f != mStyle.EdgeWidth ? LineAppearance.LineStyle.Weighted : LineAppearance.LineStyle.Unweighted;
					edgeAppearance.Color = mStyle.EdgeColor;
					edgeAppearance.Weight = mStyle.EdgeWidth;
					edgeAppearance.Space = LineAppearance.WeightSpace.ModelSpace;
					LineAppearanceAttribute edgeAppearanceAttr = new LineAppearanceAttribute(edgeAppearance);
					edgeAppearanceAttr.Priority = 16;
					edgeAppearanceAttr.ClientId = 164;
					result.Add(edgeAppearanceAttr);
				}
			}

			if (mStyle.ShowSilhouette)
			{
				shaderAttr = new ShaderAttribute(Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory.kUniqueIdentifier);
				// The cast to uint truncates the width, so 2.7 becomes 2.
				shaderAttr.Properties["Silhoutte.Weight"] = (uint)mStyle.SilhouetteWidth;
				shaderAttr.Properties["Silhouette.Color"] = mStyle.SilhouetteColor;
				shaderAttr.ClientId = 164;
				result.Add(shaderAttr);
			}

			// This uses the same test as the edge block above, so a width of zero hides the edges
			// even when ShowEdges is true.
			SetEdgeVisibility(result, mStyle.ShowEdges && mStyle.EdgeWidth > 0.0f);

			shaderAttr = new ShaderAttribute(Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite.ShaderFactory.kUniqueIdentifier);
			// This shader is always added. Its Visible flag follows ShowEdges alone and ignores
			// the edge width.
			shaderAttr.Properties["EdgeComposite.Visible"] = mStyle.ShowEdges;
			shaderAttr.ClientId = 164;
			result.Add(shaderAttr);

			return result;
		}

		private PosterizedIllustrationStyle mStyle;
	}
}
