// Stand-in for the ribbon library's task dialog: a WinForms dialog with a main instruction, content, an optional
// hyperlink and command buttons (each named by its id); definitions are read from an XML file of
// <TaskDialog Id WindowTitle MainInstruction ContentText Hyperlink><Button Id Text/></TaskDialog> elements.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using HostApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Windows
{
    public class TaskDialog
    {
        private const int IDCANCEL = 2;

        public string WindowTitle { get; set; }
        public string MainInstruction { get; set; }
        public string ContentText { get; set; }
        public string Hyperlink { get; set; }
        public List<TaskDialogButton> Buttons { get; } = new List<TaskDialogButton>();
        public Icon CustomMainIcon { get; set; }
        public TaskDialogCallback Callback { get; set; }
        public object CallbackData { get; set; }

        // Null when the file holds no dialog of that id.
        public static TaskDialog CreateFromFile(string fileName, string id)
        {
            XElement definition = XDocument.Load(fileName).Root.Elements("TaskDialog").FirstOrDefault(e => (string)e.Attribute("Id") == id);
            if (definition == null)
                return null;
            var dialog = new TaskDialog
            {
                WindowTitle = (string)definition.Attribute("WindowTitle"),
                MainInstruction = (string)definition.Attribute("MainInstruction"),
                ContentText = (string)definition.Attribute("ContentText"),
                Hyperlink = (string)definition.Attribute("Hyperlink"),
            };
            dialog.Buttons.AddRange(definition.Elements("Button").Select(b => new TaskDialogButton((int)b.Attribute("Id"), (string)b.Attribute("Text"))));
            return dialog;
        }

        // Modal over the owner window; gives the id of the button pressed, IDCANCEL when closed otherwise.
        // A callback that returns true for a hyperlink click closes the dialog.
        public int Show(IntPtr owner)
        {
            int result = IDCANCEL;
            using (var form = new Form { Text = WindowTitle, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
                if (CustomMainIcon != null)
                    panel.Controls.Add(new PictureBox { Image = CustomMainIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
                panel.Controls.Add(new Label { Text = MainInstruction, AutoSize = true, Font = new Font(form.Font, FontStyle.Bold) });
                panel.Controls.Add(new Label { Text = ContentText, AutoSize = true });
                if (Hyperlink != null)
                {
                    var link = new LinkLabel { Text = Hyperlink, AutoSize = true };
                    link.LinkClicked += (s, e) =>
                    {
                        if (Callback != null && Callback(new ActiveTaskDialog(form.Handle), new TaskDialogCallbackArgs(TaskDialogNotification.HyperlinkClicked), CallbackData))
                            form.Close();
                    };
                    panel.Controls.Add(link);
                }
                foreach (TaskDialogButton button in Buttons)
                {
                    var control = new Button { Name = button.Id.ToString(), Text = button.Text, AutoSize = true };
                    int id = button.Id;
                    control.Click += (s, e) => { result = id; form.Close(); };
                    panel.Controls.Add(control);
                }
                form.Controls.Add(panel);
                HostApplication.OnModal(true);
                form.ShowDialog(Control.FromHandle(owner));
                HostApplication.OnModal(false);
            }
            return result;
        }
    }
}
