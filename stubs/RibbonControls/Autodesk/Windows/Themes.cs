// Stand-in for the ribbon library: the ribbon's own themes.
namespace Autodesk.Windows
{
    public static class Themes
    {
        public static readonly Theme Dark = new Theme("Dark");
        public static readonly Theme Light = new Theme("Light");
    }
}
