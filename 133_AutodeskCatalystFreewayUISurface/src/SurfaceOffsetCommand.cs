/*
 * Defines the surface offset command for the Freeway command framework, tying it to its own
 * interactor. The interactor is built from the application, the active document and the command
 * itself, and it also supplies the selection criteria used when the command is invoked from
 * context.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
  public class SurfaceOffsetCommand : FreewayCommand
  {
    #region constructor

    public SurfaceOffsetCommand(Application application)
      : base(application)
    {
    }

    #endregion

    #region overrides

    protected override FreewayCmdInteractor CreateCommandInteractor()
    {
      // The `as` cast yields null rather than throwing when the active document is not a
      // FreewayDocument.
      return new SurfaceOffsetCmdInteractor(Application,
        Application.ActiveDocument as FreewayDocument,
        this);
    }

    protected override void SetCommandType()
    {
      // Classed with thicken: both take the faces and the distance in their tool-body interactor.
      mCommandType = CommandType.SurfacesEditTopology;
    }

    public override string UniqueIdentifier
    {
        get
        {
            return Names.Commands.SurfaceOffsetCommand;
        }
    }

    protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
    {
      // Delegates to the interactor's static method, so the command and its interactor draw on the
      // same selection rules.
      return SurfaceOffsetCmdInteractor.GetSelectionCriteriaForContextInvocation();
    }
    #endregion
  }
}
