// Stand-in for the modelling framework: an image drawn facing the screen.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IImageSprite
    {
        ITexture Texture { get; }
    }
}
