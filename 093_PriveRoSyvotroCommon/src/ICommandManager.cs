/*
 * Holds the command set and refreshes their UI states on request.
 */
namespace PriveRo.Syvotro.Common
{
    public interface ICommandManager
    {
        ICommandCollection Commands { get; }
        
        void UpdateUIState();
    }
}
