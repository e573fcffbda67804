// Stand-in for the modeller's kernel body utilities: the continuity a surface patch keeps along a boundary edge
// (035 stores and returns it; no caller names a value).
namespace Autodesk.Catalyst.Freeway.Components.FIBodyUtil
{
    public enum FIContinuity
    {
    }
}
