// Stand-in for the modeller's feature-commands assembly: the loft feature's interactor, which the
// surface loft command starts with the body type it asks for (see OutputBodyFeatureCmdInteractor).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public class LoftCmdInteractor : OutputBodyFeatureCmdInteractor
    {
        public LoftCmdInteractor(Application application, FreewayDocument document, Command command, eOutPutBodyType outputBodyType)
            : base(application, document, command, outputBodyType)
        {
        }
    }
}
