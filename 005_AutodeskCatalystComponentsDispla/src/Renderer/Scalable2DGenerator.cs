using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    // This is intended to be a generic list of scalable 2D items that are rendered
    // in a scalable 2D manner such as models that can be in 3D space but always faces the user
    // with a fixed size.
    public abstract class Scalable2DGenerator
    {
        /// <summary>
        /// Starts mid-range, 128 of 0..255, so other layers can sort on either side.
        /// </summary>
        private byte mDepthLayer = 128;

        #region Methods
        public Scalable2DGenerator()
        {
        }
        #endregion

        #region Public Properties
        public byte DepthLayer
        {
            get { return mDepthLayer; }
            set { mDepthLayer = value; }
        }
        #endregion

        #region Properties That Need To Be Implemented
        /// <summary>
        /// Does nothing at present, and is not virtual, so subclasses cannot hook it.
        /// </summary>
        public void BeginCompile(Scene.Scene scene)
        {}

        // This will be called when the background is initialized
        // with the background target.
        public void BeginFrame(IScalable2DTarget target)
        {
            OnBeginFrame(target);
        }

        // End the frame is used to restore anything that would have previously bound
        public void EndFrame()
        {
            OnEndFrame();
        }
        /// <summary>
        /// Anything bound here should be undone in OnEndFrame.
        /// </summary>
        protected abstract void OnBeginFrame(IScalable2DTarget target);
        protected abstract void OnEndFrame();
        
        // This drawes the scalable2D objects in a way specific to the renderer.
        public abstract void Generate(DisplayList list);
        #endregion
    }
}
