namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
	/// <summary>
	/// This structure stores information about the Style that was updated, and also
	/// what the event means. 
	/// </summary>
	public class StyleUpdatedContext
	{
		/// <summary>
		/// Pairs the changed style with a flag saying what kind of update it was.
		/// </summary>
		public StyleUpdatedContext( Style style, StyleUpdatedFlag flag )
		{
			mStyle = style;
			mFlag = flag;
		}

		/// <summary>
		/// Returns the Style that changed.
		/// </summary>
		public Style Style
		{
			get { return mStyle; }
		}

		/// <summary>
		/// Returns StyleUpdatedFlag that tells the notification target what
		/// is going on with this style.
		/// </summary>
		public StyleUpdatedFlag Flag
		{
			get { return mFlag; }
		}

		private Style mStyle;
		private StyleUpdatedFlag mFlag;
	}
}
