// Stand-in for the modeller's command layer: the base of the modeller's commands. A command
// classifies itself (SetCommandType) and, as its IsInteractorBased says, either hands the work to an
// interactor it creates, which the active document runs until it is applied or cancelled, or does its
// work at once in ExecuteCommand. It is a framework Command, so the CommandManager registers and runs it by name.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FreewayCommand : Command
    {
        protected CommandType mCommandType;

        protected FreewayCommand(Application application)
            : base(application)
        {
            SetCommandType();
            // Every command answers the context menu's query for its targets (OnCtxMenuQuery).
            Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager.CtxMenuManager.OnCtxMenuCmdQuery += OnCtxMenuQuery;
        }

        public CommandType CommandType
        {
            get { return mCommandType; }
        }

        /// <summary>The status of the command's last run.</summary>
        public FreewayStatus Status { get; private set; }

        protected virtual void SetCommandType()
        {
        }

        /// <summary>Whether the command runs through an interactor (false: it does its work at once).</summary>
        public bool IsInteractorBased { get; set; } = true;

        /// <summary>Whether the focus goes back to the model window when the command ends.</summary>
        public bool FocusReset { get; set; } = true;


        /// <summary>Whether the command ends the running command before it starts.</summary>
        public override bool IsExclusive()
        {
            return true;
        }

        /// <summary>The interactor that runs the command in the active document, or null for a
        /// command that does its work at once.</summary>
        protected virtual FreewayCmdInteractor CreateCommandInteractor()
        {
            return null;
        }

        /// <summary>What must be selected for the command to be offered on a selection.</summary>
        protected virtual List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return null;
        }

        /// <summary>The work of a command without interactor.</summary>
        protected virtual void ExecuteCommand(ref FreewayStatus status)
        {
        }

        /// <summary>Starts the command's interactor in the active document (ending the running one
        /// when the command is exclusive), or runs ExecuteCommand, whose changes are one undo item.</summary>
        protected override void OnExecute()
        {
            FreewayStatus status = new FreewayStatus();
            Status = status;
            Document document = Application.ActiveDocument;
            if (document != null && IsExclusive())
            {
                FreewayCmdInteractor running = document.Interactors.ActiveInteractor as FreewayCmdInteractor;
                if (running != null)
                {
                    running.mbKeepSelectionOnEnd = true;
                    running.CancelAndEndCommand();
                }
            }
            FreewayCmdInteractor interactor = IsInteractorBased ? CreateCommandInteractor() : null;
            if (interactor != null)
            {
                document.Interactors.Push(interactor);
                interactor.TakeKeys(true);
                interactor.OnBegin();
                return;
            }
            TransactionManager transactions = Application.TransactionManager;
            if (transactions != null)
                transactions.StartMultiTransaction(document, UserName ?? UniqueIdentifier);
            try
            {
                ExecuteCommand(ref status);
            }
            finally
            {
                if (transactions != null)
                    transactions.EndMultiTransactionOf(document);
            }
        }

        /// <summary>Ends the command's interactor, if it runs, after applying it.</summary>
        public void EndCommand()
        {
            FreewayCmdInteractor running = RunningInteractor();
            if (running != null)
                running.End();
        }

        /// <summary>Ends the command without applying it.</summary>
        public void AbortCommand()
        {
            FreewayCmdInteractor running = RunningInteractor();
            if (running != null)
                running.CancelAndEndCommand();
        }

        private FreewayCmdInteractor RunningInteractor()
        {
            Document document = Application.ActiveDocument;
            FreewayCmdInteractor running = document == null ? null : document.Interactors.ActiveInteractor as FreewayCmdInteractor;
            return running != null && running.Command == this ? running : null;
        }

        /// <summary>A context menu asks which commands it offers for its targets (the context menu
        /// manager's query, to which every command is subscribed, answers here).</summary>
        protected virtual void OnCtxMenuQuery(Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager.CtxMenuCmdQuery queryCtx)
        {
        }

        /// <summary>Whether the command's context page has OK and Cancel buttons.</summary>
        public bool NeedsOKCancel { get; set; } = true;

        /// <summary>Whether the command runs inside another running command (a nested command).</summary>
        protected bool isExecutedAsNested()
        {
            Document document = Application.ActiveDocument;
            FreewayCmdInteractor running = document == null ? null : document.Interactors.ActiveInteractor as FreewayCmdInteractor;
            return running != null && running.Command != this;
        }

        /// <summary>The keys the command takes while it runs (the others go to the application).</summary>
        public System.Collections.Generic.List<System.Windows.Forms.Keys> RecordKeys { get; } = new System.Collections.Generic.List<System.Windows.Forms.Keys>();

        /// <summary>Whether the command was started by another running command.</summary>
        public enum SpawnedStatus
        {
            NOTSPAWNED,
            SPAWNEDBYOTHERCOMMAND,
            SPAWNEDALONE
        }

        public SpawnedStatus CommandSpawnedStatus { get; set; }
    }
}
