namespace Autodesk.Catalyst.Components.MarkingMenuLink
{
  // <summary>
  // The positions of a marking menu's items and sub marking menus; an item added at a position
  // takes the position's value as its tag.
  // </summary>
  public enum Position
  {
    Position0,
    Position1,
    Position2,
    Position3,
    Position4,
    Position5,
    Position6,
    Position7,
  }

  // <summary>
  // The layout of a marking menu (MarkingMenuOptionsMgd.MenuLayout).
  // </summary>
  public enum Layout
  {
  }

  // <summary>
  // The theme of a marking menu (MarkingMenuOptionsMgd.MenuTheme).
  // </summary>
  public enum Theme
  {
  }

  public partial class MarkingMenuMgd
  {
    // <summary>
    // Releases this wrapper's reference on the native marking menu, once.
    // </summary>
    private void ReleaseMarkingMenu()
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          NativeMethods.RefCounted_Release((MarkingMenus.RefCounted*)m_pMarkingMenu);
          m_pMarkingMenu = null;
        }
      }
    }
  }

  public partial class MarkingMenuCtrlMgd
  {
    // <summary>
    // Releases this wrapper's reference on the native controller, once.
    // </summary>
    private void ReleaseController()
    {
      unsafe
      {
        if (m_pMarkingMenuController != null)
        {
          NativeMethods.RefCounted_Release((MarkingMenus.RefCounted*)m_pMarkingMenuController);
          m_pMarkingMenuController = null;
        }
      }
    }
  }
}
