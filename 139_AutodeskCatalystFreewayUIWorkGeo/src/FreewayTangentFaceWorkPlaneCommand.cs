/*
 * Wires the tangent-face work plane command into the command framework. Each invocation builds a
 * CylindricalFaceWorkPlaneCmdInteractor bound to the application's active document. The selection
 * criteria for context invocation come from that same interactor's static list, so the command and
 * its interactor accept the same preselection.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;


namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
  public class FreewayTangentFaceWorkPlaneCommand : FreewayWorkPlaneCommand
  {
    public FreewayTangentFaceWorkPlaneCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
      : base(application)
        {

        }

        #region FreewayCommand Members

        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with "as", so a document that is not a FreewayDocument
            // reaches the interactor as null.
            FreewayCmdInteractor cmdInteractor = new CylindricalFaceWorkPlaneCmdInteractor(Application, Application.ActiveDocument as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument, this);
            return cmdInteractor;
        }    

        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.TangentFaceWorkPlaneCommand; }
        }

        #endregion

        #region Overrides to WorkPlaneCommand

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Delegating here keeps the preselection rules defined in one place, on the
            // interactor.
            return CylindricalFaceWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }

        #endregion
    }
}
