/*
 * Defines the surface form of extrude as a FreewayCommand subclass that reuses the feature-command
 * ExtrudeCmdInteractor, with the Surface command type and its own identifier. Both the interactor
 * it creates and the context-invocation criteria it returns are given eOutPutBodyType.Surface, so
 * the two agree on the output body type.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.CommandFramework;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Comp = Autodesk.Catalyst.Components;
using FirFobjects = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using AcCore = Autodesk.Catalyst.Components.Core;
using Events = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Events;
using Display = Autodesk.Catalyst.Components.Display;
using FeatCmds = Autodesk.Catalyst.Freeway.UI.FeatureCommands;
using FreewayCore = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using FieldTags = Autodesk.Catalyst.Components.FieldTags;
using SelOther = Autodesk.Catalyst.Freeway.UI.Controls.SelectOther;
using Comp1 = Autodesk.Catalyst.Components.Framework;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands {
    public class SurfaceExtrudeCommand : FreewayCommand
    {
        #region Construction

        public SurfaceExtrudeCommand(Comp1.Objects.Application application)
            : base(application)
        {
        }
        #endregion

        #region base implementations

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The command passes itself, cast to Comp1.Objects.Command, to the interactor; the
            // as-cast on the active document yields null for a document that is not a
            // FreewayDocument.
            return new FeatCmds.ExtrudeCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, (this as Comp1.Objects.Command), FeatCmds.eOutPutBodyType.Surface);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.Surface;
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.SurfaceExtrudeCommand; }
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Uses the same Surface argument as the interactor created above; changing one without
            // the other would let context invocation and interaction assume different output body
            // types.
            return FeatCmds.ExtrudeCmdInteractor.GetSelectionCriteriaForContextInvocation(FeatCmds.eOutPutBodyType.Surface);
        }
        #endregion base implementations
    }

}
