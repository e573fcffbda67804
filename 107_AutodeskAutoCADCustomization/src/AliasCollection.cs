namespace Autodesk.AutoCAD.Customization {
using System.Collections.Specialized;

  /// <summary>
  /// The aliases an element is known by.
  /// </summary>
  public class AliasCollection : StringCollection {

    internal AliasCollection ( ElementBase owner ) {}
    internal AliasCollection ( ElementBase owner, StringCollection aliases ) {
      if ( aliases != null )
        foreach ( string alias in aliases ) Add (alias);
    }
  }
}
