/*
 * Wraps a single non-null Texture as a storable object and persists it under the key
 * "ImageBitmap", which Load reads back only for version 0.
 */
using System;
using System.Drawing.Imaging;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Texture map item 
    /// </summary>
    public class TextureMapItem : StorageObject
    {
        private Texture mTexture;

        /// <summary>
        /// Constructor
        /// </summary>
        public TextureMapItem(IStorageProvider provider, Texture texture)
            : base(provider)
        {
            // Rejecting null here means the Texture property is never null for items built with
            // this constructor.
            if (texture == null)
                throw new System.ArgumentNullException();
            mTexture = texture;
        }

        /// <summary>
        /// Leaves mTexture null until Load reads a version 0 record.
        /// </summary>
        public TextureMapItem(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        { 
        }

        public Texture Texture
        {
            get { return mTexture; }
        }


        public override void Save(IStorageContext context)
        {
            // Writes no base data and pushes no base section, only the texture, and the key must
            // match the one in Load.
            context.CurrentStream.SaveStorageObject<Texture>("ImageBitmap", mTexture);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            
            switch (version)
            {
                // An unrecognised version reads nothing, so the texture stays as it was, which is
                // null for an activated instance.
                default: break;
                case 0:
                    {
                        context.CurrentStream.LoadStorageObject<Texture>("ImageBitmap", out mTexture);
                        break;
                    }
            }
        }
    }
}
