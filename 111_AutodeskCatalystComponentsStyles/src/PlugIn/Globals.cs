namespace Autodesk.Catalyst.Components.Styles.PlugIn
{
	using System;

	/// <summary>
	/// Central identifiers for the plugin's registered types, factories, storage versions and
	/// rendering style prototypes.
	/// </summary>
	public class Globals
	{
		#region Unique plugin identifier

		/// <summary>
		/// Unique identifier for the plugin.
		/// </summary>
		public readonly static string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

		#endregion

		public class RegisteredTypes
		{
			/// <summary>
			/// These GUIDs name types in stored data and must stay fixed once written.
			/// </summary>
			public static Guid StyleDocument = new Guid("{BD822DB2-4FBD-4ee8-866B-8DEFF128DB1D}");
			public static Guid Style = new Guid("{0E66ED82-85F5-4148-96CA-6C96E3654B57}");
			public static Guid StyleValue = new Guid("{367678DF-A19A-4abe-8DF1-3D9DBF561D11}");
			public static Guid StyleValues = new Guid("{BE2238FD-83B6-445b-99D0-8072C56CB127}");
			public static Guid StylePredicate = new Guid("{3346B68D-CA62-42f9-A40B-686871F15CEE}");
			public static Guid LineStyle = new Guid("{1931AC8B-A6BA-418c-9E10-8C7658DAEAC7}");
			public static Guid ArrowStyle = new Guid("{619359F1-7F58-4706-BA80-7D88235DA7FA}");
			public static Guid TextStyle = new Guid("{E77B5E90-AA35-41da-BABD-032798D37989}");
			public static Guid FillStyle = new Guid("{F587BCFC-BE56-4cdf-90E6-335F3060B795}");
			public static Guid SmoothShadedStyle = new Guid("{380644E5-5321-47d5-99BC-59DDF0AABC1F}");
			public static Guid BasicIllustrationStyle = new Guid("{DA6491ED-D7EB-4f6a-AE13-4C4605BECCFD}");
			public static Guid SimplifiedIllustrationStyle = new Guid("{FB67ECB8-C917-4830-9459-242A5AFB9953}");
			public static Guid PosterizedIllustrationStyle = new Guid("{5DDD4E54-C082-4deb-9E77-43CB0CD7EB34}");
			public static Guid ColorBlend = new Guid("{76E1CB16-DDAC-4720-9CA5-22C13D242D99}");
		}

		public class RegisteredTypeFactories
		{
			public static Guid Default = new Guid("{87EB91D4-07BD-4932-9A2B-0069D20D81DE}");
		}

		/// <summary>
		/// The style Load methods read only version 0; raising Current needs a matching read branch
		/// in Load, or new data loads as defaults.
		/// </summary>
		public class RegisteredTypeVersions
		{
			//
			// Update this enum each time the any of the serialization 
			// data for any of the Style types changes.
			//
			public enum StyleDocument : int { Initial = 0x00000000, Current = Initial }
			public enum StylePredicate : int { Initial = 0x00000000, Current = Initial }
			public enum StyleValues : int { Initial = 0x00000000, Current = Initial }
			public enum StyleValue : int { Initial = 0x00000000, Current = Initial }
			public enum Style : int { Initial = 0x00000000, Current = Initial }
			public enum LineStyle : int { Initial = 0x00000000, Current = Initial }
			public enum ArrowStyle : int { Initial = 0x00000000, Current = Initial }
			public enum FillStyle : int { Initial = 0x00000000, Current = Initial }
			public enum TextStyle : int { Initial = 0x00000000, Current = Initial }
			public enum SmoothShadedStyle : int { Initial = 0x00000000, Current = Initial }
			public enum SimplifiedIllustrationStyle : int { Initial = 0x00000000, Current = Initial }
			public enum BasicIllustrationStyle : int { Initial = 0x00000000, Current = Initial }
			public enum PosterizedIllustrationStyle : int { Initial = 0x00000000, Current = Initial }
			public enum ColorBlend : int { Initial = 0x00000000, Current = Initial }
		}

		/// <summary>
		/// Update this class when new rendering styles are added. Add classes to expose protoype unique ids
		/// that are used to instantiate rendering style instances.
		/// </summary>
		public class RegisteredRenderingStyles
		{
			/// <summary>
			/// Expose the style with a UniqueID.
			/// </summary>
			public class SmoothShadedStyle
			{
				/// <summary>
				/// Prototype unique ids used to create rendering style instances; stored data may
				/// refer to them, so the text must stay fixed.
				/// </summary>
				public const string UniqueId = "Catalyst-RenderingStyle-SmoothShadedStyle";
			}

			/// <summary>
			/// Expose the style with a UniqueID.
			/// </summary>
			public class BasicIllustrationStyle
			{
				public const string UniqueId = "Catalyst-RenderingStyle-BasicIllustrationStyle";
			}

			/// <summary>
			/// Expose the style with a UniqueID.
			/// </summary>
			public class SimplifiedIllustrationStyle
			{
				public const string UniqueId = "Catalyst-RenderingStyle-SimplifiedIllustrationStyle";
			}

			/// <summary>
			/// Expose the style with a UniqueID.
			/// </summary>
			public class PosterizedIllustrationStyle
			{
				public const string UniqueId = "Catalyst-RenderingStyle-PosterizedIllustrationStyle";
			}
		}
	}
}
