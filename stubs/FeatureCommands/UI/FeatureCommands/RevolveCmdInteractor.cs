// Stand-in for the modeller's feature-commands assembly: the revolve feature's interactor, which the
// surface revolve command starts with the body type it asks for (see OutputBodyFeatureCmdInteractor).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
    public class RevolveCmdInteractor : OutputBodyFeatureCmdInteractor
    {
        public RevolveCmdInteractor(Application application, FreewayDocument document, Command command, eOutPutBodyType outputBodyType)
            : base(application, document, command, outputBodyType)
        {
        }
    }
}
