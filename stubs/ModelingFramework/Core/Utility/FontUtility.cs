// Stand-in for the modelling framework: creates fonts, falling back to the default face when the named one is missing.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class FontUtility
    {
        public static Font CreateFont(string typeface, float size, GraphicsUnit unit)
        {
            return new Font(typeface ?? FontFamily.GenericSansSerif.Name, size, FontStyle.Regular, unit);
        }

        public static Font CreateFont(string typeface, float size, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
        {
            return new Font(typeface ?? FontFamily.GenericSansSerif.Name, size, style, unit, gdiCharSet);
        }

        public static Font CreateFont(string typeface, float size, FontStyle style)
        {
            return new Font(typeface ?? FontFamily.GenericSansSerif.Name, size, style);
        }
    }
}
