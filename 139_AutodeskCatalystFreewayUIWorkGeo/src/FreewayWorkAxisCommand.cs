/*
 * Defines the work axis command family: an abstract base that fixes the command type to Normal,
 * and a normal-to-face command that builds a NormalToFaceFaceWorkAxisCmdInteractor on the active
 * document and borrows that interactor's static selection criteria for context invocation. The
 * interactor, not the command, gathers the faces and issues the change request.
 */
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    public abstract class FreewayWorkAxisCommand : FreewayCommand
    {
        public FreewayWorkAxisCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Work axis commands run as Normal commands; unlike the work plane base, this class adds
        /// no IsExclusive override, so exclusivity stays whatever FreewayCommand decides.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Normal;
        }
    }
    /// <summary>
    /// Normal To Face Work Axis Command.
    /// </summary>
    public class FreewayNormalToFaceWorkAxisCommand : FreewayWorkAxisCommand
    {
        public FreewayNormalToFaceWorkAxisCommand(Application application)
            :
                base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // A non-Freeway active document reaches the interactor as null because of the as cast.
            return (new NormalToFaceFaceWorkAxisCmdInteractor(base.Application, base.Application.ActiveDocument as FreewayDocument, this));
        }

        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.NormalToFaceWorkAxisCommand; }
        }

        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return NormalToFaceFaceWorkAxisCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
