/*
 * Adapts the shared command for editing a canvas in an Alias sketch. It is enabled under the same
 * image check as FreewayCommandEditCanvas, and it declares the option-page contract that canvas
 * interactors implement.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandEditCanvasInAliasSketch : CommandEditCanvasInAliasSketch
    {
        public FreewayCommandEditCanvasInAliasSketch(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier => Freeway.Components.FreewayInterfaces.Names.Commands.CommandEditCanvasInAliasSketch;

        public override bool Enabled => FreewayCommandEditCanvas.IsEnabled(Application.ActiveDocument);

        protected override void OnExecute()
        {
            base.OnExecute();
        }
    }

    /// <summary>
    /// FreewayCommandCanvasCalibrateIteractor implements this contract, creating its page in
    /// OnBegin and removing it in OnEnd.
    /// </summary>
    public interface IFreewayCanvasOptionPageImplementation
    {
        void NewOptionPage(ControlContext controlContext = null);
        void RemoveOptionPage();
        void EnableButton(string btnId, bool bEnable);
        void OnOk();
        void OnCancel();
    }
}
