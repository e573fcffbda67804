namespace TransferUtility
{
    /// <summary>
    /// The buttons a MessageBoxForm offers.
    /// </summary>
    public enum MessageButtons {YesNo}
}
