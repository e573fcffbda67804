namespace Autodesk.AutoCAD.Customization {
using System;
using System.Collections;

  /// <summary>
  /// Per-file lookups: elements by UID, and which elements refer to each macro.
  /// </summary>
  internal class CUIFile {

    CustomizationSection m_section;
    /// <summary>
    /// Macro ID to the list of elements that refer to it.
    /// </summary>
    Hashtable m_macroRefs = new Hashtable ();

    internal CUIFile ( CustomizationSection section ) {
      m_section = section;
    }

    internal object getMenuObj ( string elementID ) {
      return elementID == null ? null : m_section.UIDTable [elementID];
    }

    internal void AddMacroRef ( string macroID, CustomizationElement element ) {
      ArrayList refs = (ArrayList)m_macroRefs [macroID];
      if ( refs == null ) {
        refs = new ArrayList ();
        m_macroRefs [macroID] = refs;
      }
      if ( !refs.Contains (element) ) refs.Add (element);
    }

    internal void RemoveMacroRef ( string macroID, CustomizationElement element ) {
      ArrayList refs = macroID == null ? null : (ArrayList)m_macroRefs [macroID];
      if ( refs != null ) refs.Remove (element);
    }

    internal void UpdateMacroRef ( string oldMacroID, string newMacroID, CustomizationElement element ) {
      RemoveMacroRef (oldMacroID, element);
      if ( newMacroID != null ) AddMacroRef (newMacroID, element);
    }
  }
}
