// Stand-in for the modeller's object model: the modeller's view settings, kept in the user's
// settings under UniqueId.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings
{
    public class ViewSettings
    {
        public const string UniqueId = "FreewayViewSettings";

        public bool ShowFreewayWelcomeScreen = true;
        public bool AlternateZoomDirection;
        public bool ShowTransparent = true;
        public bool ShowAntialiased = true;
        public bool ShowSnapBar = true;
        public bool ShowBrowser = true;
    }
}
