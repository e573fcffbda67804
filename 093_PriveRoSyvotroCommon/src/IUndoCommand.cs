/*
 * Command that can also reverse its own effect through Undo.
 */
namespace PriveRo.Syvotro.Common
{
    public interface IUndoCommand : ICommand
    {
        void Undo();
    }
}
