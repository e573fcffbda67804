namespace Autodesk.AutoCAD.Customization {
using System;

  /// <summary>
  /// A translatable string: its text and the string ID the section's UID table issued for it.
  /// </summary>
  internal class XlateString {

    string m_text;
    string m_uid;

    internal string UID {
      get { return m_uid; }
    }

    public static string ToString ( XlateString str ) {
      return str == null ? null : str.m_text;
    }

    /// <summary>
    /// Sets the text, making the string on first use; a new string gets its ID once the owner is in
    /// a section.
    /// </summary>
    internal static XlateString Assign ( ElementBase owner, XlateString str, string value ) {
      if ( str == null ) {
        str = new XlateString ();
        CustomizationSection cs = owner.CustomizationSection;
        if ( cs != null ) str.m_uid = cs.UIDTable.IssueStringID (str);
      }
      str.m_text = value;
      return str;
    }
  }
}
