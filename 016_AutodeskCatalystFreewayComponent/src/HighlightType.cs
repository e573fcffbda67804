namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Highlight type for the selector
    /// </summary>
    public enum HighlightType
    {
        /// <summary>
        /// Highlight standard
        /// </summary>
        HighlightStandard,

        /// <summary>
        /// Highlight cyclic
        /// </summary>
        HighlightCyclic,

        /// <summary>
        /// Highlight custom
        /// </summary>
        HighlightCustom
    }
}
