using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Defines ToggleVisibilityCommand.
    /// </summary>
    public partial class ToggleVisibilityCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleVisibilityCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public ToggleVisibilityCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            // Subscribing in the constructor ties context menu queries to this instance until the
            // finalizer runs.
            IsInteractorBased = false;

            //subscribe to context menu events.
            CtxMenuManager.OnCtxMenuCmdQuery += OnCtxMenuQuery;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ToggleVisibilityCommand" /> class.
        /// </summary>
        ~ToggleVisibilityCommand()
        {
            //unsubscribe from context menu events.
            CtxMenuManager.OnCtxMenuCmdQuery -= OnCtxMenuQuery;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleVisibilityCommand; }
        }

        /// <summary>
        /// Sets command type.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.Process;
        }

        /// <summary>
        /// Executes the command requests.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            FreewayDocument freewayDocument = Application.ActiveDocument as FreewayDocument;

            //Under this circumstance, the toggle visibility command will be executed as Nested under transaction "Toggle Visibility",
            //which will cause two undo items generated, and calling Undo() will only undo the last one. As a result, no all the changes are undone.
            //To avoid this problem, when this command is executed as Nested command, call EndMultiTransaction().
            bool toggleVisibilityNested = isExecutedAsNested() && (Application.TransactionManager.UndoItems.Count > 0);
            ToggleVisibilityRequest toggleVisibilityRequest = null;

            // An object array in the execute context takes priority over the current selection.
            object[] args = ExecuteContext as object[];
            if (args != null)
            {
                List<PathedObject> pathedObjects = new List<PathedObject>(args.Length);
                foreach (object arg in args)
                {
                    if (arg != null)
                    {
                        // Null entries are skipped; an entry that is not a PathedObject becomes
                        // null through the "as" cast and is still added.
                        pathedObjects.Add(arg as PathedObject);
                    }
                }

                toggleVisibilityRequest = new ToggleVisibilityRequest(freewayDocument, pathedObjects);
            }
            else
            {
                // With no arguments and an empty selection there is nothing to toggle, so the
                // command aborts.
                if (freewayDocument.SelectionSet.Count > 0)
                {
                    toggleVisibilityRequest = new ToggleVisibilityRequest(freewayDocument, freewayDocument.SelectionSet);
                }
                else
                {
                    AbortCommand();
                    return;
                }
            }

            // Status is not checked here; the command ends either way.
            freewayDocument.ProcessChangeRequest(toggleVisibilityRequest, ref status);

            if (toggleVisibilityNested)
            {
                // This closes the enclosing multi-transaction so the nested toggle and its outer
                // transaction undo as one step.
                Application.TransactionManager.EndMultiTransaction(null);
            }

            EndCommand();
        }

        /// <summary>
        /// Gets a value indicating whether the command is enabled, that is whether there is an active document.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return !(null == Application.ActiveDocument);
            }
        }

        /// <summary>
        /// Indicates that the command uses the objects in the selection set.
        /// </summary>
        /// <returns>Is selection set used?</returns>
        public override bool IsSelectionUsed()
        {
            return true;
        }

        /// <summary>
        /// Non-exclusive and non-interrupting, so the toggle can run without stopping an active
        /// command.
        /// </summary>
        public override bool IsExclusive()
        {
            return false;
        }

        public override bool IsInterrupting()
        {
            return false;
        }
    }
}
