// Stand-in for the modelling framework: the colour schemes of the application's user interface
// (named by the parts, no member read). Kept in this UI stand-in rather than ModelingFramework:
// there, a Framework.Objects.Core namespace would hide Components.Core from the framework's own files.
namespace Autodesk.Catalyst.Components.Framework.Objects.Core.Singletons.Enums
{
    public enum ApplicationColorScheme
    {
    }
}
