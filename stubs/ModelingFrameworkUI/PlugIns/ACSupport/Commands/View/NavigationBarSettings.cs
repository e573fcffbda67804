// Stand-in for the modelling framework's view-navigation support: the navigation bar's settings.
namespace Autodesk.Catalyst.PlugIns.ACSupport.Commands.View
{
    public class NavigationBarSettings
    {
        /// <summary>How opaque the bar is drawn while the mouse is away (0..1).</summary>
        public float InactiveOpacity { get; set; } = 0.5f;
    }
}
