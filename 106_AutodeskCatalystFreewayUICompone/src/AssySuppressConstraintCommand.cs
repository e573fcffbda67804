/*
 * Submits a suppress-constraint change request for the assembly constraint found in the first
 * element of the command's execute context, then ends the command on success or aborts it on
 * error. The constraint's suppressed state is read before the request is processed so that, if the
 * status reports an error, that state can be written back before aborting.
 */
using System;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Facades;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class AssySuppressConstraintCommand : FreewayCommand
    {
        public AssySuppressConstraintCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }


        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.AssySuppressConstraintCommand;
            }
        }

        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            if (Application.ActiveDocument == null)
                return;

            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            if (document == null)
                return;

            // The target comes from ExecuteContext, not the selection set, so clearing the
            // selection here does not lose it.
            document.SelectionSet.Clear();

            object[] selContext = ExecuteContext as object[];
            if (selContext == null)
                return;
            PathedObject pthAssyCons = selContext[0] as PathedObject;
            FreewayAssyConstraint constraint = pthAssyCons.Object as FreewayAssyConstraint;

            // Captured before the request runs, since the request may change it; false when there
            // is no constraint, but it is only read when one exists.
            bool currState = constraint != null && constraint.IsSuppressed();
            if (constraint != null)
            {
                FISuppressConstraintRequest request = new FISuppressConstraintRequest(document, constraint.ParentComponent, constraint);
                document.ProcessChangeRequest(request, ref status);
            }

            // With no constraint no request is made, so the outcome rests only on the status
            // passed in.
            if (status.IsError())
            {
                if (constraint != null)
                    constraint.SetSuppressed(currState, false, false);
                AbortCommand();
            }
            else
            {
                EndCommand();
            }
        }


        protected override void SetCommandType()
        {
            mCommandType = CommandType.eUpdate;
        }
    }

}
