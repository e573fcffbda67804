/*
 * Lists four rendering style kinds with fixed integer values starting at zero.
 */
namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
    public enum RenderingStyleTypeEnum : int
    {
        SmoothShaded = 0,
        SimplifiedIllustration = 1,
        BasicIllustration = 2,
        PosterizedIllustration = 3
    }
}
