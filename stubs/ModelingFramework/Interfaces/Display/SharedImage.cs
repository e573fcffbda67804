// Stand-in for the modelling framework: an image shared by textures.
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class SharedImage : StorageObject
    {
        public SharedImage(IStorageProvider provider, Bitmap image)
            : base(provider)
        {
            Image = image;
        }

        public Bitmap Image { get; set; }
    }
}
