/*
 * Adapts the shared canvas transparency command for this host: it reports its own command
 * identifier and is enabled only when FreewayCommandEditCanvas.IsEnabled accepts the active
 * document, while execution is left to the base command.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandCanvasTransparency : CommandCanvasTransparency
    {
        public FreewayCommandCanvasTransparency(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier => Freeway.Components.FreewayInterfaces.Names.Commands.CommandCanvasTransparency;

        public override bool Enabled => FreewayCommandEditCanvas.IsEnabled(Application.ActiveDocument);

        protected override void OnExecute()
        {
            base.OnExecute();
        }
    }
}
