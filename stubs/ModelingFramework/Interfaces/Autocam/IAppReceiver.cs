// Stand-in for the modelling framework: the application side that the camera-navigation link reports to.
namespace Autodesk.Catalyst.Components.Interfaces.Autocam
{
    public interface IAppReceiver
    {
    }
}
