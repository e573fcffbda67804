/*
 * Runs the body constraint command that is registered with the application's command manager.
 * Before that, it checks that the active document exists and is a FreewayDocument. The command
 * does its work in OnExecute rather than through an interactor, and it reports its type as
 * Constraint.
 */
using System;

using Autodesk.Catalyst.Components.Core.Exceptions;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// This class implements "ConstraintCommand" Command.
    /// </summary>
    public class ConstraintCommand : FreewayCommand
    {
        #region Constructor

        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="application">freeway application</param>
        public ConstraintCommand(Application application)
            : base(application)
        {
            // Marks the command as not interactor-based, so all of its work happens in OnExecute.
            this.IsInteractorBased = false;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Unique identifier for this command.
        /// </summary>
        public override String UniqueIdentifier
        {
            get
            {
                return Names.Commands.ConstraintCommand;
            }
        }

        #endregion       

        #region Command overrides

        /// <summary>
        /// Command execution.
        /// </summary>
        protected override void OnExecute()
        {
            if (this.Application.ActiveDocument == null)
            {
                return;
            }
            FreewayDocument freewayDoc = this.Application.ActiveDocument as FreewayDocument;
            // A document that is not a FreewayDocument also stops here, so the delegated command
            // is only reached with a FreewayDocument active.
            if (freewayDoc == null)
                return;

            // Execute the Body Constraint command.
            Command bodyConstraintCommand = this.Application.CommandManager.Commands[Names.Commands.BodyConstraintCommand];

            // The active document is passed as the argument of the delegated command; the checks
            // above have shown it to be a FreewayDocument.
            bodyConstraintCommand.Execute(this.Application.ActiveDocument);

        }

        protected override void SetCommandType()
        {
            // Sets the inherited command-type field so that this command is classed as Constraint.
            mCommandType = CommandType.Constraint;
        }
        #endregion
       
    }
}
