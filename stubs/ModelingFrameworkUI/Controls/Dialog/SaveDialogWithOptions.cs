// Stand-in for the modelling framework's user interface layer: the save-file dialog with an Options
// button. The filter is the Win32 form ("description\0pattern\0..."), the filter index is 1-based;
// the name is handed back as typed (the caller adds the extension of the chosen type). A derived
// dialog says whether Options is available and what it does.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class SaveDialogWithOptions : Form
    {
        private readonly string mFileName;
        private readonly string mFilter;
        private readonly int mFilterIndex;
        private TextBox mFileNameBox;
        private ComboBox mTypeBox;

        public SaveDialogWithOptions(string title, string fileName, string extension, string filter, int filterIndex)
        {
            Text = title;
            mFileName = fileName;
            mFilter = filter;
            mFilterIndex = filterIndex;
        }

        /// <summary>Lays out the dialog: file name, type, and the Options, Save and Cancel buttons.</summary>
        protected void CreateDialog()
        {
            ClientSize = new Size(460, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            Label nameLabel = new Label { Text = "File name:", Bounds = new Rectangle(12, 15, 90, 20) };
            mFileNameBox = new TextBox { Name = "fileNameTextBox", Text = mFileName, Bounds = new Rectangle(105, 12, 343, 20) };
            Label typeLabel = new Label { Text = "Save as type:", Bounds = new Rectangle(12, 44, 90, 20) };
            mTypeBox = new ComboBox { Name = "fileTypeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(105, 41, 343, 21) };
            string[] parts = (mFilter ?? string.Empty).Split('\0');
            for (int i = 0; i + 1 < parts.Length; i += 2)
                mTypeBox.Items.Add(parts[i]);
            if (mFilterIndex >= 1 && mFilterIndex <= mTypeBox.Items.Count)
                mTypeBox.SelectedIndex = mFilterIndex - 1;
            else if (mTypeBox.Items.Count > 0)
                mTypeBox.SelectedIndex = 0;

            Button options = new Button { Name = "optionsButton", Text = "Options...", Bounds = new Rectangle(12, 76, 90, 24), Enabled = EnableOptionsButton() };
            options.Click += (sender, e) => OptionsButtonCommand();
            Button save = new Button { Name = "saveButton", Text = "Save", Bounds = new Rectangle(292, 76, 75, 24) };
            save.Click += (sender, e) =>
            {
                if (mFileNameBox.Text.Trim().Length == 0)
                    return;
                DialogResult = DialogResult.OK;
            };
            Button cancel = new Button { Name = "cancelButton", Text = "Cancel", Bounds = new Rectangle(373, 76, 75, 24), DialogResult = DialogResult.Cancel };
            AcceptButton = save;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { nameLabel, mFileNameBox, typeLabel, mTypeBox, options, save, cancel });
        }

        /// <summary>The chosen file, as a full path.</summary>
        public string FileName
        {
            get { return Path.GetFullPath(mFileNameBox.Text.Trim()); }
        }

        /// <summary>The chosen type, 1-based.</summary>
        public int FilterIndex
        {
            get { return mTypeBox.SelectedIndex + 1; }
        }

        public virtual bool EnableOptionsButton()
        {
            return false;
        }

        public virtual void OptionsButtonCommand()
        {
        }
    }
}
