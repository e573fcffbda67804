namespace Autodesk.AutoCAD.Customization {
using System;
using System.Collections.Specialized;

  /// <summary>
  /// The changes one product's menu group makes to the shared file; here only which elements it
  /// removes.
  /// </summary>
  internal class CustomizationModification {

    internal string MenuGroupName;
    internal string MenuGroupDisplayName;
    /// <summary>
    /// True while the product's diff file is being read.
    /// </summary>
    internal bool IsParsing;
    StringCollection m_removes = new StringCollection ();

    internal StringCollection Removes {
      get { return m_removes; }
    }

    internal void AddItem ( ModificationItem item ) {
      if ( item.Action == MODIFICATIONACTION.Remove && !m_removes.Contains (item.ElementID) )
        m_removes.Add (item.ElementID);
    }

    internal void DeleteItem ( string elementID ) {
      m_removes.Remove (elementID);
    }
  }

  internal class ModificationItem {

    internal readonly MODIFICATIONACTION Action;
    internal readonly string ElementID;

    internal ModificationItem ( MODIFICATIONACTION action, string elementID ) {
      Action = action;
      ElementID = elementID;
    }
  }
}
