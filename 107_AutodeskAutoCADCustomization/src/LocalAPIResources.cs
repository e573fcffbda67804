namespace Autodesk.AutoCAD.Customization {
using System;
using System.Resources;

  /// <summary>
  /// Localized texts of the customization API (LocalAPIResources.resx).
  /// </summary>
  internal static class LocalAPIResources {

    static ResourceManager s_resources = new ResourceManager (typeof(LocalAPIResources));

    internal static string GetString ( string name ) {
      return s_resources.GetString (name);
    }
  }
}
