using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Class for invoking Thicken Command and show UI.
    /// </summary>
    public class ThickenCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the ThickenCommand class with specified application.
        /// </summary>
        /// <param name="application">A framework application object.</param>
        public ThickenCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Create command interactor for this command
        /// </summary>
        /// <returns>Command interactor for this command</returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The "as" cast yields null instead of throwing when the active document is not a
            // FreewayDocument, so the interactor can receive a null document.
            return new ThickenCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Set the type of command for this command.
        /// </summary>
        protected override void SetCommandType()
        {
            // The category is stored in the base-class field mCommandType, which this override
            // sets.
            mCommandType = CommandType.SurfacesEditTopology;
        }

        /// <summary>
        /// A unique identifier used when invoking the command from a context menu or element behavior.
        /// </summary>
        /// <value>A unique string identifier.</value>
        public override string UniqueIdentifier
        {
            // This identifier is what context menus and element behaviors use to find the command,
            // so it must stay unique and stable.
            get { return Names.Commands.ThickenCommand; }
        }

        /// <summary>
        /// Gets the selection criteria under which this command can be invoked from a context.
        /// </summary>
        /// <returns>Returns criteria list</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Selection criteria live on the interactor so the context-menu check and the
            // interactive session apply the same rules; change them there, not here.
            return ThickenCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
