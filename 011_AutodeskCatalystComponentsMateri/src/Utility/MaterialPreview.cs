/*
 * Renders a material onto a sphere and returns the result as a bitmap. The scene, renderer, sphere
 * instance, control and render target are static, so all instances share one scene and the render
 * target of the most recently constructed control. Set Material, call RenderPreviewImage, then
 * Save. The scene is built on the first render, and later renders only refresh the material;
 * ReleaseRenderer and Clear tear the shared scene down so the next render rebuilds it.
 */
namespace Autodesk.Catalyst.Components.Materials.Utility {
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Materials.Objects;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Renderer;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using View = Autodesk.Catalyst.Components.Display.Common.View;
/// <summary>
    ///the implementation of material preview
    /// </summary>
    public class MaterialPreview {
        static Scene mScene;
        static Renderer mRder;
        static Instance mInst;
        static StdMaterial mStdMat;
        private MaterialDefinition mMat;
        private Bitmap mRenderImage;
        static Control mControl;
        /// <summary>
        /// Holds the negation of InitResolvedGraph's result and is passed to CompileDisplay on
        /// every render.
        /// </summary>
        private static bool mbRenderNeedsList;
        static Autodesk.Catalyst.Components.Interfaces.Framework.IWindow mRenderTarget;

        /// <summary>
        /// Overwrites the static control and render target, which changes the target for every
        /// instance.
        /// </summary>
        public MaterialPreview( Control ctrl ){
            mControl = ctrl;
            mRenderTarget = new RenderTargetForControl( ctrl );
        }

        /// <summary>
        ///set material 
        /// </summary>
        public MaterialDefinition Material {
            get {
                return this.mMat;
            }
            set {
                // Stores a clone, so edits to the caller's definition after assignment do not
                // reach the preview.
                this.mMat = (MaterialDefinition) value.Clone();
            }
        }

        private Size ClientSize {
            get {
                if (mControl != null)
                {
                    return mControl.Size;
                }
                // Without a control, the size falls back to 70 by 70.
                return new Size(70, 70);
            }
        }

        /// <summary>
        ///Rendering material preview ball image
        /// </summary>
        public Image RenderPreviewImage(int iWidth, int iHeight) {
            // Returns null when no control has been supplied or either dimension is below 1.
            if (mControl == null || iWidth < 1 || iHeight < 1) {
                return null;
            }
            // Must run first, because it builds the scene and renderer on first use and copies the
            // current material onto the sphere.
            InitializeRenderer(iWidth, iHeight);
            RenderImage img = mRder.CreateRenderImage(iWidth, iHeight);
            DisplayList list = mScene.CompileDisplay(mbRenderNeedsList);
            mRder.AfterRenderCompile(list, false, false);
            mRder.BeginFrame(img);
            mRder.Render(list);
            mRder.EndFrame();
            // The bitmap is kept for Save and for ReleaseRenderer to dispose, and the intermediate
            // render image is disposed here.
            mRenderImage = img.ConvertToBitmap();
            img.Dispose();
            return mRenderImage;
        }
        /// <summary>
        ///doing preview ball image clean jog
        /// </summary>
        public void ReleaseRenderer() {
            if (mRenderImage != null) {
                mRenderImage.Dispose();
            }
            mRenderImage = null;
            if (mRder != null) {
                mRder.Dispose();
            }
            // Clearing mScene makes the next InitializeRenderer build a new scene and renderer.
            mScene = null;
        }

        private bool OnGetThumbnailImageAbort()
        {
            return false;
        }

        private bool InitializeRenderer(int iWidth, int iHeight) {
            const float scale = 1.0f; //to be consistent
            Point center = new Point(0, 0);
            Geometry ball;
            // A sphere of radius scale at the origin is created on each call and assigned to the
            // instance when a material is set.
            ball = Geometry.CreateSphere( GlobalStorageProvider.Instance, new Point3d( center ), scale );

            const float viewDimToeye = scale * 2.1f; //to be consistent
            // This setup runs once, so sizes passed on later calls do not change View.Dimensions,
            // which keeps the values from the first render.
            if (mScene == null) {
                mInst = new Instance(ball);
                mScene = new Scene( GlobalStorageProvider.Instance );
                mScene.TopNode.AddNode(mInst);
                mStdMat = new StdMaterial( GlobalStorageProvider.Instance );
                AppearanceAttribute mat = new AppearanceAttribute(mStdMat);
                mInst.Attributes.Add(mat);
                IRendererFactory fac = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.RendererFactory;
                mRder = fac.CreateRenderer(1, mRenderTarget) as Renderer;

                // The camera sits at (0, 20, 0) looking at the origin with Z up; a near clip of
                // 1/20 = 0.05 and a far clip of 20 bracket the sphere.
                mScene.View.Position = new Point3d((double) center.X, (double) (20f * scale), 0.0);
                mScene.View.Target = new Point3d((double) center.X, (double) center.Y, 0.0);
                mScene.View.Dimensions = new System.Drawing.Size(iWidth, iHeight);
                mScene.View.NearClip = ((double) 1) / ((double) (20f * scale));
                mScene.View.FarClip = scale * 20f;
                mScene.View.Up = new Vector3d(0, 0, 1);
                mScene.View.Background =
                    new SolidBackground(GlobalStorageProvider.Instance, Color.Black);

                Light light = new Light( GlobalStorageProvider.Instance );
                LightInstance instance = new LightInstance(light);
                instance.ViewSpace = true;
                // A view-space directional light shining along (-0.5, -0.5, -1).
                instance.Direction = new Vector3d(-0.5f, -0.5f, -1.0f);
                light.Type = Light.TypeEnum.Directional;
                mScene.Lighting.GlobalLights.Add(instance);
                // Recorded here for CompileDisplay in RenderPreviewImage.
                mbRenderNeedsList = !mScene.InitResolvedGraph(mRder);
            }

            //currently manual settings
            if(mMat!=null)
            {
                // The orthographic window of 2.1 by 2.1 is slightly wider than the sphere's
                // diameter of 2, leaving a margin around the ball. Without a material, these
                // settings and the material update are skipped.
                mScene.View.Width = mScene.View.Height = viewDimToeye;
                mScene.View.Projection = View.ProjectionMode.Orthographic;
                mInst.Geometry = ball;
                mStdMat = new StdMaterial( GlobalStorageProvider.Instance );
                // A fresh StdMaterial replaces the Appearance attribute, so no colors or texture
                // from the previous material remain.
                mInst.Attributes.Remove( Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Appearance );
                mInst.Attributes.Add( new AppearanceAttribute( mStdMat ) );
                mStdMat.AmbientColor = mMat.AmbientColor;
                mStdMat.DiffuseColor = mMat.DiffuseColor;
                mStdMat.EmissiveColor = mMat.EmissiveColor;
                mStdMat.SpecularColor = mMat.SpecularColor;
                mStdMat.Glossiness = mMat.Shinness;
                mStdMat.Opacity = mMat.Opacity;
                // The texture is used only when the path is non-empty and the file exists;
                // otherwise any texture is cleared.
                if( mMat.TextureImage != null && mMat.TextureImage.Length > 0 && System.IO.File.Exists( mMat.TextureImage ) ){
                    mStdMat.DiffuseTexture = new Autodesk.Catalyst.Components.Display.Common.Texture( GlobalStorageProvider.Instance, mMat.TextureImage );
                } else {
                    mStdMat.DiffuseTexture = null;
                }
            }
            return true;
        }
        /// <summary>
        ///save preview ball image to file path
        /// </summary>
        public void Save( string path ){
            // Nothing is written when no image has been rendered or the path is shorter than five
            // characters.
            if( mRenderImage == null || path.Length < 5 ) {
                return;
            }
            // An existing file at the path is deleted before saving.
            if (System.IO.File.Exists(path) ){
                System.IO.File.Delete(path);
            }
            mRenderImage.Save(path);
        }

        public static void Clear() {
            if (mScene == null || mRder == null)
            {
                return;
            }
            // The scene and renderer are shut down and released only when the resolved graph was
            // initialized; otherwise both stay, while mStdMat is cleared either way.
            if (mScene.IsSceneResolvedGraphInitialized)
            {
                mScene.ShutdownResolvedGraph(mRder);
                mRder.Dispose();
                mScene = null;
                mRder = null;
            }
            mStdMat = null;
        }
    }

}
