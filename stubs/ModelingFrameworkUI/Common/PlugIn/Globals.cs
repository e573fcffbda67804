// Stand-in for the framework's common UI plug-in: the names under which it registers its commands.
namespace Autodesk.Catalyst.UI.Common.PlugIn
{
    public class Globals
    {
        public const string CommandRenderingStyleAmbientOcclusion = "CommandRenderingStyleAmbientOcclusion";
        public const string CommandRenderingStyleFloorShadow = "CommandRenderingStyleFloorShadow";
        public const string CommandRenderingStyleSilhouettes = "CommandRenderingStyleSilhouettes";
        public const string CommandRenderingStyleFloorReflection = "CommandRenderingStyleFloorReflection";
    }
}
