/*
 * Creates a new component from one pathed object by sending a NewComponentRequest through the
 * document's change-request processing. ExecuteCommand takes its target from an object array
 * passed as the execute context. Failing that, it uses the first item of the active document's
 * selection, and it aborts when neither is available. The selection set is cleared before the
 * request is processed. The returned status then decides whether the command ends or aborts. The
 * selection criteria and command type are the same as those of the interference command in this
 * namespace.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class NewComponentCommand : FreewayCommand
    {
        // constructor
        public NewComponentCommand(Application application)
            : base(application)
        {
            // ExecuteCommand does the whole job in a single call, with no interactor.
            IsInteractorBased = false;
        }

        //Destructor
        ~NewComponentCommand()
        {
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectionStateInfo =
                      new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter requiredSelectedObjectTypeFilter =
                SelectionCommandState.SelectionCmdStateFilter.SelectionCmdStateFilter_CMP;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter requiredSelectedBodyTypeFilter =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.SelectionCmdSateBodyTypeFilter_PART;

            SelectionStateInfo requiredSelectionStateInfo =
                new SelectionStateInfo(requiredSelectedObjectTypeFilter,
                                       requiredSelectedBodyTypeFilter,
                                       true);
            selectionStateInfo.Add(requiredSelectionStateInfo);

            return selectionStateInfo;
        }

        public override String UniqueIdentifier
        {
            get { return Components.FreewayInterfaces.Names.Commands.NewComponentCommand; }
        }

        //Core Logic for creating new component is written here
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            PathedObject pathedObject = null;
            // An object-array context takes precedence over the selection. Index 0 is read as the
            // document and index 1 as the pathed object, so the array needs at least two elements.
            // Either value becomes null if its type does not match the cast.
            object[] altExecContext = ExecuteContext as object[];
            if (altExecContext != null)
            {
                doc = altExecContext[0] as FreewayDocument;
                pathedObject = altExecContext[1] as PathedObject;
            }
            else if (doc.SelectionSet.Count > 0)
            {
                // With several items selected, only the first is used; for example, three selected
                // objects still produce one request, built from item 0.
                pathedObject = doc.SelectionSet[0];
            }
            else
            {
                AbortCommand();
                return;
            }

            // The selection is cleared before the request runs, so it is empty afterwards whether
            // the request succeeds or fails.
            doc.SelectionSet.Clear();
            NewComponentRequest newCompRequest = new NewComponentRequest(doc, pathedObject);
            doc.ProcessChangeRequest(newCompRequest, ref status);

            // The status comes in by reference from the caller and is filled in by
            // ProcessChangeRequest. Its result alone chooses between EndCommand and AbortCommand.
            if (status.IsOK())
            {
                EndCommand();
            }
            else
            {
                AbortCommand();
            }
        }

        public override bool Enabled
        {
            // When there is no document open, this command would be disabled
            get { return (Application.ActiveDocument != null); }
        }

        public override bool IsSelectionUsed()
        {
            return true;
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.mAssemblyCmd;
        }
    }
}
