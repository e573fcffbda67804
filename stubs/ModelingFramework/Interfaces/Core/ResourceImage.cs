// Stand-in for the modelling framework: an image kept in the document's resources, in memory or as a file.
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class ResourceImage : StorageObject
    {
        public ResourceImage(IStorageProvider provider)
            : base(provider)
        {
        }

        public Bitmap Image { get; set; }

        public string Filename { get; set; }
    }
}
