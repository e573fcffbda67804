/*
 * Starts canvas calibration on the first selected object. When that object is a FreewayCanvas, it
 * creates and begins a FreewayCommandCanvasCalibrateIteractor for it and then clears the
 * selection; otherwise it does nothing.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandCanvasCalibrate : CommandCanvasCalibrate
    {
        public FreewayCommandCanvasCalibrate(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier => Freeway.Components.FreewayInterfaces.Names.Commands.CommandCanvasCalibrate;

        public override bool Enabled => FreewayCommandEditCanvas.IsEnabled(Application.ActiveDocument);

        protected override void OnExecute()
        {
            // An empty selection ends the command silently, and only the first selected item is
            // ever considered.
            if (Application.ActiveDocument.SelectionSet.Count <= 0)
                return;

            var canvas = Application.ActiveDocument.SelectionSet[0].Object as Freeway.PlugIns.Objects.FreewayCanvas;
            if (canvas == null)
                return;
      
            mIteractor = new FreewayCommandCanvasCalibrateIteractor(Application, Application.ActiveDocument, this, canvas);
            mIteractor.Begin();
            // The canvas reference was taken from the selection before this, so clearing it does
            // not affect the interactor.
            Application.ActiveDocument.SelectionSet.Clear();
        }
    }
}
