namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// A macro of a macro group, referred to by its ID from menu items, tablet and button items.
  /// </summary>
  [XmlType]
  public class MenuMacro : CustomizationElement {

    [XmlElement ( "Macro" )]
    public Macro macro;

    internal MenuMacro () : base ( null ) {} // serializer
    /// <summary>
    /// Copies the source's macro into a new menu macro that adds itself to the group.
    /// </summary>
    internal MenuMacro ( MenuMacro source, MacroGroup parent, bool keepID ) : base ( parent ) {
      macro = new Macro (this, source.macro);
      if ( keepID ) ElementID = source.ElementID;
      parent.MenuMacros.Add (this);
    }

    internal override void PostProcess ( ElementBase macroGroup ) {
      base.PostProcess ( (MacroGroup)macroGroup );
      if ( macro != null ) macro.PostProcess (this);
    }

    internal override string GetUIDPrefix () {
      return "MM" + UserPrefix ();
    }
  }
}
