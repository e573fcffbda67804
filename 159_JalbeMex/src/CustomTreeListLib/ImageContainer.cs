using System;
using System.Collections;
using System.Drawing;

namespace CustomTreeListLib
{
    /// <summary>
    ///  Container for handle image function.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class ImageContainer
    {
        /// <summary>
        /// The image
        /// </summary>
        public Image Image;
        /// <summary>
        /// The width
        /// </summary>
        public int Width;
        /// <summary>
        /// The height
        /// </summary>
        public int Height;
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageContainer"/> class.
        /// </summary>
        /// <param name="lImage">The l image.</param>
        /// <param name="iImageType">Type of the i image.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public ImageContainer(long lImage, int iImageType, int width, int height)
        {
            // lImage is read as a native HBITMAP or HICON, depending on iImageType.
            IntPtr handle = new IntPtr(lImage);
            ImageType type = (ImageType)iImageType;
            // Any other type value leaves Image null without throwing, yet Width and Height are
            // still stored.
            switch (type)
            {
                case ImageType.Bitmap:
                    // FromHbitmap copies the bitmap and does not take ownership, so the native
                    // handle must still be freed by its owner.
                    Image = Image.FromHbitmap(handle);
                    break;
                case ImageType.Icon:
                    Image = Bitmap.FromHicon(handle);
                    break;
            }
            // The stored size comes from the caller and is not checked against the actual image
            // dimensions.
            Width = width;
            Height = height;
        }
    }
    /// <summary>
    /// Image collection.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class ImageCollection : Hashtable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageCollection"/> class.
        /// </summary>
        public ImageCollection()
        {
        }
        /// <summary>
        /// Adds the image.
        /// </summary>
        /// <param name="ID_Image">The id_ image.</param>
        /// <param name="lImage">The l image.</param>
        /// <param name="iImageType">Type of the i image.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void AddImage(object ID_Image, long lImage, int iImageType, int width, int height)
        {
            // The image is built before the add, so a duplicate key makes Add throw after the
            // image has been created.
            ImageContainer container=new ImageContainer(lImage,iImageType, width, height);
            this.Add(ID_Image, container);
        }
        public ImageContainer this[object ID_Image]
        {
            get
            {
                // Hashtable rejects null keys, so a null key is answered with null instead.
                if (ID_Image == null)
                    return null;
                // A missing key or a non-container value yields null.
                return base[ID_Image] as ImageContainer;
            }
        }
    }
}
