// Stand-in for the modeller's command layer: the dialog state of the tag-search command. Active, it
// shows the search dialog (part 051's SearchTagDialog, a heads-up display over the document's
// window) unless told not to, and reports the dialog's OK with the search criteria typed, or its
// close button as a cancel.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class SearchTagDialogCmdState : FreewayCommandState
    {
        private SearchTagDialog mDialog;

        public SearchTagDialogCmdState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Whether activating the state shows the dialog.</summary>
        public bool IsShowDialog { get; set; } = true;

        /// <summary>The dialog; null until it is first shown.</summary>
        public SearchTagDialog Dialog
        {
            get { return mDialog; }
        }

        public override bool ActiveWithOthers
        {
            get { return true; }
        }

        public override void ActivateCommandState()
        {
            base.ActivateCommandState();
            if (!IsShowDialog)
                return;
            if (mDialog == null)
            {
                mDialog = new SearchTagDialog(Application, Application.ActiveDocument);
                mDialog.OnOK += Dialog_OnOK;
                mDialog.OnClosed += Dialog_OnClosed;
            }
            mDialog.Show();
        }

        public void HideDialog()
        {
            if (mDialog != null)
                mDialog.Hide();
        }

        private void Dialog_OnOK(object sender, System.EventArgs e)
        {
            SearchTagDialogCmdStateEventArgs args = new SearchTagDialogCmdStateEventArgs();
            args.mCmdEventContext = AddTagDialogCmdStateEventArgs.CmdEventContext.eOkButtonClick;
            args.mTagSeachCriteria = new FreewayTagSearchCriteria();
            mDialog.GetSearchCriteria(ref args.mTagSeachCriteria);
            Fire(args);
        }

        private void Dialog_OnClosed(object sender, System.EventArgs e)
        {
            SearchTagDialogCmdStateEventArgs args = new SearchTagDialogCmdStateEventArgs();
            args.mCmdEventContext = AddTagDialogCmdStateEventArgs.CmdEventContext.eCancelButtonClick;
            Fire(args);
        }
    }
}
