// Stand-in for the modelling framework: process-wide objects (the running application, the ribbon image maker).
using Autodesk.Catalyst.Components.Core.Draw;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public static class Singletons
    {
        private static readonly ImageCacheManager sImageCacheManager = new ImageCacheManager();

        public static IApplication Application { get; set; }

        public static ImageCacheManager ImageCacheManager
        {
            get { return sImageCacheManager; }
        }
    }
}
