/*
 * Provides the shared state and checks behind every renderer, while subclasses supply the actual
 * drawing, image creation and picking. This class enforces the frame protocol and tracks flags
 * that the subclasses read. A frame runs from BeginFrame to EndFrame, and the mbRendering flag
 * rejects nested frames, an EndFrame without a BeginFrame, and locking or unlocking the image
 * mid-frame. While a frame is open, mImage holds its image, and Width and Height follow it. The
 * constructor subscribes to the plug-in's ViewDirtied event and Dispose removes that subscription,
 * so Dispose must be called for the handler to stop running.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Display.Geometry;

using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Environments;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    public abstract class Renderer : IRenderer, IDisposable
    {
        private static bool mDisableRetainedRenders = false;

        public static bool DisableRetainedRenders 
        {
            // A true DisableRetainedRenders in the global settings always wins; otherwise the
            // static field decides. The setter therefore has no visible effect while that setting
            // is on.
            get { return Settings.Instance.DisableRetainedRenders == true ? true : mDisableRetainedRenders; } 
            set { mDisableRetainedRenders = value; }
        }
        /// <summary>
        /// Note: this only disables them for display.
        /// </summary>
        public static bool HideRetainedRenders 
        {
            get
            {
                return Settings.Instance.HideRetainedRenders;
            }
        }

        public Renderer( IRenderTarget renderTarget )
        {
            this.mRenderTarget = renderTarget;
            // Every renderer instance reacts to view changes from construction on. Dispose can
            // remove the handler because delegates built from the same instance and method compare
            // equal.
            PlugIn.PlugIn.Instance.ViewEvents.ViewDirtied += new Events.ViewEventHandler( ViewEvents_ViewDirtied );

            PlugIn.Settings settings = PlugIn.Settings.Instance;
            if (settings != null)
            {
                // The rendering quality is only written to the trace output; nothing in this class
                // stores it.
                float RenderingQuality = settings.RenderingQuality;
                System.Diagnostics.Trace.WriteLine("Rendering Quality" + RenderingQuality);
            }
        }

        /// <summary>
        /// Get the auto cam rendering link to AutoCam.
        /// </summary>
        public virtual AutoCamRenderLink AutoCamLink
        {
            get { return new AutoCamRenderLink(); }
        }

        public virtual void ProcessQueuedRequests() { }

        public virtual bool InitResolvedGraph( TreeGroup top ) { return false; }
        public virtual void ShutdownResolvedGraph( TreeGroup top ) { }

        /// <summary>
        /// Determines whether BeginFrame may be called without a render image.
        /// </summary>
        public abstract bool Interactive { get; }

        /// <summary>
        /// Prefers the current frame's image, then the render target's size, and returns 0 when
        /// neither is set, for example between frames of a renderer that has no target.
        /// </summary>
        public int Width
        {
            get
            {
                if (mImage != null)
                    return mImage.Width;
                else if (mRenderTarget != null)
                    return mRenderTarget.Size.Width;
                else
                    return 0;
            }
        }

        public int Height
        {
            get
            {
                if (mImage != null)
                    return mImage.Height;
                else if (mRenderTarget != null)
                    return mRenderTarget.Size.Height;
                else
                    return 0;
            }
        }


        public void BeginFrame()
        {
            BeginFrame(null);
        }
        public void BeginFrame(bool bBiasSpeed,bool bCameraOperating)
        {
            BeginFrame(null, bBiasSpeed, bCameraOperating);
        }

        public void BeginFrame(RenderImage image)
        {
            BeginFrame(image,false, false);
        }
        /// <summary>
        /// The speed and camera flags are stored before the checks, so even a call that throws
        /// changes SpeedOverBeauty and CameraOperating. An image is required unless Interactive is
        /// true, and a second BeginFrame before EndFrame throws.
        /// </summary>
        public virtual void BeginFrame(RenderImage image, bool biasSpeed, bool bCameraOperating)
        {
            mbSpeedOverBeauty = biasSpeed;
            mbCameraOperating = bCameraOperating;

            if (mbRendering)
                throw new System.Exception();
            if (image == null && !Interactive)
                throw new System.Exception();
            mbRendering = true;
            mImage = image;

            // When performance monitoring is on, each frame counts a draw and starts the
            // frames-per-second timing that EndFrame stops. It also resets the texture cache hit
            // and miss counters so they cover this frame only.
            if (Core.Utility.ApplicationInformation.IsPerfMonActive)
            {
                Metrics.NumberOfDraws.Instance.Increment();
                Metrics.FramesPerSecond.Instance.Start();
                Metrics.NumberOfTextureCacheHits.Instance.Reset();
                Metrics.NumberOfTextureCacheMisses.Instance.Reset();
            }
        }

        public virtual void EndFrame()
        {
            if (!mbRendering)
                throw new System.Exception();

            // Clearing mImage makes Width and Height fall back to the render target once the frame
            // ends.
            mImage = null;
            mbRendering = false;

            if (Core.Utility.ApplicationInformation.IsPerfMonActive)
            {
                Metrics.FramesPerSecond.Instance.Stop();
            }
        }

        public virtual void BeforeDrawOverlay() { }
        public virtual void AfterDrawOverlay()  { }

        public virtual void LockImage()
        {
            // Locking is refused during a frame or when the image is already locked. UnlockImage
            // refuses only during a frame, so unlocking an image that is not locked is allowed.
            if( mbRendering || mbImageLocked )
                throw new System.Exception();
            mbImageLocked = true;
        }

        public virtual void UnlockImage()
        {
            if (mbRendering)
                throw new System.Exception();
            mbImageLocked = false;
        }

        public virtual void RefreshWindow()
        {
            if (!Interactive)
                throw new System.Exception();
        }

        /// <summary>
        /// The base versions only check that the renderer is interactive and, for resizing, that
        /// both sizes are positive.
        /// </summary>
        public virtual void ResizeWindow(int w, int h)
        {
            if (!Interactive)
                throw new System.Exception();
            if (w <= 0 || h <= 0)
                throw new System.ArgumentNullException();
        }


        public abstract void Render(DisplayList list);
        public abstract void ImmediateRender(DisplayList list);

        public abstract void Render(System.Drawing.Rectangle rect, System.Drawing.Color color);
        public abstract void Render(PassThroughFilter filter, RenderImage output);
        public abstract void Render(MonochromeFilter filter, RenderImage output);
        public abstract void Render(CompositeMaskFilter filter, RenderImage output);

        public abstract RenderImage CreateRenderImage(int w, int h);
        public abstract RenderImage CreateRenderImage(int w, int h, int dpi);
        public abstract RenderImage CreateRenderImage(Bitmap bitmap);

        public abstract void AntiAlias(bool antiAlias);

        public abstract Scalable2DGenerator Scalable2DGenerator { get;}

        public IRenderTarget RenderTarget { get { return mRenderTarget; } }
        public bool AntiAliasEnable { get { return mbAntiAliasEnable;  } }
        public virtual IEnvironment Environment
        { get { return mEnvironment;  } set { if( value == mEnvironment ) return; mEnvironment = value; mbEnvironmentChanged = true; } }

        /// <summary>
        /// Asking to abort outside a frame returns false and changes nothing, while clearing the
        /// abort flag always succeeds and returns true.
        /// </summary>
        public virtual bool AbortRender(bool bAbort)
        {
            if (bAbort && !mbRendering)
                return false;

            mbAbortRender = bAbort;
            return true;
        }

        public virtual StunningRenderer StunningRenderer
        { get { return null; } }

        protected Scalable2DGenerator mScalable2DGenerator = null;
        protected bool mbAbortRender = false;

        public virtual void BeforeImageRenderCompile(RenderImage img, Scene.Scene scene, bool bNeedsAntiAlias) { }
        public virtual void AfterRenderCompile(DisplayList renderDisplayList, bool biasSpeed, bool cameraOperating) { }

        public virtual bool SupportsPick { get { return false; } }
        public virtual PickList Pick(int x, int y, double fRadius, DisplayList list) {return null;}
        public virtual PickList Pick(Point p1, Point p2, bool bCompletelyInside, DisplayList list) { return null; }

        public virtual void RenderBrowserOverlay( DisplayList list ) { }

        public System.Drawing.Rectangle ComputeSize(Text text)
        { return ComputeSize(text, true); }
        public virtual System.Drawing.Rectangle ComputeSize(Text text, bool bIsPointsUnit) { return Rectangle.Empty; }

        protected RenderImage mImage = null;
        protected bool mbRendering = false;
        protected bool mbImageLocked = false;

        protected bool mbAntiAliasEnable = false;
        protected bool mbViewDirty = true;
        private bool mbSpeedOverBeauty = false;
        private bool mbCameraOperating = false;
        protected bool mbEnvironmentChanged = true;

        protected bool SpeedOverBeauty { get { return mbSpeedOverBeauty; } }
        protected bool CameraOperating {  get { return mbCameraOperating; } }

        public bool EnableStunningRender { get { return mbEnableStunningRender; } set { mbEnableStunningRender = value; } }

        private bool mbEnableStunningRender;
        private IRenderTarget mRenderTarget = null;
        protected IEnvironment mEnvironment = null;

        /// <summary>
        /// Acts only when the view goes from clean to dirty. mbViewDirty starts true and nothing in
        /// this class resets it, so the handler does nothing until a subclass sets it back to
        /// false.
        /// </summary>
        void ViewEvents_ViewDirtied(object sender, Events.ViewEventContext ctx)
        {
            if (!mbViewDirty)
            {
                mbViewDirty = true;
                if (mEnvironment != null)
                {
                    IEnvIBL ibl = mEnvironment.Lighting;

                    Lighting lightAuxiliation = ibl.AuxLighting as Lighting;
                    if (lightAuxiliation != null)
                    {
                        // The auxiliary lighting is marked dirty only when it has a view-space
                        // light and the camera flag from the last BeginFrame is set; other view
                        // changes leave the lighting as it is.
                        if (lightAuxiliation.HasViewSpaceLight && this.CameraOperating)
                        {
                            lightAuxiliation.SetDirty();
                        }
                    }
                }
            }
        }

        #region IDispose Implementation

        /// <summary>
        /// IDispose implementation
        /// </summary>
        public virtual void Dispose()
        {
                PlugIn.PlugIn.Instance.ViewEvents.ViewDirtied -= new Events.ViewEventHandler( ViewEvents_ViewDirtied );
        }

        #endregion

    }
}
