/*
 * Wraps a texture as a background that can be saved, loaded, visited and compared. Only the
 * texture is persisted. ImagePath is kept in memory, and neither Save nor Load touches it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Common
{
    public class ImageBackground : StorageObject, IImageBackground
    {
        StorageObjectHandle<Texture> mTexture;

        private string mImagePath = string.Empty;

        public ImageBackground(IStorageProvider provider)
            : base(provider)
        {
        }

        public ImageBackground(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public ImageBackground(IStorageProvider provider, Texture texture)
            : base(provider)
        {
            // A null texture is rejected here, but the provider-only and activation constructors
            // leave the handle at its default until Load fills it.
            if (texture == null)
            {
                throw new ArgumentNullException();
            }

            mTexture = texture;
        }

        public Texture Image
        {
            get { return mTexture; }
        }

        public string ImagePath
        {
            set { mImagePath = value; }
            get { return mImagePath; }
        }

        #region +++ IStorageObject +++

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle("Texture", mTexture);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; any other stored version leaves the handle as it was
            // constructed.
            switch (context.CurrentObject.StorageObjectVersion)
            {
                case 0:
                    context.CurrentStream.LoadHandle("Texture", out mTexture);
                    break;
            }
        }

        #endregion

        #region +++ IImageBackground +++

        /// <summary>
        /// Returns the Image property typed as ITexture for callers that use the interface.
        /// </summary>
        ITexture IImageBackground.Image
        {
            get { return Image; }
        }

        #endregion

        #region +++ IBackGround +++

        public void Accept(IBackgroundVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Two image backgrounds compare equal when they show the same texture.
        /// </summary>
        public bool IsEqualTo(IBackground backGround)
        {
            ImageBackground imageBackground = backGround as ImageBackground;
            if (imageBackground != null)
            {
                // object.Equals returns true when both textures are null or are the same
                // reference, false when only one is null, and otherwise defers to the texture's
                // own Equals.
                return object.Equals(Image, imageBackground.Image);
            }
            return false;
        }

        #endregion
    }
}
