/*
 * Defines the sculpt command. It is persistent, it is identified by the sculpt command name, it
 * creates a SculptCmdInteractor on the active document when run, and it returns no selection
 * criteria for context invocation.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    // Surface Command
    public class SculptCommand : FreewayCommand
    {
        // Constructor
        public SculptCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// A new interactor is made for each run, bound to the active document and to this command.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new SculptCmdInteractor(Application, Application.ActiveDocument as Freeway.PlugIns.Objects.FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            // The command type is set to persistent.
            mCommandType = CommandType.Persistent;
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.SculptCommand;
            }
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // No context support.
            return null;
        }
    }
}
