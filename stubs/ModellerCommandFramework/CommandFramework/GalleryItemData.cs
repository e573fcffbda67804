// Stand-in for the modeller's command layer: one item of a gallery input (text, image, tag).
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GalleryItemData
    {
        public GalleryItemData(string text, Image image, object tag)
        {
            Text = text;
            Image = image;
            Tag = tag;
        }

        public string Text { get; private set; }

        public Image Image { get; private set; }

        public object Tag { get; private set; }
    }
}
