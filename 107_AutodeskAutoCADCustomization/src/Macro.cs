namespace Autodesk.AutoCAD.Customization {
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

  /// <summary>
  /// The command string of a menu macro with its name and search tags.
  /// </summary>
  [XmlType]
  public class Macro : VersionableElement {

    string m_name;
    string m_command;
    StringCollection m_tags = new StringCollection ();

    internal Macro () : base ( null ) {} // serializer
    internal Macro ( MenuMacro parent, Macro source ) : base ( parent ) {
      m_name = source.m_name;
      m_command = source.m_command;
      foreach ( string tag in source.m_tags )
        m_tags.Add (tag);
    }

    public string Name {
      get { return m_name; }
      set { m_name = value; }
    }

    public string Command {
      get { return m_command; }
      set { m_command = value; }
    }

    [XmlElement ( "Tag" )]
    public StringCollection Tags {
      get { return m_tags; }
    }

    /// <summary>
    /// Adds the macro's own rows to the bag of the element that refers to it; this model keeps no
    /// images, so includeImages adds nothing.
    /// </summary>
    internal void addProperties ( IPropertyBag bag, bool includeImages, bool includeName ) {
      if ( includeName ) {
        bag.AddProperty ( this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string),
          Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Name"), Name );
      }
      bag.AddProperty ( this, "Command", LocalAPIResources.GetString("PROP_Name_Command"), typeof(string),
        Util.PROP_CAT_Macro, LocalAPIResources.GetString("PROP_Description_Command"), Command );
    }
  }
}
