// Stand-in for the modelling framework's view-navigation support: the view cube's settings.
using Autodesk.Catalyst.Components.AutoCamLink;

namespace Autodesk.Catalyst.PlugIns.ACSupport.Commands.View
{
    public class ViewCubeSettings
    {
        /// <summary>How opaque the cube is drawn while the mouse is away (0..1).</summary>
        public float Opacity { get; set; } = 0.5f;

        /// <summary>Writes the settings onto the cube's parameters: those are the native engine's (lost
        /// native half), so nothing is written here.</summary>
        public void CopyTo(ViewCubeParameters parameters)
        {
        }
    }
}
