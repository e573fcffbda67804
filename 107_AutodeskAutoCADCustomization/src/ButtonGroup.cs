namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// A group of mouse button items named by aliases such as BUTTONS1 or AUX2.
  /// </summary>
  [XmlType]
  public class ButtonGroup : CustomizationElement {

    AliasCollection m_aliases;
    ButtonItemCollection m_buttonItems;

    internal ButtonGroup () : base ( null ) { // serializer
      m_aliases = new AliasCollection (this);
      m_buttonItems = new ButtonItemCollection (this);
    }
    /// <summary>
    /// A new group placed at the index of the menu group's collection for the prefix (or
    /// appended), named by that collection's next free alias; the caller copies the source's items.
    /// </summary>
    internal ButtonGroup ( ButtonGroup source, MenuGroup parent, int index, BUTTONPREFIX prefix ) : base ( parent ) {
      ButtonGroupCollection groups = prefix == BUTTONPREFIX.AUX ? parent.AuxButtons : parent.MouseButtons;
      m_aliases = new AliasCollection (this);
      m_aliases.Add (groups.NextAlias ());
      m_buttonItems = new ButtonItemCollection (this);
      if ( index > -1 && index < groups.Count ) {
        groups.Insert (index, this);
      }
      else {
        groups.Add (this);
      }
    }

    [XmlElement ( "Alias", typeof(string) )]
    public AliasCollection Aliases {
      get { return m_aliases; }
    }

    [XmlElement ( "ButtonItem", typeof(ButtonItem) )]
    public ButtonItemCollection ButtonItems {
      get { return m_buttonItems; }
    }

    internal override void PostProcess ( ElementBase menuGroup ) {
      base.PostProcess ( (MenuGroup)menuGroup );
      ButtonItems.PostProcessCollection (this);
      foreach ( ButtonItem buttonItem in ButtonItems )
        buttonItem.PostProcess (this);
    }

    internal override string GetUIDPrefix () {
      return "BG" + UserPrefix ();
    }
  }

  /// <summary>
  /// One button of a button group, running the macro it refers to.
  /// </summary>
  [XmlType]
  public class ButtonItem : CustomizationReference {

    internal ButtonItem () : base ( null ) {} // serializer
    internal ButtonItem ( ButtonGroup parent, string macroID ) : base ( parent, macroID ) {}

    internal override string GetUIDPrefix () {
      return "BI" + UserPrefix ();
    }
  }

  public class ButtonItemCollection : CustomizationCollection {

    internal ButtonItemCollection ( ButtonGroup owner ) : base ( owner ) {}

    public new ButtonItem this [int index] {
      get { return (ButtonItem)List [index]; }
    }

    public int Add ( ButtonItem item ) {
      return List.Add (item);
    }

    /// <summary>
    /// A copy of the item, running the same macro, placed before insertBefore or appended.
    /// </summary>
    public ButtonItem Clone ( ButtonItem source, ButtonItem insertBefore ) {
      ButtonItem item = new ButtonItem ( (ButtonGroup)Owner, source.MacroID );
      int index = insertBefore == null ? -1 : List.IndexOf (insertBefore);
      if ( index < 0 ) {
        List.Add (item);
      }
      else {
        List.Insert (index, item);
      }
      return item;
    }
  }
}
