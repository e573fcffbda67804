/*
 * Declares two parameterless delegates and a one-method interface for ribbon resize notifications.
 */
namespace JalbeMex.InvAIRLookContent
{
    public delegate void delegate_RibbonInitialized();
    public delegate void delegate_SysIconColorChanged();

    public interface IEventHandler
    {
        void RibbbonSizeChanged();
    }
}
