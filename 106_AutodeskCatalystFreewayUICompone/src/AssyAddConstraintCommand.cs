using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Defines the add assembly constraint command.
    /// </summary>
    public class AssyAddConstraintCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        /// <summary>
        /// The remembered last created constraint type.
        /// </summary>
        public string mLastConstraintType = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssyAddConstraintCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public AssyAddConstraintCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            // The display name comes from the resources so it follows the UI language; the command
            // identity is UniqueIdentifier, not this name.
            base.UserName = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_ASSY_ADD_CONS_CONTEXTPAGE_NAME;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public override string UniqueIdentifier
        {
            // This identifier is the key the framework uses to find the command, so it must stay
            // equal to the shared Names.Commands entry.
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AssyAddConstraintCommand; }
        }

        /// <summary>
        /// Creates the command interactor.
        /// </summary>
        /// <returns>FreewayCmdInteractor.</returns>
        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is passed through an "as" cast, so a document that is not a
            // FreewayDocument reaches the interactor as null.
            return new AssyAddConstraintCommandInteractor(base.Application, base.Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Sets command type.
        /// </summary>
        protected override void SetCommandType()
        {
            // Interactive commands stay running while the interactor collects user input.
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.Interactive;
        }

        /// <summary>
        /// Gets the selection criteria for context invocation.
        /// </summary>
        /// <returns>Selection criteria.</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Context invocation uses the same selection rules as the interactor, so both places
            // accept the same selections.
            return AssyAddConstraintCommandInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
