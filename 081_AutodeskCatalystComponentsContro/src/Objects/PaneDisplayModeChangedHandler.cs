namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// A handler for a change of the pane display mode.
    /// </summary>
    /// <param name="sender">Source of the change.</param>
    /// <param name="e">Event arguments.</param>
    public delegate void PaneDisplayModeChangedHandler(object sender, PaneDisplayModeChangedEventArgs e);
}
