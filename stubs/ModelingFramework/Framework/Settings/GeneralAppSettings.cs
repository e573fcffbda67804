// Stand-in for the modelling framework: the application's general settings.
namespace Autodesk.Catalyst.Components.Framework.Settings
{
    public class GeneralAppSettings
    {
        public UITheme mTheme;
    }
}
