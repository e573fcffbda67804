namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// A UI element state (button, menu item) attached to a command; the command refreshes it in
    /// its UpdateUIState.
    /// </summary>
    public interface IUIState
    {
    }
}
