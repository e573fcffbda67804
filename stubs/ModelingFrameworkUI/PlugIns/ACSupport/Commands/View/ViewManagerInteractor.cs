// Stand-in for the modelling framework's view-navigation support: the interaction that keeps a
// document's view cube, navigation bar and storyboard (004's wrappers over the native engine).
using Autodesk.Catalyst.Components.AutoCamLink;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.PlugIns.ACSupport.Commands.View
{
    public class ViewManagerInteractor : Interactor
    {
        public ViewManagerInteractor(Command command)
            : base(command)
        {
        }

        /// <summary>The application's cube and navigation bar settings.</summary>
        public AutoCamAppSettings AutoCamAppSettings { get; } = new AutoCamAppSettings();

        public ViewCube AcCube { get; set; }

        public NavigationBar AcNavBar { get; set; }

        public Autodesk.Catalyst.Components.AutoCamLink.Storyboard AcStoryboard { get; set; }
    }
}
