using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Environments;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Transaction object to change background since ACSupport implements a
    /// replaceable object.
    /// </summary>
    public class BackgroundTransaction : Transaction
    {
        /// <summary>
        /// Both states are held so Undo and Redo can apply either side without reading the
        /// document.
        /// </summary>
        private IBackground mOldBackground;
        private IBackground mNewBackground;
        private IEnvironment mOldEnvironment;
        private IEnvironment mNewEnvironment;

        /// <summary>
        /// Constructor for the Background Transaction class.
        /// </summary>
        /// <param name="txnMgr">The transaction manager.</param>
        /// <param name="doc">The freeway document.</param>
        /// <param name="oldBackground">The old background acs object.</param>
        /// <param name="newBackground">The new background acs object.</param>
        /// <param name="oldEnvironment">The old environment acs object.</param>
        /// <param name="newEnvironment">The new environment acs object.</param>
        public BackgroundTransaction(TransactionManager txnMgr, Document doc, IBackground oldBackground, IBackground newBackground, IEnvironment oldEnvironment, IEnvironment newEnvironment)
            : base(txnMgr, doc)
        {
            mOldBackground = oldBackground;
            mNewBackground = newBackground;
            mOldEnvironment = oldEnvironment;
            mNewEnvironment = newEnvironment;
        }

        /// <summary>
        /// The freeway document that contains this undo/redo transaction.
        /// </summary>
        private FreewayDocument FreewayDocument
        {
            get
            {
                return Document as FreewayDocument;
            }
        }

        /// <summary>
        /// Undoes the background and environment change made when the command was first executed.
        /// </summary>      
        public override void Undo()
        {
            // The document is told of the background first, then the 3D sheet's value and the
            // renderer are set to match.
            FreewayDocument.ChangeBackGround(mOldBackground);

            // Only a 3D model sheet carries a sheet background and renderer; any other sheet
            // type gives null and only the document background is changed.
            var sheet = FreewayDocument.ActiveSheet as ModelSheet3D;
            if (sheet == null)
            {
                return;
            }

            sheet.Background.ActiveValue = mOldBackground;
            Renderer renderer = sheet.ActiveCamera.Window.Renderer;
            // With no renderer the environment is not restored, only the background.
            if (renderer != null)
            {
                renderer.Environment = mOldEnvironment;
                // Lighting is marked dirty so the scene picks up the changed environment.
                sheet.Scene.Lighting.SetDirty();
            }
        }

        /// <summary>
        /// Undoes the background and environment change when the transaction is discarded.
        /// </summary>
        public override void UndoForDiscard()
        {
            // Discarding reverts the same way as an explicit undo.
            Undo();
        }

        /// <summary>
        /// Redoes a background and environment change after undo is called.   
        /// </summary>
        public override void Redo()
        {
            // Mirrors Undo with the new background and environment in the same order.
            FreewayDocument.ChangeBackGround(mNewBackground);

            var sheet = FreewayDocument.ActiveSheet as ModelSheet3D;
            if (sheet == null)
            {
                return;
            }

            sheet.Background.ActiveValue = mNewBackground;
            Renderer renderer = sheet.ActiveCamera.Window.Renderer;
            if (renderer != null)
            {
                renderer.Environment = mNewEnvironment;
                sheet.Scene.Lighting.SetDirty();
            }
        }

        /// <summary>
        /// Placeholder for transaction size.
        /// </summary>
        public override uint Size
        {
            get
            {
                // Fixed size reported to the transaction manager regardless of content.
                return 100;
            }
        }

        /// <summary>
        /// Override of commit undo/redo transaction.
        /// </summary>
        public override void Commit()
        {
            TransactionManager.CommitTransaction(this);
        }

        /// <summary>
        /// Override of abort undo/redo transaction.
        /// </summary>
        public override void Abort()
        {
            TransactionManager.AbortTransaction(this);
        }
    }
}
