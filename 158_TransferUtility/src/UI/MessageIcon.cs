namespace TransferUtility
{
    /// <summary>
    /// The system icon a MessageBoxForm shows beside its text.
    /// </summary>
    public enum MessageIcon {Question}
}
