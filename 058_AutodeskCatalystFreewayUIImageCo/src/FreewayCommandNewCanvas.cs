/*
 * Creates a blank canvas image in the active 3D model sheet and hands it to an interactor for
 * placement. The command shows a wait cursor and builds the interactor. It then adds an empty
 * bitmap to the document as an image resource and attaches that resource to the sheet model's
 * image collection as a hidden image. Finally it redraws, restores the cursor and only then starts
 * the interactor.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.GraphicsSystem;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;


namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    public class FreewayCommandNewCanvas : CommandNewCanvas
    {
        public FreewayCommandNewCanvas(Application application) : base(application)
        {
        }

        public override String UniqueIdentifier
        {
            get { return Freeway.Components.FreewayInterfaces.Names.Commands.CommandNewCanvas; }
        }


        protected override void OnExecute()
        {
            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Initialize interactor
            mInteractor = new FreewayNewCanvasCommandInteractor(Application, Application.ActiveDocument, this);

            Bitmap emptyBitmap = this.NewEmptyBitmap();

            // Assumes the active document is a ModelDocument and its active sheet is a
            // ModelSheet3D; the as-casts are used directly, with no null check.
            ModelDocument modelDocument = Application.ActiveDocument as ModelDocument;

            ModelSheet3D modelSheet3D = modelDocument.ActiveSheet as ModelSheet3D;

            ComponentDefinition definition = modelSheet3D.Model.ComponentDefinition;

            ResourceImage resource = modelDocument.Resources.AddImage(emptyBitmap);

            mInteractor.Image = definition.Images.Add(resource);
            // The new image starts hidden, so the Draw below refreshes the view without showing it
            // yet.
            mInteractor.Image.Visible = false;

            Application.ActiveDocument.Draw();

            // Puts back the cursor saved at the start before Begin runs, so the user does not see
            // a wait cursor during the interaction.
            Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = current;

            // Start the interactor
            mInteractor.Begin();
        }
    }
}
