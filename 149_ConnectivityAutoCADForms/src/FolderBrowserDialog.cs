/*
 * Wraps a WinForms folder browser so callers can set its description, new-folder button and
 * starting path, show it modally, and read back the chosen path.
 */
using System.Windows.Forms; 


namespace Connectivity.AutoCAD.Forms
{
    /// <summary>
    /// Summary description for FolderBrowserDialog. 
    /// wrap .net FolderBrowserDiaglog class to allow managed ACAD add-in 
    /// to display folder selection.
    /// </summary>
    public class FolderBrowserDialog
    {
        /// <summary>
        /// One dialog instance is created per wrapper and reused by every property and ShowDialog
        /// call.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowserDialog =
            new System.Windows.Forms.FolderBrowserDialog();

        public FolderBrowserDialog()
        {
            
        }

        public bool ShowNewFolderButton
        {
            set
            {
                m_folderBrowserDialog.ShowNewFolderButton = value;
            }
        }

        public string Description
        {
            set
            {
                m_folderBrowserDialog.Description = value;
            }
        }

        public string SelectedPath
        {
            get
            {
                return m_folderBrowserDialog.SelectedPath;
            }
            set
            {
                m_folderBrowserDialog.SelectedPath = value;
            }
        }

       /// <summary>
       /// Returns the inner dialog's result unchanged; SelectedPath should only be read as a new
       /// choice after an OK result.
       /// </summary>
       public System.Windows.Forms.DialogResult ShowDialog()
        {
            return m_folderBrowserDialog.ShowDialog();
        }
    }
}
