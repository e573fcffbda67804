// Stand-in for the modelling framework: a named look for the display (shaded, illustration, ...).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class RenderingStyle
    {
    }
}
