/*
 * Holds three raw native pointers (renderer, application interface and draw object) and an
 * IAppReceiver. Each one has a plain get and set property with no checks and no coupling between
 * them.
 */
namespace Autodesk.Catalyst.Components.Display.Renderer
{
    using Autodesk.Catalyst.Components.Interfaces.Autocam;
    using System;

    public class AutoCamRenderLink
    {
        /// <summary>
        /// The IntPtr values are stored exactly as given; this class never allocates, checks or
        /// frees what they point to, and each defaults to IntPtr.Zero until set.
        /// </summary>
        private IntPtr mRenderPtr;
        private IntPtr mAppInterfacPtr;
        private IntPtr mDrawObjectPtr;
        private Autodesk.Catalyst.Components.Interfaces.Autocam.IAppReceiver mAppReceiver;

        public IntPtr DisplayRenderer
        {
            get
            {
                return this.mRenderPtr;
            }
            set
            {
                this.mRenderPtr = value;
            }
        }

        public IntPtr ApplicationInterface
        {
            get
            {
                return this.mAppInterfacPtr;
            }
            set
            {
                this.mAppInterfacPtr = value;
            }
        }

        public IntPtr DrawObject
        {
            get
            {
                return this.mDrawObjectPtr;
            }
            set
            {
                this.mDrawObjectPtr = value;
            }
        }

        public Autodesk.Catalyst.Components.Interfaces.Autocam.IAppReceiver AppReceiver
        {
            get
            {
                return this.mAppReceiver;
            }
            set
            {
                this.mAppReceiver = value;
            }
        }
    }
}
