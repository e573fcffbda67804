namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies how to view the application menu document list.
    /// </summary>
    public enum ApplicationMenuDocumentView
    {

        /// <summary>
        /// default icon.
        /// </summary>
        Icons,

        /// <summary>
        /// view with small icon.
        /// </summary>
        Small,

        /// <summary>
        /// view with medium icon.
        /// </summary>
        Medium,

        /// <summary>
        /// view with large icon.
        /// </summary>
        Large
    }
}
