/*
 * Sends a VisibleAllComponentRequest for one pathed object inside a multi-transaction on the
 * active document, labelled with the command's user name. OnExecute opens the transaction first
 * and closes it on each exit path: when no target is found, and after the request even if
 * processing throws. The target comes from index 1 of an object-array execute context, or else
 * from the first selected item.
 */
using System;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class VisibleAllComponentCommand : Command
    {
        // constructor
        public VisibleAllComponentCommand(Application application)
            : base(application)
        {
            UserName = Properties.Resources.IDS_VISIBLE_ALL_COMP_COMMAND;
        }

        public override String UniqueIdentifier
        {
            get { return Components.FreewayInterfaces.Names.Commands.AllComponentVisibleCommand; }
        }

        protected override void OnExecute()
        {
            // The transaction starts before the target is resolved, so every return below must
            // call EndMultiTransaction to balance it.
            Application.TransactionManager.StartMultiTransaction(Application.ActiveDocument, UserName);
            FreewayDocument fwdocument = Application.ActiveDocument as FreewayDocument;

            PathedObject pathedObject = null;
            object[] altExecContext = ExecuteContext as object[];
            if (altExecContext != null)
            {
                // Unlike NewComponentCommand, this code ignores index 0 of the context; the
                // document is always the active one.
                pathedObject = altExecContext[1] as PathedObject;
            }
            else if (fwdocument.SelectionSet.Count > 0)
            {
                pathedObject = fwdocument.SelectionSet[0];
            }
            else
            {
                Application.TransactionManager.EndMultiTransaction();
                return;
            }

            VisibleAllComponentRequest visibleAllComponentRequest = new VisibleAllComponentRequest(fwdocument, pathedObject);
            // A fresh status is created here and is not read after processing, so the transaction
            // is closed the same way whatever the request reports.
            FreewayStatus fwStatus = new FreewayStatus();
            // The finally block ends the multi-transaction even when ProcessChangeRequest throws,
            // so the start at the top of the method is always matched.
            try
            {
                fwdocument.ProcessChangeRequest(visibleAllComponentRequest, ref fwStatus);
            }
            finally
            {
                Application.TransactionManager.EndMultiTransaction();
            }
        }

        public override bool IsExclusive()
        {
            return false;
        }

        public override bool IsInterrupting()
        {
            return false;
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
    }
}
