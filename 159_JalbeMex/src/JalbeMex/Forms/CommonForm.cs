using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using JalbeMex.Forms.Utility;

namespace JalbeMex.Forms
{
  /// ------------------------------------------------------------------------
  /// <summary>
  /// The <see cref="CommonForm"/> class provides a base class for all forms
  /// in the project.
  /// </summary>
  /// ------------------------------------------------------------------------
  [CLSCompliant(false)]
  public class CommonForm : Form    
  {
    /// <summary>
    /// Stays null unless the concrete form type carries PersistWindowStateAttribute; it is also
    /// cleared once the form has closed.
    /// </summary>
    private WindowStatePersister m_statePersister;

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets a value indicating whether to use the 
    /// <see cref="CommonWindowOwner"/>, when this form has no owner.
    /// </summary>
    /// --------------------------------------------------------------------------------
    protected bool UseWindowOwner
    {
      get;
      set;
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets a value indicating whether to use the 
    /// <see cref="CommonWindowFont"/>.
    /// </summary>
    /// --------------------------------------------------------------------------------
    protected bool UseWindowFont
    {
      get;
      set;
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Initializes a new instance of the <see cref="CommonForm"/> class.
    /// </summary>
    /// --------------------------------------------------------------------------------
    protected CommonForm()
    {
      // Both flags default to true, so every derived form adopts the shared owner and font unless
      // its constructor turns them off.
      UseWindowOwner = true;
      UseWindowFont = true;
      // Runs in the base constructor, before any derived constructor body, so a derived form
      // cannot change how the attribute is looked up before the persister is created.
      CheckPersistWindowState();
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets the common window owner.
    /// </summary>
    /// --------------------------------------------------------------------------------
    public static IWin32Window CommonWindowOwner { get; set; }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets the common window font.
    /// </summary>
    /// --------------------------------------------------------------------------------
    public static Font CommonWindowFont { get; set; }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Sets the window owner for this application form.
    /// </summary>
    /// <param name="ownerHWnd">The owner HWND.</param>
    /// --------------------------------------------------------------------------------
    [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
    public static void SetCommonWindowOwner(IntPtr ownerHWnd)
    {
      // The assert lets the handle be adopted even when callers further up the stack lack
      // environment permission; LinkDemand still requires the immediate caller to hold it.
      var enviro = new EnvironmentPermission(PermissionState.Unrestricted);
      enviro.Assert();
      // Wraps the native handle so it can be exposed as an IWin32Window without creating a new
      // window.
      var windowOwner = new NativeWindow();
      windowOwner.AssignHandle(ownerHWnd);
      CommonWindowOwner = windowOwner;
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Sets the default display font to be used by sub forms.
    /// </summary>
    /// <param name="inventorDisplayFont">The display font.</param>
    /// --------------------------------------------------------------------------------
    public static void SetInventorDisplayFont(Font inventorDisplayFont)
    {
      // Stores a clone so that the shared font does not depend on the lifetime of the caller's
      // instance. A null argument throws here.
      CommonWindowFont = (Font)inventorDisplayFont.Clone();
    }

    #region private helper methods
    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Checks, if the this form has a custom attribute of type
    /// <see cref="PersistWindowStateAttribute"/>. If this is the case,
    /// the user location is stored between runs.
    /// </summary>
    /// --------------------------------------------------------------------------------
    private void CheckPersistWindowState()
    {
      // Inherit is true, so a form derived from an attributed form also persists its state.
      object[] overrides = GetType().GetCustomAttributes
        (typeof(PersistWindowStateAttribute), true);
      // No attribute means no persister, and OnSaveSettings and OnLoadSettings are never raised
      // for this form.
      if (overrides.Length == 0)
      {
        return;
      }
      // AttributeUsage does not allow multiple instances, so at most one attribute is found.
      var attribute = (PersistWindowStateAttribute)overrides[0];
      m_statePersister = new WindowStatePersister(this, attribute);
      m_statePersister.LoadState += 
        new EventHandler<PersistWindowStateEventArgs>(m_statePersister_LoadState);
      m_statePersister.SaveState += 
        new EventHandler<PersistWindowStateEventArgs>(m_statePersister_SaveState);
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Handles the SaveState event of the m_statePersister control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PersistWindowStateEventArgs"/>
    /// instance containing the event data.</param>
    /// --------------------------------------------------------------------------------
    private void m_statePersister_SaveState(object sender, 
      PersistWindowStateEventArgs e)
    {
      OnSaveSettings(e.Settings);
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Handles the LoadState event of the m_statePersister control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PersistWindowStateEventArgs"/>
    /// instance containing the event data.</param>
    /// --------------------------------------------------------------------------------
    private void m_statePersister_LoadState
      (object sender, PersistWindowStateEventArgs e)
    {
      OnLoadSettings(e.Settings);
    }
    #endregion
    #region virtual methods

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Called when the window state should be saved.
    /// </summary>
    /// <param name="settings">Store form settings here.</param>
    /// --------------------------------------------------------------------------------
    protected virtual void OnSaveSettings(FormSettings settings)
    {
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Called when the window state should be restored.
    /// </summary>
    /// <param name="settings">Restore form settings from here.</param>
    /// --------------------------------------------------------------------------------
    protected virtual void OnLoadSettings(FormSettings settings)
    {
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Raises the <see cref="E:Load"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event
    /// data.</param>
    /// --------------------------------------------------------------------------------
    protected override void OnLoad(EventArgs e)
    {
      // Font and owner are applied before base.OnLoad, so Load handlers and persisted state
      // already see the final font and owner.
      UpdateFont();
      UpdateOwner();
      base.OnLoad(e);
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Form.Closed"/> event.
    /// </summary>
    /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event
    /// data.</param>
    /// --------------------------------------------------------------------------------
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      // Drops the persister reference after closing handlers have run; the event subscriptions are
      // not removed.
      m_statePersister = null;
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Updates the font of this form.
    /// </summary>
    /// --------------------------------------------------------------------------------
    protected virtual void UpdateFont()
    {
      if (UseWindowFont && CommonWindowFont != null)
      {
        // All forms share one Font instance, the clone made in SetInventorDisplayFont, so it must
        // not be disposed while any form uses it.
        Font = CommonWindowFont;
      }
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Updates the owner.
    /// </summary>
    /// --------------------------------------------------------------------------------
    protected virtual void UpdateOwner()
    {
      // An explicit Owner always takes precedence; the shared owner is only applied when none was
      // set.
      if (UseWindowOwner && Owner == null && CommonWindowOwner != null)
      {
        // Reading Handle creates the window handle if it does not exist yet.
        WinAPI.SetWindowOwner(Handle, CommonWindowOwner.Handle);
      }
    }

    /// --------------------------------------------------------------------------------
    /// <summary>
    /// Gets the form settings to store the form parameters.
    /// </summary>
    /// --------------------------------------------------------------------------------
    public virtual FormSettings GetFormSettings()
    {
      // The base implementation supplies no settings; derived forms override this.
      return null;
    }
    #endregion
  }
}
