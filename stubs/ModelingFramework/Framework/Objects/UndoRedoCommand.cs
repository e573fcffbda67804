// Stand-in for the modelling framework: its own Undo and Redo commands. Undo takes back the active
// document's latest undo item and keeps it for Redo; Redo does it again and makes it an undo item once more.
// Either marks each document the item changed as changed.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class UndoRedoCommand : Command
    {
        private readonly bool mRedo;

        public UndoRedoCommand(Application application, bool redo)
            : base(application)
        {
            mRedo = redo;
        }

        public override string UniqueIdentifier
        {
            get { return mRedo ? Interfaces.Names.Commands.CommandRedo : Interfaces.Names.Commands.CommandUndo; }
        }

        public override bool Enabled
        {
            get { return From.PeekClosest() != null; }
        }

        private TransactionStack From
        {
            get { return mRedo ? Application.TransactionManager.RedoItems : Application.TransactionManager.UndoItems; }
        }

        protected override void OnExecute()
        {
            Transaction item = From.PeekClosest();
            if (item == null)
                return;
            From.Remove(item);
            if (mRedo)
            {
                item.Redo();
                item.PostRedo();
                Application.TransactionManager.UndoItems.Push(item);
            }
            else
            {
                item.Undo();
                item.PostUndo();
                Application.TransactionManager.RedoItems.Push(item);
            }
            item.MarkChanged();
            if (item.Document != null)
                item.Document.Draw();
        }
    }
}
