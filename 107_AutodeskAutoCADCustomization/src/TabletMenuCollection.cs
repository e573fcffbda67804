namespace Autodesk.AutoCAD.Customization {
using System;

  /// <summary>
  /// The tablet menus of a menu group.
  /// </summary>
  public class TabletMenuCollection : MenuGroupItemsCollection {

    internal TabletMenuCollection ( MenuGroup owner ) : base ( owner ) {}

    public new TabletMenu this [int index] {
      get { return (TabletMenu)List [index]; }
    }

    public int Add ( TabletMenu tabletMenu ) {
      return List.Add (tabletMenu);
    }

    public void Insert ( int index, TabletMenu tabletMenu ) {
      List.Insert (index, tabletMenu);
    }
  }

  /// <summary>
  /// The items of a tablet menu, blank ones included.
  /// </summary>
  public class TabletMenuItemCollection : CustomizationCollection {

    internal TabletMenuItemCollection ( TabletMenu owner ) : base ( owner ) {}

    public new TabletMenuItem this [int index] {
      get { return (TabletMenuItem)List [index]; }
    }

    public int Add ( TabletMenuItem item ) {
      return List.Add (item);
    }

    public void Insert ( int index, TabletMenuItem item ) {
      List.Insert (index, item);
    }
  }
}
