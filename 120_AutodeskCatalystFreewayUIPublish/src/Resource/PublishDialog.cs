/*
 * Extends the save dialog with an Options button that always shows an injected IOptionPanel.
 */
using System.Windows.Forms;
using Autodesk.Catalyst.UI.Controls.Dialog;
using Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource
{
    public class PublishDialog : SaveDialogWithOptions
    {

        #region Constructor
        public PublishDialog(string title, string fileName, string extension, string filter, int filterIndex)
            : base(title, fileName, extension, filter, filterIndex)
        {
            CreateDialog();
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Set-only, and it must be assigned before the Options button is pressed, because
        /// OptionsButtonCommand calls the panel without a null check.
        /// </summary>
        public IOptionPanel OptionPanel { set { mOptionPanel = value; } }

        /// <summary>
        /// Returns true unconditionally, so the Options button is enabled in every case.
        /// </summary>
        public override bool EnableOptionsButton()
        {
            return true; 
        }

        public override void OptionsButtonCommand()
        {
            mOptionPanel.ShowPanel();
        }
        #endregion

        #region Private Members
        private IOptionPanel mOptionPanel; 
        #endregion
    }
}
