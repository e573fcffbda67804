namespace Autodesk.AutoCAD.Customization {
using System;

  /// <summary>
  /// Property bag categories and string helpers shared by the elements.
  /// </summary>
  internal static class Util {

    internal const string PROP_CAT_Size = "Size";
    internal const string PROP_CAT_Advanced = "Advanced";
    internal const string PROP_CAT_Internal = "Internal";
    internal const string PROP_CAT_Macro = "Macro";

    internal static bool IsEqualNoCase ( string str1, string str2 ) {
      return string.Compare (str1, str2, StringComparison.OrdinalIgnoreCase) == 0;
    }

    internal static bool IsEmpty ( string str ) {
      return string.IsNullOrEmpty (str);
    }
  }
}
