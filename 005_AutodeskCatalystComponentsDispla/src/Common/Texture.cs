/*
 * Wraps a bitmap as a storable, renderable texture with a UV transform matrix, an addressing mode
 * and a decal flag. The image lives in a SharedImage reached through a storage handle. Each
 * non-null bitmap assignment creates a new shared image and rescans the alpha channel to set
 * HasTransparency. Load accepts storage versions 0 to 4: the older versions carry the bitmap
 * inline and version 4 carries a shared-image handle. Save writes fields in the order the version
 * 4 branch reads them. The texture is also its own render-cache container holding only a texture
 * cache, disposing it when it is replaced or invalidated and raising OnCacheDirty.
 */
namespace Autodesk.Catalyst.Components.Display.Common
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class Texture : StorageObject, IVisitable, IRenderCacheContainer, ITexture, Interfaces.Display.IRenderCacheForTexture, IRenderCache, IDisposable
    {
        /// <summary>
        /// Null when no image is set; Bitmap returns null in that case and also when the handle's
        /// target is null.
        /// </summary>
        private StorageObjectHandle<SharedImage> mSharedImage;
        /// <summary>
        /// Starts as identity; version 0 data fills only the diagonal scales m00 and m11.
        /// </summary>
        private Matrix3d mTextureMatrix = Matrix3d.Identity;
        /// <summary>
        /// Set to true by CheckTransparentInfo once a pixel with alpha below 0xff is found, and
        /// cleared when the bitmap is set to null.
        /// </summary>
        private bool mTransparent;
        private TextureAddress mTextureAddress = TextureAddress.Wrap;
        /// <summary>
        /// The renderer's cached form of this texture. It is disposed here when replaced, when
        /// invalidated and in Dispose.
        /// </summary>
        private IRenderCacheForTexture mRenderCacheForTexture;
        private bool mDecal;

        private event RenderCacheDirtyEventHandler mRenderCacheDirtyEvent;

        /// <summary>
        /// Throws ArgumentNullException for a null bitmap; otherwise wraps it in a new shared
        /// image.
        /// </summary>
        public Texture(IStorageProvider provider, Bitmap bmp) : base(provider)
        {
            if (bmp == null)
            {
                throw new ArgumentNullException();
            }

            this.Bitmap = bmp;
        }

        /// <summary>
        /// Rejects null or empty paths. The result of Image.FromFile is cast with as, so an image
        /// that is not a Bitmap becomes null, and the setter then leaves the texture with no image.
        /// </summary>
        public Texture(IStorageProvider provider, string sFileName) : base(provider)
        {
            if ((sFileName == null) || (sFileName.Length == 0))
            {
                throw new ArgumentException();
            }
            Bitmap bitmap = Image.FromFile(sFileName) as Bitmap;
            this.Bitmap = bitmap;
        }

        public Texture(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public Bitmap Bitmap
        {
            get
            {
                if ((this.mSharedImage != null) && (this.mSharedImage.Target != null))
                {
                    return this.mSharedImage.Target.Image;
                }
                return null;
            }
            // Private, so only the constructors, Load and Dispose change the image. Each non-null
            // value gets a fresh SharedImage and a transparency scan; null clears both the handle
            // and the flag.
            private set
            {
                if (value != null)
                {
                    SharedImage img = new SharedImage(this._StorageProvider, value);
                    this.mSharedImage = new StorageObjectHandle<SharedImage>(img);
                    this.CheckTransparentInfo();
                }
                else
                {
                    this.mSharedImage = null;
                    this.mTransparent = false;
                }
            }
        }

        public Matrix3d TextureMatrix
        {
            get
            {
                return this.mTextureMatrix;
            }
            set
            {
                this.mTextureMatrix = value;
            }
        }

        public bool HasTransparency
        {
            get
            {
                return this.mTransparent;
            }
        }

        public TextureAddress TextureAddress
        {
            get
            {
                return this.mTextureAddress;
            }
            set
            {
                this.mTextureAddress = value;
            }
        }

        public bool Decal
        {
            get
            {
                return this.mDecal;
            }
            set
            {
                this.mDecal = value;
            }
        }

        /// <summary>
        /// Scans only the listed pixel formats; every other format returns early and leaves
        /// mTransparent unchanged. The bitmap is locked as 32bpp ARGB, so each pixel takes four
        /// bytes with alpha at offset 3. That lets the scan start at byte 3 of a row and step by 4.
        /// </summary>
        private unsafe void CheckTransparentInfo()
        {
            if (this.Bitmap == null)
            {
                return;
            }
            System.Drawing.Imaging.PixelFormat pixelFormat = this.Bitmap.PixelFormat;
            switch (pixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
                case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
                case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
                case System.Drawing.Imaging.PixelFormat.PAlpha:
                    break;
                default:
                    return;
            }
            BitmapData bitmapdata = null;
            try
            {
                // LockBits converts the pixels to Format32bppArgb whatever the source format, so
                // the byte layout used below holds for all the listed formats.
                bitmapdata = this.Bitmap.LockBits(new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), this.Bitmap.Size), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte* numPtr = (byte*) bitmapdata.Scan0;
                int height = bitmapdata.Height;
                // Rows are advanced by Stride rather than by Width times 4, because rows can be
                // padded. For a 3-pixel row, the alpha bytes sit at offsets 3, 7 and 11 from the
                // start of that row.
                while (height-- > 0)
                {
                    byte* numPtr2 = numPtr;
                    numPtr2 += 3;
                    int width = bitmapdata.Width;
                    while (width-- > 0)
                    {
                        // The first alpha byte below 0xff marks the texture as transparent and
                        // ends both loops.
                        if (numPtr2[0] != 0xff)
                        {
                            this.mTransparent = true;
                            break;
                        }
                        numPtr2 += 4;
                    }
                    if (this.HasTransparency)
                    {
                        break;
                    }
                    numPtr += bitmapdata.Stride;
                }
            }
            finally
            {
                // UnlockBits runs even if the scan throws, so the bitmap is not left locked.
                if (bitmapdata != null)
                {
                    this.Bitmap.UnlockBits(bitmapdata);
                }
            }
        }

        /// <summary>
        /// Writes the matrix, the shared-image handle, the addressing mode as a ushort and the
        /// decal flag, in that order.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveMatrix3d("TextureMatrix", this.mTextureMatrix);
            context.CurrentStream.SaveHandle<SharedImage>("SharedImage", this.mSharedImage);
            context.CurrentStream.SaveUInt16("TextureAddress", (ushort) this.mTextureAddress);
            context.CurrentStream.SaveBoolean("Decal", this.mDecal);
        }

        /// <summary>
        /// Each version reads a different set of fields. Anything absent from an older layout keeps
        /// its field default: identity matrix, Wrap addressing and no decal. An unknown version
        /// reads nothing but still reaches the transparency rescan.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            ulong storageObjectVersion = context.CurrentObject.StorageObjectVersion;
            switch (storageObjectVersion)
            {
                case 0L:
                {
                    float scaleU;
                    float scaleV;
                    context.CurrentStream.LoadFloat("ScaleU", out scaleU);
                    context.CurrentStream.LoadFloat("ScaleV", out scaleV);
                    // Version 0 stored only scale factors, and V is negated into m11. Example:
                    // ScaleU 2 and ScaleV 3 give m00 = 2 and m11 = -3, with the rest of the matrix
                    // left as identity.
                    this.mTextureMatrix.m00 = scaleU;
                    this.mTextureMatrix.m11 = -scaleV;
                    Bitmap bitmap = null;
                    context.CurrentStream.LoadBitmap("ImageBitmap", out bitmap);
                    // Versions 0 to 3 hold the bitmap inline; assigning it through the setter
                    // wraps it in a new SharedImage, so the next Save writes it as a handle.
                    this.Bitmap = bitmap;
                    break;
                }
                case 1L:
                {
                    Bitmap bitmap;
                    context.CurrentStream.LoadMatrix3d("TextureMatrix", out this.mTextureMatrix);
                    context.CurrentStream.LoadBitmap("ImageBitmap", out bitmap);
                    this.Bitmap = bitmap;
                    break;
                }
                case 2L:
                {
                    Bitmap bitmap;
                    ushort textureAddress;
                    context.CurrentStream.LoadMatrix3d("TextureMatrix", out this.mTextureMatrix);
                    context.CurrentStream.LoadBitmap("ImageBitmap", out bitmap);
                    context.CurrentStream.LoadUInt16("TextureAddress", out textureAddress);
                    this.mTextureAddress = (TextureAddress) textureAddress;
                    this.Bitmap = bitmap;
                    break;
                }
                case 3L:
                {
                    Bitmap bitmap;
                    ushort textureAddress;
                    context.CurrentStream.LoadMatrix3d("TextureMatrix", out this.mTextureMatrix);
                    context.CurrentStream.LoadBitmap("ImageBitmap", out bitmap);
                    context.CurrentStream.LoadUInt16("TextureAddress", out textureAddress);
                    this.mTextureAddress = (TextureAddress) textureAddress;
                    context.CurrentStream.LoadBoolean("Decal", out this.mDecal);
                    this.Bitmap = bitmap;
                    break;
                }
                case 4L:
                {
                    ushort textureAddress;
                    context.CurrentStream.LoadMatrix3d("TextureMatrix", out this.mTextureMatrix);
                    // Version 4 references a shared image by handle instead of an inline bitmap,
                    // so the setter is not used and no new SharedImage is created.
                    context.CurrentStream.LoadHandle<SharedImage>("SharedImage", out this.mSharedImage);
                    context.CurrentStream.LoadUInt16("TextureAddress", out textureAddress);
                    this.mTextureAddress = (TextureAddress) textureAddress;
                    context.CurrentStream.LoadBoolean("Decal", out this.mDecal);
                    break;
                }
            }
            // Recomputes transparency from the image each branch produced, including version 4,
            // where no setter ran.
            this.CheckTransparentInfo();
        }

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        /// <summary>
        /// Releases the render cache first, then drops the texture's handle to its image; the
        /// bitmap stays with the shared image for any other texture holding it.
        /// </summary>
        public void Dispose()
        {
            if (this.mRenderCacheForTexture != null)
            {
                ((IDisposable) this.mRenderCacheForTexture).Dispose();
                this.mRenderCacheForTexture = null;
            }
            // Setting null through the setter also clears HasTransparency.
            if (this.Bitmap != null)
            {
                this.Bitmap = null;
            }
        }

        RenderCacheContainerCapabilities IRenderCacheContainer.CacheCapabilities
        {
            get
            {
                return RenderCacheContainerCapabilities.Texture;
            }
        }

        /// <summary>
        /// Returns this object only when the request includes the Texture capability bit; any other
        /// request, including None, gets null.
        /// </summary>
        public IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
        {
            if ((cacheCapabilities & ((IRenderCacheContainer) this).CacheCapabilities) == RenderCacheContainerCapabilities.None)
            {
                return null;
            }
            return this;
        }

        /// <summary>
        /// Vertex, index, protein and geometry caches are not held: their getters return null and
        /// their setters discard the value.
        /// </summary>
        IRenderCacheForVertexBuffer IRenderCacheContainer.GetFrontVertexBufferCache()
        {
            return null;
        }

        void IRenderCacheContainer.SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
        }

        /// <summary>
        /// Returns no cache for any index, and AddDecalVertexBufferCache stores nothing; both are
        /// virtual, so derived classes can override them.
        /// </summary>
        public virtual IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index)
        {
            return null;
        }

        public virtual void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
        }

        IRenderCacheForIndexBuffer IRenderCacheContainer.GetIndexBufferCache()
        {
            return null;
        }

        void IRenderCacheContainer.SetIndexBufferCache(IRenderCacheForIndexBuffer cache)
        {
        }

        IRenderCacheForTexture IRenderCacheContainer.GetTextureCache()
        {
            return this.mRenderCacheForTexture;
        }

        /// <summary>
        /// Setting the same cache again does nothing. Otherwise the previous cache is disposed
        /// before the new one is taken, and OnCacheDirty is raised only when the new cache is null.
        /// </summary>
        void IRenderCacheContainer.SetTextureCache(IRenderCacheForTexture cache)
        {
            if (this.mRenderCacheForTexture != cache)
            {
                if (this.mRenderCacheForTexture != null)
                {
                    ((IDisposable) this.mRenderCacheForTexture).Dispose();
                    this.mRenderCacheForTexture = null;
                }
                this.mRenderCacheForTexture = cache;
                if ((cache == null) && (this.mRenderCacheDirtyEvent != null))
                {
                    this.mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.Texture);
                }
            }
        }

        IRenderCacheForProtein IRenderCacheContainer.GetProteinCache()
        {
            return null;
        }

        void IRenderCacheContainer.SetProteinCache(IRenderCacheForProtein cache)
        {
        }

        IRenderCacheForGeometryDef IRenderCacheContainer.GetGeometryCache()
        {
            return null;
        }

        void IRenderCacheContainer.SetGeometryCache(IRenderCacheForGeometryDef cache)
        {
        }

        /// <summary>
        /// Disposes and drops any texture cache and always raises OnCacheDirty, even when no cache
        /// was held.
        /// </summary>
        void IRenderCacheContainer.InvalidateCache()
        {
            if (this.mRenderCacheForTexture != null)
            {
                ((IDisposable) this.mRenderCacheForTexture).Dispose();
                this.mRenderCacheForTexture = null;
            }
            if (this.mRenderCacheDirtyEvent != null)
            {
                this.mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.Texture);
            }
        }

        /// <summary>
        /// Renders a WPF Visual at 96 DPI into a premultiplied 32-bit target of the given size and
        /// encodes it as PNG into a memory stream. The PNG is then decoded back into a GDI+ Bitmap
        /// for a new texture. Returns null when the object is not a Visual.
        /// </summary>
        public static Texture FromWpfVisual(IStorageProvider provider, int width, int height, object wpfVisual)
        {
            Visual visual = wpfVisual as Visual;
            if (visual == null)
            {
                return null;
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            MemoryStream s = new MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(s);
            s.Flush();
            // The stream is rewound after encoding so that Image.FromStream decodes from the first
            // byte.
            s.Seek(0L, SeekOrigin.Begin);
            Bitmap img;
            using (Image decoded = Image.FromStream(s))
            {
                // The decoded image is copied because an Image from Image.FromStream needs its
                // stream to stay open, and both the decoded image and the stream are disposed
                // right after.
                img = new Bitmap(decoded);
            }
            s.Dispose();
            s = null;
            return new Texture(provider, img);
        }

        /// <summary>
        /// Loads RTF bytes into a FlowDocument, paginates it with a page size of width by height,
        /// and renders only the first page the same way FromWpfVisual does. Content beyond that
        /// page does not appear in the texture.
        /// </summary>
        public static Texture FromRichText(IStorageProvider provider, int width, int height, byte[] richTextBuffer)
        {
            FlowDocument document = new FlowDocument();
            TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
            MemoryStream stream = new MemoryStream(richTextBuffer);
            range.Load(stream, DataFormats.Rtf);
            stream.Dispose();
            stream = null;
            IDocumentPaginatorSource source = document;
            DocumentPaginator documentPaginator = source.DocumentPaginator;
            documentPaginator.PageSize = new System.Windows.Size((double) width, (double) height);
            DocumentPage page = documentPaginator.GetPage(0);
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
            bitmap.Render(page.Visual);
            MemoryStream s = new MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(s);
            s.Flush();
            s.Seek(0L, SeekOrigin.Begin);
            Bitmap img;
            using (Image decoded = Image.FromStream(s))
            {
                img = new Bitmap(decoded);
            }
            s.Dispose();
            s = null;
            return new Texture(provider, img);
        }

        /// <summary>
        /// Raised with RenderCacheDirtyFlags.Texture by InvalidateCache, and by SetTextureCache
        /// when the texture cache is replaced with null.
        /// </summary>
        public event RenderCacheDirtyEventHandler OnCacheDirty
        {
            add
            {
                this.mRenderCacheDirtyEvent += value;
            }
            remove
            {
                this.mRenderCacheDirtyEvent -= value;
            }
        }
    }
}
