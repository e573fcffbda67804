namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// A named group of menu macros.
  /// </summary>
  [XmlType]
  public class MacroGroup : CustomizationElement {

    string m_name;
    bool m_isClassA;
    MenuMacroCollection m_menuMacros = new MenuMacroCollection ();

    internal MacroGroup () : base ( null ) {} // serializer
    /// <summary>
    /// The group is not added to the menu group's collection here.
    /// </summary>
    public MacroGroup ( string name, bool isClassA, MenuGroup parent ) : base ( parent ) {
      m_name = name;
      m_isClassA = isClassA;
    }

    [XmlAttribute]
    public string Name {
      get { return m_name; }
      set { m_name = value; }
    }

    [XmlElement ( "MenuMacro", typeof(MenuMacro) )]
    public MenuMacroCollection MenuMacros {
      get { return m_menuMacros; }
    }

    /// <summary>
    /// Class A groups are the ones the product ships; they can't be removed.
    /// </summary>
    public bool IsClassA () {
      return m_isClassA;
    }

    internal override void PostProcess ( ElementBase menuGroup ) {
      base.PostProcess ( (MenuGroup)menuGroup );
      foreach ( MenuMacro menuMacro in MenuMacros )
        menuMacro.PostProcess (this);
    }

    internal override string GetUIDPrefix () {
      return "MG" + UserPrefix ();
    }
  }
}
