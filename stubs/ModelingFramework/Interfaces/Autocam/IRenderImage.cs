// Stand-in for the modelling framework: an image the camera navigation tool renders into.
namespace Autodesk.Catalyst.Components.Interfaces.Autocam
{
    public interface IRenderImage
    {
    }
}
