/*
 * Defines an interactive command for moving an inserted component. Both its interactor and its
 * context-invocation selection rules come from MoveInsertComponentInteractor.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    class InsertComponentMoveCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        public InsertComponentMoveCommand(Autodesk.Catalyst.Components.Framework.Objects.Application app)
            : base(app)
        {
            // Interactor-based, so the command's work is done by the interactor that
            // CreateCommandInteractor returns rather than in an ExecuteCommand override.
            this.IsInteractorBased = true;
        }

        /// <summary>
        /// Sets command type.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.Interactive;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.InsertComponentMoveCommand; }
        }

        /// <summary>
        /// Creates the command interactor.
        /// </summary>
        /// <returns>FreewayCmdInteractor.</returns>
        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor CreateCommandInteractor()
        {
            // The as cast yields null if the active document is not a FreewayDocument, and that
            // null is passed on to the interactor.
            FreewayDocument freewayDocument = Application.ActiveDocument as FreewayDocument;
            return new MoveInsertComponentInteractor(this.Application, freewayDocument, this);
        }

        /// <summary>
        /// Gets the selection criteria for context invocation.
        /// </summary>
        /// <returns>Selection criteria.</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Delegating keeps the context-invocation selection rules together with the interactor
            // that acts on that selection.
            return MoveInsertComponentInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
