namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// Root of a workspace's ribbon data, read and written by RibbonUtil: it keeps the attributes
  /// and child nodes it was read with, and writes them back as they are.
  /// </summary>
  [XmlType]
  public class WSRibbonRoot {
    [XmlAnyAttribute]
    public System.Xml.XmlAttribute[] Attributes;
    [XmlAnyElement]
    public System.Xml.XmlNode[] Nodes;
  }

  /// <summary>
  /// Base of the ribbon elements; a container's children are ribbon items.
  /// </summary>
  public abstract class RibbonItem : CustomizationElement {
    protected RibbonItem ( ElementBase parent ) : base ( parent ) {}
  }
}
