// Stand-in for the modeller's feature-commands assembly: the sweep feature's interactor, which the
// surface sweep command starts with the body type it asks for (see OutputBodyFeatureCmdInteractor).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public class SweepCmdInteractor : OutputBodyFeatureCmdInteractor
    {
        public SweepCmdInteractor(Application application, FreewayDocument document, Command command, eOutPutBodyType outputBodyType)
            : base(application, document, command, outputBodyType)
        {
        }
    }
}
