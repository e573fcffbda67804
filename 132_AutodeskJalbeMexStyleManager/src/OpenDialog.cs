/*
 * Wraps a folder picker. Because the dialog and the last chosen path are static, every instance
 * shares them, and each ShowDialog opens at the folder picked most recently through any instance.
 * Returned paths have trailing directory separators trimmed.
 */
using System.Windows.Forms;

namespace Autodesk.JalbeMex.StyleManager {
    public class OpenDialog {
        public string Description
        {
            get { return _openDialog.Description; }
            set { _openDialog.Description = value; }
        }
        public string SelectedPath
        {
            get { return _openDialog.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar); }
        }
        public bool ShowNewFolderButton
        {
            get { return _openDialog.ShowNewFolderButton; }
            set { _openDialog.ShowNewFolderButton = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner) {
            _openDialog.SelectedPath = _mruPath;
            DialogResult result = _openDialog.ShowDialog(owner);
            // The folder is recorded even when the dialog is cancelled, using whatever path the
            // dialog then reports.
            _mruPath = _openDialog.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            return result;
        }

        private static string _mruPath;
        private static FolderBrowserDialog _openDialog = new FolderBrowserDialog();

    }

}
