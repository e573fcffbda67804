/*
 * Holds the settings of a simplified illustration rendering style: silhouette color and width,
 * plus a fill flag and fill color. It copies, saves and loads them on top of the shared rendering
 * style data. Save and Load both wrap the base call in a "RenderingStyle" base scope and then
 * handle four fields under fixed keys in the same order. Load acts only for storage version 0. The
 * color override returns a configuration-specific clone with filling switched on and the requested
 * color.
 */
namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
	using System.Drawing;
	using Autodesk.Catalyst.Components.Framework.Objects;
	using Autodesk.Catalyst.Components.Interfaces.Storage;
	using Autodesk.Catalyst.Components.Interfaces.Types;
	using Autodesk.Catalyst.Components.Styles.PlugIn;

	public class SimplifiedIllustrationStyle : RenderingStyle, ISupportOverrideColor
	{
		public SimplifiedIllustrationStyle(IStorageProvider provider)
			: base(provider)
		{
		}

		public SimplifiedIllustrationStyle(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public SimplifiedIllustrationStyle(Document document)
			: base(document)
		{
		}

		public SimplifiedIllustrationStyle(Document document, string uId)
			: base(document, uId)
		{
		}

		public SimplifiedIllustrationStyle(IStorageProvider provider, string uId)
			: base(provider, uId)
		{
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

		public bool IsFilledColor
		{
			get { return mIsFilledColor; }
			set { mIsFilledColor = value; }
		}

		public Color Color
		{
			get { return mColor; }
			set { mColor = value; }
		}

		public override string UniqueStyleType
		{
			get { return Autodesk.Catalyst.Components.Styles.Properties.Resource.RenderingStyleClass_SimplifiedIllustration; }
		}

		protected override RenderingStyle OnClone()
		{
			// The clone keeps this style's document and unique identifier, then takes every
			// field's value.
			var newStyle = new SimplifiedIllustrationStyle(Document, UniqueIdentifier);
			newStyle.SilhouetteColor = mSilhouetteColor;
			newStyle.SilhouetteWidth = mSilhouetteWidth;
			newStyle.IsFilledColor = mIsFilledColor;
			newStyle.Color = mColor;

			return newStyle;
		}

		public override void Save(IStorageContext context)
		{
			// The push, base call and pop must come before the own fields, matching the order Load
			// reads them.
			context.CurrentStream.PushBase("RenderingStyle");
			base.Save(context);
			context.CurrentStream.PopBase();

			context.CurrentStream.SaveColor("SilhouetteColor", mSilhouetteColor);
			context.CurrentStream.SaveFloat("SilhouetteWidth", mSilhouetteWidth);
			context.CurrentStream.SaveBoolean("IsFilledColor", mIsFilledColor);
			context.CurrentStream.SaveColor("Color", mColor);
		}

		public override void Load(IStorageContext context)
		{
			// For any version other than 0, nothing is read, neither the base data nor these
			// fields, so the initializer defaults remain.
			var ver = context.CurrentObject.StorageObjectVersion;
			if (0 == ver)
			{
				context.CurrentStream.PushBase("RenderingStyle");
				base.Load(context);
				context.CurrentStream.PopBase();

				context.CurrentStream.LoadColor("SilhouetteColor", out mSilhouetteColor);
				context.CurrentStream.LoadFloat("SilhouetteWidth", out mSilhouetteWidth);
				context.CurrentStream.LoadBoolean("IsFilledColor", out mIsFilledColor);
				context.CurrentStream.LoadColor("Color", out mColor);
			}
		}

		Color ISupportOverrideColor.Color
		{
			get { return mColor; }
		}

		RenderingStyle ISupportOverrideColor.ColorOverride(Color color)
		{
			// Returns null if Clone does not produce a SimplifiedIllustrationStyle.
			var clone = Clone() as SimplifiedIllustrationStyle;
			if (null != clone)
			{
				clone.SetOverride(OverrideMask.ConfigurationSpecific);
				clone.IsFilledColor = true;
				clone.Color = color;
			}

			return clone;
		}

		/// <summary>
		/// Defaults: a black silhouette of width 2, no fill, and Color.Empty as the fill color.
		/// </summary>
		private Color mSilhouetteColor = Color.Black;
		private float mSilhouetteWidth = 2.0f;
		private bool mIsFilledColor;
		private Color mColor = Color.Empty;
	}
}
