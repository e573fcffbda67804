// Stand-in for the modelling framework's view-navigation support: the application's settings for
// the view cube and the navigation bar (the interactor copies them onto 004's native wrappers).
namespace Autodesk.Catalyst.PlugIns.ACSupport.Commands.View
{
    public class AutoCamAppSettings
    {
        public ViewCubeSettings Cube { get; } = new ViewCubeSettings();

        public NavigationBarSettings NavBarSettings { get; } = new NavigationBarSettings();
    }
}
