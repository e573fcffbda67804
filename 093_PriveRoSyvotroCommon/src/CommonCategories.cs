/*
 * Holds fixed category keys and maps a key to its localized text. When the localization lookup
 * finds no resource string, the key itself is returned.
 */
using System;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Common
{
	public static class CommonCategories
	{
		public static readonly String Syvotro = "SYVOTRO";
		
		public static readonly String Plugins = "Plugins";
		
		public static readonly String Platform = "Platform";
		
		public static readonly String Misc = "Misc";
		
		public static String GetLocalizedVersion(String category)
		{
			// A null or empty key is rejected here, before any lookup.
			if (String.IsNullOrEmpty(category))
				throw new ArgumentException("Argument must be value");
			
			return LocalizationManager.Instance.TryToGetResourceString(category) ?? category;
		}
	}
}
