/*
 * Holds a gallery control's layout settings and groups locally, manages attaching its handler, and
 * forwards selection and refresh to the support object held by the base control. Groups are
 * created in the constructor and never replaced. Selection is not stored here: SelectedItem reads
 * and writes through ISupportForRibbonControlGallery, so without such support it reads null and
 * writes are dropped.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// represents our derivation of the gallery control
    /// </summary>
    public class RibbonControlGallery : RibbonControl, IRibbonControlGallery
    {
        private RibbonControlGalleryGroups mGroups;
        /// <summary>
        /// Starts with an empty groups collection and resize flags ResizeWidth | Collapse, which is
        /// 4 | 16 = 20.
        /// </summary>
        internal RibbonControlGallery(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
            mGroups = new RibbonControlGalleryGroups();
            this.ResizeStyle = RibbonItemResizeStyles.ResizeWidth | RibbonItemResizeStyles.Collapse;
        }

        public RibbonControlGalleryGroups Groups
        {
            get { return mGroups; }
        }
        IRibbonControlGalleryHandler mHandler ;
        public IRibbonControlGalleryHandler Handler
        {
            get
            {
                return mHandler;
            }
            // The old handler is unadvised before the new one is advised, so only one is attached;
            // assigning the same handler unadvises then re-advises it, and null just detaches.
            set
            {
                if (mHandler != null)
                {
                    mHandler.UnAdvise(this);
                }

                mHandler = value;

                if (mHandler != null)
                {
                    mHandler.Advise(this);
                }
            }
        }


        
        /// <summary>
        /// Defaults to 64 by 48; the setter only stores the value.
        /// </summary>
        Size mImageSize = new Size(64, 48);
        public Size ImageSize
        {
            get { return mImageSize; }
            set
            {
                mImageSize = value;
                
                
            }
        }
        int mNumberOfColumns = 5;
        public int NumberOfColumns
        {
            get { return mNumberOfColumns; }
            set { mNumberOfColumns = value; }
        }

        /// <summary>
        /// Width, height and maximum dropdown height default to NaN; because NaN compares unequal
        /// to everything, test them with double.IsNaN.
        /// </summary>
        double mItemWidth = Double.NaN;
        public double ItemWidth
        {
            get { return mItemWidth; }
            set { mItemWidth = value; }
        }

        /// <summary>
        /// Defaults to 0, while GalleryMode defaults to Window, the enum's first value.
        /// </summary>
        double mDropDownWith;
        public double DropDownWidth
        {
            get { return mDropDownWith; }
            set { mDropDownWith = value; }
        }

        GalleryMode mGalleryMode;
        public GalleryMode GalleryMode
        {
            get { return mGalleryMode; }
            set { mGalleryMode = value; }
        }

        double mItemHeight = Double.NaN;
        public double ItemHeight
        {
            get { return mItemHeight; }
            set { mItemHeight = value; }
        }
        double mMaxDropDownHeight = Double.NaN;
        public double MaxDropDownHeight
        {
            get { return mMaxDropDownHeight; }
            set { mMaxDropDownHeight = value; }
        }


        public RibbonControlGalleryItem SelectedItem
        {
            get
            {
                ISupportForRibbonControlGallery sp = this.Support as ISupportForRibbonControlGallery;
                if (sp == null)
                    return null;
                // The as cast yields null when support returns an item that is not a
                // RibbonControlGalleryItem.
                return sp.GetSelectedItem(this) as RibbonControlGalleryItem;
            }
            set
            {
                ISupportForRibbonControlGallery sp = this.Support as ISupportForRibbonControlGallery;
                if (sp == null)
                    return;
                sp.SetSelectedItem(this, value);
            }
        }

        public void Update()
        {
            ISupportForRibbonControlGallery sp = this.Support as ISupportForRibbonControlGallery;
            if (sp == null)
                return;
            sp.Update(this);
        }
    }
}
