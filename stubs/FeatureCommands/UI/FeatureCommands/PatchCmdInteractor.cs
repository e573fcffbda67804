// Stand-in for the modeller's feature-commands assembly: the patch feature's interactor, which the
// surface patch command starts. It runs as a HUD interactor with no inputs and builds nothing (the
// feature's own interaction is in the lost assembly).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public class PatchCmdInteractor : FreewayHUDCmdInteractor
    {
        public PatchCmdInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
        }

        /// <summary>What a selection must hold for the command to be offered on it: the stand-in offers it on none.</summary>
        public static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return new List<SelectionStateInfo>();
        }
    }
}
