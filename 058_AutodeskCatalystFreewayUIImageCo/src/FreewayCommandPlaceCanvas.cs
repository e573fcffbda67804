using System;
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.GraphicsSystem;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;


namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    /// <summary>  This class utilizes most of the Catalyst framework functionality to place
    /// a canvas on the active sheet in the application's active document.
    /// </summary>
    //
	public class FreewayCommandPlaceCanvas : CommandPlaceCanvas
	{
        public FreewayCommandPlaceCanvas(Application application) : base(application)
        {
        }

        public override String UniqueIdentifier
        {
            get { return Names.Commands.CommandPlaceCanvas; }
        }

        /// <summary> This routine will insert the bitmap into the current sheet of the active file.
        /// It opens a file dialog for you to navigate to the image, creates an image resource (location
        /// that hold the image), and stores the image into the image collection as part of the geometry
        /// set.  The interactor is then called in to allows you to change its location and scaling. </summary>
        //
		protected override void OnExecute()
		{
			//Opens the file explorer up so that the user can select the image
			//to be loaded onto the screen. The filter only allows the following
			//image types so please add as you need.
			//
			OpenFileDialog openFileWindow = new OpenFileDialog();
			openFileWindow.RestoreDirectory = true;
			openFileWindow.Filter = mDlgFILTER;
			
			// Nothing happens if the dialog is cancelled, so no resource or image is added.
			if( DialogResult.OK == openFileWindow.ShowDialog() )
			{
                Cursor current = System.Windows.Forms.Cursor.Current;
                Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = Cursors.WaitCursor;

                ModelDocument doc = Application.ActiveDocument as ModelDocument;

                // The resource is added before its image is checked, so a file that fails to load
                // still leaves the resource in the document.
                ResourceImage resource = doc.Resources.AddImage(openFileWindow.FileName);

                // An unreadable image ends the command here, after restoring the cursor; no
                // interactor is started.
                if (resource.Image == null)
                {
                    Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = current;
                    return;
                }

                //Starts the interactor.
                //
				mInteractor = new FreewayCommandPlaceCanvasInteractor(Application, Application.ActiveDocument, this);

                ModelSheet3D sheet = doc.ActiveModelSheet as ModelSheet3D;

                ComponentDefinition definition = sheet.Model.ComponentDefinition;

				Graphics2DResourceCollection sceneImages = definition.Images;
				mInteractor.Image = sceneImages.Add(resource);
				// The image stays hidden until the interactor places it, so it is not drawn at a
				// default location first.
				mInteractor.Image.Visible = false;

                Application.ActiveDocument.Draw();

                // The cursor is restored before Begin, because the interactor waits for user
                // input.
                Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = current;

				mInteractor.Begin();
			}
		}
	}
}
