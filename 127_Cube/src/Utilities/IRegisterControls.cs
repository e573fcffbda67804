namespace Cube.Utilities
{
    /// <summary>
    /// Base interface of IRecordable: marks a proxy whose controls (UIMaps) are registered
    /// with the listener.
    /// </summary>
    public interface IRegisterControls
    {
    }
}
