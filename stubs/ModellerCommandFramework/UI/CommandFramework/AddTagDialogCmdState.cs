// Stand-in for the modeller's command layer: the dialog state of the add-user-tag command. It is
// active beside the selection state: it shows the add-tag dialog (part 051's AddUserTagDialog, a
// heads-up display over the document's window) at the last pick, and reports the dialog's OK with
// the tag typed ("name,value" in the keyword field, else the expanded row's tag and value) or its
// close button as a cancel.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class AddTagDialogCmdState : FreewayCommandState
    {
        private AddUserTagDialog mDialog;

        public AddTagDialogCmdState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The dialog shown while the state is active; null before.</summary>
        public AddUserTagDialog Dialog
        {
            get { return mDialog; }
        }

        public override bool ActiveWithOthers
        {
            get { return true; }
        }

        /// <summary>Where the dialog is placed (a point of the model).</summary>
        public Point3d SetDialogPosition
        {
            set
            {
                if (mDialog != null)
                    mDialog.Dialog3DPosition = value;
            }
        }

        public override void ActivateCommandState()
        {
            base.ActivateCommandState();
            if (mDialog == null)
            {
                mDialog = new AddUserTagDialog(Application, Application.ActiveDocument);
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
            AddTagDialogCmdStateEventArgs args = new AddTagDialogCmdStateEventArgs();
            args.mCmdEventContext = AddTagDialogCmdStateEventArgs.CmdEventContext.DialogOK;
            mDialog.GetNameValue(out args.mTagName, out args.mTagValue);
            if (string.IsNullOrEmpty(args.mTagName))
            {
                args.mTagName = mDialog.AdvancedTag ?? string.Empty;
                args.mTagValue = mDialog.AdvancedValue ?? string.Empty;
            }
            Fire(args);
        }

        private void Dialog_OnClosed(object sender, System.EventArgs e)
        {
            AddTagDialogCmdStateEventArgs args = new AddTagDialogCmdStateEventArgs();
            args.mCmdEventContext = AddTagDialogCmdStateEventArgs.CmdEventContext.DialogCancel;
            Fire(args);
        }
    }
}
