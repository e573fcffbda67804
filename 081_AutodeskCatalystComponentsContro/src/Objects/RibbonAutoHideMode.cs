namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies how to hide the ribbon panel/controls.
    /// </summary>
    public enum RibbonAutoHideMode : byte
    {
        /// <summary>
        /// Specifies nothing to hide.
        /// </summary>
        None,
        /// <summary>
        /// Hide the ribbon panel.
        /// </summary>
        HidePanelBar,
        /// <summary>
        /// Hide the ribbon controls.
        /// </summary>
        HidePanel,
        AlwaysOff = None,
        AlwaysOn = HidePanel
    }
}
