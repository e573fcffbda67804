// Stand-in for the modelling framework's user interface layer: the themes the application adds to the
// ribbon's own.
using Autodesk.Windows;

namespace Autodesk.Catalyst.UI.Controls.Utility
{
    public class ThemeManager
    {
        private static readonly ThemeManager sInstance = new ThemeManager();
        private readonly Theme mBlackTheme = new Theme("Black");

        public static ThemeManager Instance
        {
            get { return sInstance; }
        }

        public Theme GetBlackTheme()
        {
            return mBlackTheme;
        }
    }
}
