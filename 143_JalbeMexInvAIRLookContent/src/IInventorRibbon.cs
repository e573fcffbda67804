namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// UI interface: messages to inventor
    /// </summary>
    public interface IInventorRibbon
    {
        /// <summary>
        /// The width of the Ribbon.
        /// </summary>
        /// <returns></returns>
        double GetRibbonWidth();

        /// <summary>
        /// The height of the Ribbon.
        /// </summary>
        /// <returns></returns>
        double GetRibbonHeight();

        /// <summary>
        /// Resizes the ribbon.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="dockState">State of the dock.</param>
        void ResizeRibbon(int width, int height, int dockState);

        /// <summary>
        /// Called when on idle update UI commands.
        /// </summary>
        void OnIdleCmdUpdateUi();
    }
}
