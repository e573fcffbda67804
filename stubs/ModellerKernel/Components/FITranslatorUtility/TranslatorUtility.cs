// Stand-in for the modeller's kernel: its translator utilities. The preview image of a host-modeller
// part or assembly file is read by the kernel's native file reader, which is not here: none is found.
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Components.FITranslatorUtility
{
    public static class TranslatorUtility
    {
        /// <summary>The preview image stored in the part or assembly file; none (null) here.</summary>
        public static Bitmap GetThumbnail(string fileName)
        {
            return null;
        }
    }
}
