/*
 * Runs the unstitch operation as a body-operator command that leaves the interaction to an
 * UnstitchCmdInteractor, which it creates from the application, the active document and the
 * command itself.
 */
using System.Resources;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class UnstitchCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        public UnstitchCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
        }

        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor CreateCommandInteractor()
        {
            // The as cast passes null when the active document is not a FreewayDocument, rather
            // than throwing.
            return new UnstitchCmdInteractor(Application, Application.ActiveDocument as Freeway.PlugIns.Objects.FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            this.mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.BodyOperator;
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.UnstitchCommand;
            }
        }

        protected override System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // The criteria come from a static interactor method, so no interactor instance has to
            // exist to answer this query.
            return UnstitchCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
