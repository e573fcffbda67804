/*
 * Adds ribbon-specific display settings to Control: small and large images, text and image
 * visibility flags, a group name, a control size and a resize style. Dark-background images are
 * not stored. Each read of DarkBackgroundImage or DarkBackgroundLargeImage builds a bitmap from
 * Image, LargeImage or the inherited Icon through Singletons.ImageCacheManager, and
 * DarkBackgroundProcessingEnabled decides which source is used.
 */
#region Namespace Imports

using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The base class for all ribbon controls.
	/// </summary>
	public class RibbonControl : Control
	{
        #region Private Methods

        internal RibbonControl(string uniqueIdentifier) : base(uniqueIdentifier)
		{
		}

        #endregion

        #region Properties

        private Bitmap mImage = null;
        private Bitmap mLargeImage = null;
        private bool mDarkBackgroundProcessingEnabled = true;
        private bool mShowText = false;
        private bool mShowImage = false;
        private string mGroupName = null;
        /// <summary>
        /// New controls start as Large with NoResize; ShowText and ShowImage start false, and
        /// dark-background processing starts enabled.
        /// </summary>
        private RibbonControlSize mRibbonControlSize = RibbonControlSize.Large;
        private RibbonItemResizeStyles mResizeStyle = RibbonItemResizeStyles.NoResize;

        public virtual Bitmap Image
        {
            get
            {
                return this.mImage;
            }
            set
            {
                this.mImage = value;
            }
        }

        public virtual Bitmap LargeImage
        {
            get
            {
                return this.mLargeImage;
            }
            set
            {
                this.mLargeImage = value;
            }
        }
		/// <summary>
		/// A small version that enables images to be seen on dark background ribbons
		/// </summary>
		public Bitmap DarkBackgroundImage
		{
			get
			{
				Bitmap resultBitmap = null;
				// With processing on, Image takes priority over Icon. For example, a control with
				// no Image and a 32x32 icon yields an outlined copy of the icon at 16x16. With
				// neither set, the result stays null, and LargeImage is never consulted here.
				if (this.DarkBackgroundProcessingEnabled == true)
				{
					if (this.Image != null)
					{
						resultBitmap = Singletons.ImageCacheManager.GetOutlinedImageFromImage(this.Image);
					}
					else if (this.Icon != null)
					{
						resultBitmap = Singletons.ImageCacheManager.GetOutlinedImageFromIcon(this.Icon, new Size(16, 16));
					}
				}
				else
				{
					// With processing off, Image is returned unchanged; only when it is null is a
					// plain 16x16 image taken from Icon.
					resultBitmap = (this.Image == null ? Singletons.ImageCacheManager.GetImageFromIcon(this.Icon, new Size(16,16)) : this.Image);
				}
				return resultBitmap;
			}
		}
		/// <summary>
		/// A large version that enables images to be seen on dark background ribbons
		/// </summary>
		public Bitmap DarkBackgroundLargeImage
		{
			get
			{
				Bitmap resultBitmap = null;
				// Mirrors DarkBackgroundImage, using LargeImage in place of Image and 32x32 in
				// place of 16x16; the small Image is never used as a fallback.
				if (this.DarkBackgroundProcessingEnabled == true)
				{
					if (this.LargeImage != null)
					{
						resultBitmap = Singletons.ImageCacheManager.GetOutlinedImageFromImage(this.LargeImage);
					}
					else if (this.Icon != null)
					{
						resultBitmap = Singletons.ImageCacheManager.GetOutlinedImageFromIcon(this.Icon, new Size(32, 32));
					}
				}
				else
				{
					resultBitmap = (this.LargeImage == null ? Singletons.ImageCacheManager.GetImageFromIcon(this.Icon, new Size(32, 32)) : this.LargeImage);
				}
				return resultBitmap;
			}
		}

		/// <summary>
		/// Read on every access to the two dark-background getters, so changing it alters their
		/// next result; this object caches nothing.
		/// </summary>
		public bool DarkBackgroundProcessingEnabled
		{
			get
			{
				return this.mDarkBackgroundProcessingEnabled;
			}
			set
			{
				this.mDarkBackgroundProcessingEnabled = value;
			}
		}

        public virtual bool ShowImage
        {
            get
            {
                return mShowImage;
            }
            set
            {
                mShowImage = value;
            }
        }

        public virtual bool ShowText
        {
            get
            {
                return mShowText;
            }
            set
            {
                mShowText = value;
            }
        }

        /// <summary>
        /// Plain storage with no checks; nothing in this class reads it.
        /// </summary>
        public string GroupName
        {
            get
            {
                return mGroupName;
            }
            set
            {
                mGroupName = value;
            }
        }

        public RibbonControlSize RibbonControlSize
        {
            get
            {
                return mRibbonControlSize;
            }
            set
            {
                mRibbonControlSize = value;
            }
        }

        public RibbonItemResizeStyles ResizeStyle
        {
            get { return this.mResizeStyle; }
            set { this.mResizeStyle = value; }
        }
		#endregion
	}
}
