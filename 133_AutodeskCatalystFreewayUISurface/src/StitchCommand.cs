/*
 * Exposes stitching as an assembly-type command. Each invocation builds a StitchCmdInteractor tied
 * to the application's active document and to this command. Context-menu selection rules come from
 * the interactor's static method.
 */
using System.Collections.Generic;
using System.Diagnostics;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class StitchCommand : FreewayCommand
    {
        public StitchCommand(Application application)
            : base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // Debug.Assert only runs in DEBUG builds, so a release build with a null Application
            // would fail on the next line instead.
            Debug.Assert(Application != null, "Application cannot be null");

            // The `as` cast gives null when the active document is not a FreewayDocument, and the
            // interactor then receives that null.
            var cmd = new StitchCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
            return cmd;
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.AssemblyCommand;
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.StitchCommand; }
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // The call is static, so the criteria exist before any interactor is created.
            return StitchCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
