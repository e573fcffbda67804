namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates geometry on a Sketch.
    /// </summary>
    public abstract class SketchingRequest : BasicRequest
    {
        /// <summary>
        /// Holds the request data.
        /// </summary>
        protected SketchRequestData mRequestData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SketchingRequest"/> class.
        /// </summary>
        public SketchingRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SketchingRequest"/> class.
        /// </summary>
        /// <param name="reqData"> request data for the sketch geometry to be created. </param>
        public SketchingRequest(
            SketchRequestData reqData)
        {
            // Sketch and FreewayDocument read through mRequestData. They throw if no data was set
            // through this constructor or through RequestData.
            mRequestData = reqData;
        }

        /// <summary>
        /// Sets sketch request data.
        /// </summary>
        public SketchRequestData RequestData
        {
            set
            {
                mRequestData = value;
            }
        }

        /// <summary>
        /// Gets sketch.
        /// </summary>
        internal Sketch Sketch
        {
            get
            {
                return mRequestData.Sketch;
            }
        }

        /// <summary>
        /// Gets freeway document.
        /// </summary>
        internal FreewayDocument FreewayDocument
        {
            get
            {
                return mRequestData.Document;
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="status">Freeway Status.</param>
        public override void UpdateUI(FreewayStatus status)
        {
            UpdateSketchGraphics();
        }

        /// <summary>
        /// Updates the sketch graphics.
        /// </summary>
        protected void UpdateSketchGraphics()
        {
            // Without a sketch there is nothing to refresh, and the document is not redrawn
            // either.
            if (Sketch != null)
            {
                TypedPathedObject<IDisplayNode, IDisplayNode> path = new TypedPathedObject<IDisplayNode, IDisplayNode>(Sketch);
                DisplayNodeGraphicsFactoryUpdateRequest updateRequest = new DisplayNodeGraphicsFactoryUpdateRequest(path);
            
                // The sketch's display graphics are rebuilt before the document is drawn, so the
                // redraw shows the new geometry.
                path.Object.GraphicsFactory.Update(updateRequest);

                (Sketch.ModelDocument as FreewayDocument).Draw();
            }
        }
    }
}
