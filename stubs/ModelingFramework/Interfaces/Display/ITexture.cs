// Stand-in for the modelling framework: a texture.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ITexture
    {
    }
}
