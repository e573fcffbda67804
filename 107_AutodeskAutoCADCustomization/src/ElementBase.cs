namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// Root of every element of a customization file. Elements made by the serializer have no parent
  /// until PostProcess hands it in.
  /// </summary>
  public abstract class ElementBase {

    ///////////////////////////////////////////////////////////////////
    // Fields:

    ElementBase m_parent;

    ///////////////////////////////////////////////////////////////////
    // Constructors:

    protected ElementBase ( ElementBase parent ) {
      m_parent = parent;
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    [XmlIgnore]
    public ElementBase Parent {
      get { return m_parent; }
      set { m_parent = value; }
    }

    /// <summary>
    /// The section at the top of the parent chain; null while the element is detached.
    /// </summary>
    internal CustomizationSection CustomizationSection {
      get {
        ElementBase element = this;
        while ( element != null && !(element is CustomizationSection) )
          element = element.m_parent;
        return (CustomizationSection)element;
      }
    }

    //////////////////////////////////////////////////////////////////
    //		Methods:

    /// <summary>
    /// Marks the element as changed; the mark travels up to the owning section.
    /// </summary>
    public virtual void SetIsModified () {
      if ( m_parent != null ) m_parent.SetIsModified();
    }

    internal virtual void PostProcess ( ElementBase parent ) {
      m_parent = parent;
    }

    internal CUIFile GetCUI () {
      CustomizationSection cs = CustomizationSection;
      return cs == null ? null : cs.CUI;
    }
  }
}
