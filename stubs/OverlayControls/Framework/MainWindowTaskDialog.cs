// Stand-in for the framework host's user interface: its task dialog, a plain modal WinForms window with
// the dialog's title, main instruction, content and buttons (the dialog's own, then its common OK button,
// or OK when it has none), giving back the id of the button pressed, or IDCANCEL when it is closed
// otherwise. The verification mark and radio buttons are not shown: their defaults come back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainWindowTaskDialog : ISupportForTaskDiaglog
    {
        private const int IDOK = 1;
        private const int IDCANCEL = 2;

        public int Show(ITaskDialog dialog)
        {
            return Show(dialog, (IWin32Window)null);
        }

        public int Show(ITaskDialog dialog, IntPtr window)
        {
            return Show(dialog, System.Windows.Forms.Control.FromHandle(window));
        }

        public int Show(ITaskDialog dialog, IntPtr window, out bool verificationMarkChecked, out int radioButtonResult)
        {
            verificationMarkChecked = ((TaskDialog)dialog).VerificationFlagChecked;
            radioButtonResult = ((TaskDialog)dialog).DefaultRadioButton;
            return Show(dialog, window);
        }

        public int Show(ITaskDialog dialog, IWin32Window owner)
        {
            TaskDialog taskDialog = (TaskDialog)dialog;
            List<TaskDialogButton> buttons = new List<TaskDialogButton>(taskDialog.Buttons);
            if ((taskDialog.CommonButtons & TaskDialogCommonButtons.OK) != 0 || buttons.Count == 0)
                buttons.Add(new TaskDialogButton(IDOK, "OK"));
            int result = IDCANCEL;
            using (Form form = new Form { Text = taskDialog.WindowTitle, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ControlBox = taskDialog.AllowDialogCancellation })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                panel.Controls.Add(new Label { Text = taskDialog.MainInstruction, AutoSize = true, MaximumSize = new Size(480, 0), Font = new Font(form.Font.FontFamily, form.Font.Size * 1.2f, FontStyle.Bold) });
                if (!string.IsNullOrEmpty(taskDialog.ContentText))
                    panel.Controls.Add(new Label { Text = taskDialog.ContentText, AutoSize = true, MaximumSize = new Size(480, 0) });
                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
                foreach (TaskDialogButton button in buttons)
                {
                    int id = button.ButtonId;
                    Button control = new Button { Text = button.ButtonText, AutoSize = true };
                    control.Click += (sender, e) => { result = id; form.Close(); };
                    row.Controls.Add(control);
                }
                panel.Controls.Add(row);
                form.Controls.Add(panel);
                form.ShowDialog(owner);
            }
            return result;
        }

        #region ISupportForControl (the dialog's text, state and icon are its window's)

        public void SetText(IControl control, string text)
        {
        }

        public bool GetEnabled(IControl control)
        {
            return true;
        }

        public void SetEnabled(IControl control, bool enabled)
        {
        }

        public void SetVisible(IControl control, bool visible)
        {
        }

        public void SetIcon(IControl control, Icon icon)
        {
        }

        #endregion
    }
}
