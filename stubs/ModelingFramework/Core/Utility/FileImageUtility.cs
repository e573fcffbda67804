// Stand-in for the modelling framework: the icon the desktop shows for a file.
using System.Drawing;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class FileImageUtility
    {
        /// <summary>The file's associated icon, 32 x 32 when large, else 16 x 16.</summary>
        public static Bitmap GetFileImage(string path, bool large)
        {
            int size = large ? 32 : 16;
            using (Icon icon = Icon.ExtractAssociatedIcon(path))
                return new Bitmap(icon.ToBitmap(), size, size);
        }
    }
}
