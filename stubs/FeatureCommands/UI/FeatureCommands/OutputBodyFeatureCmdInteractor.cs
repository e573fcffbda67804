// Stand-in for the modeller's feature-commands assembly: what the extrude, loft, sweep and revolve feature
// interactors share here. A surface command starts one with the body type it asks for; it runs as a HUD
// interactor with no inputs and builds nothing (the feature's own interaction is in the lost assembly).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public abstract class OutputBodyFeatureCmdInteractor : FreewayHUDCmdInteractor
    {
        protected OutputBodyFeatureCmdInteractor(Application application, FreewayDocument document, Command command, eOutPutBodyType outputBodyType)
            : base(application, document, command)
        {
            OutputBodyType = outputBodyType;
        }

        /// <summary>The kind of body the command asked for.</summary>
        public eOutPutBodyType OutputBodyType { get; private set; }

        /// <summary>What a selection must hold for the command to be offered on it: the stand-in offers it on none.</summary>
        public static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation(eOutPutBodyType outputBodyType)
        {
            return new List<SelectionStateInfo>();
        }
    }
}
