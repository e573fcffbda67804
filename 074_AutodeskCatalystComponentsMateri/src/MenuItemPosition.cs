namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Enumerator MenuItemPosition:  the number that corresponds to the position of the button on the ribbon
    /// </summary>
    public enum MenuItemPosition
    {
        /// <summary>
        /// Top is 0 and Bottom is 1, so reordering changes stored numeric values.
        /// </summary>
        Top,
        Bottom
    }
}
