/*
 * Exposes surface lofting as a command whose behaviour lives in LoftCmdInteractor. Both the
 * interactor and the context selection criteria come from that class with eOutPutBodyType.Surface.
 * The command itself only supplies its identifier and the SurfaceModify command type.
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
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FISurfaceRequests;
using Autodesk.Catalyst.Freeway.PlugIns.ExternalControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.SurfaceData;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands.MoldedPart;
using Autodesk.Catalyst.Freeway.Filleting;
using Autodesk.Catalyst.Freeway.UI.Core.Filleting;

using Autodesk.Catalyst.Freeway;

using Autodesk.Catalyst.Freeway.CommandFramework;

using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class SurfaceLoftCommand : FreewayCommand
    {
        #region Construction/Destruction
        public SurfaceLoftCommand(Application application) : base(application)
        {

        }
        #endregion

        #region FreewayCommand Members
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The interactor receives the application, the active document cast to
            // FreewayDocument, this command as owner, and the Surface output type.
            return new LoftCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this, eOutPutBodyType.Surface);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.SurfaceModify;
        }

        public override string UniqueIdentifier { get { return Names.Commands.SurfaceLoftCommand; } }
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Passes the same Surface output type as the interactor, so the criteria offered for
            // context invocation match what the interactor is built for.
            return LoftCmdInteractor.GetSelectionCriteriaForContextInvocation(eOutPutBodyType.Surface);
        }
        #endregion

    }
}
