/*
 * Outcome of a convex overlap test; Error is zero, the default.
 */
namespace Autodesk.Catalyst.Components.Display.Utility
{
    public enum ConvexOverlapTestResult
    {
        Error,
        Overlap,
        Underlap
    }
}
