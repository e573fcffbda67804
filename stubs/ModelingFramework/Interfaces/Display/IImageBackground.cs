// Stand-in for the modelling framework: an image background.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IImageBackground : IBackground
    {
        ITexture Image { get; }
    }
}
