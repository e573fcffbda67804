/*
 * Runs surface validation through ValidateCmdInteractor. The command creates that interactor for
 * the active document and forwards the interactor's static selection criteria. The command class
 * itself adds only its identifier and the SurfaceValidate command type; all interaction and
 * checking happen in the interactor.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Display;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.BodyModificationComponent;

using Autodesk.Catalyst.Freeway.UI.Core.MKSelector;
using Autodesk.Catalyst.Freeway.UI.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.CommonWpf.Draw3D.Behaviors;
using Autodesk.Catalyst.Freeway.UI.Core.Common.Draw3D;
using Autodesk.Catalyst.Freeway.UI.Core.Common.Selection;

using Autodesk.Catalyst.Freeway.PlugIns.ExternalControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway;
using Autodesk.Catalyst.Freeway.AppInfo;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// <description>
    /// Validates surfaces with one or more existing surfaces
    /// </description>
    /// </summary>
    public class ValidateCommand : FreewayCommand
    {
        #region Construction/Destruction
        public ValidateCommand(Application application) : base(application)
        {

        }
        #endregion

        #region FreewayCommand Members
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // A new interactor is built on each call, bound to the application, the active
            // document cast to FreewayDocument, and this command.
            return new ValidateCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            // SurfaceValidate sets this command apart from the SurfaceModify loft command and the
            // CreateFeature group command.
            mCommandType = CommandType.SurfaceValidate;
        }

        public override string UniqueIdentifier { get { return Names.Commands.ValidateCommand; } }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // No argument is passed here, unlike the loft command, which chooses its criteria by
            // output body type.
            return ValidateCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }

        #endregion

    }
}
