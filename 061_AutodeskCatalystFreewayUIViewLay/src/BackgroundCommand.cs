using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Acs.Commands;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Environments;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.UI.Common.Commands.View;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Background Command which extends from the ACSupport command to change the background.
    /// </summary>
    public class BackgroundCommand : CommandViewBackground
    {
        private BackgroundTransaction mTransaction;
        private IEnvironment mOldEnvironment;
        private IBackground mOldBackground;

        /// <summary>
        /// BackgroundCommand constructor.
        /// </summary>
        /// <param name="application">The ACS Application object.</param>
        public BackgroundCommand(Application application) : base(application)
        {
        }

        /// <summary>
        /// Unique command id to execute change background.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.BackgroundCommand; }
        }

        /// <summary>
        /// Attempts to execute the Change Background dialog from the ACSupport library.
        /// </summary>
        protected override void OnExecute()
        {            
            base.OnExecute();           
        }

        /// <summary>
        /// When the change background command is initiated, cache off the old background,
        /// and environment so that it may be restored later.
        /// </summary>
        protected override void OnBeginBackgroundChanged()
        {
            // Assumes the active sheet is 3D; the old environment stays unchanged when there is no
            // renderer.
            var sheet = ModelDocument.ActiveSheet as ModelSheet3D;

            mOldBackground = sheet.Background.ActiveValue;
            Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer = sheet.ActiveCamera.Window.Renderer;
            if (renderer != null)
            {
                mOldEnvironment = renderer.Environment;
            }
        }

        /// <summary>
        /// Now that the background and/or environment has been changed in the document,
        /// the document is re-generated and an undo/redo transaction is constructed.
        /// </summary>
        protected override void OnEndBackgroundChanged()
        {
            // Runs after the base command has changed the background; the document is updated to
            // the value now on the sheet.
            var document = ModelDocument as FreewayDocument;
            var sheet = document.ActiveSheet as ModelSheet3D;
            document.ChangeBackGround(sheet.Background.ActiveValue);
            var renderer = sheet.ActiveCamera.Window.Renderer;
            // Stays null when there is no renderer, so undo and redo then set a null environment
            // only if a renderer appears later.
            IEnvironment newEnvironment = null;
            if (renderer != null)
            {
                newEnvironment = renderer.Environment;
            }

            // Create an undo/redo transaction to handle this operation.
            mTransaction = new BackgroundTransaction(Application.TransactionManager, document, mOldBackground, sheet.Background.ActiveValue, mOldEnvironment, newEnvironment);
            mTransaction.UserName = ViewLayoutCommandsRes.IDS_CHANGE_BACKGROUND;
            // The transaction is started and then committed at once, since the change has already
            // been applied.
            Application.TransactionManager.StartTransaction(document, mTransaction);

            if (null != mTransaction)
            {
                mTransaction.Commit();
            }
        }
    }
}
