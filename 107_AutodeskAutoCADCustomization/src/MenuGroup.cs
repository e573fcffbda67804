namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// The menu group of a customization file: its macro groups, tablet menus, mouse button groups
  /// and LISP files.
  /// </summary>
  [XmlType]
  public class MenuGroup : ElementBase {

    public enum ItemsCollection {
      TabletMenus
    }

    ///////////////////////////////////////////////////////////////////
    // Fields:

    MacroGroupCollection m_macroGroups;
    TabletMenuCollection m_tabletMenus;
    MouseButtonGroupCollection m_mouseButtons;
    MouseButtonGroupCollection m_auxButtons;
    LspFileCollection m_lispFiles;

    ///////////////////////////////////////////////////////////////////
    // Constructors:

    internal MenuGroup () : base ( null ) { // serializer
      m_macroGroups = new MacroGroupCollection (this);
      m_tabletMenus = new TabletMenuCollection (this);
      m_mouseButtons = new MouseButtonGroupCollection (this, BUTTONPREFIX.BUTTONS);
      m_auxButtons = new MouseButtonGroupCollection (this, BUTTONPREFIX.AUX);
      m_lispFiles = new LspFileCollection (this);
    }

    //////////////////////////////////////////////////////////////////
    //		Properties:

    public MacroGroupCollection MacroGroups {
      get { return m_macroGroups; }
    }

    public TabletMenuCollection TabletMenus {
      get { return m_tabletMenus; }
    }

    public MouseButtonGroupCollection MouseButtons {
      get { return m_mouseButtons; }
    }

    public MouseButtonGroupCollection AuxButtons {
      get { return m_auxButtons; }
    }

    public LspFileCollection LispFiles {
      get { return m_lispFiles; }
    }

    //////////////////////////////////////////////////////////////////
    //		Methods:

    /// <summary>
    /// The whole group is written on save, so a change in any of its collections marks the group.
    /// </summary>
    internal void SetModifiedItems ( ItemsCollection items ) {
      SetIsModified ();
    }

    /// <summary>
    /// Hands the parents to everything read from the file.
    /// </summary>
    internal override void PostProcess ( ElementBase section ) {
      base.PostProcess (section);
      MacroGroups.PostProcessCollection (this);
      foreach ( MacroGroup macroGroup in MacroGroups )
        macroGroup.PostProcess (this);
      TabletMenus.PostProcessCollection (this);
      foreach ( TabletMenu tabletMenu in TabletMenus )
        tabletMenu.PostProcess (this);
      MouseButtons.PostProcessCollection (this);
      AuxButtons.PostProcessCollection (this);
      LispFiles.PostProcessCollection (this);
    }
  }
}
