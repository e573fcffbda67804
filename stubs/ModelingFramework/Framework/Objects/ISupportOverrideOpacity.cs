// Stand-in for the modelling framework: a rendering style that can be shown at another opacity.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public interface ISupportOverrideOpacity
    {
        float Opacity { get; }

        /// <summary>A copy of the style shown at the opacity given.</summary>
        RenderingStyle OpacityOverride(float opacity);
    }
}
