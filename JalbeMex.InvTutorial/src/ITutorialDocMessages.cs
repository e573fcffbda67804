namespace JalbeMex.InvTutorial
{
    /// <summary>
    /// The tutorial documents' messages to the host; the host's native half hands it in and keeps it
    /// through a handle. No call of it is part of this assembly.
    /// </summary>
    public interface ITutorialDocMessages
    {
    }
}
