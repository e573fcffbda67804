// Stand-in for the modeller's feature-commands assembly: the extrude feature's interactor, which the
// surface extrude command starts with the body type it asks for. It runs as a HUD interactor with no inputs and
// builds nothing (the feature's own interaction is in the lost assembly).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public class ExtrudeCmdInteractor : FreewayHUDCmdInteractor
    {
        public ExtrudeCmdInteractor(Application application, FreewayDocument document, Command command, eOutPutBodyType outputBodyType)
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
