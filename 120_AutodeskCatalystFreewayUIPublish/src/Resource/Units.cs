/*
 * Declares the two units, Inches and Pixels, as an internal enum.
 */
namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource
{
    internal enum Units
    {
        Inches,
        Pixels,
    }
}
