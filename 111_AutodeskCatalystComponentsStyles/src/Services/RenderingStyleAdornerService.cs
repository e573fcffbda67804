/*
 * Chooses and builds the adorner that matches a rendering style, and can produce a style's display
 * attributes without a real owner. CreateAdornerFromRenderingStyle tests the style against four
 * concrete style types in turn and wraps it in the matching adorner.
 * CreateAttributesFromRenderingStyle calls it with an empty PathedObject and returns the resulting
 * adorner's Attributes.
 */
namespace Autodesk.Catalyst.Components.Styles.Services
{
	using System;
	using Autodesk.Catalyst.Components.Adorners.Services;
	using Autodesk.Catalyst.Components.Display.Attributes;
	using Autodesk.Catalyst.Components.Framework.Objects;
	using Autodesk.Catalyst.Components.Styles.Adorners;
	using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;

	public class RenderingStyleAdornerService : AdornerService
	{
		public RenderingStyleAdornerService()
		{
		}

		public override Guid UniqueIdentifier
		{
			get { return gUniqueIdentifier; }
		}

		public override Adorner CreateAdornerFromRenderingStyle(RenderingStyle style, Core.Utility.PathedObject owner)
		{
			// A missing owner or style yields null rather than an adorner.
			if (null == owner || null == style)
			{
				return null;
			}

			//
			//	handle known styles to create appropriate adorners
			//
			SmoothShadedStyle smoothShadedStyle = style as SmoothShadedStyle;
			// The style types are tested in a fixed order and the first match wins. A style of any
			// other type falls through to null.
			if (null != smoothShadedStyle)
			{
				return new RenderingStyleAdornerSmoothShaded(owner, smoothShadedStyle);
			}
			SimplifiedIllustrationStyle simpleIllustrationStyle = style as SimplifiedIllustrationStyle;
			if (null != simpleIllustrationStyle)
			{
				return new RenderingStyleAdornerSimplifiedIllustration(owner, simpleIllustrationStyle);
			}
			BasicIllustrationStyle basicIllustrationStyle = style as BasicIllustrationStyle;
			if (null != basicIllustrationStyle)
			{
				return new RenderingStyleAdornerBasicIllustration(owner, basicIllustrationStyle);
			}
			PosterizedIllustrationStyle posterizedIllustrationStyle = style as PosterizedIllustrationStyle;
			if (null != posterizedIllustrationStyle)
			{
				return new RenderingStyleAdornerPosterizedIllustration(owner, posterizedIllustrationStyle);
			}
	
			return null;
		}

		public override Catalyst.Components.Display.Attributes.Attributes CreateAttributesFromRenderingStyle(RenderingStyle style)
		{
			// An empty PathedObject stands in for the owner, since only the attributes are needed.
			// The method returns null when the style is null or unknown, or when the adorner is
			// not a RenderingStyleAdorner.
			Adorner adorner = CreateAdornerFromRenderingStyle(style, new Core.Utility.PathedObject());
			if (null != adorner)
			{
				Autodesk.Catalyst.Components.Adorners.Adorners.RenderingStyleAdorner renderingStyleAdorner = adorner as Autodesk.Catalyst.Components.Adorners.Adorners.RenderingStyleAdorner;
				if (null != renderingStyleAdorner)
				{
					return renderingStyleAdorner.Attributes;
				}
			}
			return null;
		}

		/// <summary>
		/// This is the fixed GUID returned by UniqueIdentifier.
		/// </summary>
		private static Guid gUniqueIdentifier = new Guid("{9FF8EC89-E9DC-442e-9CCD-4D9B6EBD695F}");
	}
}
