namespace StyleLibraryManager.InventorBuilder
{
	/// <summary>
	/// StyleLibraryManager General Information
	/// </summary>
	internal class VersionInfo
	{
		/// <summary>
		/// Private constructor means the class is never instantiated; members are reached only
		/// through the type name.
		/// </summary>
		private VersionInfo()
		{
		}

		#region Attributes

		/// <summary>
		/// Assembly Version - Matches the assembly attribute: AssemblyVersionAttribute
		/// </summary>
		public const string AssemblyVersion = "17.0.13800.0000";

		/// <summary>
		/// General CopyRight attributes
		/// </summary>
		public const string CopyRightFrom2004 = "Copyright © 2004–2012 Example Design Corp.";
		/// <summary>
		/// These are const strings, so their text is copied into each assembly that uses them and a
		/// change needs those callers rebuilt.
		/// </summary>
		public const string CopyRightFrom2005 = "Copyright © 2005–2012 Example Design Corp.";
		public const string CopyRightFrom2006 = "Copyright © 2006–2012 Example Design Corp.";
		public const string CopyRightFrom2007 = "Copyright © 2007–2012 Example Design Corp.";
		public const string CopyRightFrom2008 = "Copyright © 2008–2012 Example Design Corp.";
		public const string CopyRightFrom2009 = "Copyright © 2009–2012 Example Design Corp.";

		#endregion

	}
}
