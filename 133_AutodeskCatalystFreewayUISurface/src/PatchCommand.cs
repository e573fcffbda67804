/*
 * Defines the patch command as a FreewayCommand subclass whose overrides supply a patch interactor
 * bound to the application's active document, the Patch command type, its identifier from
 * Names.Commands and the context-invocation selection criteria. The criteria come from
 * PatchCmdInteractor's static method, so the command and its interactor share one rule set.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FreewayCore = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Events;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class PatchCommand : FreewayCommand
    {
        #region Construction

        public PatchCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
        }
        #endregion

        #region base implementations

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with as, so a document that is not a FreewayDocument
            // reaches the interactor as null rather than throwing here.
            return new PatchCmdInteractor(Application, Application.ActiveDocument as PlugIns.Objects.FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.Patch;
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.PatchCommand; }
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return PatchCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
        #endregion base implementations
    }
}
