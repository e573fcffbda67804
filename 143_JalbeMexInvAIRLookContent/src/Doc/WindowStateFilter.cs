namespace JalbeMex.InvAIRLookContent.Doc
{
    /// <summary>
    /// How many open windows to list; open and hidden windows alike is all of them.
    /// </summary>
    public static class WindowStateFilter
    {
        public const int OpenAndHidden = 0;
    }
}
