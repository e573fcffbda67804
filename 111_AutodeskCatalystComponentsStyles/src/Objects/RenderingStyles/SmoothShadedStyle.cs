/*
 * Holds the settings of a smooth shaded rendering style: edge and silhouette display, grayscale,
 * opacity, ambient occlusion and an optional color blend kept as a storage handle. It copies,
 * saves and loads these on top of the shared rendering style data. It supports two overrides, each
 * of which returns a modified clone. The opacity override marks the clone rendering-specific and
 * replaces its opacity. The color override marks it configuration-specific, attaches a new
 * full-factor color blend and turns grayscale off. Save and Load use the same key order, and Load
 * acts only for storage version 0.
 */
namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
	using System.Drawing;
	using Autodesk.Catalyst.Components.Framework.Objects;
	using Autodesk.Catalyst.Components.Interfaces.Storage;
	using Autodesk.Catalyst.Components.Interfaces.Types;

	public class SmoothShadedStyle : RenderingStyle, ISupportOverrideOpacity, ISupportOverrideColor
	{
		public SmoothShadedStyle(IStorageProvider provider)
			: base(provider)
		{
		}

		public SmoothShadedStyle(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public SmoothShadedStyle(Document doc)
			: base(doc)
		{
		}

		public SmoothShadedStyle(IStorageProvider provider, string uId)
			: base(provider, uId)
		{
		}

		public SmoothShadedStyle(Document doc, string uId)
			: base(doc, uId)
		{
		}

		public bool ShowEdges
		{
			get { return mShowEdges; }
			set { mShowEdges = value; }
		}

		public Color EdgeColor
		{
			get { return mEdgeColor; }
			set { mEdgeColor = value; }
		}

		public float EdgeWidth
		{
			get { return mEdgeWidth; }
			set { mEdgeWidth = value; }
		}

		public bool ShowSilhouette
		{
			get { return mShowSilhouette; }
			set { mShowSilhouette = value; }
		}

		public Color SilhouetteColor
		{
			get { return mSilhouetteColor; }
			set { mSilhouetteColor = value; }
		}

		public float SilhouetteWidth
		{
			get { return mSilhouetteWidth; }
			set { mSilhouetteWidth = value; }
		}

		public bool GrayScale
		{
			get { return mGrayScale; }
			set { mGrayScale = value; }
		}

		public float Opacity
		{
			get { return mOpacity; }
			set { mOpacity = value; }
		}

		public bool AmbientOcclusion
		{
			get { return mAmbientOcclusion; }
			set { mAmbientOcclusion = value; }
		}

		/// <summary>
		/// The property is typed ColorBlend while the field is a
		/// StorageObjectHandle&lt;ColorBlend&gt;, so get and set rely on implicit conversions
		/// between the two.
		/// </summary>
		public ColorBlend ColorBlend
		{
			get { return mColorBlend; }
			set { mColorBlend = value; }
		}

		public override string UniqueStyleType
		{
			get { return Autodesk.Catalyst.Components.Styles.Properties.Resource.RenderingStyleClass_SmoothShaded; }
		}

		protected override RenderingStyle OnClone()
		{
			// The clone shares this style's document and unique identifier.
			var newStyle = new SmoothShadedStyle(Document, UniqueIdentifier);
			newStyle.ShowEdges = mShowEdges;
			newStyle.EdgeColor = mEdgeColor;
			newStyle.EdgeWidth = mEdgeWidth;
			newStyle.ShowSilhouette = mShowSilhouette;
			newStyle.SilhouetteColor = mSilhouetteColor;
			newStyle.SilhouetteWidth = mSilhouetteWidth;
			newStyle.GrayScale = mGrayScale;
			newStyle.Opacity = mOpacity;
			newStyle.AmbientOcclusion = mAmbientOcclusion;
			// The existing blend handle is assigned as is; no new ColorBlend object is created
			// here.
			newStyle.ColorBlend = mColorBlend;

			return newStyle;
		}

		public override void Save(IStorageContext context)
		{
			// The base data is written inside the "RenderingStyle" base scope first; Load reads it
			// back the same way before the own fields.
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
			context.CurrentStream.SaveFloat("Opacity", mOpacity);
			context.CurrentStream.SaveBoolean("AmbientOcclusion", mAmbientOcclusion);
			// The blend is stored through SaveHandle rather than field by field, and it is read
			// back with LoadHandle under the same key.
			context.CurrentStream.SaveHandle<ColorBlend>("ColorBlend", mColorBlend);
		}

		public override void Load(IStorageContext context)
		{
			var ver = context.CurrentObject.StorageObjectVersion;
			// Any version other than 0 skips loading entirely, leaving the defaults below in
			// place.
			if (0 == ver)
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
				context.CurrentStream.LoadFloat("Opacity", out mOpacity);
				context.CurrentStream.LoadBoolean("AmbientOcclusion", out mAmbientOcclusion);
				context.CurrentStream.LoadHandle<ColorBlend>("ColorBlend", out mColorBlend);
			}
		}

		#region ISupportOverrideOpacity

		float ISupportOverrideOpacity.Opacity
		{
			get { return mOpacity; }
		}

		/// <summary>
		/// Opacity overrides are marked RenderingSpecific, whereas color overrides below are marked
		/// ConfigurationSpecific.
		/// </summary>
		public RenderingStyle OpacityOverride(float opacity)
		{
			var clone = Clone() as SmoothShadedStyle;
			if (null != clone)
			{
				clone.SetOverride(OverrideMask.RenderingSpecific);
				clone.Opacity = opacity;
			}

			return clone;
		}

		#endregion ISupportOverrideOpacity

		#region ISupportOverrideColor

		public Color Color
		{
			// The reported color comes from the blend's target, or is Color.Empty when there is no
			// blend.
			get { return (null != mColorBlend) ? mColorBlend.Target.Color : Color.Empty; }
		}

		public RenderingStyle ColorOverride(Color color)
		{
			var clone = Clone() as SmoothShadedStyle;
			if (null != clone)
			{
				clone.SetOverride(OverrideMask.ConfigurationSpecific);
				// The blend is created with this style's storage provider, with its Factor set to
				// 1.0 and the requested color. Grayscale is cleared on the clone, so a grayscale
				// original still yields a non-grayscale clone.
				var blend = new ColorBlend(_StorageProvider);
				blend.Color = color;
				blend.Factor = 1.0f;
				clone.ColorBlend = blend;
				clone.GrayScale = false;
			}

			return clone;
		}

		#endregion ISupportOverrideColor

		private bool mShowEdges;
		private Color mEdgeColor = Color.Black;
		private float mEdgeWidth = 1.0f;
		private bool mShowSilhouette;
		private Color mSilhouetteColor = Color.Black;
		private float mSilhouetteWidth = 2.0f;
		private bool mGrayScale;
		/// <summary>
		/// Opacity starts at 1.0, while edges, silhouette, grayscale and ambient occlusion all
		/// start off.
		/// </summary>
		private float mOpacity = 1.0f;
		private bool mAmbientOcclusion;
		private StorageObjectHandle<ColorBlend> mColorBlend;
	}
}
