using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalbeMex.Forms.Utility
{
  /// ------------------------------------------------------------------------
  /// <summary>
  /// Stores a form's location (and, unless LocationOnly, its size and window state) when it
  /// closes and puts them back when it loads (if RestoreOnLoad), raising SaveState and LoadState
  /// so the form can keep its own values in the same settings.
  /// </summary>
  /// ------------------------------------------------------------------------
  public class WindowStatePersister
  {
    private readonly Form m_form;
    private readonly PersistWindowStateAttribute m_attribute;

    public WindowStatePersister(Form form, PersistWindowStateAttribute attribute)
    {
      m_form = form;
      m_attribute = attribute;
      form.Load += new EventHandler(form_Load);
      form.FormClosing += new FormClosingEventHandler(form_FormClosing);
    }

    public event EventHandler<PersistWindowStateEventArgs> LoadState;
    public event EventHandler<PersistWindowStateEventArgs> SaveState;

    private FormSettings GetSettings()
    {
      CommonForm commonForm = m_form as CommonForm;
      FormSettings settings = commonForm == null ? null : commonForm.GetFormSettings();
      return settings ?? new FormSettings(m_form.GetType().FullName);
    }

    private void form_Load(object sender, EventArgs e)
    {
      FormSettings settings = GetSettings();
      // Nothing stored yet (no size) leaves the form where it opens.
      if (m_attribute.RestoreOnLoad && !settings.Size.IsEmpty)
      {
        m_form.StartPosition = FormStartPosition.Manual;
        m_form.Location = settings.Location;
        if (!m_attribute.LocationOnly)
        {
          m_form.Size = settings.Size;
          m_form.WindowState = settings.WindowState;
        }
      }
      if (LoadState != null)
        LoadState(this, new PersistWindowStateEventArgs(settings));
    }

    private void form_FormClosing(object sender, FormClosingEventArgs e)
    {
      FormSettings settings = GetSettings();
      // A minimized or maximized form is stored with its normal bounds.
      Rectangle bounds = m_form.WindowState == FormWindowState.Normal ? m_form.Bounds : m_form.RestoreBounds;
      settings.Location = bounds.Location;
      settings.Size = bounds.Size;
      settings.WindowState = m_form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : m_form.WindowState;
      if (SaveState != null)
        SaveState(this, new PersistWindowStateEventArgs(settings));
      settings.Save();
    }
  }
}
