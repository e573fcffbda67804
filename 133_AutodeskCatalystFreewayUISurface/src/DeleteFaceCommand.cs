namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    /// <summary>
    /// This command deletes faces from a surface body.
    /// </summary>
    public class DeleteFaceCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteFaceCommand" /> class.
        /// Command constructor with Application Object as parameter
        /// </summary>
        /// <param name="application">Represents an Application Object</param>
        public DeleteFaceCommand(Application application) 
            : base(application)
        {
            // UI command
            this.IsInteractorBased = false;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DeleteFaceCommand" /> class.
        /// </summary>
        ~DeleteFaceCommand()
        {
        }

        /// <summary>
        /// Gets the command's unique identifier string.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return (Names.Commands.DeleteFaceCommand);
            }
        }

        /// <summary>
        /// Get SelectionStateInfo list for context invocation of this command.
        /// </summary>
        /// <returns>List of SelectionStateInfo</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Only a face being selected is required; no check is made on how many faces or which
            // body they belong to, so any single face selection qualifies for context invocation.
            List<SelectionStateInfo> criteria = new List<SelectionStateInfo>();
            criteria.Add(new SelectionStateInfo(SelectionCommandState.SelectionCmdStateFilter.IsFaceSelected, true));
            return criteria;
        }

        /// <summary>
        /// Sets the type of the command.
        /// </summary>
        protected override void SetCommandType()
        {
            // A simple display command, unlike the sweep's feature command, so it does not open an
            // interactor-driven feature workflow.
            mCommandType = CommandType.SimpleDisplayCommand;
        }

        /// <summary>
        /// Performs ProcessForExternalApp of Freeway.
        /// </summary>
        protected override void OnExecute()
        {
            // The base step runs first so the framework's own execution handling completes before
            // the faces are processed.
            base.OnExecute();

            // The active document is cast with "as", so a non-Freeway document reaches the
            // interactor as null rather than throwing here.
            FreewayCmdInteractor.ProcessForExternalApp(Application.ActiveDocument as FreewayDocument);
        }        
    }
}
