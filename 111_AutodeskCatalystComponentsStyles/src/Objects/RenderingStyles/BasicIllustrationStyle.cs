/*
 * Holds the settings of a basic illustration rendering style: edge and silhouette color and width,
 * plus a fill flag and fill color. It copies, saves and loads these on top of the shared rendering
 * style data. Save writes the base data inside a "RenderingStyle" base scope and then six fields
 * under fixed keys; Load reads them back in the same order, but only for storage version 0. The
 * color override returns a clone marked configuration-specific, with filling switched on and the
 * given color.
 */
namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
	using System.Drawing;
	using Autodesk.Catalyst.Components.Framework.Objects;
	using Autodesk.Catalyst.Components.Interfaces.Storage;
	using Autodesk.Catalyst.Components.Interfaces.Types;
	using Autodesk.Catalyst.Components.Styles.PlugIn;

	/// <summary>
	/// The rendering style defines a rendering style when displaying a design or project. The style includes
	/// configuration values like edge width and edge colors.
	/// </summary>
	public class BasicIllustrationStyle : RenderingStyle, ISupportOverrideColor
	{

		public BasicIllustrationStyle(IStorageProvider provider)
			: base(provider)
		{
		}

		public BasicIllustrationStyle(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public BasicIllustrationStyle(Document doc)
			: base(doc)
		{
		}

		public BasicIllustrationStyle(Document document, string uId)
			: base (document, uId)
		{
		}

		public BasicIllustrationStyle(IStorageProvider provider, string uID)
			: base(provider, uID)
		{
		}

		public Color EdgeColor
		{
			get { return mEdgeColor; }
			set { mEdgeColor = value; }
		}

		/// <summary>
		/// Gets or sets the EdgeWidth property.
		/// </summary>
		public float EdgeWidth
		{
			get { return mEdgeWidth; }
			set { mEdgeWidth = value; }

		}

		/// <summary>
		/// Gets or sets the SilhouetteColor property.
		/// </summary>
		public Color SilhouetteColor
		{
			get { return mSilhouetteColor; }
			set { mSilhouetteColor = value; }

		}

		/// <summary>
		/// Gets or sets the SilhouetteWidth property.
		/// </summary>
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
			get { return Autodesk.Catalyst.Components.Styles.Properties.Resource.RenderingStyleClass_BasicIllustration; }
		}

		protected override RenderingStyle OnClone()
		{
			// The copy reuses this style's document and unique identifier rather than receiving
			// new ones, and every field is then copied by value.
			var newStyle = new BasicIllustrationStyle(Document, UniqueIdentifier);
			newStyle.EdgeColor = mEdgeColor;
			newStyle.EdgeWidth = mEdgeWidth;
			newStyle.SilhouetteColor = mSilhouetteColor;
			newStyle.SilhouetteWidth = mSilhouetteWidth;
			newStyle.IsFilledColor = mIsFilledColor;
			newStyle.Color = mColor;

			return newStyle;
		}

		public override void Save(IStorageContext context)
		{
			// The base data goes inside a pushed "RenderingStyle" scope, which is popped before
			// this class's own fields are written. Load has to mirror this push, base call and pop
			// exactly.
			context.CurrentStream.PushBase("RenderingStyle");
			base.Save(context);
			context.CurrentStream.PopBase();

			// The key names and their order must match Load.
			context.CurrentStream.SaveColor("EdgeColor", mEdgeColor);
			context.CurrentStream.SaveFloat("EdgeWidth", mEdgeWidth);
			context.CurrentStream.SaveColor("SilhouetteColor", mSilhouetteColor);
			context.CurrentStream.SaveFloat("SilhouetteWidth", mSilhouetteWidth);
			context.CurrentStream.SaveBoolean("IsFilledColor", mIsFilledColor);
			context.CurrentStream.SaveColor("Color", mColor);
		}

		public override void Load(IStorageContext context)
		{
			// Only version 0 is read. For any other version, neither the base data nor these
			// fields are loaded, so the fields keep their initializer defaults.
			var ver = context.CurrentObject.StorageObjectVersion;
			if (0 == ver)
			{
				context.CurrentStream.PushBase("RenderingStyle");
				base.Load(context);
				context.CurrentStream.PopBase();

				context.CurrentStream.LoadColor("EdgeColor", out mEdgeColor);
				context.CurrentStream.LoadFloat("EdgeWidth", out mEdgeWidth);
				context.CurrentStream.LoadColor("SilhouetteColor", out mSilhouetteColor);
				context.CurrentStream.LoadFloat("SilhouetteWidth", out mSilhouetteWidth);
				context.CurrentStream.LoadBoolean("IsFilledColor", out mIsFilledColor);
				context.CurrentStream.LoadColor("Color", out mColor);
			}
		}

		#region ISupportOverrideColor

		Color ISupportOverrideColor.Color
		{
			// Reads the fill color directly, which is Color.Empty unless it has been set or
			// loaded.
			get { return mColor; }
		}

		RenderingStyle ISupportOverrideColor.ColorOverride(Color color)
		{
			// If Clone does not return a BasicIllustrationStyle, the cast yields null and null is
			// returned.
			var clone = Clone() as BasicIllustrationStyle;
			if (null != clone)
			{
				clone.SetOverride(OverrideMask.ConfigurationSpecific);
				// Sets IsFilledColor as well as Color, so the clone has the flag on even if the
				// original was unfilled.
				clone.IsFilledColor = true;
				clone.Color = color;
			}

			return clone;
		}

		#endregion ISupportOverrideColor

		/// <summary>
		/// Defaults: black edges of width 1, a black silhouette of width 2, no fill, and
		/// Color.Empty as the fill color.
		/// </summary>
		private Color mEdgeColor = Color.Black;
		private float mEdgeWidth = 1.0f;
		private Color mSilhouetteColor = Color.Black;
		private float mSilhouetteWidth = 2.0f;
		private bool mIsFilledColor;
		private Color mColor = Color.Empty;
	}
}
