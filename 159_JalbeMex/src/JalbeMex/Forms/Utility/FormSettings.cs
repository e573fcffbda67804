using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace JalbeMex.Forms.Utility
{
  /// ------------------------------------------------------------------------
  /// <summary>
  /// The stored window state of one form (kept per user under the form's type name as the
  /// settings key). Derived forms add their own settings to a subclass and hand it out through
  /// <see cref="CommonForm.GetFormSettings"/>.
  /// </summary>
  /// ------------------------------------------------------------------------
  public class FormSettings : ApplicationSettingsBase
  {
    public FormSettings(string settingsKey)
      : base(settingsKey)
    {
    }

    [UserScopedSetting]
    public Point Location
    {
      get { return (Point)(this["Location"] ?? Point.Empty); }
      set { this["Location"] = value; }
    }

    [UserScopedSetting]
    public Size Size
    {
      get { return (Size)(this["Size"] ?? Size.Empty); }
      set { this["Size"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("Normal")]
    public FormWindowState WindowState
    {
      get { return (FormWindowState)this["WindowState"]; }
      set { this["WindowState"] = value; }
    }
  }
}
