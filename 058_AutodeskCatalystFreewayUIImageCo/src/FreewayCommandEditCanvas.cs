/*
 * Opens editing of an existing canvas and supplies the enablement check shared by the other canvas
 * commands. OnExecute takes the first selected object; if it is a FreewayCanvas, it records the
 * canvas location, starts a FreewayCommandPlaceCanvasInteractor on it and clears the selection.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using System.Linq;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandEditCanvas : CommandEditCanvas
    {
        public FreewayCommandEditCanvas(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Returns true only for a FreewayDocument whose active sheet is a ModelSheet3D with at
        /// least one image. A null document, any other sheet type or zero images all give false.
        /// </summary>
        public static bool IsEnabled(Document doc)
        {
            var freewayDocument = doc as Freeway.PlugIns.Objects.FreewayDocument;
            if (freewayDocument == null)
                return false;

            var modelSheet = freewayDocument.ActiveModelSheet as ModelSheet3D;
            if (modelSheet == null)
                return false;

            int imageCount = modelSheet.Model.ComponentDefinition.Images.Count();

            return imageCount > 0;
        }

        public override string UniqueIdentifier => Freeway.Components.FreewayInterfaces.Names.Commands.CommandEditCanvas;

        public override bool Enabled => IsEnabled(Application.ActiveDocument);

        protected override void OnExecute()
        {
            if (Application.ActiveDocument.SelectionSet.Count <= 0)
                return;

            var image = Application.ActiveDocument.SelectionSet[0].Object as Freeway.PlugIns.Objects.FreewayCanvas;
            if (image == null)
                return;

            mOldBoundedPlane = image.Location;
            mInteractor = new FreewayCommandPlaceCanvasInteractor(Application, Application.ActiveDocument, this);
            // State and Image are set before Begin and BeginEditImage, so the interactor starts in
            // Complete on the chosen canvas.
            mInteractor.State = CommandPlaceCanvasInteractor.CommandState.Complete;
            mInteractor.Image = image;
            mInteractor.Begin();
            mInteractor.BeginEditImage();
            Application.ActiveDocument.SelectionSet.Clear();
        }
    }
}
