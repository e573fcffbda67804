namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Determines the location of the toolbar.
    /// </summary>
    public enum QuickAccessToolBarLocation
    {

        /// <summary>
        /// Specified QuickAccessToolBar display above ribbon panel.
        /// </summary>
        AboveRibbon,

        /// <summary>
        /// Specified QuickAccessToolBar display below ribbon panel.
        /// </summary>
        BelowRibbon
    }
}
