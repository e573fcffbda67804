namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// Root of a workspace's ribbon data, read and written by RibbonUtil.
  /// </summary>
  [XmlType]
  public class WSRibbonRoot {}

  /// <summary>
  /// Base of the ribbon elements; a container's children are ribbon items.
  /// </summary>
  public abstract class RibbonItem : CustomizationElement {
    protected RibbonItem ( ElementBase parent ) : base ( parent ) {}
  }
}
