// Stand-in for the modeller's command layer: the dialog state of the model-simplification command.
// The dialog itself (a heads-up display of the lost command layer: tag search rows and the action
// to take) is not here; Apply, Preview and Cancel stand for its buttons and report what was chosen.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class ModelSimplifyDialogCmdState : FreewayCommandState
    {
        public ModelSimplifyDialogCmdState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Whether activating the state shows the dialog.</summary>
        public bool IsShowDialog { get; set; } = true;

        /// <summary>Whether the dialog is shown.</summary>
        public bool IsDialogShown { get; private set; }

        public override bool ActiveWithOthers
        {
            get { return true; }
        }

        public override void ActivateCommandState()
        {
            base.ActivateCommandState();
            IsDialogShown = IsShowDialog;
        }

        public void HideDialog()
        {
            IsDialogShown = false;
        }

        public void Apply(IList<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>> criterias, string actionType)
        {
            Report(ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Apply, criterias, actionType);
        }

        public void Preview(IList<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>> criterias, string actionType)
        {
            Report(ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Preview, criterias, actionType);
        }

        public void Cancel()
        {
            Report(ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Cancel, null, null);
        }

        private void Report(ModelSimplifyDialogCmdStateEventArgs.CmdEventContext context,
            IList<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>> criterias, string actionType)
        {
            ModelSimplifyDialogCmdStateEventArgs args = new ModelSimplifyDialogCmdStateEventArgs();
            args.mCmdEventContext = context;
            args.mTagSeachCriterias = criterias;
            args.mActionType = actionType;
            Fire(args);
        }
    }
}
