// Stand-in for the modelling framework: process-wide objects (the running application, the renderer factory, the ribbon
// image maker, the registered types, the storage host).
using Autodesk.Catalyst.Components.Core.Draw;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public static class Singletons
    {
        private static readonly ImageCacheManager sImageCacheManager = new ImageCacheManager();

        public static IApplication Application { get; set; }

        /// <summary>The factory of the renderers (the display plug-in sets it).</summary>
        public static IRendererFactory RendererFactory { get; set; }

        /// <summary>The registered types of the framework and of the running application's plug-ins.</summary>
        public static RegisteredTypeManager RegisteredTypeManager
        {
            get { return new RegisteredTypeManager(Application == null ? null : Application.ClientApplication.RegisteredTypeFactories); }
        }

        /// <summary>The host that finds the storages a storage imports; none unless the application sets one.</summary>
        public static IStorageProviderHost StorageProviderHost { get; set; }

        /// <summary>The helper for paths of model objects (the model layer sets it).</summary>
        public static IPathedObjectUtility PathedObjectUtility { get; set; }

        public static ImageCacheManager ImageCacheManager
        {
            get { return sImageCacheManager; }
        }
    }
}
