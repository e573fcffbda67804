using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace Autodesk.Catalyst.Components.MarkingMenuLink
{
  // <summary>
  // Exposes marking menu methods to managed code.
  // </summary>
  public class MarkingMenuItemMgd : IDisposable
  {
    /// <summary>
    /// Returns the text of this marking menu item.
    /// </summary>
    /// <returns>
    /// string text
    /// </returns>
    public unsafe String Text()
    {
      // Unlike Value, this has no null check, so calling it on an item wrapper holding no pointer
      // passes null to native code.
      return new String(NativeMethods.WideString_CStr(NativeMethods.MarkingMenuItemMgd_Text(m_pMarkingMenuItem)));
    }

    /// <summary>
    /// Returns the tag of this marking menu item.
    /// </summary>
    /// <returns>
    /// int tag
    /// </returns>
    public unsafe int GetTag()
    {
      return NativeMethods.MarkingMenuItemMgd_GetTag(m_pMarkingMenuItem);
    }

    /// <summary>
    /// Sets the visible of this marking menu item.
    /// </summary>
    /// <param name="visible">The visible</param>
    public void SetVisible([MarshalAs(UnmanagedType.U1)] bool visible)
    {
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          NativeMethods.MarkingMenuItemMgd_SetVisible(m_pMarkingMenuItem, visible);
      }
    }

    /// <summary>
    /// Sets the checkable of this marking menu item.
    /// </summary>
    /// <param name="checkable">Variable indicating whether the checkbox is visible.</param>
    public void SetCheckable([MarshalAs(UnmanagedType.U1)] bool checkable)
    {
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          NativeMethods.MarkingMenuItemMgd_SetCheckable(m_pMarkingMenuItem, checkable);
      }
    }

    /// <summary>
    /// Sets the checked of this marking menu item.
    /// </summary>
    /// <param name="checked">The checked</param> 
    public void SetChecked([MarshalAs(UnmanagedType.U1)] bool @checked)
    {
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          NativeMethods.MarkingMenuItemMgd_SetChecked(m_pMarkingMenuItem, @checked);
      }
    }

    /// <summary>
    /// Sets the enabled of this marking menu item.
    /// </summary>
    /// <param name="enabled">The enabled status</param>
    public void SetEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
    {
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          NativeMethods.MarkingMenuItemMgd_SetEnabled(m_pMarkingMenuItem, enabled);
      }
    }

    /// <summary>
    /// Determines whether this marking menu item is checkable.
    /// </summary>
    /// <returns>
    ///  true if checkable; otherwise, false.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsCheckable()
    {
      bool retValue = false;
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          retValue = NativeMethods.MarkingMenuItemMgd_IsCheckable(m_pMarkingMenuItem);
      }
      return retValue;
    }

    /// <summary>
    /// Determines whether this marking menu item is checked.
    /// </summary>
    /// <returns>
    ///  true if checked; otherwise, false.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsChecked()
    {
      bool retValue = false;
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          retValue = NativeMethods.MarkingMenuItemMgd_IsChecked(m_pMarkingMenuItem);
      }
      return retValue;
    }

    /// <summary>
    /// Determines whether this marking menu item is enabled.
    /// </summary>
    /// <returns>
    ///  true if enabled; otherwise, false.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsEnabled()
    {
      bool retValue = false;
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          retValue = NativeMethods.MarkingMenuItemMgd_IsEnabled(m_pMarkingMenuItem);
      }
      return retValue;
    }

    /// <summary>
    /// Sets the tag of this marking menu item.
    /// </summary>
    /// <param name="tag">The tag</param>
    public void SetTag(int tag)
    {
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          NativeMethods.MarkingMenuItemMgd_SetTag(m_pMarkingMenuItem, tag);
      }
    }

    /// <summary>
    /// Returns the tag of this menu item.
    /// </summary>
    /// <returns>
    /// int tag
    /// </returns>
    public int Tag()
    {
      // Returns 0 when no native item is held, while GetTag calls native code with no null check.
      int retValue = 0;
      unsafe
      {
        if (m_pMarkingMenuItem != null)
          retValue = NativeMethods.MarkingMenuItemMgd_GetTag(m_pMarkingMenuItem);
      }
      return retValue;
    }

    /// <summary>
    /// Returns the value of this menu item.
    /// </summary>
    /// <returns>
    /// string value
    /// </returns>
    public String Value()
    {
      String retValue = null;
      unsafe
      {
        // When no native item is held this returns null rather than an empty string.
        if (m_pMarkingMenuItem != null)
          retValue = new String(NativeMethods.WideString_CStr(NativeMethods.MarkingMenuItemMgd_GetValue(m_pMarkingMenuItem)));
      }
      return retValue;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MarkingMenuItemMgd"/> class.
    /// </summary>
    /// <param name="item">The marking menu item.</param>
    internal unsafe MarkingMenuItemMgd(MarkingMenus.Item *item)
    {
      m_pMarkingMenuItem = item;
    }

    // <summary>
    // Gets the internal marking menu item.
    // </summary>
    // <value>The marking menu item.</value>
    internal unsafe MarkingMenus.Item *InternalItem
    {
      get { return m_pMarkingMenuItem; }
    }

    /// <summary>
    /// Releases used resources.
    /// </summary>
    /// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    /// <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // <summary>
    // Private Data
    // </summary>
    private unsafe MarkingMenus.Item *m_pMarkingMenuItem;
  }

  // <summary>
  // Exposes marking menu methods to managed code.
  // </summary>
  public class MenuMgd : IDisposable
  {
    /// <summary>
    /// Returns the item that owns this menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd ParentItem()
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_ParentItem(m_pMenu);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the marking menu that owns this menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuMgd
    /// </returns>
    public MarkingMenuMgd ParentMarkingMenu()
    {
      MarkingMenuMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.MarkingMenu *retMarkingMenu = NativeMethods.MenuMgd_ParentMarkingMenu(m_pMenu);
          if (retMarkingMenu != null)
            retValue = new MarkingMenuMgd(retMarkingMenu);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the parent menu of this menu.
    /// </summary>
    /// <returns>
    /// MenuMgd
    /// </returns>
    public MenuMgd Parent()
    {
      MenuMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Menu *retMenu = NativeMethods.MenuMgd_Parent(m_pMenu);
          if (retMenu != null)
            retValue = new MenuMgd(retMenu);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Adds an item to this menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd AddItem()
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_AddItem(m_pMenu);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Adds a separator to this menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd AddSeparator()
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_AddSeparator(m_pMenu);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Inserts the separator.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns>Returns separator item.</returns>
    public MarkingMenuItemMgd InsertSeparator(int index)
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_InsertSeparator(m_pMenu, index);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the index of the given item in this menu.
    /// </summary>
    /// <returns>
    /// int
    /// </returns>
    public int IndexOfItem(MarkingMenuItemMgd item)
    {
      // -1 is returned when this wrapper holds no native menu. The item argument is dereferenced
      // without a null check, so passing null throws.
      int retValue = -1;
      unsafe
      {
        if (m_pMenu != null)
          retValue = NativeMethods.MenuMgd_IndexOfItem(m_pMenu, item.InternalItem);
      }
      return retValue;
    }

    /// <summary>
    /// Returns the index of the given submenu in this menu.
    /// </summary>
    /// <returns>
    /// int
    /// </returns>
    public int IndexOfMenu(MenuMgd menu)
    {
      int retValue = -1;
      unsafe
      {
        if (m_pMenu != null)
        {
          // menu is dereferenced without a null check, so a null argument throws
          // NullReferenceException. ItemOfMenu guards against a null argument instead.
          MarkingMenus.Menu *innerMenu = menu.m_pMenu;
          retValue = NativeMethods.MenuMgd_IndexOfMenu(m_pMenu, innerMenu);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the number of items in this menu.
    /// </summary>
    /// <returns>
    /// int
    /// </returns>
    public int ItemCount()
    {
      // A return of -1 means no native menu is held. It is not a count, so callers must not use it
      // as a loop bound.
      int retValue = -1;
      unsafe
      {
        if (m_pMenu != null)
          retValue = NativeMethods.MenuMgd_ItemCount(m_pMenu);
      }
      return retValue;
    }

    /// <summary>
    /// Returns the item at the given index.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd Item(int index)
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_Item(m_pMenu, index);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the item that holds the given submenu.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public unsafe MarkingMenuItemMgd ItemOfMenu(MenuMgd menu)
    {
      if (m_pMenu != null && menu != null)
      {
        unsafe
        {
          MarkingMenus.Menu *innerMenu = menu.m_pMenu;
          MarkingMenus.Item *retItem = NativeMethods.MenuMgd_ItemOfMenu(m_pMenu, innerMenu);
          if (retItem != null)
            return new MarkingMenuItemMgd(retItem);
        }
      }
      return null;
    }

    /// <summary>
    /// Remove the item.
    /// </summary>
    /// <param name="index">The index.</param>
    public void RemoveItem(int index)
    {
      unsafe
      {
        if (m_pMenu != null)
          NativeMethods.MenuMgd_RemoveItem(m_pMenu, index);
      }
    }

    /// <summary>
    /// Determines whether this menu is empty.
    /// </summary>
    /// <returns>
    ///  true if empty; otherwise, false.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsEmpty()
    {
      bool retValue = false;
      unsafe
      {
        if (m_pMenu != null)
          retValue = NativeMethods.MenuMgd_IsEmpty(m_pMenu);
      }
      return retValue;
    }

    /// <summary>
    /// Clear this menu.
    /// </summary>
    public void Clear()
    {
      unsafe
      {
        if (m_pMenu != null)
          NativeMethods.MenuMgd_Clear(m_pMenu);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MenuMgd"/> class.
    /// </summary>
    /// <param name="overflowMenu">The overflow menu.</param>
    internal unsafe MenuMgd(MarkingMenus.Menu *overflowMenu)
    {
      m_pMenu = overflowMenu;
    }
    
    // <summary>
    // Gets the internal menu.
    // </summary>
    // <value>The menu.</value>
    internal unsafe MarkingMenus.Menu *InternalMenu
    {
      get { return m_pMenu; }
    }

    // <summary>
    // Releases used resources.
    // </summary>
    // <param name="disposing">true when called from Dispose().</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        unsafe
        {
          if (m_pMenu != null)
          {
            // Dispose releases one reference on the native menu and does not delete it. Every
            // MenuMgd wrapper therefore owns one reference. That includes wrappers returned by
            // Parent, AddOverflowMenu and OverflowMenu.
            NativeMethods.RefCounted_Release((MarkingMenus.RefCounted*)m_pMenu);
            // Nulling the pointer makes repeated Dispose calls release only once. Afterwards every
            // method falls back to its default return value.
            m_pMenu = null;
          }
        }        
      }
    }

    // <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // <summary>
    // Private Data
    // </summary>
    private unsafe MarkingMenus.Menu *m_pMenu;
  }
  // <summary>
  // Exposes marking menu methods to managed code. MarkingMenus API
  // </summary>
  public partial class MarkingMenuMgd : IDisposable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MarkingMenuMgd"/> class.
    /// </summary>
    /// <param name="markingMenu">The marking menu.</param>
    internal unsafe MarkingMenuMgd(MarkingMenus.MarkingMenu *markingMenu)
    {
      m_pMarkingMenu = markingMenu;
    }

    /// <summary>
    /// Returns the parent marking menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuMgd
    /// </returns>
    public MarkingMenuMgd Parent()
    {
      MarkingMenuMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.MarkingMenu *retMarkingMenu = NativeMethods.MarkingMenuMgd_Parent(m_pMarkingMenu);
          if (retMarkingMenu != null)
            retValue = new MarkingMenuMgd(retMarkingMenu);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the item that owns this marking menu.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd ParentItem()
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MarkingMenuMgd_ParentItem(m_pMarkingMenu);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Adds an item at the given position; its tag is set to the position.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd AddItem(Position position)
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MarkingMenuMgd_AddItem(m_pMarkingMenu, (MarkingMenus.Position)position);
          if (retItem != null)
          {
            // The tag is set to the numeric value of the position, so GetTag on an item added here
            // returns that position. For example, an item added at the position whose enum value
            // is 3 reports tag 3.
            NativeMethods.MarkingMenuItemMgd_SetTag(retItem, (int)position);
            retValue = new MarkingMenuItemMgd(retItem);
          }
        }
      }
      return retValue;
    }

    /// <summary>
    /// Determines whether this marking menu has an item at the given position.
    /// </summary>
    /// <returns>
    /// bool
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasItem(Position position)
    {
      // When the native pointer is null this returns true, not false. This differs from
      // IsCheckable and HasOverflowMenu, which default to false.
      bool retValue = true;
      unsafe
      {
        if (m_pMarkingMenu != null)
          retValue = NativeMethods.MarkingMenuMgd_HasItem(m_pMarkingMenu, (MarkingMenus.Position)position);
      }
      return retValue;
    }

    /// <summary>
    /// Returns the item at the given position.
    /// </summary>
    /// <returns>
    /// MarkingMenuItemMgd
    /// </returns>
    public MarkingMenuItemMgd Item(Position position)
    {
      MarkingMenuItemMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MarkingMenuMgd_Item(m_pMarkingMenu, (MarkingMenus.Position)position);
          if (retItem != null)
            retValue = new MarkingMenuItemMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Removes the item.
    /// </summary>
    /// <param name="position">The position.</param>
    public void RemoveItem(Position position)
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
          NativeMethods.MarkingMenuMgd_RemoveItem(m_pMarkingMenu, (MarkingMenus.Position)position);
      }
    }

    /// <summary>
    /// Adds a sub marking menu at the given position.
    /// </summary>
    /// <returns>
    /// MarkingMenuMgd
    /// </returns>
    public MarkingMenuMgd AddMarkingMenu(Position position)
    {
      unsafe
      {
        MarkingMenus.MarkingMenu *trefItem = null;
        // If no native marking menu is held, trefItem stays null and the method returns null.
        if (m_pMarkingMenu != null)
          trefItem = NativeMethods.MarkingMenuMgd_AddMarkingMenu(m_pMarkingMenu, (MarkingMenus.Position)position);

        MarkingMenuMgd retValue = null;
        if (trefItem != null)
          retValue = new MarkingMenuMgd(trefItem);
        return retValue;
      }
    }

    /// <summary>
    /// Determines whether this marking menu has a sub marking menu at the given position.
    /// </summary>
    /// <returns>
    /// bool
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasMarkingMenu(Position position)
    {
      // Like HasItem, this defaults to true when no native marking menu is held.
      bool retValue = true;
      unsafe
      {
        if (m_pMarkingMenu != null)
          retValue = NativeMethods.MarkingMenuMgd_HasMarkingMenu(m_pMarkingMenu, (MarkingMenus.Position)position);
      }
      return retValue;
    }

    /// <summary>
    /// Returns the sub marking menu at the given position.
    /// </summary>
    /// <returns>
    /// MarkingMenuMgd
    /// </returns>
    public MarkingMenuMgd MarkingMenu(Position position)
    {
      MarkingMenuMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.MarkingMenu *retMarkingMenu = NativeMethods.MarkingMenuMgd_MarkingMenu(m_pMarkingMenu, (MarkingMenus.Position)position);
          if (retMarkingMenu != null)
            retValue = new MarkingMenuMgd(retMarkingMenu);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Removes the marking menu.
    /// </summary>
    /// <param name="position">The position.</param>
    public void RemoveMarkingMenu(Position position)
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
          NativeMethods.MarkingMenuMgd_RemoveMarkingMenu(m_pMarkingMenu, (MarkingMenus.Position)position);
      }
    }

    /// <summary>
    /// Adds the overflow menu.
    /// </summary>
    /// <returns>
    /// MenuMgd
    /// </returns>
    public MenuMgd AddOverflowMenu()
    {
      MenuMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Menu *retItem = NativeMethods.MarkingMenuMgd_AddOverflowMenu(m_pMarkingMenu);
          if (retItem != null)
            retValue = new MenuMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Returns the overflow menu.
    /// </summary>
    /// <returns>
    /// MenuMgd
    /// </returns>
    public MenuMgd OverflowMenu()
    {
      MenuMgd retValue = null;
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Menu *retItem = NativeMethods.MarkingMenuMgd_OverflowMenu(m_pMarkingMenu);
          if (retItem != null)
            retValue = new MenuMgd(retItem);
        }
      }
      return retValue;
    }

    /// <summary>
    /// Determines whether this marking menu has overflow menu.
    /// </summary>
    /// <returns>
    /// bool
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasOverflowMenu()
    {
      bool retValue = false;
      unsafe
      {
        if (m_pMarkingMenu != null)
          retValue = NativeMethods.MarkingMenuMgd_HasOverflowMenu(m_pMarkingMenu);
      }
      return retValue;
    }

    /// <summary>
    /// Removes the overflow menu.
    /// </summary>
    public void RemoveOverflowMenu()
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
          NativeMethods.MarkingMenuMgd_RemoveOverflowMenu(m_pMarkingMenu);
      }
    }

    /// <summary>
    /// Determines whether this marking menu is empty.
    /// </summary>
    /// <returns>
    /// bool
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsEmpty()
    {
      // With no native marking menu held, the menu reports itself as empty. MenuMgd.IsEmpty
      // reports false in the same case.
      bool retValue = true;
      unsafe
      {
        if (m_pMarkingMenu != null)
          retValue = NativeMethods.MarkingMenuMgd_IsEmpty(m_pMarkingMenu);
      }
      return retValue;
    }

    /// <summary>
    /// Clears this marking menu.
    /// </summary>
    public void Clear()
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
          NativeMethods.MarkingMenuMgd_Clear(m_pMarkingMenu);
      }
    }

    /// <summary>
    /// Enables the item.
    /// </summary>
    /// <param name="position">The position.</param>
    public void EnableItem(Position position)
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          // The item is looked up by position each time. If no item exists at that position, the
          // call does nothing.
          MarkingMenus.Item *retItem = NativeMethods.MarkingMenuMgd_Item(m_pMarkingMenu, (MarkingMenus.Position)position);
          if (retItem != null)
            NativeMethods.MarkingMenuItemMgd_SetEnabled(retItem, true);
        }
      }
    }

    /// <summary>
    /// Disables the item.
    /// </summary>
    /// <param name="position">The position.</param>
    public void DisableItem(Position position)
    {
      unsafe
      {
        if (m_pMarkingMenu != null)
        {
          MarkingMenus.Item *retItem = NativeMethods.MarkingMenuMgd_Item(m_pMarkingMenu, (MarkingMenus.Position)position);
          if (retItem != null)
            NativeMethods.MarkingMenuItemMgd_SetEnabled(retItem, false);
        }
      }
    }

    // <summary>
    // Gets the internal marking menu.
    // </summary>
    // <value>The marking menu.</value>
    internal unsafe MarkingMenus.MarkingMenu *InternalMarkingMenu
    {
      get { return m_pMarkingMenu; }
    }

    // <summary>
    // Gets the internal marking menu observer.
    // </summary>
    // <value>The observer.</value>
    internal unsafe MarkingMenuObserver *InternalObserver
    {
      get { return m_pMarkingMenuObserver; }
    }

    // <summary>
    // Releases used resources.
    // </summary>
    // <param name="disposing">true when called from Dispose().</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseMarkingMenu();
      }
    }

    // <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // <summary>
    // Private Data
    // </summary>
    private unsafe MarkingMenus.MarkingMenu *m_pMarkingMenu;
    private unsafe MarkingMenuObserver *m_pMarkingMenuObserver;
  }

  // <summary>
  // Exposes MarkingMenuOptions methods to managed code.
  // </summary>
  public class MarkingMenuOptionsMgd : IDisposable
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public MarkingMenuOptionsMgd()
    {
      unsafe
      {
        // Util.New returns a raw 24-byte block that the native create call builds the options
        // into. If that call throws, the finally block frees the block so it does not leak. If it
        // returns normally, ownership passes to the created pointer, which Dispose later frees
        // with Util.Delete.
        MarkingMenus.Options* pOption = (MarkingMenus.Options*)Util.New(24UL);
        MarkingMenus.Options* pCreated = null;
        bool created = false;
        try
        {
          if (pOption != null)
            pCreated = NativeMethods.MarkingMenuOptions_Mgd_CreateMarkingMenuOptionsMgd(pOption);
          created = true;
        }
        finally
        {
          // created stays false only when the native create call threw, so Util.Delete runs on the
          // failure path alone. If allocation returned null, the create call is skipped, created
          // is still set to true, and m_pMarkingMenuOptions ends up null. Every setter then does
          // nothing.
          if (!created)
            Util.Delete(pOption);
        }
        m_pMarkingMenuOptions = pCreated;
      }
    }

    /// <summary>
    /// Gets the options.
    /// </summary>
    /// <value>The options.</value>
    public unsafe MarkingMenus.Options *Options
    {
      get { return m_pMarkingMenuOptions; }
    }

    /// <summary>
    /// Sets the menu layout.
    /// </summary>
    /// <value>The menu layout.</value>
    public Layout MenuLayout
    {
      set
      {
        unsafe
        {
          if (m_pMarkingMenuOptions != null)
            NativeMethods.MarkingMenuOptions_Mgd_SetLayout(m_pMarkingMenuOptions, (MarkingMenus.Layout)value);
        }
      }
    }

    /// <summary>
    /// Sets the scaling factor.
    /// </summary>
    /// <value>The scaling factor.</value>
    public float ScalingFactor
    {
      set
      {
        unsafe
        {
          if (m_pMarkingMenuOptions != null)
            NativeMethods.MarkingMenuOptions_Mgd_SetScalingFactor(m_pMarkingMenuOptions, value);
        }
      }
    }

    /// <summary>
    /// Sets the menu theme.
    /// </summary>
    /// <value>The menu theme.</value>
    public Theme MenuTheme
    {
      set
      {
        unsafe
        {
          if (m_pMarkingMenuOptions != null)
            NativeMethods.MarkingMenuOptions_Mgd_SetMenuTheme(m_pMarkingMenuOptions, (MarkingMenus.Theme)value);
        }
      }
    }

    // <summary>
    // Releases used resources.
    // </summary>
    // <param name="disposing">true when called from Dispose().</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      unsafe
      {
        if (disposing)
        {
          if (m_pMarkingMenuOptions != null)
          {
            MarkingMenus.Options *ptrMarkingMenuOptions = m_pMarkingMenuOptions;
            // Order matters here. The native deallocate call releases what the options object
            // holds, and only then is the block itself freed. Freeing the block first would hand a
            // dangling pointer to the deallocate call.
            NativeMethods.MarkingMenuOptions_Mgd_DeallocateMarkingMenuOptions(ptrMarkingMenuOptions);
            Util.Delete(ptrMarkingMenuOptions);
            // Clearing the field makes a second Dispose call do nothing instead of freeing the
            // same block twice.
            m_pMarkingMenuOptions = null;
          }
        }
      }
    }

    // <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // <summary>
    // Private Data
    // </summary>
    private unsafe MarkingMenus.Options *m_pMarkingMenuOptions;
  }

  // <summary>
  // Exposes MarkingMenuController methods to managed code.
  // </summary>
  public partial class MarkingMenuCtrlMgd : IDisposable
  {
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The controller instance.</returns>
    public static MarkingMenuCtrlMgd GetInstance()
    {
      // The singleton is created lazily with no lock. Concurrent first calls from two threads can
      // each construct a controller.
      if (mController == null)
        mController = new MarkingMenuCtrlMgd();
      return mController;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    protected unsafe MarkingMenuCtrlMgd()
    {
      // The controller pointer comes from the native singleton accessor rather than a new
      // allocation.
      m_pMarkingMenuController = NativeMethods.MarkingMenuCtrlMgd_GetInstance();
    }

    /// <summary>
    /// Releases used resources.
    /// </summary>
    /// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        // Disposing the shared instance releases the native controller, but mController still
        // refers to this wrapper. Later GetInstance calls return the disposed object.
        ReleaseController();
      }
    }

    /// <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // <summary>
    // Private Data
    // </summary>
    private unsafe MarkingMenus.Controller *m_pMarkingMenuController;
    /// <summary>
    /// This single static instance is shared by every caller of GetInstance.
    /// </summary>
    private static MarkingMenuCtrlMgd mController = null;
  }
}

namespace std
{
  [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
  internal struct NativeValueCopyA
  {
    [SpecialName]
    public static unsafe void AssignFrom(NativeValueCopyA* _This, NativeValueCopyA* __that)
    {
    }
  }

  [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
  internal struct NativeValueCopyB
  {
    [SpecialName]
    public static unsafe void AssignFrom(NativeValueCopyB* _This, NativeValueCopyB* __that)
    {
    }
  }
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB]
internal struct NativeGcHandle
{
  private long handleValue;

  [SpecialName]
  public static unsafe void CopyHandle(NativeGcHandle* _This, NativeGcHandle* aggregate)
  {
    // The stored 64-bit value is a GCHandle converted with ToIntPtr. It is read back into a handle
    // so its target can be found.
    IntPtr target = new IntPtr(*(long*)aggregate);
    // The copy gets its own new handle to the same target instead of sharing the source's handle
    // value. Each copy can then be released on its own without invalidating the other.
    GCHandle handle = (GCHandle) target;
    *(long*) _This = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
  }

  [SpecialName]
  public static unsafe void ReleaseHandle(NativeGcHandle* _This)
  {
    NativeMethods.NativeGcHandle_Release(_This);
  }
}

namespace ProcessLifetime
{
  // <summary>
  // Class for cleaning module memory.
  // </summary>
  internal class ModuleUninitializer : Stack
  {
    // <summary>
    // Adds an event handler to the stack.
    // </summary>
    // <param name="handler">In argument, the handler to add to the stack.</param>
    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      // The constrained region makes the runtime prepare the finally block ahead of time, so the
      // lock is still released under out-of-memory or thread-abort conditions.
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        // The ref lockTaken overload records whether the lock was actually acquired. Exit then
        // runs only when Enter succeeded.
        Monitor.Enter(@lock, ref lockTaken);
        // The handler is prepared now so that invoking it later, during domain unload, does not
        // need JIT compilation at that point.
        RuntimeHelpers.PrepareDelegate(handler);
        // Stack enumeration runs last-in first-out, so handlers run in reverse order of
        // registration on unload.
        Push(handler);
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(@lock);
      }
    }

    [SecurityCritical]
    static ModuleUninitializer()
    {
      @lock = new object();
      // The lock is assigned before the instance is constructed, so the object exists before any
      // AddHandler call can lock on it.
      _ModuleUninitializer = new ModuleUninitializer();
    }

    private static object @lock;

    internal static ModuleUninitializer _ModuleUninitializer;

    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
      var handler = new EventHandler(SingletonDomainUnload);
      // One handler is attached to both events, so cleanup runs whether the domain unloads or the
      // process exits.
      AppDomain.CurrentDomain.DomainUnload += handler;
      AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [PrePrepareMethod, SecurityCritical]
    private void SingletonDomainUnload(Object source, EventArgs arguments)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        Monitor.Enter(@lock, ref lockTaken);
        var enumerator = GetEnumerator();
        try
        {
          // Handlers run while the lock is held. If a handler calls AddHandler on another thread
          // and waits for it, the two block each other. On the same thread the lock is re-entrant
          // and the push would alter the stack during enumeration.
          while (enumerator.MoveNext())
            ((EventHandler)enumerator.Current).Invoke(source, arguments);
        }
        finally
        {
          var disposeable = enumerator as IDisposable;
          // The Stack enumerator may not implement IDisposable, so it is disposed only when the
          // cast succeeds.
          if (disposeable != null) disposeable.Dispose();
        }
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(@lock);
      }
    }
  }

  /// <summary>
  /// The exception for OpenMP.
  /// </summary>
  [Serializable]
  internal class OpenMPWithMultipleAppdomainsException : Exception
  {
    /// <summary>
    /// Initializes a new instance for OpenMPWithMultipleAppdomainsException exception class.
    /// </summary>
    protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Initializes a new instance of the OpenMPWithMultipleAppdomainsException exception class.
    /// </summary>
    public OpenMPWithMultipleAppdomainsException(): base()
    {
    }
  }
}

[StructLayout(LayoutKind.Sequential, Size=35), UnsafeValueType, DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct NativeBuffer35
{
  private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=36), UnsafeValueType, MiscellaneousBits(65)]
internal struct NativeBuffer36
{
  private long data;
}

[NativeCppClass, UnsafeValueType, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=37), MiscellaneousBits(65)]
internal struct NativeBuffer37
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size=38), MiscellaneousBits(65), UnsafeValueType, DebugInfoInPDB, NativeCppClass]
internal struct NativeBuffer38
{
  private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=39), UnsafeValueType, MiscellaneousBits(65), DebugInfoInPDB]
internal struct NativeBuffer39
{
  private long data;
}

[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=40)]
internal struct NativeBuffer40
{
  private long data;
}

[NativeCppClass, MiscellaneousBits(65), UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=41), DebugInfoInPDB]
internal struct NativeBuffer41
{
  private long data;
}

[NativeCppClass, UnsafeValueType, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=42)]
internal struct NativeBuffer42
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size=43), NativeCppClass, DebugInfoInPDB, UnsafeValueType, MiscellaneousBits(65)]
internal struct NativeBuffer43
{
  private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=46), UnsafeValueType, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeBuffer46
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size=47), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB, UnsafeValueType]
internal struct NativeBuffer47
{
  private long data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=54), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
internal struct NativeBuffer54
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size=62), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), UnsafeValueType]
internal struct NativeBuffer62
{
  private long data;
}

[NativeCppClass, UnsafeValueType, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=66)]
internal struct NativeBuffer66
{
  private long data;
}

[NativeCppClass, DebugInfoInPDB, UnsafeValueType, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=68)]
internal struct NativeBuffer68
{
  private long data;
}
