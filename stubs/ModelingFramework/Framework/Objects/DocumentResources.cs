// Stand-in for the modelling framework: the images of a document; the same bitmap gives the same
// resource image.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class DocumentResources
    {
        private readonly Document mDocument;
        private readonly Dictionary<Bitmap, ResourceImage> mImages = new Dictionary<Bitmap, ResourceImage>();
        private readonly Dictionary<string, ResourceImage> mFiles = new Dictionary<string, ResourceImage>();

        public DocumentResources(Document document)
        {
            mDocument = document;
        }

        /// <summary>The resource image of the image file (the same file gives the same resource).</summary>
        public ResourceImage ObtainImage(string filename)
        {
            ResourceImage resource;
            if (!mFiles.TryGetValue(filename, out resource))
            {
                resource = new ResourceImage(mDocument.StorageProvider);
                resource.Filename = filename;
                mFiles.Add(filename, resource);
            }
            return resource;
        }

        /// <summary>Adds the image file to the resources; the resource has no image when the file can't be read.</summary>
        public ResourceImage AddImage(string filename)
        {
            ResourceImage resource = ObtainImage(filename);
            if (resource.Image == null)
            {
                try { resource.Image = new Bitmap(filename); }
                catch (System.ArgumentException) { }
                catch (System.IO.IOException) { }
            }
            return resource;
        }

        public ResourceImage AddImage(Bitmap image)
        {
            return ObtainImage(image);
        }

        public ResourceImage ObtainImage(Bitmap image)
        {
            ResourceImage resource;
            if (!mImages.TryGetValue(image, out resource))
            {
                resource = new ResourceImage(mDocument.StorageProvider);
                resource.Image = image;
                mImages.Add(image, resource);
            }
            return resource;
        }
    }
}
