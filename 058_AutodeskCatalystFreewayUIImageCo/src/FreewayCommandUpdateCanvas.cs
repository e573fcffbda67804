/*
 * Adapts the shared canvas update command for this host: it reports its own command identifier and
 * is enabled only when FreewayCommandEditCanvas.IsEnabled accepts the active document, with
 * execution left to the base.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandUpdateCanvas : CommandUpdateCanvas
    {
        public FreewayCommandUpdateCanvas(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier => Freeway.Components.FreewayInterfaces.Names.Commands.CommandUpdateCanvas;

        public override bool Enabled => FreewayCommandEditCanvas.IsEnabled(Application.ActiveDocument);

        protected override void OnExecute()
        {
            base.OnExecute();
        }
    }
}
