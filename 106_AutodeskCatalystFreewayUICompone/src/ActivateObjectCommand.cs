using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Defines the input command for activation of objects.
    /// </summary>
    class ActivateObjectCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateObjectCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public ActivateObjectCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            // This command is not interactor based; it runs directly through ExecuteCommand.
            this.IsInteractorBased = false;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ActivateObjectCommand" /> class.
        /// </summary>
        ~ActivateObjectCommand()
        {
        }

        /// <summary>
        /// Gets the selection criteria for context invocation.
        /// </summary>
        /// <returns>Selection criteria.</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            //Invoke Activate Object command if all objects in the selection set are occurrences.
            List<SelectionStateInfo> paramFilter = new List<SelectionStateInfo>();
            // The filter matches occurrences only, with no body type restriction.
            SelectionCommandState.SelectionCmdStateFilter occurrenceFilterParam = SelectionCommandState.SelectionCmdStateFilter.OccurrenceFilter;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter unspecifiedBodyFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.None;
            paramFilter.Add(new SelectionStateInfo(occurrenceFilterParam, unspecifiedBodyFilter, true));
            return paramFilter;
        }

        /// <summary>
        /// Gets the command unique identifier.
        /// </summary>
        /// <value>Command unique identifier.</value>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ActivateObjectCommand; }
        }

        /// <summary>
        /// Sets command type.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.Interactive;
        }

        /// <summary>
        /// Gets a value indicating whether the command is enabled, that is whether there is an active document.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The command is enabled exactly when some document is active.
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

        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            // An explicit execute context takes priority; the active document is the fallback.
            FreewayDocument document = this.ExecuteContext as FreewayDocument;
            if(document == null)
            {
                document = this.Application.ActiveDocument as FreewayDocument;
            }
            ActivateObjectRequest request = new ActivateObjectRequest(document);
            // Activation goes through a change request so the document handles it in its own way.
            document.ProcessChangeRequest(request, ref status);
            // The command ends on success and is aborted on any other status.
            if (status.IsOK())
            {
                this.EndCommand();
            }
            else
            {
                this.AbortCommand();
            }
        }
    }
}
