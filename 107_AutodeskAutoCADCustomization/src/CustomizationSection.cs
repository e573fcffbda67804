namespace Autodesk.AutoCAD.Customization {
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

  /// <summary>
  /// One customization file: its menu group, read and written through the framework's
  /// XmlSerializer, and its header, made anew on each load (the serializer writes public members
  /// only, and the header's are internal).
  /// </summary>
  [XmlType]
  public class CustomizationSection : ElementBase {

    ///////////////////////////////////////////////////////////////////
    // Fields:

    internal const int CurrMajorVer = 19;
    internal const int CurrMinorVer = 1;

    static bool s_isParsing;

    UIDTable m_uidTable = new UIDTable();
    CUIFile m_cui;
    HeaderSection m_header;
    MenuGroup m_menuGroup;
    string m_fileName;
    bool m_readOnly;
    bool m_isModified;

    /// <summary>
    /// Per-product differences; only the vendor's build environment has them, so null here.
    /// </summary>
    internal ArrayList mDiffs;

    ///////////////////////////////////////////////////////////////////
    // Constructors:

    internal CustomizationSection () : base ( null ) {} // serializer

    /// <summary>
    /// Reads the file; while it is parsed the collections do no bookkeeping, which PostProcess then
    /// does with the parents handed in.
    /// </summary>
    public CustomizationSection ( string fileName ) : base ( null ) {
      m_cui = new CUIFile (this);
      m_fileName = fileName;
      m_readOnly = (File.GetAttributes (fileName) & FileAttributes.ReadOnly) != 0;
      CustomizationSection read;
      s_isParsing = true;
      try {
        using ( StreamReader reader = new StreamReader (fileName) )
          read = (CustomizationSection)new XmlSerializer (typeof(CustomizationSection)).Deserialize (reader);
      }
      finally {
        s_isParsing = false;
      }
      m_header = new HeaderSection (this);
      m_menuGroup = read.m_menuGroup;
      m_menuGroup.PostProcess (this);
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    internal static bool IsParsing {
      get { return s_isParsing; }
    }

    internal UIDTable UIDTable {
      get { return m_uidTable; }
    }

    internal CUIFile CUI {
      get { return m_cui; }
    }

    public HeaderSection HeaderSection {
      get { return m_header; }
    }

    public MenuGroup MenuGroup {
      get { return m_menuGroup; }
      set { m_menuGroup = value; }
    }

    public bool ReadOnly {
      get { return m_readOnly; }
    }

    public bool IsModified {
      get { return m_isModified; }
    }

    //////////////////////////////////////////////////////////////////
    //		Methods:

    /// <summary>
    /// The user part of a revision and the "U" of issued IDs mark work done outside the vendor's
    /// build environment, which is where files are customized here.
    /// </summary>
    internal static bool IsBldEnv () {
      return false;
    }

    internal static bool IsAcadBldEnv () {
      return IsBldEnv ();
    }

    internal Revision GetRev () {
      return new Revision (Version.CurrentVersion);
    }

    public override void SetIsModified () {
      m_isModified = true;
    }

    internal void SetHeaderSectionIsModified () {
      SetIsModified ();
    }

    public event EventHandler Modified;

    internal void FireModifiedEvent () {
      if ( Modified != null ) Modified (this, EventArgs.Empty);
    }

    /// <summary>
    /// Copies a macro into the source's macro group; the copy keeps the source's ID only when
    /// asked and that ID is free.
    /// </summary>
    internal MenuMacro CloneMenuMacro ( MenuMacro source, bool keepID ) {
      return new MenuMacro (source, (MacroGroup)source.Parent, keepID);
    }

    /// <summary>
    /// Writes the section back to the file it was read from.
    /// </summary>
    public void Save () {
      using ( StreamWriter writer = new StreamWriter (m_fileName) )
        new XmlSerializer (typeof(CustomizationSection)).Serialize (writer, this);
      m_isModified = false;
    }
  }
}
