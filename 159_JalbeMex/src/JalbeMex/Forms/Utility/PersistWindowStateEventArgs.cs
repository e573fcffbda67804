using System;

namespace JalbeMex.Forms.Utility
{
  /// ------------------------------------------------------------------------
  /// <summary>
  /// Carries the settings a form stores or restores its own values in.
  /// </summary>
  /// ------------------------------------------------------------------------
  public class PersistWindowStateEventArgs : EventArgs
  {
    public PersistWindowStateEventArgs(FormSettings settings)
    {
      Settings = settings;
    }

    public FormSettings Settings { get; private set; }
  }
}
