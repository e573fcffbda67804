/*
 * Renders a preview bitmap of a rendering style by drawing a sphere and a wireframe box with the
 * style's attributes applied. The scene, renderer, group, instances, control and render target are
 * static. The first InitializeRenderer call builds the scene and the renderer, and every instance
 * reuses them until Clear tears them down. RenderPreviewImage drives each render:
 * InitializeRenderer re-applies transforms and style attributes, then a display list is compiled,
 * drawn into an offscreen image and converted to a Bitmap. GetImage wraps that sequence with a new
 * UserControl and calls Clear afterwards, so the next call starts from an empty scene.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene;  
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Adorners.Services;

namespace Autodesk.Catalyst.Components.Styles.Utilities
{
    /// <summary>
    /// For all the style related commands which need to generate the style thumbnails for preview they need a way to provide the IRenderer, IScene
    /// and IRenderImage so they can generate the thumb.
    /// </summary>
    public class PreviewRenderingStyle
    {

        /// <summary>
        /// When this is null, InitializeRenderer skips the transforms, the material and the style
        /// attributes, so the preview keeps whatever attributes the shared scene already had.
        /// </summary>
        private RenderingStyle mStyle; //rendering style


 

        /// <summary>
        /// A null scene tells InitializeRenderer to rebuild the geometry, scene, renderer, camera
        /// and light on its next call.
        /// </summary>
        private static Autodesk.Catalyst.Components.Display.Scene.Scene mScene;
        private static Autodesk.Catalyst.Components.Display.Renderer.Renderer mRder;
        private static Autodesk.Catalyst.Components.Display.Scene.Group mGroupNode;
        private static Autodesk.Catalyst.Components.Display.Scene.Instance mInstBall;
        private static Autodesk.Catalyst.Components.Display.Scene.Instance mInstBox;
        private static Autodesk.Catalyst.Components.Display.Scene.Instance mInstBoxLines;
        /// <summary>
        /// The last Bitmap handed out by RenderPreviewImage; ReleaseRenderer disposes it, so
        /// callers must not use the returned image after that.
        /// </summary>
        private Bitmap mRenderImage;
        /// <summary>
        /// Taken from InitResolvedGraph only when the scene is built, then passed to CompileDisplay
        /// on every render.
        /// </summary>
        private bool mbRenderNeedsList;
        /// <summary>
        /// Multiplies the requested size for both the render image and the view, so at 1 a 64x64
        /// request renders 64x64 pixels.
        /// </summary>
        private int scale = 1;
        private int mWidth = 0;
        private int mHeight = 0;

        /// <summary>
        /// Static, so constructing any instance replaces the control that every instance checks in
        /// RenderPreviewImage and ClientSize.
        /// </summary>
        private static Control mControl
            ;
        /// <summary>
        /// Passed to the renderer only when the scene is first built, so a target set by a later
        /// constructor is not used until Clear resets the shared state.
        /// </summary>
        private static IWindow mRenderTarget;


        public PreviewRenderingStyle(Control ctrl)
        {
            mControl = ctrl;
            mRenderTarget = new Autodesk.Catalyst.Components.Interfaces.Display.RenderTargetForControl(ctrl);
        }

        public RenderingStyle RenderingStyle
        {
            get { return mStyle; }
            set { mStyle = value; }
        }

        /// <summary>
        /// Falls back to 70x70 when no control is set; the setter needs a control.
        /// </summary>
        private System.Drawing.Size ClientSize
        {
            //Commonly get the thumbnailsize
            get
            {
                if (mControl != null)
                    return mControl.Size;
                return new System.Drawing.Size(70, 70);
            }
            set
            {
                mControl.Size = value;
            }
        }

        /// <summary>
        /// Returns null when no control has been set or either size is below 1. The result is also
        /// kept in mRenderImage.
        /// </summary>
        public Bitmap RenderPreviewImage(int iWidth, int iHeight)
        {
            if (mControl == null || iWidth < 1 || iHeight < 1)
                return null;

            InitializeRenderer(iWidth, iHeight);

            // Sized by scale to match the view dimensions set when the scene was built; disposed
            // below once it has been converted.
            RenderImage pImage = mRder.CreateRenderImage(iWidth * scale, iHeight * scale);
            DisplayList pDL = mScene.CompileDisplay(mbRenderNeedsList);
            mRder.AfterRenderCompile(pDL, false, false);

            // Frame calls must bracket Render in this order so the display list is drawn into
            // pImage.
            mRder.BeginFrame(pImage);
            mRder.Render(pDL);
            mRder.EndFrame();

            mRenderImage = pImage.ConvertToBitmap();

            pImage.Dispose();
            return mRenderImage;
        }

        /// <summary>
        /// Drops the scene but leaves mRder and the instance fields set; the next
        /// InitializeRenderer sees a null scene and assigns a new renderer and new instances.
        /// </summary>
        public void ReleaseRenderer()
        {
            if (mRenderImage != null)
            {
                mRenderImage.Dispose();
            }
            mRenderImage = null;

            if (mRder != null)
                mRder.Dispose();
            mScene = null;
        }

        private bool OnGetThumbnailImageAbort()
        {
            return false;
        }

        /// <summary>
        /// Always returns true. With a style set, every call clears and re-adds attributes, so
        /// switching styles between renders does not pile up attributes.
        /// </summary>
        private bool InitializeRenderer(int iWidth, int iHeight)
        {
            mHeight = iHeight;
            mWidth = iWidth;

            System.Drawing.Point pt2d = new System.Drawing.Point(0, 0);
            float modelScale = 1.0f;

            // Camera position for the preview
            float offset = 1.0f;
            float verticalBuffer;
            // Previews under 32 pixels wide get a view extent of 2.4 instead of 2.2, which zooms
            // out slightly; for example, width 16 gives 2.4 units when scale is 1.
            if (mWidth < 32)
                verticalBuffer = 2.4f * modelScale;
            else
                verticalBuffer = 2.2f * modelScale;

            if (mScene == null)
            {
                #region primitives
                Geometry sphereGeo = Geometry.CreateSphere(GlobalStorageProvider.Instance,
                                                            new Point3d(pt2d), (modelScale * 0.5));
                Triangles boxGeo = Geometry.CreateBox(GlobalStorageProvider.Instance,
                                                            new Point3d(pt2d), (modelScale * 1.5));
                //Create lines
                float[] verts = new float[24];
                // Reads the first 24 position floats as eight xyz corners of the box, which the
                // wireframe reuses as its vertices.
                for (int i = 0; i < 24; i++)
                    verts[i] = boxGeo.Positions[i];
                // Twelve index pairs form the twelve box edges, matching the segment count of 12
                // passed to Lines.
                int[] indices = new int[]{0,1,1,3,3,2,2,0,  //Outer 4
                                      4,5,5,7,7,6,6,4,  //Inner 4
                                      0,4, 1,5, 3,7, 2,6}; //Connect
                Lines boxLines = new Lines(GlobalStorageProvider.Instance, LineFormat.t_Lines, 12, verts, indices);
                #endregion primitives

                #region init scene & instances
                mInstBall = new Instance(sphereGeo);
                mInstBox = new Instance(boxGeo);
                mInstBoxLines = new Instance(boxLines);
                mScene = new Scene(GlobalStorageProvider.Instance);
                mGroupNode = new Group(GlobalStorageProvider.Instance);
                // All three instances sit under one group so material and style attributes can be
                // attached in a single place.
                mScene.TopNode.AddNode(mGroupNode);
                //Add to group (so all can be transformed easily if necessary)
                mGroupNode.AddNode(mInstBall);
                mGroupNode.AddNode(mInstBox);
                mGroupNode.AddNode(mInstBoxLines);
                #endregion init scene & instances

                #region renderer camera lighting background
                IRendererFactory rendererFactory = Singletons.RendererFactory;
                // Created only here, so the renderer lives as long as the shared scene.
                mRder = rendererFactory.CreateRenderer(1, mRenderTarget) as Autodesk.Catalyst.Components.Display.Renderer.Renderer;
                // The camera sits at y=20 looking at the origin with z up. The box at y=3 and the
                // sphere at y=4.5 are 17 and 15.5 units away, inside the 0.1 to 20 clip range.
                mScene.View.Position = new Point3d(pt2d.X, 20f * offset, 0);
                mScene.View.Target = new Point3d(pt2d.X, pt2d.Y, 0);
                mScene.View.Dimensions = new System.Drawing.Size(iWidth * scale, iHeight * scale);
                mScene.View.NearClip = 0.1 * offset;
                mScene.View.FarClip = offset * 20f;
                mScene.View.Up = new Vector3d(0, 0, 1);
                // Alpha 0 leaves the thumbnail background transparent.
                mScene.View.Background = new SolidBackground(GlobalStorageProvider.Instance, System.Drawing.Color.FromArgb(0, 0, 0, 0));

                Light light = new Light(GlobalStorageProvider.Instance);
                LightInstance linst = new LightInstance(light);
                linst.ViewSpace = true;
                linst.Direction = new Vector3d(-0.5, -0.5, -1);
                light.Type = Light.TypeEnum.Directional;
                mScene.Lighting.GlobalLights.Add(linst);

                // True when InitResolvedGraph fails, which makes CompileDisplay receive true on
                // every later render.
                mbRenderNeedsList = !mScene.InitResolvedGraph(mRder);
                #endregion renderer camera lighting background
            }

            if (mStyle != null)
            {
                #region style
                // Square orthographic view of verticalBuffer times scale units, such as 2.2 by 2.2
                // for previews at least 32 pixels wide.
                mScene.View.Width = mScene.View.Height = verticalBuffer * scale;
                mScene.View.Projection = Autodesk.Catalyst.Components.Display.Common.View.ProjectionMode.Orthographic;

                // Without clearing, each render would add another material and another set of
                // style attributes to the same group.
                mGroupNode.Attributes.Clear();
                mScene.TopNode.Attributes.Clear();
                mScene.TopNode.Attributes.SetVisibility(true,
                    (byte)168,
                    (ushort)8);

                //sphere
                {
                    Autodesk.Catalyst.Components.Display.Common.StdMaterial mtl = new Autodesk.Catalyst.Components.Display.Common.StdMaterial(GlobalStorageProvider.Instance);
                    AppearanceAttribute mtlAttr = new AppearanceAttribute(mtl);
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 111, 134, 213);
                    mtl.DiffuseColor = color;
                    mtl.AmbientColor = color;
                    // The material goes on the group node, not on the sphere instance.
                    mGroupNode.Attributes.Add(mtlAttr);
                }


                //box
                mInstBoxLines.Attributes.Clear();
                mInstBox.Attributes.Clear();
                mInstBoxLines.Attributes.Add(new QualificationAttribute(
                    (ushort)8));
                Matrix3d mtrxRot1 = new Matrix3d(true);
                Matrix3d mtrxRot2 = new Matrix3d(true);
                Matrix3d mtrxTrn = new Matrix3d(true);
                mtrxRot1.setRotation(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 27.0 * Math.PI / 180.0);
                mtrxRot2.setRotation(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), 18.0 * Math.PI / 180.0);
                mtrxTrn.setTranslation(new Point3d(0, 3.0f * offset, 0));
                TransformAttribute trnAttr1 = new TransformAttribute(mtrxTrn * mtrxRot2 * mtrxRot1);
                // The box and its wireframe share one transform, so the edges line up with the
                // faces.
                mInstBox.Attributes.Add(trnAttr1);
                mInstBoxLines.Attributes.Add(trnAttr1);
                mInstBall.Attributes.Clear();
                // mtrxRot1 is rebuilt as a fresh matrix here and used only to move the sphere to
                // (-0.45, 4.5, -0.45).
                mtrxRot1 = new Matrix3d(true);
                mtrxRot1.setTranslation(new Point3d(-0.45 * offset, 4.5 * offset, -0.45 * offset));
                mInstBall.Attributes.Add(new TransformAttribute(mtrxRot1));
                #endregion

                ////visual style data
                AdornerService service = AdornerService.Instance;
                Attributes attrs = service.CreateAttributesFromRenderingStyle(mStyle);
                // A null result leaves only the base material on the group.
                if ( null != attrs )
                {
                    foreach (Autodesk.Catalyst.Components.Display.Attributes.Attribute att in attrs)
                    {
                        mGroupNode.Attributes.Add(att);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ShutdownResolvedGraph takes the renderer, so the renderer is disposed only after it.
        /// That step runs only when both exist, while the instance references are dropped either
        /// way.
        /// </summary>
        static public void Clear()
        {
            if (mScene != null && mRder != null)
            {
                mScene.ShutdownResolvedGraph(mRder);
                mRder.Dispose();
                mScene = null;
                mRder = null;
            }
            mGroupNode = null;
            mInstBall = null;
            mInstBox = null;
            mInstBoxLines = null;
        }

        /// <summary>
        /// The static control stays pointing at this UserControl after the call returns.
        /// </summary>
        public static Bitmap GetImage(int width, int height, RenderingStyle style)
        {
            Bitmap bitmap = null;
            var userControl = new UserControl();
            if ( null != userControl )
            {
                PreviewRenderingStyle creator = new PreviewRenderingStyle(userControl);
                if (null != creator)
                {
                    creator.RenderingStyle = style;
                    bitmap = creator.RenderPreviewImage(width, height);
                }
            }
            //Don't forget clear the cache data.
            Clear();
            return bitmap;
        }

    }


}
