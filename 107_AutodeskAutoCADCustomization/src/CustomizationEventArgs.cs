namespace Autodesk.AutoCAD.Customization {
using System;

  // Arguments of the change events whose handler delegates are declared in XmlSimpleType.cs.

  public class DoubleClickDxfNameChangedEventArgs : EventArgs {}

  public class ImageUpdatedEventArgs : EventArgs {}

  public class MacroNameChangedEventArgs : EventArgs {}

  public class MacroUIDChangedEventArgs : EventArgs {}

  public class MenuGroupNameChangedEventArgs : EventArgs {}

  /// <summary>
  /// Kinds of elements the host builds property rows for.
  /// </summary>
  public enum ObjectType {}
}
