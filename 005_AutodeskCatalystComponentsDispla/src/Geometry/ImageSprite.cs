/*
 * Represents a bitmap image as a sprite geometry. It holds a texture and a pixel extents
 * rectangle, built either from a bitmap through the shared texture cache or from a supplied
 * texture. Its bounds sit at the origin with zero world radius, and it adds nothing when picked.
 * Transparency is taken from the texture, and only base geometry data is stored, under a
 * "BaseMesh" base.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public class ImageSprite : Geometry, IVisitable, IImageSprite, ISprite
    {
        Texture mTexture;
        /// <summary>
        /// Empty until a bitmap or texture constructor sets it. The activation-context constructor
        /// leaves it empty and mTexture null until the properties are set.
        /// </summary>
        System.Drawing.Rectangle mExtents = Rectangle.Empty;
        
        public ImageSprite(IRegisteredTypeActivationContext context)
            :base(context)
        {
        }

        public ImageSprite( IStorageProvider provider, Bitmap bmp )
            : base( provider )
        {
            if ( null == bmp )
                throw new ArgumentNullException();

            mTexture = TextureCacheManager.Instance.GetTexture( bmp, null );
            // The extents cover the whole bitmap. Example: a 64x32 bitmap gives a rectangle at (0,
            // 0) with width 64 and height 32.
            mExtents = new System.Drawing.Rectangle( 0, 0, bmp.Width, bmp.Height );
        }

        public ImageSprite( IStorageProvider provider, Texture texture )
            : base( provider )
        {
            if ( null == texture )
                throw new ArgumentNullException();

            mTexture = texture;
            // The size is read from the texture's Bitmap, so the texture must have a non-null
            // Bitmap at this point.
            mExtents = new System.Drawing.Rectangle( 0, 0, mTexture.Bitmap.Width, mTexture.Bitmap.Height );
        }

        #region IImageSprite
        public Texture Texture { get { return mTexture; } set { mTexture = value; } }
        public System.Drawing.Rectangle Extents { get { return mExtents; } set { mExtents = value; } }

        ITexture IImageSprite.Texture => Texture;
        #endregion

        /// <summary>
        /// A sprite with no texture reports itself as opaque.
        /// </summary>
        public override bool IsTransparent => mTexture != null && mTexture.HasTransparency;
    
        internal override void OnBounds()
        {
            // The bounds are rebuilt on every call at the origin with zero world radius, so the
            // image's size does not enlarge the world bounds.
            mBounds = new Bounds( _StorageProvider );
            mBounds.Center = new Core.Math.Point3d();
            mBounds.ZeroWorldRadius();
        }

        /// <summary>
        /// Both pick handlers leave the context unchanged, so this geometry adds no hits to it.
        /// </summary>
        internal override void OnPick( Scene.PickContext context )
        {
        }

        internal override void OnPickByRectangle( PickContext context )
        {
        } 
        #region IVisitable

        void IVisitable.Accept( VisitorContext context )
        {
            // Hands this sprite back to the context so that the visit runs with the concrete type.
            context.VisitThis( this );
        }

        #endregion

        public override void Accept( IGeometryVisitor visitor )
        {
            visitor.Visit( this );
        }

        #region IStorage

        public override void Save( IStorageContext context )
        {
            // Saved under the "BaseMesh" base, which Load reads for versions 0 and 1.
            context.CurrentStream.PushBase( "BaseMesh" );
            base.Save( context );
            context.CurrentStream.PopBase();
        }
        
        public override void Load( IStorageContext context )
        {
            // Versions 0 and 1 are read the same way. Any other version loads nothing, leaving the
            // base state as constructed.
            if ( 0 == context.CurrentObject.StorageObjectVersion )
            {
                context.CurrentStream.PushBase( "BaseMesh" );
                base.Load( context );
                context.CurrentStream.PopBase();
            }
            else if ( 1 == context.CurrentObject.StorageObjectVersion )
            {
                context.CurrentStream.PushBase( "BaseMesh" );
                base.Load( context );
                context.CurrentStream.PopBase();
            }
        }

        #endregion

    }
}
