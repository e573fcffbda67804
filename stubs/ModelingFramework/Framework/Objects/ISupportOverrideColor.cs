// Stand-in for the modelling framework: a rendering style that can be shown in another colour.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public interface ISupportOverrideColor
    {
        Color Color { get; }

        /// <summary>A copy of the style shown in the colour given.</summary>
        RenderingStyle ColorOverride(Color color);
    }
}
