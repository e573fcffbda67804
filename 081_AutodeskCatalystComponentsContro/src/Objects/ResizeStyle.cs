namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Resize style of the panels.
    /// </summary>
    public enum ResizeStyle
    {
        /// <summary>
        /// Resize the panel by averaging the size.
        /// </summary>
        ResizeEqually,
               
        /// <summary>
        /// Resize the panel in decrease of the priority.
        /// </summary>
        ResizeByPriority
    }
}
