/*
 * Keeps the System.Drawing image passed to the constructor in a private field.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
    public class Image
    {
        private System.Drawing.Image mImage;


        public Image(System.Drawing.Image image)
        {
            mImage = image;
        }
    }
}
